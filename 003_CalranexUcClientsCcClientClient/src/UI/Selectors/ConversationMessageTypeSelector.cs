namespace Calranex.Uc.Clients.CcClient.Client.UI.Selectors
{
    using System.Windows;
    using System.Windows.Controls;

    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

    /// <summary>Data template selector for the conversation</summary>
    internal class ConversationMessageTypeSelector : DataTemplateSelector
    {
        #region Fields

        /// <summary>Data template for the information message</summary>
        private DataTemplate informationMessageTemplate;

        /// <summary>Data template for group Instant message</summary>
        private DataTemplate groupedInstantMessageTemplate;

        /// <summary>Data template for the participant joined message</summary>
        private DataTemplate participantStatusMessageTemplate;

        /// <summary>Data template for the privacy update message</summary>
        private DataTemplate privacyUpdateStatusMessageTemplate;

        /// <summary>Data template for the Subject changed message</summary>
        private DataTemplate subjectStatusMessageTemplate;

        /// <summary>Data template for the date roll over message</summary>
        private DataTemplate dateRollOverMessageTemplate;

        /// <summary>Data template for the connection status</summary>
        private DataTemplate connectionStatusChangedMessageTemplate;

        /// <summary>Data template template for dealing with empty template selects</summary>
        private DataTemplate emptyMessageTemplate;

        #endregion

        #region Public Methods and Operators

        /// <summary>Grid the message type version of the template</summary>
        /// <param name="item">Item to be selected from the converter</param>
        /// <param name="container">
        /// The UserControl/Window that is binding the data template for
        /// the listview
        /// </param>
        /// <returns>Returns the proper grid based on the message type</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // A null item, or one that is not a ConversationMessage, fails every type check below
            // and falls through to the empty template. The assertion states the expected input but
            // does not change the path taken here.
            ConversationMessage message = item as ConversationMessage;
            Assertion.Assert(
                message != null,
                "ConversationMessage should be passed into the template selector");
            // The checks run in order and the first match wins. A message type deriving from more
            // than one listed type gets the template of the earliest check, so reordering these
            // blocks can change which template such a type receives.
            if (message is GroupedInstantMessage)
            {
                // If a template property was never set, its field is still null and null is
                // returned for that message type.
                return this.groupedInstantMessageTemplate;
            }

            // Joined, left and removed messages share one template, so that template has to handle
            // all three types.
            if (message is ParticipantJoinedMessage || message is ParticipantLeftMessage
                || message is ParticipantRemovedMessage)
            {
                return this.participantStatusMessageTemplate;
            }

            if (message is PrivacyUpdateMessage)
            {
                return this.privacyUpdateStatusMessageTemplate;
            }

            if (message is SubjectChangedMessage)
            {
                // This cast cannot yield null, because the type check above has already passed.
                SubjectChangedMessage changeMessage = message as SubjectChangedMessage;
                // A subject change with a null or empty new subject gets the empty template rather
                // than the subject template, so clearing the subject shows no subject line in the
                // conversation.
                if (!string.IsNullOrEmpty(changeMessage.NewSubject))
                {
                    return this.subjectStatusMessageTemplate;
                }

                return this.emptyMessageTemplate;
            }

            if (message is DateRollOverMessage)
            {
                return this.dateRollOverMessageTemplate;
            }

            if (message is InformationMessage)
            {
                return this.informationMessageTemplate;
            }

            if (message is ConnectionStatusChangedMessage)
            {
                return this.connectionStatusChangedMessageTemplate;
            }

            // Any message type not listed above, including new ones, gets the empty template. A
            // new message type needs its own check and template property here to be displayed.
            return this.emptyMessageTemplate;
        }

        #endregion

        #region Public Properties

        /// <summary>Gets or sets the information message template</summary>
        public DataTemplate InformationMessageTemplate
        {
            // These template properties are meant to be set once where the selector is declared,
            // before any items are selected. Changing one later does not re-template items that
            // were already displayed.
            get
            {
                return this.informationMessageTemplate;
            }

            set
            {
                this.informationMessageTemplate = value;
            }
        }

        /// <summary>Gets or sets the grouped instant message template</summary>
        public DataTemplate GroupedInstantMessageTemplate
        {
            get
            {
                return this.groupedInstantMessageTemplate;
            }

            set
            {
                this.groupedInstantMessageTemplate = value;
            }
        }

        /// <summary>Gets or sets the participant status message template</summary>
        public DataTemplate ParticipantStatusMessageTemplate
        {
            get
            {
                return this.participantStatusMessageTemplate;
            }

            set
            {
                this.participantStatusMessageTemplate = value;
            }
        }

        /// <summary>Gets or sets the privacy update status message template</summary>
        public DataTemplate PrivacyUpdateStatusMessageTemplate
        {
            get
            {
                return this.privacyUpdateStatusMessageTemplate;
            }

            set
            {
                this.privacyUpdateStatusMessageTemplate = value;
            }
        }

        /// <summary>Gets or sets the subject status message template</summary>
        public DataTemplate SubjectStatusMessageTemplate
        {
            get
            {
                return this.subjectStatusMessageTemplate;
            }

            set
            {
                this.subjectStatusMessageTemplate = value;
            }
        }

        /// <summary>Gets or sets the date roll over message template</summary>
        public DataTemplate DateRollOverMessageTemplate
        {
            get
            {
                return this.dateRollOverMessageTemplate;
            }

            set
            {
                this.dateRollOverMessageTemplate = value;
            }
        }

        /// <summary>Gets or sets the connection status changed message template</summary>
        public DataTemplate ConnectionStatusChangedMessageTemplate
        {
            get
            {
                return this.connectionStatusChangedMessageTemplate;
            }

            set
            {
                this.connectionStatusChangedMessageTemplate = value;
            }
        }

        /// <summary>Gets or sets the empty message template</summary>
        public DataTemplate EmptyMessageTemplate
        {
            get
            {
                return this.emptyMessageTemplate;
            }

            set
            {
                this.emptyMessageTemplate = value;
            }
        }

        #endregion
    }
}
