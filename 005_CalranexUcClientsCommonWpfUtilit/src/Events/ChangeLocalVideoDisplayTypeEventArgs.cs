/*
 * Event arguments pairing a conversation with the local video display type to apply; both stay
 * settable, so any holder of the arguments can replace them after construction.
 */
using System;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Events
{
    public class ChangeLocalVideoDisplayTypeEventArgs : EventArgs
    {
        #region Private members
        private Conversation targetConversation;
        private LocalVideoDisplayType localVideoTypeToDisplay;
        #endregion
        #region Public Properties

        public Conversation TargetConversation
        {
            get { return targetConversation; }
            set { targetConversation = value; }
        }

        public LocalVideoDisplayType LocalVideoTypeToDisplay
        {
            get { return localVideoTypeToDisplay; }
            set { localVideoTypeToDisplay = value; }
        }

        #endregion

        /// <summary>
        /// Stores both values as given, with no null check on the conversation.
        /// </summary>
        public ChangeLocalVideoDisplayTypeEventArgs(Conversation conv, LocalVideoDisplayType localVideoDisplayType)
        {
            targetConversation = conv;
            localVideoTypeToDisplay = localVideoDisplayType;
        }

    }

}
