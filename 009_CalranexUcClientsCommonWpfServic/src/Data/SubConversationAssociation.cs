using System;
using System.Text;
using System.Windows;

using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// Read-only dependency properties let the user interface bind to the link while only this
    /// assembly can change it.
    /// </summary>
    public class SubConversationAssociation : DependencyObject
    {
        private SubConversation parentConversation;

        private static readonly DependencyPropertyKey ConversationPropertyKey = DependencyProperty.RegisterReadOnly("Conversation", typeof(SubConversation), typeof(SubConversationAssociation), new UIPropertyMetadata(null));
        public static readonly DependencyProperty ConversationProperty = ConversationPropertyKey.DependencyProperty;

        public SubConversation Conversation
        {
            get
            {
                return (SubConversation)this.GetValue(ConversationProperty);
            }
            internal set
            {
                this.SetValue(ConversationPropertyKey, value);
            }
        }

        private static readonly DependencyPropertyKey TypePropertyKey = DependencyProperty.RegisterReadOnly("Type", typeof(ConversationAssociationType), typeof(SubConversationAssociation), new UIPropertyMetadata(ConversationAssociationType.None));
        public static readonly DependencyProperty TypeProperty = TypePropertyKey.DependencyProperty;

        public ConversationAssociationType Type
        {
            get
            {
                return (ConversationAssociationType)this.GetValue(TypeProperty);
            }
            internal set
            {
                this.SetValue(TypePropertyKey, value);
            }
        }

        internal SubConversationAssociation(SubConversation parentConversation)
        {
            this.parentConversation = parentConversation;
            // Starts with no link, so Type is None and Conversation is null.
            this.Clear();
        }

        internal SubConversationAssociation(Association adaptorAssociation, SubConversation parentConversation)
        {
            this.parentConversation = parentConversation;

            // A null adaptor association leaves this object cleared, the same as the other
            // constructor.
            this.Update(adaptorAssociation);
        }

        internal void Update(Association adaptorAssociation)
        {
            if (adaptorAssociation != null)
            {
                // The linked call is looked up through the parent's client, so the parent must
                // already be set before Update runs.
                this.Conversation = parentConversation.client.ConversationManager.GetSubConversationById(adaptorAssociation.conversationId);

                this.Type = Convert(adaptorAssociation.type);

                //The attended transfer from is calculated as follows:
                //When you transfer this is the attended transfer from, and on the other
                // side the other conversation is the attended transfer to
                if (this.Type == ConversationAssociationType.AttendedTransferFrom && this.Conversation != null)
                {
                    // Keeps both calls in step: the linked call's association is overwritten to
                    // point back here as AttendedTransferTo. If the manager returned null for the
                    // id, there is no partner to update.
                    this.Conversation.Association.Type = ConversationAssociationType.AttendedTransferTo;
                    this.Conversation.Association.Conversation = this.parentConversation;
                }
            }
            else
            {
                // A missing association resets only this side; the partner's mirrored link is left
                // as it was.
                this.Clear();
            }
        }

        internal void Clear()
        {
            this.Type = ConversationAssociationType.None;
            this.Conversation = null;
        }

        // This method handle the case when two parties drag to transfer the query conversation,
        // two query resume attended transfer conversation getUpdate request have been sent
        // So only Blindtransfer or AttendedTransferTo should be getBackToNone due the the last getUpdate
        internal void ClearAttendedTransferFrom()
        {
            // Only the AttendedTransferFrom side clears, and it clears the mirrored
            // AttendedTransferTo link too; calling it on any other type does nothing.
            if (this.Type == ConversationAssociationType.AttendedTransferFrom)
            {
                // The partner may already be gone, so only the local side is reset then.
                if (this.Conversation != null)
                {
                    this.Conversation.Association.Type = ConversationAssociationType.None;
                    this.Conversation.Association.Conversation = null;
                }
                this.Type = ConversationAssociationType.None;
                this.Conversation = null;
            }
        }

        internal static ConversationAssociationType Convert(AssociationType adaptorType)
        {
            switch (adaptorType)
            {
                case AssociationType.ATTENDED_TRANSFER:
                    return ConversationAssociationType.AttendedTransferFrom;
                default:
                    // Only AttendedTransferFrom is mapped; any other adaptor type throws, so
                    // Update never stores a type other than AttendedTransferFrom.
                    throw new ArgumentException("Unexpected association type" + adaptorType);
            }
        }

        override public string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("-- Association --");
            sb.AppendLine("Type : " + this.Type);
            // Conversation is null when there is no link, so only the type line is written then.
            if (this.Conversation != null)
            {
                sb.AppendLine("Conversation : " + this.Conversation.ConversationId);
            }

            return sb.ToString();
        }
    }
}
