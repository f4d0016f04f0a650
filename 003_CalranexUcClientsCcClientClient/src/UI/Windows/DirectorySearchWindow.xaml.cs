/*
 * Manages focus in the directory search window's text field. The constructor records any text
 * passed in from the hub, and on load a non-empty value clears the highlight flag. Each
 * ChangeFocus event from the view model then focuses the field: the first time after such text,
 * the caret goes to the end; later times, all text is selected. Closing the window unhooks the
 * view model's events and clears its results.
 */
using System;
using System.Windows;

using Calranex.Uc.Clients.CcClient.Client.UI.Controls;

using Calranex.Uc.Clients.Common.WpfUtilities.Controls;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    public partial class DirectorySearchWindow : CustomWindow
    {
        /// <summary>
        /// True means the next focus request selects all text. False means it places the caret
        /// after the text, and this happens only once.
        /// </summary>
        private bool highlightSearchText = true;

        private string stringFromHubSearchTextBox = string.Empty;

        public DirectorySearchWindow(Object searchParameter)
        {
            DataContext = new DirectorySearchWindowViewModel();
            this.Closed += new EventHandler(this.DirectorySearchWindow_Closed);
            InitializeComponent();
            if (searchParameter != null)
            {
                this.stringFromHubSearchTextBox = searchParameter.ToString();
            }
        }

        private void DirectorySearchWindow_Closed(object sender, EventArgs e)
        {
            (this.DataContext as DirectorySearchWindowViewModel).UnregisterContactAddedToGroupEvent();
            (this.DataContext as DirectorySearchWindowViewModel).ClearSearchResults();
            (this.DataContext as DirectorySearchWindowViewModel).ChangeFocus -= new EventHandler<EventArgs>(this.SetFocusOnSearchTextBox);
        }
        private void ClientDirectorySearchWindowLoaded(object sender, RoutedEventArgs e)
        {
            (this.DataContext as DirectorySearchWindowViewModel).ChangeFocus += new EventHandler<EventArgs>(this.SetFocusOnSearchTextBox);
            if (stringFromHubSearchTextBox.Length > 0)
            {
                this.highlightSearchText = false;
            }
        }

        private void SetFocusOnSearchTextBox(object sender, EventArgs e)
        {
            if (!this.highlightSearchText)
            {
                SearchDirectoryControl.DirectorySearchField.Focus();
                SearchDirectoryControl.DirectorySearchField.SelectionStart = SearchDirectoryControl.DirectorySearchField.Text.Length;
                // Resets the flag so that only the first focus request leaves the existing text
                // unselected.
                this.highlightSearchText = true;
            }
            else
            {
                SearchDirectoryControl.DirectorySearchField.Focus();
                SearchDirectoryControl.DirectorySearchField.SelectAll();
            }
        }
    }
}
