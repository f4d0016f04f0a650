using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using log4net;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    /// <summary>
    /// Interaction logic for ConversationListControl.xaml
    /// </summary>
    public partial class ConversationListControl : ListBox
    {
        public event EventHandler<Events.ConversationTearOutEventArgs> TearOut
        {
            add { AddHandler(TearOutEvent, value); }
            remove { RemoveHandler(TearOutEvent, value); }
        }

        public static readonly RoutedEvent TearOutEvent =
            EventManager.RegisterRoutedEvent("TearOut", RoutingStrategy.Bubble,
            typeof(EventHandler<Events.ConversationTearOutEventArgs>), typeof(ConversationListControl));

        /// <summary>
        /// Constructor
        /// </summary>
        public ConversationListControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the associated Conversation from the sender object
        /// </summary>
        /// <param name="sender"></param>
        /// <returns>Conversation</returns>
        private Conversation getConversationFromEventSender(object sender)
        {
            // The sender is not used; the result is the selected item, or null when it is not a
            // Conversation.
            return this.SelectedItem as Conversation;
        }

        /// <summary>
        /// Clears the bindings when the control is unloaded (i.e. tearing off conversations)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnConversationListUnloaded(object sender, RoutedEventArgs e)
        {
            // Clearing the ItemsSource binding on unload detaches the list from its source, so a
            // torn-out conversation does not keep this list bound.
            BindingOperations.ClearBinding(this, ItemsSourceProperty);
        }

        /// <summary>
        /// Handle the selection changed event, ensuring the a Conversation is always selected.
        /// </summary>
        /// <param name="e">SelectionChanged Event arguments</param>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            // Keeps a conversation selected: whenever the selection becomes empty while items
            // remain, the first item is selected. With zero items, nothing is selected.
            if ((0 < Items.Count) && (-1 == SelectedIndex))
            {
                SelectedItem = Items[0];
            }
        }
    }
}
