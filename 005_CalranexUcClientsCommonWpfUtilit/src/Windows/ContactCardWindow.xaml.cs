using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Animation;

using log4net;

using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
using Calranex.Uc.Clients.Common.WpfUtilities.Converters;
using Calranex.Uc.Clients.Common.WpfUtilities.Events;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils;


namespace Calranex.Uc.Clients.Common.WpfUtilities.Windows
{
    /// <summary>
    /// Interaction logic for ContactCardWindow.xaml
    /// </summary>
    public partial class ContactCardWindow : Window
    {
        /// <summary>
        /// Stores the one and only instance of the window.
        /// </summary>
        private static ContactCardWindow instance = null;

        /// <summary>
        /// Identifies the ConversationRequestedEvent
        /// </summary>
        public static readonly RoutedEvent ConversationRequestedEvent =
            EventManager.RegisterRoutedEvent("ConversationRequested", RoutingStrategy.Bubble,
                                             typeof(EventHandler<ConversationRequestedEventArgs>),
                                             typeof(ContactCardWindow));

        /// <summary>
        /// Identifies the EditContactRequestedEvent
        /// </summary>
        public static readonly RoutedEvent EditContactRequestedEvent =
            EventManager.RegisterRoutedEvent("EditContactRequested", RoutingStrategy.Bubble,
                                             typeof(EventHandler<EditContactRequestedEventArgs>),
                                             typeof(ContactCardWindow));

