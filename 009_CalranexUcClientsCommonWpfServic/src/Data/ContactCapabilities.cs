namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Text;
    using System.Windows;

    using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ContactService;

    using log4net;

    /// <summary>
    /// Class for storing contact capabilities
    /// </summary>
    public class ContactCapabilities : DependencyObject
    {
        #region Variable

        /// <summary>
        /// Logger for contact capabilities.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region Properties

        /// <summary>
        /// Dependency property key for Voice.
        /// </summary>
        private static readonly DependencyPropertyKey VoicePropertyKey = DependencyProperty.RegisterReadOnly(
            "Voice", typeof(bool), typeof(ContactCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Dependency property for Voice.
        /// </summary>
        public static readonly DependencyProperty VoiceProperty = VoicePropertyKey.DependencyProperty;

        /// <summary>
        /// Voice
        /// </summary>
        public bool Voice
        {
            get { return (bool)GetValue(VoiceProperty); }
            private set { SetValue(VoicePropertyKey, value); }
        }

        /// <summary>
        /// Dependency property key for InstantMessaging.
        /// </summary>
        private static readonly DependencyPropertyKey InstantMessagingPropertyKey = DependencyProperty.RegisterReadOnly(
            "InstantMessaging", typeof(bool), typeof(ContactCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Dependency property for InstantMessaging.
        /// </summary>
        public static readonly DependencyProperty InstantMessagingProperty = InstantMessagingPropertyKey.DependencyProperty;

        /// <summary>
        /// InstantMessaging
        /// </summary>
        public bool InstantMessaging
        {
            get { return (bool)GetValue(InstantMessagingProperty); }
            private set { SetValue(InstantMessagingPropertyKey, value); }
        }
        
        /// <summary>
        /// Dependency property key for MultiPartyInstantMessaging.
        /// </summary>
        private static readonly DependencyPropertyKey MultiPartyInstantMessagingPropertyKey = DependencyProperty.RegisterReadOnly(
            "MultiPartyInstantMessaging", typeof(bool), typeof(ContactCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Dependency property for MultiPartyInstantMessaging.
        /// </summary>
        public static readonly DependencyProperty MultiPartyInstantMessagingProperty = MultiPartyInstantMessagingPropertyKey.DependencyProperty;

        /// <summary>
        /// MultiPartyInstantMessaging
        /// </summary>
        public bool MultiPartyInstantMessaging
        {
            get { return (bool)GetValue(MultiPartyInstantMessagingProperty); }
            private set { SetValue(MultiPartyInstantMessagingPropertyKey, value); }
        }

        /// <summary>
        /// Dependency property key for RichTextInstantMessaging.
        /// </summary>
        private static readonly DependencyPropertyKey RichTextInstantMessagingPropertyKey = DependencyProperty.RegisterReadOnly(
            "RichTextInstantMessaging", typeof(bool), typeof(ContactCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// Dependency property for RichTextInstantMessaging.
        /// </summary>
        public static readonly DependencyProperty RichTextInstantMessagingProperty = RichTextInstantMessagingPropertyKey.DependencyProperty;

        /// <summary>
        /// RichTextInstantMessaging
        /// </summary>
        public bool RichTextInstantMessaging
        {
            get { return (bool)GetValue(RichTextInstantMessagingProperty); }
            private set { SetValue(RichTextInstantMessagingPropertyKey, value); }
        }

        /// <summary>
        /// OverrideAllInstantMessageCapabilities
        /// </summary>
        private bool overrideIMCaps;
        #endregion

        #region Internal functions

        /// <summary>
        /// Internal updating of contact capabilities..
        /// </summary>
        /// <param name="adaptorCapabilities">adaptor type capabilities</param>
        /// <param name="contact">Contact object to update, which these capabilities belong to.</param>
        internal void Update(ContactCapability[] adaptorCapabilities, Contact contact)
        {
            //If adaptor capabilities is null, create an empty one to prevent the NRE in next few steps.
            if (adaptorCapabilities == null)
            {
                // A null capability list is treated as empty, so every IM flag becomes false
                // unless the override is on.
                adaptorCapabilities = new ContactCapability[]{};
            }

            // While the override is on, reported capabilities are ignored and all IM flags stay
            // true.
            if (this.overrideIMCaps)
            {
                InstantMessaging = true;
                MultiPartyInstantMessaging = true;
                RichTextInstantMessaging = true;
            }
            else
            {
                InstantMessaging = adaptorCapabilities.Contains(ContactCapability.INSTANT_MESSAGE_P2P);
                MultiPartyInstantMessaging = adaptorCapabilities.Contains(ContactCapability.INSTANT_MESSAGE_GROUPCHAT);
                RichTextInstantMessaging = adaptorCapabilities.Contains(ContactCapability.INSTANT_MESSAGE_RICHTEXT);
            }

            // Voice is derived from the contact's phone numbers rather than from the capability
            // list. The contact must be non-null and have a non-null PhoneNumbers collection.
            Voice = (contact.PhoneNumbers.Count > 0);

            // Voice is not part of ToString, so this log line shows only the IM flags.
            log.DebugFormat("{0}", this);
        }

        /// <summary>
        /// call back listner internal updating of contact capabilities..
        /// </summary>
        /// <param name="adaptorCapabilities">adaptor type capabilities</param>
        /// <param name="contact">Contact object to update, which these capabilities belong to.</param>
        internal void Update(ServiceAdaptors.CallbackListeners.ContactService.ContactCapability[] adaptorCapabilities, Contact contact)
        {
            // If adaptor capabilities is null, create an empty one to prevent the NRE in next few steps.
            if (adaptorCapabilities == null)
            {
                // This handles the callback listener's own ContactCapability type. Its logic is
                // the same as the service client overload above, so the two must be changed
                // together.
                adaptorCapabilities = new ServiceAdaptors.CallbackListeners.ContactService.ContactCapability[] { };
            }

            if (overrideIMCaps)
            {
                this.InstantMessaging = true;
                this.MultiPartyInstantMessaging = true;
                this.RichTextInstantMessaging = true;
            }
            else
            {
                this.InstantMessaging = adaptorCapabilities.Contains(ServiceAdaptors.CallbackListeners.ContactService.ContactCapability.INSTANT_MESSAGE_P2P);
                this.MultiPartyInstantMessaging = adaptorCapabilities.Contains(ServiceAdaptors.CallbackListeners.ContactService.ContactCapability.INSTANT_MESSAGE_GROUPCHAT);
                this.RichTextInstantMessaging = adaptorCapabilities.Contains(ServiceAdaptors.CallbackListeners.ContactService.ContactCapability.INSTANT_MESSAGE_RICHTEXT);
            }

            // As above, Voice depends only on the contact having at least one phone number.
            Voice = (contact.PhoneNumbers.Count > 0);

            log.DebugFormat("{0}", this);
        }
        #endregion

        /// <summary>
        /// OverrideAllInstantMessageCapabilities
        /// </summary>
        /// <param name="overrideIMCaps">IM override</param>
        public void OverrideAllInstantMessageCapabilities(bool overrideIMCaps)
        {
            // The flag is stored so that later Update calls keep honoring it.
            this.overrideIMCaps = overrideIMCaps;
            // Turning the override off does not clear the flags. They keep their current values
            // until the next Update recomputes them from the capabilities.
            if (overrideIMCaps)
            {
                this.InstantMessaging = true;
                this.MultiPartyInstantMessaging = true;
                this.RichTextInstantMessaging = true;
            }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine("-- Contact Capabilities --");
            sb.AppendLine("InstantMessaging             : " + InstantMessaging);
            sb.AppendLine("MultiPartyInstantMessaging   : " + MultiPartyInstantMessaging);
            sb.AppendLine("RichTextInstantMessaging     : " + RichTextInstantMessaging);
            return sb.ToString();
        }
    }
}
