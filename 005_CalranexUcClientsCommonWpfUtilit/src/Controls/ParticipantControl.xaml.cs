namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

    using log4net;

    public partial class ParticipantControl
    {
        #region Dependency Properties
        /// <summary>
        /// Participant
        /// </summary>
        public static readonly DependencyProperty ParticipantProperty =
            DependencyProperty.Register(
                "Participant",
                typeof(Participant),
                typeof(ParticipantControl),
                new UIPropertyMetadata(new PropertyChangedCallback(ParticipantProperty_Changed)));

        /// <summary>
        /// Conversation
        /// </summary>
        public static readonly DependencyProperty ConversationProperty =
            DependencyProperty.Register(
                "Conversation",
                typeof(Conversation),
                typeof(ParticipantControl),
                new UIPropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// CallState
        /// </summary>
        public static readonly DependencyProperty CallStateProperty =
            DependencyProperty.Register(
                "CallState",
                typeof(string),
                typeof(ParticipantControl),
                new UIPropertyMetadata((PropertyChangedCallback)null));
        #endregion

        #region Private Variables
        /// <summary>
        /// Instance of the logging class, setup for deriving types
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(ParticipantControl));
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets Participant
        /// </summary>
        public Participant Participant
        {
            get
            {
                return (Participant)GetValue(ParticipantProperty);
            }

            set
            {
                SetValue(ParticipantProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets Conversation
        /// </summary>
        public Conversation Conversation
        {
            get
            {
                return (Conversation)GetValue(ConversationProperty);
            }

            set
            {
                SetValue(ConversationProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the participant call state
        /// </summary>
        public string CallState
        {
            get
            {
                return (string)GetValue(CallStateProperty);
            }

            set
            {
                SetValue(CallStateProperty, value);
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// initializes a new instance of the ParticipantControl class.
        /// </summary>
        public ParticipantControl()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// This method is invoked when the ParticipantControl Property gets changed
        /// </summary>
        /// <param name="obj"> The object for which the property changed </param>
        /// <param name="eventArgs"> The event arguments </param>
        private static void ParticipantProperty_Changed(DependencyObject obj, DependencyPropertyChangedEventArgs eventArgs)
        {
        }

        /// <summary>
        /// This method is Called when the Avatar Tool Tip Opening
        /// </summary>
        /// <param name="sender">The sender </param>
        /// <param name="e">The event arguments</param>
        private void AvatarToolTipOpening(object sender, ToolTipEventArgs e)
        {
            // Marking the event handled stops the empty ToolTip from appearing, since the contact
            // card popup is shown instead.
            e.Handled = true;

            if (ServicesClient.Instance.Functions.Contact.State == ServicesClientFunctionState.Started ||
                ServicesClient.Instance.Functions.Contact.State == ServicesClientFunctionState.Inferred)
            {
                // Tag is bound to Participant in XAML, so the cast relies on that binding; a null
                // Participant would throw here.
                Contact parContact = ((Participant)((FrameworkElement)sender).Tag).Contact;
                FrameworkElement parent = (FrameworkElement)sender;

                if (parContact != null)
                {
                    // The last argument differs only by whether the user has any contact groups.
                    if (ServicesClient.Instance.ContactManager.ContactGroups.Count > 0)
                    {
                        PresenterBase.ShowContactCardPopup(parContact, true, parent, true);
                    }
                    else
                    {
                        PresenterBase.ShowContactCardPopup(parContact, true, parent, false);
                    }
                }
            }
        }

        /// <summary>
        /// This method is Called when the Mouse of Framework Element leaves
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event arguments </param>
        private void FrameworkElementMouseLeave(object sender, MouseEventArgs e)
        {
            // close the popUp if the mouse not over the contact card popUp
            if (PresenterBase.contactCardPopUp != null && !PresenterBase.contactCardPopUp.IsMouseOver)
            {
               PresenterBase.CloseContactCardPopUp();
            }
        }
        #endregion
    }
}
