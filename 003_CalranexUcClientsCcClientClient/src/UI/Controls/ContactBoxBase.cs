using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Interfaces;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// Base class for all all ContactBox derivatives (i.e. those that used ContactGroup/Contact binding structure).
    /// </summary>
    public class ContactBoxBase : UserControl, IContactBox
    {
        /// <summary>
        /// Initializes a new instance of the ContactBoxBase class.
        /// </summary>
        public ContactBoxBase()
        {
            // Delays are in milliseconds: the card waits 500 ms on the first hover and 100 ms when
            // moving between boxes.
            ToolTipService.SetBetweenShowDelay(this, 100);
            ToolTipService.SetInitialShowDelay(this, 500);
            // A non-null ToolTip is needed, or WPF never raises ToolTipOpening; the empty text
            // itself is never shown because the handler marks the event handled.
            this.ToolTip = string.Empty;
            this.Unloaded += ContactBoxBase_Unloaded;
            this.Loaded += this.OnLoaded;
        }

        /// <summary>
        /// Main data structure representing contacts.
        /// </summary>
        public static readonly DependencyProperty ContactProperty =
            DependencyProperty.Register("Contact", typeof(Contact), typeof(ContactBoxBase), new UIPropertyMetadata(null));

        /// <summary>
        /// Main data structure representing groups of contacts.
        /// </summary>
        public static readonly DependencyProperty GroupProperty =
            DependencyProperty.Register("Group", typeof(ContactGroup), typeof(ContactBoxBase), new UIPropertyMetadata(null));

        /// <summary>
        /// Indicates whether control is selected in &quot;Add Participants&quot; popup.
        /// </summary>
        public static readonly DependencyProperty IsContactSelectedProperty =
            DependencyProperty.Register("IsContactSelected", typeof(bool), typeof(ContactBoxBase), new UIPropertyMetadata(false));

        /// <summary>
        /// Gets or sets the Contact.
        /// </summary>
        public Contact Contact
        {
            get { return (Contact)this.GetValue(ContactProperty); }
            set { this.SetValue(ContactProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Group.
        /// </summary>
        public ContactGroup Group
        {
            get { return (ContactGroup)this.GetValue(GroupProperty); }
            set { this.SetValue(GroupProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the ContactBox is selected.
        /// </summary>
        public bool IsContactSelected
        {
            get { return (bool)this.GetValue(IsContactSelectedProperty); }
            set { this.SetValue(IsContactSelectedProperty, value); }
        }

        /// <summary>
        /// This function does the initialization that is not needed in the constructor.
        /// </summary>
        /// <param name="sender">This parameter is not being used.</param>
        /// <param name="e">This parameter is not being used.</param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // These handlers are attached on Loaded and detached on Unloaded, so a box that is
            // reloaded does not end up with them attached twice.
            this.ToolTipOpening += ContactBoxToolTipOpening;
            this.MouseLeave += this.FrameworkElementMouseLeave;
        }

        private void ContactBoxBase_Unloaded(object sender, RoutedEventArgs e)
        {
            this.ToolTipOpening -= ContactBoxToolTipOpening;
            this.MouseLeave -= this.FrameworkElementMouseLeave;
        }

        /// <summary>
        /// This function displays contact card when the mouse hovers over the contact box. 
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The tool tip event data.</param>
        private void ContactBoxToolTipOpening(object sender, ToolTipEventArgs e)
        {
            // Marking the event handled suppresses the standard tooltip in every case, even when
            // no card is shown.
            e.Handled = true;

            // Only supress contact card popup when this window is not active.
            Window windowWithToolTip = Window.GetWindow(this);
            // The card is shown only when the box is in an active window, a user is logged in, and
            // a contact is bound to the box.
            if (windowWithToolTip != null && windowWithToolTip.IsActive && ServiceLocator.Instance.SessionService.IsUserLoggedIn()
                && this.Contact != null)
            {
                PresenterBase.ShowContactCardPopup(this.Contact, true, this, true);
            }
        }

        /// <summary>
        /// Event handler for frameworkelement mouseleave.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">The event arguements.</param>
        private void FrameworkElementMouseLeave(object sender, MouseEventArgs e)
        {
            // The card stays open if the pointer has moved onto the card itself, so the user can
            // interact with it.
            if (PresenterBase.contactCardPopUp != null && !PresenterBase.contactCardPopUp.IsMouseOver)
            {
                PresenterBase.CloseContactCardPopUp();
            }
        }
    }
}
