/*
 * Shows a card for one Contact and turns its buttons into calls, conversation requests, web
 * conferences, e-mail or add/edit requests. The host sets Contact and ParentIsPopup, then calls
 * UpdateButtonStyles so each button group gets position-based styles and collapses when none of
 * its buttons is visible. Some actions run directly through ConversationHelper,
 * WebConfInviteManager or the shell. Others raise the bubbling ConversationRequested or
 * EditContactRequested routed events for an ancestor to handle. After a phone, web share or IM
 * click, and after a successful e-mail launch, Close shuts either the popup or the hosting window,
 * depending on ParentIsPopup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using log4net;
using System.Reflection;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    using System.Diagnostics;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;

    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Events;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using Calranex.Uc.Clients.Common.WpfUtilities.Windows;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;
    using RegistryUtils = Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils;

    /// <summary>
    /// Interaction logic for ContactCardControl.xaml
    /// </summary>
    public partial class ContactCardControl : UserControl
    {
        #region Private Fields
        /// <summary>
        /// Log4Net Logger.
        /// </summary>
        private static readonly ILog log =
            LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        #endregion

        #region Public Static Fields

        #region EmailEnabledProperty
        /// <summary>
        /// EmailEnabled dependency property.
        /// </summary>
        public static readonly DependencyProperty EmailEnabledProperty =
            DependencyProperty.Register("EmailEnabled", typeof(bool), typeof(ContactCardControl), new UIPropertyMetadata(false));
        #endregion

        #region ContactProperty
        /// <summary>
        /// ContactProperty dependency property.
        /// </summary>
        public static readonly DependencyProperty ContactProperty =
            DependencyProperty.Register("Contact", typeof(Contact), typeof(ContactCardControl), new UIPropertyMetadata((PropertyChangedCallback)null));
        #endregion

        #region ShowDetailsProperty

        /// <summary>
        /// ShowDetails dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowDetailsProperty =
            DependencyProperty.Register("ShowDetails", typeof(bool), typeof(ContactCardControl), new UIPropertyMetadata((PropertyChangedCallback)null));
        #endregion

        #region ShowEditPanelProperty

        /// <summary>
        /// ShowEditPanel dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowEditPanelProperty =
            DependencyProperty.Register("ShowEditPanel", typeof(bool), typeof(ContactCardControl), new UIPropertyMetadata(false));
        #endregion

        #region DoesContactExistInContactListProperty

        /// <summary>
        /// DoesContactExistInContactList dependency property.
        /// </summary>
        public static readonly DependencyProperty DoesContactExistInContactListProperty =
            DependencyProperty.Register("DoesContactExistInContactList", typeof(bool), typeof(ContactCardControl), new UIPropertyMetadata(false));
        #endregion

        #region ParentIsPopupProperty

        /// <summary>
        /// ParentIsPopup dependency property.
        /// </summary>
        public static readonly DependencyProperty ParentIsPopupProperty =
            DependencyProperty.Register("ParentIsPopup", typeof(bool), typeof(ContactCardControl), new UIPropertyMetadata(false));
        #endregion

        #region ConversationRequestedEvent

        /// <summary>
        /// Bubble routing lets any ancestor of the card, such as the window or list hosting it,
        /// handle conversation requests without holding a reference to this control. Handlers must
        /// match EventHandler&lt;ConversationRequestedEventArgs&gt;.
        /// </summary>
        public static readonly RoutedEvent ConversationRequestedEvent =
            EventManager.RegisterRoutedEvent("ConversationRequested", RoutingStrategy.Bubble, typeof(EventHandler<ConversationRequestedEventArgs>), typeof(ContactCardControl));

        /// <summary>
        /// This CLR wrapper lets code subscribe with += while still going through AddHandler and
        /// RemoveHandler. Handlers attached this way and handlers attached on ancestors for the
        /// same routed event both receive it.
        /// </summary>
        public event EventHandler<ConversationRequestedEventArgs> ConversationRequested
        {
            add { AddHandler(ConversationRequestedEvent, value); }
            remove { RemoveHandler(ConversationRequestedEvent, value); }
        }
        #endregion

        #region EditContactRequestedEvent

        /// <summary>
        /// Edit contact event.
        /// </summary>
        public static readonly RoutedEvent EditContactRequestedEvent =
            EventManager.RegisterRoutedEvent("EditContactRequested", RoutingStrategy.Bubble, typeof(EventHandler<EditContactRequestedEventArgs>), typeof(ContactCardControl));

        /// <summary>
        /// Raised by the add and edit contact buttons. Like ConversationRequested it bubbles, and
        /// its args carry the current Contact plus an EditContactAction telling which button was
        /// clicked.
        /// </summary>
        public event EventHandler<EditContactRequestedEventArgs> EditContactRequested
        {
            add { AddHandler(EditContactRequestedEvent, value); }
            remove { RemoveHandler(EditContactRequestedEvent, value); }
        }
        #endregion
        
        #endregion

        #region Public Properties
              

        /// <summary>
        /// Gets or sets EmailEnabled.
        /// </summary>
        public bool EmailEnabled
        {
            get
            {
                return (bool)GetValue(EmailEnabledProperty);
            }

            set
            {
                SetValue(EmailEnabledProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets Contact information.
        /// </summary>
        public Contact Contact
        {
            // Every click handler reads this value. When it is null, IM and web share skip their
            // action but still close the card, and e-mail does nothing and leaves the card open.
            // The property has no change callback, so setting it does not restyle the buttons;
            // UpdateButtonStyles has to be called afterwards.
            get
            {
                return (Contact)GetValue(ContactProperty);
            }

            set
            {
                SetValue(ContactProperty, value);
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether ShowDetails.
        /// </summary>
        public bool ShowDetails
        {
            get
            {
                return (bool)GetValue(ShowDetailsProperty);
            }

            set
            {
                SetValue(ShowDetailsProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether ShowEditPanel.
        /// </summary>
        public bool ShowEditPanel
        {
            get
            {
                return (bool)GetValue(ShowEditPanelProperty);
            }

            set
            {
                SetValue(ShowEditPanelProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether DoesContactExistInContactList.
        /// </summary>
        public bool DoesContactExistInContactList
        {
            // UpdateButtonStyles overwrites this on every call from
            // ContactsUtils.DoesContactExistInContactList(Contact), so a value set from outside
            // lasts only until the next update.
            get
            {
                return (bool)GetValue(DoesContactExistInContactListProperty);
            }

            set
            {
                SetValue(DoesContactExistInContactListProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether ParentIsPopup.
        /// </summary>
        public bool ParentIsPopup
        {
            // Close reads this to pick how the card goes away. True routes to
            // PresenterBase.CloseContactCardPopUp, and false closes the Window that contains the
            // control.
            get
            {
                return (bool)GetValue(ParentIsPopupProperty);
            }

            set
            {
                SetValue(ParentIsPopupProperty, value);
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Prepares a new instance of ContactCardControl.
        /// </summary>
        public ContactCardControl()
        {
            // InitializeComponent must run first because it creates WebShareButton and the other
            // named elements used below and in the click handlers.
            this.InitializeComponent();

            //
            // Check if ECM WebShare SERVICE is enabled.
            //
            ServiceInformation webShareServiceInformation = ServicesClient.Instance.getServiceInformation(ServiceName.WebConfService);
            // The web share button is hidden when no service information comes back or when its
            // state is anything other than Enabled. The check runs only once, at construction, so
            // a later change in service state does not show or hide the button.
            if (webShareServiceInformation == null || webShareServiceInformation.ServiceState != ServiceState.Enabled)
            {
                WebShareButton.Visibility = Visibility.Collapsed;
            }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Updates the Phone and Other button groups that appear depending on how many phone numbers
        /// and/or email addresses the selected contact has.
        /// </summary>
        public void UpdateButtonStyles()
        {
            log.Info("Entering UpdateButtonStyles");

            // StyleButtonGroup both restyles the visible buttons and reports whether there are
            // any. A group with no visible buttons is collapsed, and otherwise it is set back to
            // Visible, so repeated calls can bring back a group that an earlier call collapsed.
            if (!StyleButtonGroup(PhoneButtonGroup.Items))
            {
                PhoneButtonGroup.Visibility = Visibility.Collapsed;
            }
            else
            {
                PhoneButtonGroup.Visibility = Visibility.Visible;
            }

            if (!StyleButtonGroup(OtherButtonGroup.Items))
            {
                OtherButtonGroup.Visibility = Visibility.Collapsed;
            }
            else
            {
                OtherButtonGroup.Visibility = Visibility.Visible;
            }

            // The contact-list flag is recomputed from the current Contact every time the styles
            // are updated.
            DoesContactExistInContactList = ContactsUtils.DoesContactExistInContactList(Contact);

            log.Info("Exiting UpdateButtonStyles");
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Event handler for all phone number from contact's context buttons.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        private void OnPhoneButtonClick(object sender, RoutedEventArgs e)
        {
            log.Info("Entering OnPhoneButtonClick");

            // The clicked button's Tag holds the number to dial, and its Name decides the phone
            // type. Any button not named BusinessButton, MobileButton or HomeButton is treated as
            // Custom.
            Button phoneButton = sender as Button;
            PhoneNumber selectedPhoneNumber = new PhoneNumber();
            selectedPhoneNumber.Number = (string)phoneButton.Tag;
            if (phoneButton.Name.Equals("BusinessButton"))
            {
                selectedPhoneNumber.Type = PhoneType.BUSINESS;
            }
            else if (phoneButton.Name.Equals("MobileButton"))
            {
                selectedPhoneNumber.Type = PhoneType.MOBILE;
            }
            else if (phoneButton.Name.Equals("HomeButton"))
            {
                selectedPhoneNumber.Type = PhoneType.HOME;
            }
            else
            {
                selectedPhoneNumber.Type = PhoneType.Custom;
            }

            // The audio/video toggle chooses between video and voice. When IsEnabledCallwithEdit
            // is set, no call is placed here: a ConversationRequested event carrying the Contact
            // and an empty string goes to an ancestor instead, and selectedPhoneNumber is left
            // unused.
            if (this.AudioVideoToggleControl.UseVideo)
            {
                if (RegistryUtils.RegistryLookupUtils.IsEnabledCallwithEdit)
                {
                    ConversationRequestedEventArgs conversationRequestEventArgs = new ConversationRequestedEventArgs(ConversationRequestedEvent, this, this.Contact, MediaType.Video, "");
                    this.RaiseEvent(conversationRequestEventArgs);
                }
                else
                {
                    ConversationHelper.MakeVideoCall(selectedPhoneNumber);
                }

            }
            else
            {
                if (RegistryUtils.RegistryLookupUtils.IsEnabledCallwithEdit)
                {
                    ConversationRequestedEventArgs conversationRequestEventArgs = new ConversationRequestedEventArgs(ConversationRequestedEvent, this, this.Contact, MediaType.Voice, "");
                    this.RaiseEvent(conversationRequestEventArgs);
                }
                else
                {
                    ConversationHelper.MakeVoiceCall(selectedPhoneNumber);
                }

            }

            // The card closes after the call or the request, whichever of the four branches ran.
            Close();

            log.Info("Exiting OnPhoneButtonClick");
        }

        /// <summary>
        /// Event handler for web share button.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        private void OnWebShareButtonClick(object sender, RoutedEventArgs e)
        {
            log.Info("Entering OnWebShareButtonClick");

            if (log.IsDebugEnabled)
            {
                log.Debug("Running event handler for 'Web Conf' button");
            }

            if (this.Contact != null)
            {
                // A one-element list is built because CreateWebConference takes a list of
                // contacts. The invite data is given the Window that currently hosts this control.
                List<Contact> contactsToWebShareList = new List<Contact>();
                if (contactsToWebShareList != null)
                {
                    //
                    // Add the new contact and then call CreateWebConference.
                    //
                    contactsToWebShareList.Add(this.Contact);
                    ConversationWebConfInviteUserData dataForWebConfInvite = new ConversationWebConfInviteUserData(null, Window.GetWindow(this));
                    WebConfInviteManager.Instance.CreateWebConference(contactsToWebShareList, dataForWebConfInvite);
                }
            }

            // The card closes here even when Contact was null and no conference was started.
            Close();

            log.Info("Exiting OnWebShareButtonClick");
        }

        /// <summary>
        /// Event handler for IM button.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        private void OnIMButtonClick(object sender, RoutedEventArgs e)
        {
            log.Info("Entering OnIMButtonClick");
            if (log.IsDebugEnabled)
            {
                log.Debug("Running event handler for 'Send IM' button");
            }
            // An IM request is raised only when there is a Contact with a non-empty Uri. In both
            // cases the card closes afterwards.
            if (this.Contact != null && !string.IsNullOrEmpty(Contact.Uri))
            {
                ConversationRequestedEventArgs conversationRequestEventArgs = new ConversationRequestedEventArgs(ConversationRequestedEvent, this, this.Contact, MediaType.IM, string.Empty);
                this.RaiseEvent(conversationRequestEventArgs);
            }
            else
            {
                log.Debug("Contact is null or no Uri to start IM");
            }
            Close();

            log.Info("Exiting OnIMButtonClick");
        }

        /// <summary>
        /// Event handler for Email button.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        private void OnEmailButtonClick(object sender, RoutedEventArgs e)
        {
            log.Info("Entering OnEmailButtonClick");

            // The mail client is launched by handing the shell a URI made of the mailto: prefix
            // followed by the contact's address.
            if (this.Contact != null && !string.IsNullOrEmpty(Contact.EmailAddress))
            {
                try
                {
                    Process.Start("mailto:" + Contact.EmailAddress);
                    // Close sits inside the try, so the card stays open when starting the mail
                    // client throws. Each of the four caught exception types is only logged and
                    // goes no further.
                    Close();
                }
                catch (System.ComponentModel.Win32Exception win32Exception)
                {
                    log.Error("An error occurred while starting the default e-mail client - it's likely this computer has no default e-mail client set to handle the MailTo protocol.", win32Exception);
                }
                catch (ObjectDisposedException objectDisposedException)
                {
                    log.Error("An error occurred while starting the default e-mail client - it's likely this computer has no default e-mail client set to handle the MailTo protocol. ", objectDisposedException);
                }
                catch (FileNotFoundException fileNotFoundException)
                {
                    log.Error("An error occurred while starting the default e-mail client - it's likely this computer has no default e-mail client set to handle the MailTo protocol. ", fileNotFoundException);
                }
                catch (ArgumentNullException argumentNullException)
                {
                    log.Error("An error occurred while trying to close the Contact Card control window - user clicked the e-mail button. ", argumentNullException);
                }
            }
            else
            {
                // With no Contact or no address the card stays open, unlike the IM and web share
                // handlers, which close in that case.
                log.Debug("Contact has no EmailAddress.");
            }

            log.Info("Exiting OnEmailButtonClick");

        }

        /// <summary>
        /// Event handler for Add Contact button.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        private void OnAddContactClick(object sender, RoutedEventArgs e)
        {
            // Raises EditContactRequested with AddContact. The card does not close itself here, so
            // what happens to it is left to whoever handles the event.
            EditContactRequestedEventArgs editContactRequestedEventArgs = new EditContactRequestedEventArgs(EditContactRequestedEvent, this, this.Contact, EditContactAction.AddContact);
            this.RaiseEvent(editContactRequestedEventArgs);
        }

        /// <summary>
        /// Event handler for Edit Contact button.
        /// </summary>
        private void OnEditContactClick(object sender, RoutedEventArgs e)
        {
            // This is the same as the add handler but with EditContact; it also leaves the card
            // open.
            EditContactRequestedEventArgs editContactRequestedEventArgs = new EditContactRequestedEventArgs(EditContactRequestedEvent, this, this.Contact, EditContactAction.EditContact);
            this.RaiseEvent(editContactRequestedEventArgs);
        }
        #endregion

        #region Private Methods

        #region Contact Card UI Methods
        /// <summary>
        /// Closes the control container window - depending on UI it's either a popup or window.
        /// </summary>
        private void Close()
        {
            // Each action handler that finishes the card calls this, so the handlers do not need
            // to know whether the card lives in a popup or in a window.
            if (this.ParentIsPopup)
            {
                this.ClosePopup();
            }
            else
            {
                this.CloseWindow();
            }
        }

        private void CloseWindow()
        {
            // Window.GetWindow finds the nearest Window ancestor, so this closes the whole window
            // hosting the card, not just the control.
            Window.GetWindow(this).Close();
        }

        private void ClosePopup()
        {
            // The popup is closed through a static helper on PresenterBase instead of through a
            // reference held by this control.
            PresenterBase.CloseContactCardPopUp();
        }
        #endregion

        #region Other Private Methods
        /// <summary>
        /// Sets the correct button styles depending on how many phone numbers or email
        /// addresses there are in a number group.
        /// </summary>
        /// <param name="buttonItems">The collection of button items from the button group.</param>
        /// <returns>True if number group has data, else false.</returns>
        private static bool StyleButtonGroup(ItemCollection buttonItems)
        {
            // The result starts as true and becomes false only when no button in the group is
            // visible.
            bool hasData = true;
            log.Info("Entering StyleButtonGroup");

            // Get the buttons that have phone numbers.
            List<Button> visibleButtons = new List<Button>();

            // Collects, in item order, the buttons whose own Visibility is Visible. Hidden buttons
            // must not count when deciding which buttons sit at the edges and which in the middle.
            foreach (object o in buttonItems)
            {
                Button button = o as Button;

                // Is button visible?
                if (button.Visibility == Visibility.Visible)
                {
                    visibleButtons.Add(button);
                }
            }

            // Styles follow each button's position among the visible ones. A single visible button
            // gets SingleContactButton. With three, index 0 gets Left, index 2 gets Right, and the
            // loop over 1 to Count-2 gives index 1 Center. With two, that loop never runs. Hidden
            // buttons keep whatever style they already had.
            if(visibleButtons.Count == 0)
            {
                hasData = false;
            }
            else if (visibleButtons.Count == 1)
            {
                // TryFindResource returns null when the key is not found, so a missing resource
                // leaves the button with a null Style rather than throwing.
                visibleButtons[0].Style = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Buttons.ContactCard.SingleContactButton") as Style; ;
            }
            else if (visibleButtons.Count > 1) // lets check first item as left, last as right and remaining items as center.
            {
                // left button.
                visibleButtons[0].Style = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Buttons.ContactCard.LeftContactButton") as Style;

                // last button.
                visibleButtons[visibleButtons.Count - 1].Style = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Buttons.ContactCard.RightContactButton") as Style;

                // middle button.
                for (int i = 1; i < visibleButtons.Count - 1; i++)
                {
                    visibleButtons[i].Style = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Buttons.ContactCard.CenterContactButton") as Style;
                }
            }

            log.Info("Exiting StyleButtonGroup");
            // The caller uses this result to decide whether the whole group is collapsed or made
            // visible.
            return hasData;
        }

        #endregion
        #endregion
    }   
}
