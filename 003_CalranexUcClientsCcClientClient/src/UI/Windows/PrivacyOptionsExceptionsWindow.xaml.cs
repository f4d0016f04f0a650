/*
 * Lets the user add entries to an allow list and a block list by pressing Return in the matching
 * address box. Each key-up handler ignores other keys, copies the box's text into the view model's
 * entry property and then runs the view model's add command.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    /// <summary>
    /// Interaction logic for PrivacyOptionsExceptionsWindow
    /// </summary>
    public partial class PrivacyOptionsExceptionsWindow
    {
        /// <summary>
        /// Initializes a new instance of the PrivacyOptionsExceptionsWindow class.
        /// </summary>
        public PrivacyOptionsExceptionsWindow()
        {
            // The view model receives the window's Close method as a delegate, so it can shut the
            // window without holding a reference to it.
            DataContext = new PrivacyOptionsExceptionsWindowViewModel(Close);
            InitializeComponent();
        }

        #region Private event handlers

        /// <summary>
        /// OnAllowListAddressInputPreviewKeyUp
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void OnAllowListAddressInputPreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Marking the key handled stops this key-up from routing on to other handlers.
                e.Handled = true;
                var viewModel = this.DataContext as PrivacyOptionsExceptionsWindowViewModel;
                var textBox = sender as TextBox;

                // Copies the text from the text box itself, so the command sees what is on screen
                // when Return is released.
                viewModel.AllowListAddressEntry = textBox.Text;
                viewModel.AddToAllowListCommand.Execute(null);
            }
        }

        /// <summary>
        /// OnBlockListAddressInputPreviewKeyUp
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void OnBlockListAddressInputPreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Same Return handling as the allow list, but it feeds the block list entry and
                // command.
                e.Handled = true;
                var viewModel = this.DataContext as PrivacyOptionsExceptionsWindowViewModel;
                var textBox = sender as TextBox;

                viewModel.BlockListAddressEntry = textBox.Text;
                viewModel.AddToBlockListCommand.Execute(null);
            }
        }

        #endregion
    }
}
