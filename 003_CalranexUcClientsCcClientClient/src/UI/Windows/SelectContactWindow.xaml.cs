namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    using System;
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;
    using Calranex.Uc.Clients.CcClient.Client.UI.Controls;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Controls;

    /// <summary>
    /// Interaction logic for SelectContactWindow.xaml
    /// </summary>
    public partial class SelectContactWindow : CustomWindow
    {
        /// <summary>
        /// Initializes a new instance of the SelectContactWindow class.
        /// </summary>
        public SelectContactWindow() 
        {
            // The parameterless constructor is used for forwarding a call, and it has no
            // conversation to watch.
            this.DataContext = new ForwardCallWindowViewModel();
            ((ForwardCallWindowViewModel)this.DataContext).ChangeFocus += this.SetFocusOnSearchTextBox;
            // Handlers are attached before InitializeComponent, so the window is wired up before
            // the XAML builds the search control.
            this.Closed += this.SelectContactWindow_Closed;
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the SelectContactWindow class.
        /// </summary>
        /// <param name="conversation">conversation associated with selecting contact window</param>
        /// <param name="type">Window Type</param>
        public SelectContactWindow(Conversation conversation, SelectContactWindowType type)
        {
            // Each type pairs a view model with its own Closed handler. The Unloaded handler
            // relies on the DataContext type to know which Closed handler to detach.
            switch (type)
            {
                case SelectContactWindowType.Transfer:
                    this.DataContext = new TransferCallWindowViewModel(conversation);
                    ((TransferCallWindowViewModel)this.DataContext).ChangeFocus += this.SetFocusOnSearchTextBox;
                    this.Closed += this.TransferCallWindow_Closed;
                    break;

                case SelectContactWindowType.SingleParticipant:
                    this.DataContext = new AddSingleParticipantWindowViewModel(conversation);
                    ((AddSingleParticipantWindowViewModel)this.DataContext).ChangeFocus += this.SetFocusOnSearchTextBox;
                    this.Closed += this.ConferenceCallWindow_Closed;
                    break;

                default:
                    // For any other type the method returns before InitializeComponent. The window
                    // then has no DataContext and no XAML content.
                    return;
            }
            
            this.InitializeComponent();
        }

        /// <summary>
        /// Event handler call back when this window closed
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event args</param>
        private void SelectContactWindow_Closed(object sender, EventArgs e)
        {
            ((ForwardCallWindowViewModel)this.DataContext).ChangeFocus -= this.SetFocusOnSearchTextBox;
        }

        /// <summary>
        /// Event handler call back when the transfer call window is closed
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event args</param>
        private void TransferCallWindow_Closed(object sender, EventArgs e)
        {
            ((TransferCallWindowViewModel)this.DataContext).StopListening();
            ((TransferCallWindowViewModel)this.DataContext).ChangeFocus -= this.SetFocusOnSearchTextBox;
        }

        /// <summary>
        /// Event handler call back when the conference window is closed
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event args</param>
        private void ConferenceCallWindow_Closed(object sender, EventArgs e)
        {
            ((AddSingleParticipantWindowViewModel)this.DataContext).StopListening();
            ((AddSingleParticipantWindowViewModel)this.DataContext).ChangeFocus -= this.SetFocusOnSearchTextBox;
        }

        /// <summary>
        /// Sets focus on the search text box
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event args</param>
        private void SetFocusOnSearchTextBox(object sender, EventArgs e)
        {
            // This is raised by the view model's ChangeFocus event. The search text is selected so
            // the next typed text replaces the previous query.
            this.SearchDirectory.DirectorySearchField.Focus();
            this.SearchDirectory.DirectorySearchField.SelectAll();
        }

        private void SelectContactWindowUnloaded(object sender, RoutedEventArgs e)
        {
            // DataContext is tested in the same order the constructors assign it. If DataContext
            // is null, no case matches and nothing is detached.
            if (DataContext is ForwardCallWindowViewModel)
            {
                this.Closed -= this.SelectContactWindow_Closed;
            }
            else if (DataContext is TransferCallWindowViewModel)
            {
                this.Closed -= this.TransferCallWindow_Closed;
            }
            else if (DataContext is AddSingleParticipantWindowViewModel)
            {
                this.Closed -= this.ConferenceCallWindow_Closed;
            }
        }
    }
}
