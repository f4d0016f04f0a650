namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
	using System.Windows;
	using Calranex.Uc.Clients.Common.WpfUtilities.Controls;

	/// <summary>
	/// Interaction logic for DialWithEditWindow.xaml
	/// </summary>
	public partial class DialWithEditWindow : CustomWindow
	{
		/// <summary>
		/// Initializes a new instance of the DialWithEditWindow class.
		/// </summary>
		public DialWithEditWindow(string stringToDial)
		{
			this.InitializeComponent();
			// Here the DataContext is set after InitializeComponent, so bindings first resolve
			// against no context and update when it is assigned.
			this.DataContext = new DialWithEditViewModel(stringToDial);
		}
	}
}
