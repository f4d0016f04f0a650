using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    /// <summary>
    /// Base of the controls that show one conversation (conversation, incoming call and video controls).
    /// Holds the conversation and reports changes of its acceptance state to the derived control.
    /// </summary>
    public class ConversationControlBase : UserControl
    {
        public static readonly DependencyProperty ConversationProperty =
            DependencyProperty.Register("Conversation", typeof(Conversation),
            typeof(ConversationControlBase), new UIPropertyMetadata(null, OnConversationPropertyChanged));

        /// <summary>
        /// Descriptor of the conversation acceptance state, followed while a conversation is set.
        /// </summary>
        protected DependencyPropertyDescriptor acceptanceStateNotifier =
            DependencyPropertyDescriptor.FromProperty(Conversation.AcceptanceStateProperty, typeof(Conversation));

        /// <summary>
        /// Gets or sets the conversation shown by this control.
        /// </summary>
        public Conversation Conversation
        {
            get { return (Conversation)GetValue(ConversationProperty); }
            set { SetValue(ConversationProperty, value); }
        }

        private static void OnConversationPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs eventArgs)
        {
            ConversationControlBase control = (ConversationControlBase)obj;
            if (eventArgs.OldValue != null)
            {
                control.acceptanceStateNotifier.RemoveValueChanged(eventArgs.OldValue, control.OnConversationAcceptanceStateChanged);
            }

            if (eventArgs.NewValue != null)
            {
                control.acceptanceStateNotifier.AddValueChanged(eventArgs.NewValue, control.OnConversationAcceptanceStateChanged);
            }
        }

        /// <summary>
        /// Called when the acceptance state of the conversation changes.
        /// </summary>
        /// <param name="sender">The conversation</param>
        /// <param name="eventArgs">The arguments associated with the event</param>
        protected virtual void OnConversationAcceptanceStateChanged(object sender, EventArgs eventArgs)
        {
        }

        /// <summary>
        /// Stops following the conversation.
        /// </summary>
        public void Dispose()
        {
            if (this.Conversation != null)
            {
                this.acceptanceStateNotifier.RemoveValueChanged(this.Conversation, this.OnConversationAcceptanceStateChanged);
            }
        }
    }
}
