/*
 * Code-behind for a WPF window whose constructor writes an info log entry, when info logging is
 * on, and then loads its XAML-defined content.
 */
namespace Calranex.Uc.Clients.Common.WpfUtilities.Windows
{
    using System.Windows;
    using log4net;


    /// <summary>
    /// Interaction logic for EnterFullScreenWindowButton.xaml
    /// </summary>
    public partial class EnterFullScreenWindowButton : Window
    {
        #region Data Members

        private static readonly ILog log = LogManager.GetLogger(typeof(EnterFullScreenWindowButton));

        #endregion

        /// <summary>
        /// Class constructor
        /// </summary>
        public EnterFullScreenWindowButton()
        {
            if (log.IsInfoEnabled)
            {
                log.Info("Entering EnterFullScreenWindowButton Constructor");
            }

            // Until this runs, no elements or handlers declared in the XAML exist on the window.
            InitializeComponent();
        }
    }
}
