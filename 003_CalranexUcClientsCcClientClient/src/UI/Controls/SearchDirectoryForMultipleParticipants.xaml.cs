using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
using Calranex.Uc.Clients.Common.WpfUtilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls {

    /// <summary>
    /// Interaction logic for SearchDirectoryForMultipleParticipants.xaml
    /// </summary>
    public partial class SearchDirectoryForMultipleParticipants : UserControl {


        #region Constructors

        /// <summary>
        /// SearchDirectoryForMultipleParticipants Constructor.
        /// </summary>
        public SearchDirectoryForMultipleParticipants () {
            this.InitializeComponent ();
        }

        /// <summary>
        /// Called when the control is loading.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e) {
            // Focus starts in the search field so the user can type at once.
            Keyboard.Focus ( DirectorySearchField );

            // Set up a change focus handler in the case that the search text box
            // has lost focus
            (DataContext as SelectParticipantsViewModel).ChangeFocus += SetFocusOnSearchTextBox;
        }

        /// <summary>
        /// Sets the focus on the SearchTextBox
        /// </summary>
        private void SetFocusOnSearchTextBox(object sender, EventArgs e) {
            // The existing text is selected so the next typed query replaces it.
            DirectorySearchField.Focus ();
            DirectorySearchField.SelectAll ();
        }

        /// <summary>
        /// Called when the control is unloading
        /// </summary>
        private void OnUnloaded(object sender, RoutedEventArgs e) {
            // Remvoe the change focus if we are not the current user control.
            (DataContext as SelectParticipantsViewModel).ChangeFocus -= SetFocusOnSearchTextBox;
        }

        #endregion
    }
}
