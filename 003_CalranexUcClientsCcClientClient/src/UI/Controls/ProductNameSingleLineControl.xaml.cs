namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    using System.Windows.Controls;

    #region Class ProductNameSingleLineControl

    /// <summary>
    /// Control that shows the product name on a single line.
    /// </summary>
    public partial class ProductNameSingleLineControl: UserControl
    {
        /// <summary>
        /// Initializes a new instance of the ProductNameSingleLineControl class.
        /// </summary>
        public ProductNameSingleLineControl()
        {
            // Builds the empty TitleCanvas declared in XAML; this class adds nothing else to it.
            this.InitializeComponent();
        }

    }
    #endregion Class ProductNameSingleLineControl
}
