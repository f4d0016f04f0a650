/*
 * Turns a privacy change notification into a conversation message that carries a list of
 * PrivacyUpdate entries, one per changed setting. The message constructors accept the update
 * arrays from either the instant message or the communication history callback listener and wrap
 * each element in a PrivacyUpdate. PrivacyUpdate's Convert overloads map each listener's setting
 * enum onto the shared PrivacySetting values. Consumers reach the list only through
 * PrivacyUpdates, a read-only view over the internal collection.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using Adaptor = Calranex.Uc.Clients.Common.ServiceAdaptors;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// This class represents a message that comes when user's privacy settings have changed.
    /// </summary>
    public class PrivacyUpdateMessage : ConversationMessage
    {
        #region Properties

        /// <summary>
        /// The read-only observable collection of privacy updates.
        /// </summary>
        public ReadOnlyObservableCollection<PrivacyUpdate> PrivacyUpdates
        {
            // The read-only wrapper is created on first access and then reused; it is a live view,
            // so changes to privacyUpdates show through it.
            get
            {
                if (readOnlyPrivacyUpdates == null)
                {
                    readOnlyPrivacyUpdates = new ReadOnlyObservableCollection<PrivacyUpdate>(privacyUpdates);
                }
                return readOnlyPrivacyUpdates;
            }
        }
        /// <summary>
        /// Filled by the constructors; nothing in this class adds to it afterwards.
        /// </summary>
        private ObservableCollection<PrivacyUpdate> privacyUpdates = new ObservableCollection<PrivacyUpdate>();
        private ReadOnlyObservableCollection<PrivacyUpdate> readOnlyPrivacyUpdates;
        #endregion  Properties

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the PrivacyUpdateMessage class. 
        /// </summary>
        public PrivacyUpdateMessage()
        {
        }

        /// <summary>
        /// Initializes a new instance of the PrivacyUpdateMessage class with the given timestamp.
        /// </summary>
        /// <param name="timeStamp">
        /// The timestamp of this message as a DateTime. 
        /// </param>
        public PrivacyUpdateMessage(DateTime timeStamp, Adaptor.CallbackListeners.InstantMessageService.PrivacyUpdateType[] adaptorType)
            : base(timeStamp)
        {
            // adaptorType must not be null; an empty array gives a message with no updates.
            // Elements keep their array order. If any element has an unknown setting, the
            // PrivacyUpdate constructor throws and the whole message fails to build.
            foreach (var privacyUpdate in adaptorType)
            {
                privacyUpdates.Add(new PrivacyUpdate(privacyUpdate));
            }
        }

        /// <summary>
        /// Same as the overload above, for updates that arrive through the communication history
        /// listener.
        /// </summary>
        public PrivacyUpdateMessage(DateTime timeStamp, Adaptor.CallbackListeners.CommunicationHistoryService.PrivacyUpdateType[] adaptorType)
            : base(timeStamp)
        {
            foreach (var privacyUpdate in adaptorType)
            {
                privacyUpdates.Add(new PrivacyUpdate(privacyUpdate));
            }
        }
        #endregion Constructors
    }

    /// <summary>
    /// One changed privacy setting and its new boolean value, built from either listener's
    /// PrivacyUpdateType.
    /// </summary>
    public class PrivacyUpdate : DependencyObject
    {
        #region Properties
        /// <summary>
        /// Gets the privacy setting being updated.
        /// </summary>
        public PrivacySetting Setting
        {
            get { return (PrivacySetting)GetValue(SettingProperty); }
            private set { SetValue(SettingPropertyKey, value); }
        }
        /// <summary>
        /// Since Setting has a private setter, an object made with the parameterless constructor
        /// keeps this ANONYMOUS_USERS_ALLOWED default.
        /// </summary>
        private static readonly DependencyPropertyKey SettingPropertyKey =
                    DependencyProperty.RegisterReadOnly("Setting", typeof(PrivacySetting), typeof(PrivacyUpdateMessage),
                        new UIPropertyMetadata(PrivacySetting.ANONYMOUS_USERS_ALLOWED));
        public static readonly DependencyProperty SettingProperty = SettingPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the updated privacy setting value.
        /// </summary>
        public Boolean NewSetting
        {
            get { return (Boolean)GetValue(NewSettingProperty); }
            // Unlike Setting, this can be changed from elsewhere in the assembly after
            // construction.
            internal set { SetValue(NewSettingPropertyKey, value); }
        }
        private static readonly DependencyPropertyKey NewSettingPropertyKey =
                    DependencyProperty.RegisterReadOnly("NewSetting", typeof(Boolean), typeof(PrivacyUpdateMessage),
                        new UIPropertyMetadata(false));
        public static readonly DependencyProperty NewSettingProperty = NewSettingPropertyKey.DependencyProperty;

        #endregion

        #region Constructors
        public PrivacyUpdate()
        {
        }

        public PrivacyUpdate(Adaptor.CallbackListeners.InstantMessageService.PrivacyUpdateType adaptorType)
        {
            // Setting is converted first, so an unknown setting throws before NewSetting is
            // assigned.
            Setting = Convert(adaptorType.privacySetting);
            NewSetting = adaptorType.newValue;
        }

        public PrivacyUpdate(Adaptor.CallbackListeners.CommunicationHistoryService.PrivacyUpdateType adaptorType)
        {
            Setting = Convert(adaptorType.privacySetting);
            NewSetting = adaptorType.newValue;
        }
        #endregion

        #region Internal conversion

        /// <summary>
        /// Maps one-to-one onto the three shared PrivacySetting values; any other value raises
        /// ArgumentException.
        /// </summary>
        internal static PrivacySetting Convert(Adaptor.CallbackListeners.InstantMessageService.PrivacySettingType adaptorPrivacySetting)
        {
            switch (adaptorPrivacySetting)
            {
                case Adaptor.CallbackListeners.InstantMessageService.PrivacySettingType.ANONYMOUS_USERS_ALLOWED:
                    return PrivacySetting.ANONYMOUS_USERS_ALLOWED;

                case Adaptor.CallbackListeners.InstantMessageService.PrivacySettingType.INVITATION_REQUIRED:
                    return PrivacySetting.INVITATION_REQUIRED;

                case Adaptor.CallbackListeners.InstantMessageService.PrivacySettingType.NON_BELVIFEN_CONFIG:
                    return PrivacySetting.NON_BELVIFEN_CONFIG;

                default:
                    throw new ArgumentException("Unexpected privacy setting");
            }
        }

        /// <summary>
        /// Mirror of the overload above for the communication history listener's own enum type.
        /// </summary>
        internal static PrivacySetting Convert(Adaptor.CallbackListeners.CommunicationHistoryService.PrivacySettingType adaptorPrivacySetting)
        {
            switch (adaptorPrivacySetting)
            {
                case Adaptor.CallbackListeners.CommunicationHistoryService.PrivacySettingType.ANONYMOUS_USERS_ALLOWED:
                    return PrivacySetting.ANONYMOUS_USERS_ALLOWED;

                case Adaptor.CallbackListeners.CommunicationHistoryService.PrivacySettingType.INVITATION_REQUIRED:
                    return PrivacySetting.INVITATION_REQUIRED;

                case Adaptor.CallbackListeners.CommunicationHistoryService.PrivacySettingType.NON_BELVIFEN_CONFIG:
                    return PrivacySetting.NON_BELVIFEN_CONFIG;

                default:
                    throw new ArgumentException("Unexpected privacy setting");
            }
        }

        #endregion
    }
}
