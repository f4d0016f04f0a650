using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
using Calranex.Uc.Clients.Common.WpfUtilities.Events;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils;
using Application = System.Windows.Application;
using Point = System.Windows.Point;
using Size = System.Windows.Size;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Windows
{
    /// <summary>
    /// Interaction logic for ContactCardPopUp.xaml
    /// </summary>
    public partial class ContactCardPopUp : Popup
    {
        /// <summary>
        /// Identifies the ConversationRequested routed event.
        /// </summary>
        public static readonly RoutedEvent ConversationRequestedEvent = EventManager.RegisterRoutedEvent(
            "ConversationRequested",
            RoutingStrategy.Bubble,
            typeof(EventHandler<ConversationRequestedEventArgs>),
            typeof(ContactCardPopUp));

        public event EventHandler<ConversationRequestedEventArgs> ConversationRequested
        {
            add => AddHandler(ConversationRequestedEvent, value);

            remove => RemoveHandler(ConversationRequestedEvent, value);
        }

        /// <summary>
        /// Identifies the EditContactRequested routed event.
        /// </summary>
        public static readonly RoutedEvent EditContactRequestedEvent = EventManager.RegisterRoutedEvent(
            "EditContactRequested",
            RoutingStrategy.Bubble,
            typeof(EventHandler<EditContactRequestedEventArgs>),
            typeof(ContactCardPopUp));

        public event EventHandler<EditContactRequestedEventArgs> EditContactRequested
        {
            add => AddHandler(EditContactRequestedEvent, value);

            remove => RemoveHandler(EditContactRequestedEvent, value);
        }

        private ContactCardPopUp()
        {
            this.InitializeComponent();
            // Supplies the placements tried in turn when Placement is Custom.
            this.CustomPopupPlacementCallback = placePopup;
        }

        private static ContactCardPopUp instance;
        public static ContactCardPopUp Instance
        {
            get
            {
                lock (typeof(ContactCardPopUp))
                {
                    if (instance == null)
                    {
                        instance = new ContactCardPopUp();
                        // Email buttons are enabled only when an email protocol handler is
                        // registered; this is read once, when the instance is built.
                        instance.CardControl.EmailEnabled = RegistryLookupUtils.EmailProtocolHandlerRegistered;
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Contact is reference counted: the previous one is released and the new one retained, so
        /// each shown contact holds exactly one reference.
        /// </summary>
        public void SetContactInformation(Contact contactCardInformation, bool showFullDetails, bool showEditPanel)
        {
            Contact previousContact = this.CardControl.Contact;
            this.CardControl.Contact = contactCardInformation;
            this.CardControl.UpdateButtonStyles();

            this.CardControl.ShowDetails = showFullDetails;
            this.CardControl.ShowEditPanel = showEditPanel;

            // A null contact just clears the card and takes no reference.
            if (this.CardControl.Contact != null)
            {
                contactCardInformation.Retain();
            }
            if (previousContact != null)
            {
                previousContact.Release();
            }
        }

        public void Close()
        {
            // The handlers are removed by name. Instance is cleared so the next use builds a new
            // popup.
            ConversationRequested -= this.OnConversationRequested;
            EditContactRequested -= this.OnEditContactRequested;

            this.IsOpen = false;
            instance = null;
        }

        /// <summary>
        ///     Show popup
        /// </summary>
        public void Show()
        {
            this.IsOpen = true;
        }

        /// <summary>
        /// Handles the Loaded event of the ContactCardPopUp control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            e.Handled = false;
        }

        /// <summary>
        /// Handles the Click event of the CloseButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Called when [keyboard key up].
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">The <see cref="System.Windows.Input.KeyEventArgs"/> instance containing the event data.</param>
        private void OnKeyboardKeyUp(object sender, KeyEventArgs eventArgs)
        {
            if (eventArgs.Key == Key.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Handles the MouseLeftButtonDown event of the ContactCardPopUp control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void DragMove()
        {
        }

        /// <summary>
        /// Handles the Closed event of the ContactCardPopUp control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnWindowClosed(object sender, EventArgs e)
        {
            lock (typeof (ContactCardPopUp))
            {
                // Releases the contact reference taken by SetContactInformation; the lock guards
                // the clearing of the singleton.
                if (this.CardControl.Contact != null)
                {
                    this.CardControl.Contact.Release();
                    this.CardControl.Contact = null;
                }
                instance = null;
            }
        }

        /// <summary>
        /// Called when [conversation requested].
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ConversationRequestedEventArgs"/> instance containing the event data.</param>
        private void OnConversationRequested(object sender, ConversationRequestedEventArgs e)
        {
            // The event is re-raised as this popup's own routed event so handlers above the popup
            // receive it, then the popup closes.
            ConversationRequestedEventArgs conversationRequested = new ConversationRequestedEventArgs(e);
            conversationRequested.RoutedEvent = ConversationRequestedEvent;
            this.RaiseEvent(conversationRequested);

            this.Close();
        }

        /// <summary>
        /// Called when [edit contact requested].
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EditContactRequestedEventArgs"/> instance containing the event data.</param>
        private void OnEditContactRequested(object sender, EditContactRequestedEventArgs e)
        {
            // Re-raised as this popup's own routed event, as for conversation requests, before
            // closing.
            EditContactRequestedEventArgs contactToBeEdited = new EditContactRequestedEventArgs(e);
            contactToBeEdited.RoutedEvent = EditContactRequestedEvent;
            this.RaiseEvent(contactToBeEdited);
            this.Close();
        }

        /// <summary>
        /// Placements are tried in array order: beside the target, then on the other side, then
        /// aligned under it. In right-to-left layout the x offsets are mirrored.
        /// </summary>
        public System.Windows.Controls.Primitives.CustomPopupPlacement[] placePopup(Size popupSize, Size targetSize, Point offset) 
        {
            CustomPopupPlacement[] ttplaces;

            if (FlowDirection == System.Windows.FlowDirection.RightToLeft)
            {
                var right = new CustomPopupPlacement(
                    new Point(-(targetSize.Width + popupSize.Width), 0),
                    PopupPrimaryAxis.Horizontal);
                var left = new CustomPopupPlacement(new Point(0, 0), PopupPrimaryAxis.Horizontal);
                var bottom = new CustomPopupPlacement(new Point(-targetSize.Width, 0), PopupPrimaryAxis.Horizontal);

                ttplaces = new[] { right, left, bottom };
            }
            else
            {
                var right = new CustomPopupPlacement(
                    new Point(targetSize.Width, 0),
                    PopupPrimaryAxis.Horizontal);
                var left = new CustomPopupPlacement(new Point(-popupSize.Width, 0), PopupPrimaryAxis.Horizontal);
                var bottom = new CustomPopupPlacement(
                    new Point(targetSize.Width - popupSize.Width, 0),
                    PopupPrimaryAxis.Horizontal);

                ttplaces = new CustomPopupPlacement[] { right, left, bottom };
            }
            return ttplaces;
        }

        /// <summary>
        /// Handles the MouseLeave event of the ContactCardPopUp control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseEventArgs"/> instance containing the event data.</param>
        private void OnContactCardPopUpMouseLeave(object sender, MouseEventArgs e)
        {
            // The card is a hover popup, so moving the mouse off it closes it.
            this.Close();
        }
    }
}
