namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    using System.Windows.Controls;

    #region Class ProductNameControl

    /// <summary>
    /// Control that shows the product name.
    /// </summary>
    public partial class ProductNameControl: UserControl
    {
        /// <summary>
        /// Initializes a new instance of the ProductNameControl class.
        /// </summary>
        public ProductNameControl()
        {
            // Builds the grid holding the single path D1 declared in XAML.
            this.InitializeComponent();
        }

    }
    #endregion Class ProductNameControl
}
