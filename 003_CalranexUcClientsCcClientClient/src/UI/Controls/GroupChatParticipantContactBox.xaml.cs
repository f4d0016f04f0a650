namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;

    /// <summary>
    /// A user control for displaying a single entry in a group chat participants list.
    /// </summary>
    public partial class GroupChatParticipantContactBox : ContactBoxBase
    {
        /// <summary>
        /// Identifies the Participant dependency property.
        /// </summary>
        public static readonly DependencyProperty ParticipantProperty = DependencyProperty.Register(
            "Participant",
            typeof(object),
            typeof(GroupChatParticipantContactBox),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Gets or sets the Participant which will be displayed by this control.
        /// </summary>
        public object Participant
        {
            get
            {
                return this.GetValue(ParticipantProperty);
            }

            set
            {
                this.SetValue(ParticipantProperty, value);
            }
        }

        /// <summary>
        /// Initializes a new instance of the GroupChatParticipantContactBox class.
        /// </summary>
        public GroupChatParticipantContactBox()
        {
            this.InitializeComponent();
            
            // Stop displaying the presence and display name priority, and only display the JIDs.
            this.NameAndPresenceTextControl.DisplayNameStyle = ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.CcClient.Client.UI.Controls.ContactBoxNameAndPresenceTextControl.DisplayNameStyle.GroupChat");
            this.NameAndPresenceTextControl.ControlLeanStyle = ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.CcClient.Client.UI.Controls.ContactBoxNameAndPresenceTextControl.DisplayNameStyle.GroupChat");
        }
    }
}
