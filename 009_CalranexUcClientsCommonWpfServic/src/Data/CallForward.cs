using System;
using System.Windows;
using System.Windows.Threading;

using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// A client wrapper for an item returned from the Services Adaptor's
    /// PhoneService instance.
    /// </summary>
    /// <remarks>
    /// This UI benefitting version of the wrapper has dependency properties.
    /// The object is updated and the triggered data change events are dispatched
    /// on the UI thread.  Therefore, the dependency properties are also readonly
    /// so that bound data is always made appropriately.
    /// </remarks>
    public class CallForward : DependencyObject
    {
        /// <summary>
        /// Contact Dependency Property
        /// </summary>
        private static readonly DependencyPropertyKey ContactPropertyKey =
            DependencyProperty.RegisterReadOnly("Contact", typeof(Contact), typeof(CallForward),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Contact Dependency Property
        /// </summary>
        public static readonly DependencyProperty ContactProperty = ContactPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the Contact.
        /// </summary>
        /// <value>The Contact.</value>
        public Contact Contact
        {
            get { return (Contact)GetValue(ContactProperty); }
            private set { SetValue(ContactPropertyKey, value); }
        }

        /// <summary>
        /// Number Dependency Property
        /// </summary>
        private static readonly DependencyPropertyKey NumberPropertyKey =
            DependencyProperty.RegisterReadOnly("Number", typeof(string), typeof(CallForward),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Number Dependency Property
        /// </summary>
        public static readonly DependencyProperty NumberProperty = NumberPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the Number.
        /// </summary>
        /// <value>The Number.</value>
        public string Number
        {
            get { return (string)GetValue(NumberProperty); }
            private set { SetValue(NumberPropertyKey, value); }
        }

        /// <summary>
        /// State Dependency Property
        /// </summary>
        private static readonly DependencyPropertyKey StatePropertyKey =
            DependencyProperty.RegisterReadOnly("State", typeof(CallForwardState), typeof(CallForward),
                new UIPropertyMetadata(CallForwardState.ForwardToContact));

        /// <summary>
        /// State Dependency Property
        /// </summary>
        public static readonly DependencyProperty StateProperty = StatePropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the State.
        /// </summary>
        /// <value>The State.</value>
        public CallForwardState State
        {
            get { return (CallForwardState)GetValue(StateProperty); }
            private set { SetValue(StatePropertyKey, value); }
        }

        /// <summary>
        /// Initializes a new instance of this CallForward class.
        /// </summary>
        /// <param name="adaptorCallForward">Adaptor CallForward object.</param>
        /// <param name="client">ServicesClient instance.</param>
        internal CallForward(global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.CallForward adaptorCallForward, ServicesClient client)
        {
            Update(adaptorCallForward, client);
        }

        /// <summary>
        /// Updates all metadata and syncing information from the ServiceAdaptor instance.
        /// </summary>
        /// <param name="adaptorCallForward">Adaptor CallForward object.</param>
        /// <param name="client">ServicesClient instance.</param>
        internal void Update(global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.CallForward adaptorCallForward, ServicesClient client)
        {
            // A null adaptor object means no forwarding, so the else branch resets to Disabled
            // with no number and no contact instead of throwing.
            if (adaptorCallForward != null)
            {
                Number = adaptorCallForward.number;
                // Convert throws ArgumentException for any adaptor state not listed in its switch,
                // and this happens before any property is set, except Number.
                var calculatedState = Convert(adaptorCallForward.state);

                // A contact is looked up only when forwarding to a contact. Every other state
                // clears Contact so a stale contact from an earlier update is not left bound.
                if (calculatedState == CallForwardState.ForwardToContact)
                {
                    // The lookup goes through client, so client must be non-null whenever the
                    // state is ForwardToContact.
                    Contact = client.ContactManager.GetContactByContactId(adaptorCallForward.contactId);
                }
                else
                {
                    Contact = null;
                }

                // State is set last, so bindings that react to State already see the matching
                // Number and Contact.
                State = calculatedState;
            }
            else
            {
                Number = null;
                Contact = null;
                State = CallForwardState.Disabled;
            }
        }

        /// <summary>
        /// Statically converts the PhoneService.CallForwardState enum.
        /// </summary> 
        internal static CallForwardState Convert(global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.CallForwardState adaptorCallForwardState)
        {
            // Each adaptor value maps one to one onto the client enum of the same name. A value
            // added to the adaptor enum must also be added here, or it falls into default and
            // throws.
            switch (adaptorCallForwardState)
            {
                case global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.CallForwardState.DISABLED:
                    return CallForwardState.Disabled;

                case global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.CallForwardState.FORWARD_TO_CONTACT:
                    return CallForwardState.ForwardToContact;

                case global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.CallForwardState.FORWARD_TO_NUMBER:
                    return CallForwardState.ForwardToNumber;

                case global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.CallForwardState.FORWARD_TO_VOICE_MAIL:
                    return CallForwardState.ForwardToVoiceMail;

                case global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.CallForwardState.UNKNOWN:
                    return CallForwardState.Unknown;

                default:
                    throw new ArgumentException("Unexpected call forward state");
            }
        }
    }
}
