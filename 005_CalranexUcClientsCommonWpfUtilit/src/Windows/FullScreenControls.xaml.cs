/*
 * A window of full-screen call controls that, once loaded, binds conversation commands such as
 * keypad, volume, mute, transfer, park, hold, end call and video to itself. All of these bindings
 * except the merge binding receive the same ConversationCommandParameter, which is built from the
 * conversation given at construction and tagged "KeyGesture". The CurrentConversation setter keeps
 * that parameter's conversation in step. Pressing Escape calls back into the FullScreenWindow held
 * in FullScreenReference.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
using Calranex.Uc.Clients.Common.WpfUtilities.Commands;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Windows
{
    /// <summary>
    /// Interaction logic for FullScreenControls.xaml
    /// </summary>
    public partial class FullScreenControls : Window
    {
        #region Data Members

        /// <summary>
        /// Nothing in this class assigns it; it is set from outside through FullScreenReference.
        /// </summary>
        FullScreenWindow fullScreenWindow;

        #endregion

        #region Ctor

        public FullScreenControls()
        {
            // Both dependency properties start as null here, so unless the parameter is assigned
            // before loading, the commands are bound with a null parameter.
            this.CurrentConversation = null;
            this.FullScreenControlsKeyGestureConvCmdParam = null;

            InitializeComponent();
        }

        public FullScreenControls(Conversation conv)
        {
            // Assigned while the parameter is still null, so the setter's sync step does nothing
            // here; the parameter is then built from the same conversation.
            this.CurrentConversation = conv;

            if (this.CurrentConversation != null)
            {
                // The parameter holds the conversation, this window and the "KeyGesture" tag. A
                // null conversation leaves the parameter null.
                this.FullScreenControlsKeyGestureConvCmdParam = new ConversationCommandParameter(this.CurrentConversation, this, "KeyGesture");
            }
            else
            {
                this.FullScreenControlsKeyGestureConvCmdParam = null;
            }

            InitializeComponent();
        }        

        #endregion

        #region Properties

        /// <summary>
        /// Must be assigned before Escape is pressed, because the key handler calls
        /// ShowVideoInBricklet on it.
        /// </summary>
        public FullScreenWindow
        FullScreenReference
        {
            get
            {
                return fullScreenWindow;
            }

            set
            {
                fullScreenWindow = value;
            }
        }        

        public Conversation CurrentConversation
        {
            get
            {
                return (Conversation)GetValue(CurrentConversationProperty);
            }
            set
            {
                SetValue(CurrentConversationProperty, value);

                // Only assignments through this CLR setter update the parameter. A binding or a
                // direct SetValue on CurrentConversationProperty changes the dependency property
                // without running this code.
                if (this.FullScreenControlsKeyGestureConvCmdParam != null)
                {
                    // Reads back through the getter, so the parameter receives the value the
                    // dependency property actually holds.
                    this.FullScreenControlsKeyGestureConvCmdParam.CurrentConversation = this.CurrentConversation;
                }
            }
        }

        public ConversationCommandParameter FullScreenControlsKeyGestureConvCmdParam
        {
            get
            {
                return (ConversationCommandParameter)GetValue(FullScreenControlsKeyGestureConvCmdParamProperty);
            }
            set
            {
                SetValue(FullScreenControlsKeyGestureConvCmdParamProperty, value);
            }
        }

        #endregion

        #region DependencyProperties

        /// <summary>
        /// Registered with a null default. The sync with the command parameter is done only by the
        /// CLR wrapper.
        /// </summary>
        public static readonly DependencyProperty CurrentConversationProperty =
              DependencyProperty.Register("CurrentConversation",
                                          typeof(Conversation),
                                          typeof(FullScreenControls),
                                          new UIPropertyMetadata(null));

        public static readonly DependencyProperty FullScreenControlsKeyGestureConvCmdParamProperty =
              DependencyProperty.Register("FullScreenControlsKeyGestureConvCmdParam",
                                          typeof(ConversationCommandParameter),
                                          typeof(FullScreenControls),
                                          new UIPropertyMetadata(null));

        #endregion

        #region Event Handlers

        void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            // Binding waits for Loaded, so a parameter assigned after construction but before
            // loading is the one the commands receive.
            BindAllCommands();
        }

        void OnWindowClosed(object sender, EventArgs e)
        {         
        }

        private void OnFullScreenKeyDown(object sender, KeyEventArgs e)
        {
            // Escape returns the video to the bricklet view through FullScreenReference without
            // closing this window; any other key does nothing here.
            if (e.Key == Key.Escape)
            {
                this.FullScreenReference.ShowVideoInBricklet();
            }

        }

        #endregion

        #region Private Methods

        private void BindAllCommands()
        {
            BindConversationCommands();
        }

        private void BindConversationCommands()
        {
            // Each binding receives the parameter as it stands at this moment.
            ConversationCommands.BindToggleKeypadCommandToWindow(this, this.FullScreenControlsKeyGestureConvCmdParam);
            ConversationCommands.BindVolumeUpCommandToWindow(this, this.FullScreenControlsKeyGestureConvCmdParam);
            ConversationCommands.BindVolumeDownCommandToWindow(this, this.FullScreenControlsKeyGestureConvCmdParam);
            ConversationCommands.BindToggleMutedStateCommandToWindow(this, this.FullScreenControlsKeyGestureConvCmdParam);
            ConversationCommands.BindConfWithSelectedContactCommandToWindow(this, this.FullScreenControlsKeyGestureConvCmdParam);
            // The merge binding is the only one that is given no parameter.
            ConversationCommands.BindMergeConversationsCommandToWindow(this);
            ConversationCommands.BindQuickConvMergeCommandToWindow(this, this.FullScreenControlsKeyGestureConvCmdParam);
            ConversationCommands.BindTransferToSelectedContactCommandToWindow(this, this.FullScreenControlsKeyGestureConvCmdParam);
            ConversationCommands.BindTransferToRemoteDestCommandToWindow(this, this.FullScreenControlsKeyGestureConvCmdParam);
            ConversationCommands.BindCompleteTransferCommandToWindow(this, this.FullScreenControlsKeyGestureConvCmdParam);
            ConversationCommands.BindParkCallCommandToWindow(this, this.FullScreenControlsKeyGestureConvCmdParam);
            ConversationCommands.BindHoldResumeCallCommandToWindow(this, this.FullScreenControlsKeyGestureConvCmdParam);
            ConversationCommands.BindEndCallCommandToWindow(this, this.FullScreenControlsKeyGestureConvCmdParam);
            ConversationCommands.BindAddRemoveVideoCommandToWindow(this, this.FullScreenControlsKeyGestureConvCmdParam);
            ConversationCommands.BindToggleVideoPauseCommandToWindow(this, this.FullScreenControlsKeyGestureConvCmdParam);
        }

        #endregion
    }
}
