namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
	using System.Windows;

	using Calranex.Uc.Clients.Common.WpfUtilities.Controls;

	/// <summary>
	/// Interaction logic for CreateGroup.xaml
	/// </summary>
	public partial class CreateGroupWindow : CustomWindow
	{
		/// <summary>
		/// Initializes a new instance of the CreateGroupWindow class.
		/// </summary>
		public CreateGroupWindow()
		{
            // The DataContext is set before InitializeComponent so that bindings resolve against
            // the view model when the elements are created.
            this.DataContext = new GroupManagerWindowViewModel();
			this.InitializeComponent();
			// Focus and select-all let the user overwrite the prefilled text at once.
			this.CreateGroupTextBox.Focus();
			this.CreateGroupTextBox.SelectAll();
		}
	}
}
