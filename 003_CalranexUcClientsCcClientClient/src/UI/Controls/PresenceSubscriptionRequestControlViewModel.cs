namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Calranex.Uc.Clients.CcClient.Client.Util;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    using Calranex.Uc.Clients.CcClient.Client.Services;
    using log4net;
    /// <summary>
    /// PresenceSubscriptionRequestControl view model class
    /// </summary>
    public class PresenceSubscriptionRequestControlViewModel : ViewModel
    {

        private static ILog logger = LogManager.GetLogger(typeof(PresenceSubscriptionRequestControlViewModel));

        /// <summary>
        /// Dependency property for Contact
        /// </summary>      
        public static readonly DependencyProperty ContactProperty = DependencyProperty.Register("Contact", typeof(Contact), typeof(PresenceSubscriptionRequestControlViewModel));

        /// <summary>
        /// Dependency property for NotInContactList
        /// </summary>      
        public static readonly DependencyProperty NotInContactListProperty = DependencyProperty.Register("NotInContactList", typeof(bool), typeof(PresenceSubscriptionRequestControlViewModel), new UIPropertyMetadata(true));

        /// <summary>
        /// Dependency property for SelectedGroup
        /// </summary>      
        public static readonly DependencyProperty SelectedGroupProperty = DependencyProperty.Register("SelectedGroup", typeof(ContactGroup), typeof(PresenceSubscriptionRequestControlViewModel));

        /// <summary>
        /// Set once a response is given, so repeated Accept, Reject or Ignore commands after the
        /// first do nothing.
        /// </summary>
        private bool responseGiven;

        private CloseDelegate parentClose;

        private PrivacyHelper privacyHelper;
        #region constructors

        /// <summary>
        /// Initializes a new instance of the PresenceSubscriptionRequestControlViewModel class.
        /// </summary>
        /// <param name="contact">contact for subscription request</param>
        /// <param name="parentClose">close delegate from parent</param>
        public PresenceSubscriptionRequestControlViewModel(Contact contact, CloseDelegate parentClose)
        {
            if (logger.IsDebugEnabled)
            {
                logger.Debug("PresenceSubscriptionRequestControlViewModel");
            }

            this.Contact = contact;
            // Computed once at construction; later contact-list changes are not reflected.
            this.NotInContactList = !ContactsUtils.DoesContactExistInContactList(contact);

            // The confirmation callback always agrees, so an entry moving from the opposite list
            // is removed without asking.
            this.privacyHelper = new PrivacyHelper(this.ConfirmDeletingFromAlternateList);
            this.parentClose = parentClose;
            this.SelectedGroup = ContactUtils.GetInitialContactGroup();
            this.AllowDomain = false;
            this.BlockDomain = false;
            // The allow-domain option is only offered for Directory contacts.
            this.IsAllowDomainAnOption = (contact.Type == ContactType.Directory);
        }
        #endregion

        /// <summary>
        /// Gets the Contact from subscription request
        /// </summary>
        public Contact Contact
        {
            get { return (Contact)GetValue(ContactProperty); }
            private set { SetValue(ContactProperty, value); }
        }

        /// <summary>
        /// Gets a value indicating whether checks if the Contact is present in contact list
        /// </summary>
        public bool NotInContactList
        {
            get { return (bool)GetValue(NotInContactListProperty); }
            private set { SetValue(NotInContactListProperty, value); }
        }

        /// <summary>
        /// Gets AcceptCommand
        /// </summary>
        public ICommand AcceptCommand
        {
            // A new command object is created on each read.
            get { return CreateCommand(this.Accept); }
        }

        /// <summary>
        /// Gets RejectCommand
        /// </summary>
        public ICommand RejectCommand
        {
            get { return CreateCommand(this.Reject); }
        }

        /// <summary>
        /// Gets IgnoreCommand
        /// </summary>
        public ICommand IgnoreCommand
        {
            get { return CreateCommand(this.Ignore); }
        }

        /// <summary>
        /// Gets a value indicating whether to show the defer button
        /// </summary>
        public bool IsDeferAnOption
        {
            // Deferring is only offered when a parent close delegate exists, and turns off after
            // the view model is closed.
            get { return !(this.parentClose == null); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to add or remove contact from client's contact list
        /// </summary>
        public bool AddToContactList { get; set; }

        /// <summary>
        /// Gets or sets SelectedGroup
        /// </summary>
        public ContactGroup SelectedGroup
        {
            get { return (ContactGroup)GetValue(SelectedGroupProperty); }
            set { SetValue(SelectedGroupProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to allow whole domain
        /// </summary>
        public bool AllowDomain { get; set; }

        /// <summary>
        /// Gets a value indicating whether to show the allow whole domain option
        /// </summary>
        public bool IsAllowDomainAnOption { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether to block whole domain
        /// </summary>
        public bool BlockDomain { get; set; }

        #region private methods

        private bool ConfirmDeletingFromAlternateList(bool allow, PrivacyListItem privacyItem)
        {
            return true;
        }

        /// <summary>
        /// Called when AcceptCommand is triggered.
        /// </summary>
        /// <param name="parameter">passes in the button's commandparameter</param>
        private void Accept(object parameter)
        {
            this.RespondToPresenceSubscription(true);
        }

        /// <summary>
        /// Called when RejectCommand is triggered.
        /// </summary>
        /// <param name="parameter">passes in the button's commandparameter</param>
        private void Reject(object parameter)
        {
            this.RespondToPresenceSubscription(false);
        }

        /// <summary>
        /// response to presence subscription
        /// </summary>
        /// <param name="accept">true for accepting, false for rejecting</param>
        private void RespondToPresenceSubscription(bool accept)
        {
            // Privacy lists are written before the subscription reply, so the contact's allow or
            // block entry exists when the reply is sent.
            if (!this.responseGiven)
            {
                Assertion.Assert(this.Contact != null, "Require contact");

                if (ServicesClient.Instance.ContactManager.Capabilities.AdvancedPresence)
                {
                    this.AddToPrivacyList(accept, this.Contact.Uri);
                    this.SetDomainInPrivacyList();
                    // Both the contact entry and any domain entry are saved together in one call.
                    this.privacyHelper.SavePrivacyLists();
                }

                if (this.AddToContactList)
                {
                    // The contact is added to the selected group whether the request is accepted
                    // or rejected.
                    ContactUtils.AddToContactList(this.SelectedGroup, this.Contact, false);
                }

                if (accept)
                {
                    this.Contact.AllowSubscriptionRequest();
                }
                else
                {
                    this.Contact.DenySubscriptionRequest();
                }

                this.CloseViewModel();
            }
        }

        /// <summary>
        /// Adds to privacy list
        /// </summary>
        /// <param name="allow">true to allow, false to block</param>
        /// <param name="uri">uri in the contact</param>
        private void AddToPrivacyList(bool allow, string uri)
        {
            PrivacyHelper.AddToPrivacyResult result = this.privacyHelper.AddToPrivacyList(allow, uri);
            if (result != PrivacyHelper.AddToPrivacyResult.Success)
            {
                // A failed privacy entry is only logged; the response goes on anyway.
                logger.Error("Could not add to privacy list, JID/domain was invalid: " + uri);
            }
        }

        /// <summary>
        /// Sets domain in privacy list
        /// </summary>
        private void SetDomainInPrivacyList()
        {
            // If both flags are set, AllowDomain wins, because its value alone is passed on.
            if (this.AllowDomain || this.BlockDomain)
            {
                if (this.Contact.Type == ContactType.Directory)
                {
                    // For Directory contacts the domain choice goes to the company-wide allowed
                    // flag instead of a domain entry in the privacy list.
                    ServicesClient.Instance.ContactManager.PrivacyListCompanyAllowed = this.AllowDomain;
                }
                else
                {
                    this.AddToPrivacyList(this.AllowDomain, ContactUtils.GetDomainFromContact(this.Contact));
                }
            }
        }

        /// <summary>
        /// Called when Ignore Command is triggered.
        /// </summary>
        /// <param name="parameter">passes in the button's commandparameter</param>
        private void Ignore(object parameter)
        {
            if (!this.responseGiven)
            {
                // Ignoring changes no privacy or contact list.
                this.Contact.IgnoreSubscriptionRequest();
                this.CloseViewModel();
            }
        }

        private void CloseViewModel()
        {
            // Marked before calling the parent, so a re-entrant command from the close does
            // nothing.
            this.responseGiven = true;

            if (this.parentClose != null)
            {
                this.parentClose();
                // Cleared so the parent is notified at most once.
                this.parentClose = null;
            }
        }
        #endregion

        /// <summary>
        /// a delegate for close
        /// </summary>
        public delegate void CloseDelegate();
    }
}
