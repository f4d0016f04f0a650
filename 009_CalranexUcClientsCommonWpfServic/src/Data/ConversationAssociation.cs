/*
 * Holds a read-only, bindable link from one conversation to another, along with the kind of link,
 * and keeps both ends consistent. The owning conversation passes itself to the constructor. Update
 * turns a sub-conversation association into a link to the supra conversation that contains the
 * other sub-conversation, which it finds through the owner's client conversation manager. For an
 * AttendedTransferFrom link it also writes the other conversation's association, so the two point
 * at each other. ClearAttendedTransferFrom undoes both ends, and Convert maps the adaptor's
 * association type onto this client's enum.
 */
using System;
using System.Text;

using System.Windows;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
	#region ConversationAssociation

    public class ConversationAssociation : DependencyObject
    {
        #region Conversation

        /// <summary>
        /// Registered read-only, so bindings and outside code can only read it. Writes need the
        /// key, which only this class holds, and go through the internal setter.
        /// </summary>
        private static readonly DependencyPropertyKey ConversationPropertyKey = DependencyProperty.RegisterReadOnly("Conversation",
                                                                                                                    typeof(Conversation),
                                                                                                                    typeof(ConversationAssociation),
                                                                                                                    new UIPropertyMetadata(null));

        public static readonly DependencyProperty ConversationProperty = ConversationPropertyKey.DependencyProperty;

        public Conversation Conversation
        {
            get { return (Conversation)GetValue(ConversationProperty); }
            internal set { SetValue(ConversationPropertyKey, value); }
        }

        #endregion

        #region Type

        /// <summary>
        /// Defaults to None. Clear and ClearAttendedTransferFrom return it to that value together
        /// with Conversation.
        /// </summary>
        private static readonly DependencyPropertyKey TypePropertyKey = DependencyProperty.RegisterReadOnly("Type",
                                                                                                            typeof(ConversationAssociationType),
                                                                                                            typeof(ConversationAssociation),
                                                                                                            new UIPropertyMetadata(ConversationAssociationType.None));

        public static readonly DependencyProperty TypeProperty = TypePropertyKey.DependencyProperty;
        public ConversationAssociationType Type
        {
            get { return (ConversationAssociationType)GetValue(TypeProperty); }
            internal set { SetValue(TypePropertyKey, value); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The conversation that owns this association. It is used to reach the client's
        /// conversation manager and is the back-link target written into the other conversation.
        /// </summary>
        private Conversation parentConversation;

        /// <summary>
        /// Calls Clear, so a new association starts as None with no linked conversation.
        /// </summary>
        internal ConversationAssociation(Conversation parentConversation)
        {
            this.parentConversation = parentConversation;

            Clear();
        }

        /// <summary>
        /// A null argument, or any type other than the two attended-transfer kinds, clears the
        /// link.
        /// </summary>
        internal void Update(SubConversationAssociation subConversationAssociation)
        {
            if (subConversationAssociation != null)
            {
                // The other side is the supra conversation containing the sub-conversation named
                // by the association. It may be null.
                Conversation conversation = parentConversation.client.ConversationManager.GetContainingSupraConversation(subConversationAssociation.Conversation);

                // Example: a From association whose supra conversation is not found fails this
                // test, is not To either, and so ends in Clear.
                if (subConversationAssociation.Type == ConversationAssociationType.AttendedTransferFrom && conversation != null)
                {
                    Conversation = conversation;
                    Type = subConversationAssociation.Type;

                    // Bi-directional association
                    Conversation.Association.Type = ConversationAssociationType.AttendedTransferTo;
                    Conversation.Association.Conversation = parentConversation;
                }
                else if (subConversationAssociation.Type == ConversationAssociationType.AttendedTransferTo)
                {
                    // No back-link is written here, and Conversation becomes null if no containing
                    // conversation was found.
                    Conversation = conversation;
                    Type = subConversationAssociation.Type;
                }
                else Clear();
            }
            else Clear();
        }

        internal void Clear()
        {
            Type = ConversationAssociationType.None;
            Conversation = null;
        }

        internal void ClearAttendedTransferFrom()
        {
            // Only a From link is undone; any other type leaves this association unchanged.
            if (Type == ConversationAssociationType.AttendedTransferFrom)
            {
                // Resets the other conversation's association, which Update set to
                // AttendedTransferTo pointing back here.
                if (Conversation != null)
                {
                    Conversation.Association.Type = ConversationAssociationType.None;
                    Conversation.Association.Conversation = null;
                }

                Type = ConversationAssociationType.None;
                Conversation = null;
            }
        }

        /// <summary>
        /// Only ATTENDED_TRANSFER is mapped, to AttendedTransferFrom; every other value throws
        /// ArgumentException.
        /// </summary>
        internal static ConversationAssociationType Convert(AssociationType adaptorType)
        {
            switch (adaptorType)
            {
                case AssociationType.ATTENDED_TRANSFER :
                    return ConversationAssociationType.AttendedTransferFrom;
                default :
                    throw new ArgumentException("Unexpected association type" + adaptorType);
            }
        }

        #endregion

        #region ToString

        /// <summary>
        /// Builds multi-line text with the type and, when a conversation is linked, that
        /// conversation's id.
        /// </summary>
        public override string ToString()
        {
            StringBuilder text = new StringBuilder();

            text.AppendLine("-- Association --");
            text.AppendLine("Type : " + Type);

            if (Conversation != null)            
                text.AppendLine("Conversation : " + Conversation.ConversationId);            

            return text.ToString();
        }
        #endregion
    }

    #endregion
}
