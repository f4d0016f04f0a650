using System;
using System.Collections.ObjectModel;
using Adaptor = Calranex.Uc.Clients.Common.ServiceAdaptors;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// This class represents a message that comes when user's privacy settings have changed.
    /// </summary>
    public class SubPrivacyUpdateMessage : SubConversationMessage
    {

        #region Properties

        /// <summary>
        /// The read-only observable collection of privacy updates.
        /// </summary>
        public ReadOnlyObservableCollection<PrivacyUpdate> PrivacyUpdates
        {
            get
            {
                // Like PrivacyUpdateMessage, the wrapper is built lazily and stays a live view
                // over privacyUpdates.
                if (readOnlyPrivacyUpdates == null)
                {
                    readOnlyPrivacyUpdates = new ReadOnlyObservableCollection<PrivacyUpdate>(privacyUpdates);
                }
                return readOnlyPrivacyUpdates;
            }
        }
        private ObservableCollection<PrivacyUpdate> privacyUpdates = new ObservableCollection<PrivacyUpdate>();
        private ReadOnlyObservableCollection<PrivacyUpdate> readOnlyPrivacyUpdates;
        #endregion  Properties

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the SubPrivacyUpdateMessage class. 
        /// </summary>
        public SubPrivacyUpdateMessage()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SubPrivacyUpdateMessage class with the given timestamp.
        /// </summary>
        /// <param name="timeStamp">
        /// The timestamp of this message as a DateTime. 
        /// </param>
        public SubPrivacyUpdateMessage(DateTime timeStamp, Adaptor.CallbackListeners.InstantMessageService.PrivacyUpdateType[] adaptorType)
            : base(timeStamp)
        {
            // Only the instant-message callback type is accepted here. A null array throws, and an
            // unknown setting throws from PrivacyUpdate.Convert.
            foreach (var privacyUpdate in adaptorType)
            {
                privacyUpdates.Add(new PrivacyUpdate(privacyUpdate));
            }
        }
        #endregion Constructors
    }

}
