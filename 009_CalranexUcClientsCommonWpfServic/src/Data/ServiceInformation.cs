/*
 * Wraps one service's name and state from the adaptor layer as read-only WPF dependency
 * properties, so bindings see the new values each time Update runs. The constructor and Update
 * both pass the adaptor record through two Convert overloads that map adaptor enum values onto
 * this assembly's ServiceName and ServiceState. A value with no mapping throws ArgumentException.
 * The property keys stay private, so other code can read and bind both properties but only this
 * class can set them.
 */
namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    using System;
    using System.Windows;

    /// <summary>
    /// This class contains the name and state of a service.
    /// </summary>
    public class ServiceInformation : DependencyObject
    {
        /// <summary>
        /// The service name
        /// </summary>
        private static readonly DependencyPropertyKey ServiceNamePropertyKey = DependencyProperty.RegisterReadOnly("ServiceName", typeof(ServiceName), typeof(ServiceInformation), new UIPropertyMetadata(ServiceName.PhoneService));

        /// <summary>
        /// The service name
        /// </summary>
        public static readonly DependencyProperty ServiceNameProperty = ServiceNamePropertyKey.DependencyProperty;

        /// <summary>
        /// The service state
        /// </summary>
        private static readonly DependencyPropertyKey ServiceStatePropertyKey = DependencyProperty.RegisterReadOnly("ServiceState", typeof(ServiceState), typeof(ServiceInformation), new UIPropertyMetadata(ServiceState.DisabledNotConfigured));

        /// <summary>
        /// The service state
        /// </summary>
        public static readonly DependencyProperty ServiceStateProperty = ServiceStatePropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the service name.
        /// </summary>
        public ServiceName ServiceName
        {
            get
            {
                // GetValue returns the stored value as object; before any value is written it is
                // the registered default PhoneService.
                return (ServiceName)this.GetValue(ServiceNameProperty);
            }

            private set
            {
                // Writing through the private key is the only way to set a read-only dependency
                // property; calling SetValue with the public ServiceNameProperty throws
                // InvalidOperationException instead.
                this.SetValue(ServiceNamePropertyKey, value);
            }
        }

        /// <summary>
        /// Gets the service state.
        /// </summary>
        public ServiceState ServiceState
        {
            get
            {
                // Before any value is written this is the registered default
                // DisabledNotConfigured.
                return (ServiceState)this.GetValue(ServiceStateProperty);
            }

            private set
            {
                // As with ServiceName, only the private key can write this read-only property.
                this.SetValue(ServiceStatePropertyKey, value);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceInformation"/> class from the adaptor service information.
        /// </summary>
        internal ServiceInformation(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServiceInformation adaptorServiceInformation)
        {
            // An unsupported name or state makes Convert throw here, so the constructor fails and
            // no instance is returned.
            this.Update(adaptorServiceInformation);
        }

        /// <summary>
        /// Update the state of this object using the specified adaptor service information.
        /// </summary>
        internal void Update(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServiceInformation adaptorServiceInformation)
        {
            // The name is converted and stored before the state; if the state conversion then
            // throws, an existing object keeps the new name with its previous state.
            this.ServiceName = Convert(adaptorServiceInformation.name);
            // WPF raises property change notifications only when the stored value actually
            // differs, so an Update with an unchanged state does not notify bindings.
            this.ServiceState = Convert(adaptorServiceInformation.state);
        }

        /// <summary>
        /// Converts the specified adaptor service name.
        /// </summary>
        /// <exception cref="ArgumentException">
        /// Unsupported adaptor service name
        /// </exception>
        internal static ServiceName Convert(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServiceName adaptorServiceName)
        {
            // One-to-one map of twelve adaptor service names, e.g. WEB_CONF_SERVICE becomes
            // WebConfService; any other adaptor value reaches the default branch.
            switch (adaptorServiceName)
            {
                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServiceName.AUDIO_SERVICE:
                    return ServiceName.AudioService;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServiceName.COMMUNICATION_HISTORY_SERVICE:
                    return ServiceName.CommunicationHistoryService;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServiceName.CONFIG_SERVICE:
                    return ServiceName.ConfigService;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServiceName.CONTACT_SERVICE:
                    return ServiceName.ContactService;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServiceName.CONVERSATION_SERVICE:
                    return ServiceName.ConversationService;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServiceName.DEVICE_SERVICE:
                    return ServiceName.DeviceService;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServiceName.PHONE_SERVICE:
                    return ServiceName.PhoneService;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServiceName.PRESENCE_SERVICE:
                    return ServiceName.PresenceService;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServiceName.VIDEO_SERVICE:
                    return ServiceName.VideoService;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServiceName.VOICE_MAIL_SERVICE:
                    return ServiceName.VoiceMailService;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServiceName.WEB_CONF_SERVICE:
                    return ServiceName.WebConfService;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServiceName.INSTANT_MESSAGE_SERVICE:
                    return ServiceName.InstantMessageService;

                default:
                    // No fallback name is returned, so the exception reaches whoever called the
                    // constructor or Update.
                    throw new ArgumentException("Unsupported adaptor service name");
            }
        }

        /// <summary>
        /// Converts the specified adaptor service state.
        /// </summary>
        /// <exception cref="ArgumentException">
        /// Unsupported adaptor service state
        /// </exception>
        internal static ServiceState Convert(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServiceState adaptorServiceState)
        {
            // Maps the three adaptor states, e.g. DISABLED_NOT_INSTALLED becomes
            // DisabledNotInstalled; any other value reaches the default branch.
            switch (adaptorServiceState)
            {
                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServiceState.ENABLED:
                    return ServiceState.Enabled;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServiceState.DISABLED_NOT_CONFIGURED:
                    return ServiceState.DisabledNotConfigured;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.ServiceState.DISABLED_NOT_INSTALLED:
                    return ServiceState.DisabledNotInstalled;

                default:
                    // As for names, no fallback state is returned and the caller of Update or the
                    // constructor receives the exception.
                    throw new ArgumentException("Unsupported adaptor service state");
            }
        }

        /// <summary>
        /// Returns the service name and state.
        /// </summary>
        public override string ToString()
        {
            // Enum values print by name, so an adaptor record with AUDIO_SERVICE and ENABLED gives
            // "ServiceInformation: AudioService Enabled".
            return "ServiceInformation: " + ServiceName + " " + ServiceState;
        }
    }
}