        /// <summary>
        /// Gets the singleton instance of the ContactCardWindow
        /// </summary>
        public static ContactCardWindow Instance
        {
            // The instance is created lazily under a lock on the type, so concurrent first access
            // yields one window; the lock does not cover the return, so a caller may receive an
            // instance that is being closed.
            get
            {
                lock (typeof(ContactCardWindow))
                {
                    if (null == instance)
                    {
                        // A closed window cannot be shown again, so OnWindowClosed clears this
                        // field and the next access builds a fresh window.
                        instance = new ContactCardWindow();

                        // Email is enabled once per window instance from the registry; a handler
                        // registered later is only seen after the window is closed and recreated.
                        instance.CardControl.EmailEnabled = RegistryLookupUtils.EmailProtocolHandlerRegistered;
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Create an eventhandler to make it easier to subscribe to the conversation request event.
        /// </summary>
        public event EventHandler<ConversationRequestedEventArgs> ConversationRequested
        {
            add
            {
                this.AddHandler(ConversationRequestedEvent, value);
            }
            remove
            {
                this.RemoveHandler(ConversationRequestedEvent, value);
            }
        }

        /// <summary>
        /// Create an eventhandler to make it easier to subscribe to the edit contact request event.
        /// </summary>
        public event EventHandler<EditContactRequestedEventArgs> EditContactRequested
        {
            add
            {
                this.AddHandler(EditContactRequestedEvent, value);
            }
            remove
            {
                this.RemoveHandler(EditContactRequestedEvent, value);
            }
        }

        /// <summary>
        /// Constructor for the ContactCardWindow
        /// </summary>
        private ContactCardWindow()
        {
            // The constructor subscribes to the service's contact list, and only OnWindowClosed
            // unsubscribes, so a window that is never closed stays referenced by the service.
            InitializeComponent();

            ServicesClient.Instance.ContactManager.ContactListChanged +=
                OnContactListChanged;
        }

        /// <summary>
        /// Set the information that the contact card should display.
        /// </summary>
        /// <param name="contactCardInformation">Data to populate into the contact card</param>
        /// <param name="showFullDetails">Will the contact card populate all contact data,
        ///                               populate only call details, or only full details and
        ///                               call details</param>
        /// <param name="owner">The parent of this window</param>
        public void SetContactInformation(Contact contactCardInformation,
                                          bool showFullDetails, Window owner)
        {
            // The previous contact is released before being replaced, so each
            // SetContactInformation call balances the Retain made by the call before it.
            if (null != CardControl.Contact)
            {
                ((INotifyCollectionChanged)CardControl.Contact.CustomPhoneNumbers).CollectionChanged -=
                    CustomPhoneNumbersCollectionChanged;
                CardControl.Contact.Release();
            }

            Owner = owner;
            // Null is accepted here; it clears the card, and the Retain and collection
            // subscription below are then skipped.
            CardControl.Contact = contactCardInformation;

            // The collection handler is added for the new contact; it is removed from the previous
            // contact above and when the window closes.
            if (null != CardControl.Contact)
            {
                ((INotifyCollectionChanged)CardControl.Contact.CustomPhoneNumbers).CollectionChanged +=
                    CustomPhoneNumbersCollectionChanged;
            }

            // Button styles are refreshed before ShowDetails changes, which matters if the styles
            // depend on the contact but not on the detail mode.
            CardControl.UpdateButtonStyles();

            CardControl.ShowDetails = showFullDetails;

            if (null != CardControl.Contact)
            {
                // Retain happens last, matched by the Release at the top of the next call or in
                // OnWindowClosed.
                contactCardInformation.Retain();
            }
        }

        /// <summary>
        /// Maps up to the first four custom numbers to the four custom buttons; a fifth or later
        /// number has no button.
        /// </summary>
        private void CustomPhoneNumbersCollectionChanged(object sender,
                                                         NotifyCollectionChangedEventArgs e)
        {
            // This dereferences CardControl.Contact without a null check, so it depends on a
            // contact still being set when the collection raises.
            if (null != CardControl.Contact.CustomPhoneNumbers)
            {
                ReadOnlyObservableCollection<PhoneNumber> phoneNumbers =
                    CardControl.Contact.CustomPhoneNumbers;

                // An entry with a null or empty Number collapses its button, but the following
                // buttons still use their own indexes, so visible buttons can have gaps.
                if (phoneNumbers.Count > 0 && phoneNumbers[0].Number != null && phoneNumbers[0].Number.Length > 0)
                {
                    CardControl.CustomZeroButton.Visibility = Visibility.Visible;
                    CardControl.CustomZeroButton.Tag = phoneNumbers[0].Number;
                    CardControl.CustomZeroButton.ToolTip =
                        ContactButtonCustomPhoneNumberTooltipConverter.GetToolTipText(phoneNumbers[0]);
                }
                else
                {
                    // Only Visibility is reset in the collapsed branches; Tag and ToolTip keep the
                    // previous number until the slot is filled again.
                    CardControl.CustomZeroButton.Visibility = Visibility.Collapsed;
                }

                if (phoneNumbers.Count > 1 && phoneNumbers[1].Number != null && phoneNumbers[1].Number.Length > 0)
                {
                    CardControl.CustomOneButton.Visibility = Visibility.Visible;
                    CardControl.CustomOneButton.Tag = phoneNumbers[1].Number;
                    CardControl.CustomOneButton.ToolTip =
                        ContactButtonCustomPhoneNumberTooltipConverter.GetToolTipText(phoneNumbers[1]);

                }
                else
                {
                    CardControl.CustomOneButton.Visibility = Visibility.Collapsed;
                }

                if (phoneNumbers.Count > 2 && phoneNumbers[2].Number != null && phoneNumbers[2].Number.Length > 0)
                {
                    CardControl.CustomTwoButton.Visibility = Visibility.Visible;
                    CardControl.CustomTwoButton.Tag = phoneNumbers[2].Number;
                    CardControl.CustomTwoButton.ToolTip =
                        ContactButtonCustomPhoneNumberTooltipConverter.GetToolTipText(phoneNumbers[2]);

                }
                else
                {
                    CardControl.CustomTwoButton.Visibility = Visibility.Collapsed;
                }

                if (phoneNumbers.Count > 3 && phoneNumbers[3].Number != null && phoneNumbers[3].Number.Length > 0)
                {
                    CardControl.CustomThreeButton.Visibility = Visibility.Visible;
                    CardControl.CustomThreeButton.Tag = phoneNumbers[3].Number;
                    CardControl.CustomThreeButton.ToolTip =
                        ContactButtonCustomPhoneNumberTooltipConverter.GetToolTipText(phoneNumbers[3]);
                }
                else
                {
                    CardControl.CustomThreeButton.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                CardControl.CustomZeroButton.Visibility = Visibility.Collapsed;
                CardControl.CustomOneButton.Visibility = Visibility.Collapsed;
                CardControl.CustomTwoButton.Visibility = Visibility.Collapsed;
                CardControl.CustomThreeButton.Visibility = Visibility.Collapsed;
            }

            // Styles are refreshed after visibility changes, because they depend on which custom
            // buttons are shown.
            CardControl.UpdateButtonStyles();
        }

        /// <summary>
        /// Set the information that the contact card should display.
        /// </summary>
        /// <param name="contactCardInformation">Data to populate into the contact card</param>
        /// <param name="showFullDetails">Will the contact card populate all contact data,
        ///                               populate only call details, or only full details and
        ///                               call details</param>
        /// <param name="owner">The parent of this window</param>
        /// <param name="showEditPanel">Whether or not to show edit controls panel</param>
        public void SetContactInformation(Contact contactCardInformation,
                                          bool showFullDetails,
                                          Window owner,
                                          bool showEditPanel)
        {
            // The showEditPanel flag is applied after the shared setup, so it overrides any
            // edit-panel state that setup might set.
            SetContactInformation(contactCardInformation, showFullDetails, owner);
            CardControl.ShowEditPanel = showEditPanel;
        }

        /// <summary>
        /// Make sure the window is not top most when it is loaded,
        /// and leave the event unhandled.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Topmost is cleared on load, so the card may appear above other windows while opening
            // but does not stay above them.
            Topmost = false;
            e.Handled = false;
        }

        /// <summary>
        /// Handle close button click
        /// </summary>
        /// <param name="sender">Identifies the close button</param>
        /// <param name="args">Data associated with the RoutedEvent</param>
        void CloseButton_Click(object sender, RoutedEventArgs args)
        {
            Close();
        }

        /// <summary>
        /// Handle when any key is pressed. Specifically, this exits when ESC is pressed.
        /// </summary>
        /// <param name="sender">Identifies the window</param>
        /// <param name="eventArgs">Data Associated with the RoutedEvent</param>
        void OnKeyboardKeyUp(object sender, KeyEventArgs eventArgs)
        {
            if (eventArgs.Key == Key.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Handle when the mouse gets pressed on the contact card window
        /// </summary>
        /// <param name="sender">Identifies the window</param>
        /// <param name="e">Data associated with the RoutedEvent</param>
        void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove may only be called while the left button is down, which holds for this
            // handler; a click anywhere on the window that reaches here starts a drag.
            DragMove();
        }

        /// <summary>
        /// Handle when window has been closed, this is part of the cleanup sequence
        /// </summary>
        /// <param name="sender">Identifies the window</param>
        /// <param name="e">Data associated with the RoutedEvent</param>
        void OnWindowClosed(object sender, EventArgs e)
        {
            // The same lock as Instance is taken, so a getter cannot hand out this window while
            // its field is being cleared.
            lock (typeof(ContactCardWindow))
            {
                if (null != CardControl.Contact)
                {
                    ((INotifyCollectionChanged)CardControl.Contact.CustomPhoneNumbers).CollectionChanged -=
                        CustomPhoneNumbersCollectionChanged;
                    // Releases the Retain made by SetContactInformation; the contact is not
                    // cleared afterwards, so no second Release happens only because the window is
                    // not reused.
                    CardControl.Contact.Release();
                }

                instance = null;
            }

            // Remove the eventhandler for the ContactListChanged
            ServicesClient.Instance.ContactManager.ContactListChanged -=
                OnContactListChanged;
        }

        /// <summary>
        /// Called whenever the contact list is changed.  Whenever this happens we need to
        /// update the button on the contact card dialog to reflect if this contact is
        /// in the contact list or not.
        /// </summary>
        /// <param name="sender">Identifies the contact list object that changed</param>
        /// <param name="e">Data associated with the RoutedEvent</param>
        void OnContactListChanged(object sender, EventArgs e)
        {
            // The flag is recomputed for the current contact on every list change, including when
            // Contact is null, whatever that helper returns for null.
            CardControl.DoesContactExistInContactList =
                ContactsUtils.DoesContactExistInContactList(CardControl.Contact);
        }

        /// <summary>
        /// Fowrad the conversation request event to the view
        /// </summary>
        /// <param name="sender">Identifies the sender of the events</param>
        /// <param name="e">Data associated with the RoutedEvent</param>
        void OnConversationRequested(object sender, ConversationRequestedEventArgs e)
        {
            // The args are copied and re-targeted to this window's event, so subscribers of
            // ContactCardWindow.ConversationRequested see them without listening to the inner
            // control.
            ConversationRequestedEventArgs newEvent = new ConversationRequestedEventArgs(e);
            newEvent.RoutedEvent = ConversationRequestedEvent;
            this.RaiseEvent(newEvent);
        }

        /// <summary>
        /// Forward the edit contact event to the view
        /// </summary>
        /// <param name="sender">Identifies the sender of the event</param>
        /// <param name="e">Data assoicated with the RoutedEvent</param>
        void OnEditContactRequested(object sender, EditContactRequestedEventArgs e)
        {
            // Same forwarding as the conversation request, using this window's
            // EditContactRequested event.
            EditContactRequestedEventArgs newEvent = new EditContactRequestedEventArgs(e);
            newEvent.RoutedEvent = EditContactRequestedEvent;
            this.RaiseEvent(newEvent);
        }
    }
}
