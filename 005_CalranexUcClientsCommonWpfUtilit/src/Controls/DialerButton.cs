using System.Windows.Controls;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    /// <summary>
    /// A dial pad button; ButtonNumber is the digit or key it stands for (for example "1", "*",
    /// "B" for backspace or "Call").
    /// </summary>
    public class DialerButton : Button
    {
        public string ButtonNumber { get; set; }
    }
}
