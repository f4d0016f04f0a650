namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    using System.Windows;

    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

    /// <summary>
    /// Class to handle modals that are displayed when client is setting/limitig length of the input text box.
    /// </summary>
    public partial class InputTextWindow : CustomWindow
    {
        public InputTextWindow(string title, string upperLabel, string defaultText, string lowerLabel)
        {
            // The DataContext is set before InitializeComponent so the bound Title and labels are
            // present when the window is built.
            this.DataContext = new InputTextWindowViewModel(title, upperLabel, defaultText, lowerLabel);
            this.InitializeComponent();
            this.InputText.Focus();            
        }

        /// <summary>
        /// Event handler to handle click on "Yes" button.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Routed event arguments.</param>
        private void YesButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult true closes the modal and reports acceptance; the No button is
            // IsCancel, so it yields false.
            this.DialogResult = true;
        }

        /// <summary>
        /// Event handler to handle got focus event on input text box.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Routed event arguments.</param>
        private void InputText_GotFocus(object sender, RoutedEventArgs e)
        {
            // All the text is selected each time the box gets focus, so typing replaces the
            // default text.
            this.InputText.SelectAll();
        }
    }
}
