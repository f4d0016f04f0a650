/*
 * Routed event arguments for a call-forward request, carrying a phone number, the remote contacts,
 * the options control and an access text, all read-only once built. The single-contact constructor
 * wraps its contact in a one-element array, and the string-array constructor stores an empty
 * contact array, so RequestedRemoteContacts is non-null from both. The copy constructor copies
 * only the four values.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;


namespace Calranex.Uc.Clients.Common.WpfUtilities.Events
{
    [ SuppressMessage ( "Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling"   ) ] 
    public class CallForwardRequestedEventArgs : RoutedEventArgs
    {
        #region Private members
        private PhoneNumber requestedPhoneNumber;
        private Contact[] requestedRemoteContacts;
        private CallsOptionsControl requestedControl;
        private AccessText requestedAccessText;
        #endregion
        #region Public Properties

        public PhoneNumber RequestedPhoneNumber
        {
            get { return requestedPhoneNumber; }
        }

        public Contact[] RequestedRemoteContacts
        {
            get { return requestedRemoteContacts; }
        }

        public CallsOptionsControl RequestedControl
        {
            get { return requestedControl; }
        }

        public AccessText RequestedAccessText
        {
            get { return requestedAccessText; }
        }

        #endregion

        /// <summary>
        /// The caller's array is stored by reference, so later changes to it show through
        /// RequestedRemoteContacts.
        /// </summary>
        public CallForwardRequestedEventArgs(RoutedEvent routedEvent, object sender, Contact[] requestedRemoteContacts, CallsOptionsControl requestedControl, PhoneNumber number, AccessText requestedAccessText)
            : base(routedEvent, sender)
        {
            this.requestedRemoteContacts = requestedRemoteContacts;
            this.requestedControl = requestedControl;
            this.requestedPhoneNumber = number;
            this.requestedAccessText = requestedAccessText;
        }

        public CallForwardRequestedEventArgs(RoutedEvent routedEvent, object sender, Contact requestedRemoteContact, CallsOptionsControl requestedControl, PhoneNumber number, AccessText requestedAccessText)
            : base(routedEvent, sender)
        {
            // A null contact still produces a one-element array, whose single entry is null.
            this.requestedRemoteContacts = new Contact[] { requestedRemoteContact };
            this.requestedControl = requestedControl;
            this.requestedPhoneNumber = number;
            this.requestedAccessText = requestedAccessText;
        }

        public CallForwardRequestedEventArgs(RoutedEvent routedEvent, object sender, String[] requestedRemoteContactUris, CallsOptionsControl requestedControl, PhoneNumber number, AccessText requestedAccessText)
            : base(routedEvent, sender)
        {
            // Handlers receive a zero-length contact array from this constructor.
            this.requestedRemoteContacts = new Contact[0];
            this.requestedControl = requestedControl;
            this.requestedPhoneNumber = number;
            this.requestedAccessText = requestedAccessText;
        }

        /// <summary>
        /// Uses the parameterless RoutedEventArgs constructor, so the routed event and source are
        /// not taken from args; the contact array is shared with the original, not cloned.
        /// </summary>
        public CallForwardRequestedEventArgs(CallForwardRequestedEventArgs args)
        {
            this.requestedRemoteContacts = args.RequestedRemoteContacts;
            this.requestedControl = args.RequestedControl;
            this.requestedPhoneNumber = args.RequestedPhoneNumber;
            this.requestedAccessText = args.RequestedAccessText;
        }
    }
}
