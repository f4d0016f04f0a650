/*
 * Code-behind for one participant entry in full-screen mode. Three dependency properties hold the
 * participant, its conversation and a call-state string, all supplied from outside, and the
 * constructor only loads the XAML. No property reacts to the others, so each can be bound or set
 * in any order.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using log4net;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    /// <summary>
    /// Interaction logic for FullScreenParticipantControl.xaml
    /// </summary>
    public partial class FullScreenParticipantControl : UserControl
    {
        /// <summary>
        /// Registered with only a change callback, so the default value is null until something
        /// assigns a Participant.
        /// </summary>
        public static readonly DependencyProperty ParticipantProperty = DependencyProperty.Register(
                                            "Participant", typeof(Participant), typeof(FullScreenParticipantControl),
                                            new UIPropertyMetadata(new PropertyChangedCallback(ParticipantProperty_Changed)));

        /// <summary>
        /// Gets or sets the Participant for this Control
        /// </summary>
        public Participant Participant
        {
            // Reads and writes go through the dependency property, so the value can also come from
            // a binding or style.
            get { return (Participant)GetValue(ParticipantProperty); }
            set
            {
                SetValue(ParticipantProperty, value);
            }
        }

        /// <summary>
        /// Null by default and registered with no callback, so changing it triggers nothing in this
        /// class.
        /// </summary>
        public static readonly DependencyProperty ConversationProperty =
                            DependencyProperty.Register("Conversation", typeof(Conversation),
                                typeof(FullScreenParticipantControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Gets or sets the Conversation for this Control
        /// </summary>
        public Conversation Conversation
        {
            get { return (Conversation)GetValue(ConversationProperty); }
            set
            {
                SetValue(ConversationProperty, value);
            }
        }

        /// <summary>
        /// CallState is plain text rather than an enum; any string, including null, is accepted
        /// unchecked.
        /// </summary>
        public static readonly DependencyProperty CallStateProperty =
                           DependencyProperty.Register("CallState", typeof(String), typeof(FullScreenParticipantControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Gets or sets the CallState for this Control
        /// </summary>
        public String CallState
        {
            get { return (String)GetValue(CallStateProperty); }
            set
            {
                SetValue(CallStateProperty, value);
            }
        }
        /// <summary>
        /// The constructor only loads the XAML; all data arrives later through the three
        /// properties.
        /// </summary>
        public FullScreenParticipantControl()
        {
            this.InitializeComponent();
        }

        private static void ParticipantProperty_Changed(DependencyObject obj, DependencyPropertyChangedEventArgs eventArgs)
        {
         
        }

    }
}
