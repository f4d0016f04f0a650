/*
 * Defines two command-parameter objects that participant commands read from e.Parameter. One
 * carries a participant, user data and a source hint, and the other adds the phone-number option
 * chosen for that participant. Each value lives in a dependency property with a null default, so
 * WPF bindings can set it, and the can-execute checks treat an unset participant as not
 * executable. Because both types derive from DependencyObject, their properties can only be read
 * or written on the thread that created the instance.
 */
using System.Windows;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Commands
{
    /// <summary>
    /// The dial, instant-message, contact-card, conference-join and drop handlers all cast the
    /// parameter to this type with "as", so a parameter of any other type disables those commands.
    /// </summary>
    public class ParticipantCommandParameter : DependencyObject
    {
        public static readonly DependencyProperty CurrentParticipantProperty =
            DependencyProperty.Register("CurrentParticipant",
            typeof(Participant),
            typeof(ParticipantCommandParameter),
            new UIPropertyMetadata(null));

        public static readonly DependencyProperty CommandUserDataProperty =
          DependencyProperty.Register("CommandUserData",
                                       typeof(object),
                                       typeof(ParticipantCommandParameter),
                                       new UIPropertyMetadata(null));

        public static readonly DependencyProperty CommandSourceHintProperty =
               DependencyProperty.Register("CommandSourceHint",
                                        typeof(string),
                                        typeof(ParticipantCommandParameter),
                                        new UIPropertyMetadata(null));

        public ParticipantCommandParameter(Participant theParticipant, object userData, string theCommandSourceHint)
        {
            CurrentParticipant = theParticipant;
            CommandUserData = userData;
            CommandSourceHint = theCommandSourceHint;
        }

        public Participant CurrentParticipant
        {
            get { return (Participant)GetValue(CurrentParticipantProperty); }
            set { SetValue(CurrentParticipantProperty, value); }
        }

        /// <summary>
        /// Passed through unchanged into the events raised by the instant-message and contact-card
        /// commands.
        /// </summary>
        public object CommandUserData
        {
            get { return GetValue(CommandUserDataProperty); }
            set { SetValue(CommandUserDataProperty, value); }
        }

        /// <summary>
        /// The user-action log uses this as the command source and falls back to "Unknown Source"
        /// when it is null or empty.
        /// </summary>
        public string CommandSourceHint
        {
            get { return (string)GetValue(CommandSourceHintProperty); }
            set { SetValue(CommandSourceHintProperty, value); }
        }
    }

    /// <summary>
    /// Only the change-default-number command uses this type. Its checks require the participant to
    /// have a contact and the chosen phone option to have a non-empty dial string.
    /// </summary>
    public class ParticipantChangeNumberCommandParameter : DependencyObject
    {
        public static readonly DependencyProperty CurrentParticipantProperty =
            DependencyProperty.Register("CurrentParticipant",
            typeof(Participant),
            typeof(ParticipantChangeNumberCommandParameter),
            new UIPropertyMetadata(null));

        public static readonly DependencyProperty CurrentPhoneTypeProperty =
            DependencyProperty.Register("CurrentPhoneType",
            typeof(ParticipantNumberOption),
            typeof(ParticipantChangeNumberCommandParameter),
            new UIPropertyMetadata(null));

        public static readonly DependencyProperty CommandUserDataProperty =
            DependencyProperty.Register("CommandUserData",
            typeof(object),
            typeof(ParticipantChangeNumberCommandParameter),
            new UIPropertyMetadata(null));

        public static readonly DependencyProperty CommandSourceHintProperty =
                DependencyProperty.Register("CommandSourceHint",
                typeof(string),
                typeof(ParticipantChangeNumberCommandParameter),
                new UIPropertyMetadata(null));

        public ParticipantChangeNumberCommandParameter(Participant theParticipant, ParticipantNumberOption thePhoneOption, object userData, string theCommandSourceHint)
        {
            CurrentParticipant = theParticipant;
            CurrentPhoneOption = thePhoneOption;
            CommandUserData = userData;
            CommandSourceHint = theCommandSourceHint;
        }

        public Participant CurrentParticipant
        {
            get { return (Participant)GetValue(CurrentParticipantProperty); }
            set { SetValue(CurrentParticipantProperty, value); }
        }

        /// <summary>
        /// Stored under the dependency property registered as "CurrentPhoneType", so GetValue and
        /// SetValue key on that name rather than on "CurrentPhoneOption".
        /// </summary>
        public ParticipantNumberOption CurrentPhoneOption
        {
            get { return (ParticipantNumberOption)GetValue(CurrentPhoneTypeProperty); }
            set { SetValue(CurrentPhoneTypeProperty, value); }
        }

        public object CommandUserData
        {
            get { return GetValue(CommandUserDataProperty); }
            set { SetValue(CommandUserDataProperty, value); }
        }

        public string CommandSourceHint
        {
            get { return (string)GetValue(CommandSourceHintProperty); }
            set { SetValue(CommandSourceHintProperty, value); }
        }
    }
}
