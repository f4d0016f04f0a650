/*
 * Event arguments naming the conversation a conference request targets, plus an untyped user-data
 * object whose meaning is left to the sender and handler; both properties stay settable after
 * construction.
 */
using System;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Events
{
    public class ConfWithContactRequestedEventArgs : EventArgs
    {
        #region Private members
        private Conversation targetConversation;
        private object userData;
        #endregion
        #region Public Properties

        public Conversation TargetConversation
        {
            get { return targetConversation; }
            set { targetConversation = value; }
        }

        public object UserData
        {
            get { return userData; }
            set { userData = value; }
        }
        #endregion

        /// <summary>
        /// Stores both values unchecked, so either may be null.
        /// </summary>
        public ConfWithContactRequestedEventArgs(Conversation conv, object customUserData)
        {
            targetConversation = conv;
            userData = customUserData;
        }
    }
}
