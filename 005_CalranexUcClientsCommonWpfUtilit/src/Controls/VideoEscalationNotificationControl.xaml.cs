using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    /// <summary>
    /// Video escalation control interaction logic
    /// </summary>
    public partial class VideoEscalationNotificationControl
    {
        /// <summary>
        /// No callback is registered; the default value is null.
        /// </summary>
        public static readonly DependencyProperty EscalationDisplayStringProperty = DependencyProperty.Register("EscalationDisplayString", typeof(string), typeof(VideoEscalationNotificationControl), new UIPropertyMetadata(null));

        public static readonly DependencyProperty ConversationProperty = DependencyProperty.Register("Conversation", typeof(Conversation), typeof(VideoEscalationNotificationControl));

        // Boolean that flags if this is a video resume conversation. 
        private bool isVideoConversation = false;

        public Conversation Conversation
        {
            get { return (Conversation)GetValue(ConversationProperty); }
            set { SetValue(ConversationProperty, value); }
        }

        public VideoEscalationNotificationControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Used to update the boolean if this is a video resume conversation.
        /// This is required so that this window, which is built on top of the current main window
        /// doesn't show up if the conversation is not a video call.
        /// </summary>
        /// <param name="sender">event handler sender</param>
        /// <param name="e">event arguments</param>
        private void OnCurrentMediaTypesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Video joining the conversation hides any open prompt.
                    // InvalidOperationException from setting Visibility is swallowed so the
                    // collection notification does not fail.
                    if (e.NewItems.Contains(MediaType.Video))
                    {
                        isVideoConversation = true;
                        try
                        {
                            Visibility = Visibility.Hidden;
                        }
                        catch (InvalidOperationException)
                        {
                        }
                    }

                    break;

                case NotifyCollectionChangedAction.Remove:
                    if (e.OldItems.Contains(MediaType.Video))
                    {
                        isVideoConversation = false;
                    }

                    break;

                case NotifyCollectionChangedAction.Reset:
                    // A reset clears the collection, so video is treated as absent.
                    isVideoConversation = false;
                    break;
            }
        }


        private void AcceptVideoRequestButton_Click(object sender, RoutedEventArgs e)
        {
            // Assumes Conversation is set; the button only matters after an offer for a non-null
            // Conversation made the control visible.
            Conversation.AddVideo();
            Visibility = Visibility.Hidden;
        }

        private void RejectVideoRequestButton_Click(object sender, RoutedEventArgs e)
        {
            // Declining only hides the prompt; nothing is sent back on the conversation.
            Visibility = Visibility.Hidden;
        }

        private void OnEscalationWindowLoaded(object sender, RoutedEventArgs e)
        {
            // This replaces whatever handler the ConversationManager held, so only the most
            // recently loaded instance answers media offers. Unloading that instance clears it to
            // null.
            ServicesClient.Instance.ConversationManager.HandleRemoteMediaOffer = RemoteMediaOfferedDelegate;

            // If Conversation is still null at load time, media-type changes are never observed
            // and isVideoConversation stays false.
            if (Conversation != null)
            {
                ((INotifyCollectionChanged)Conversation.CurrentMediaTypes).CollectionChanged += OnCurrentMediaTypesCollectionChanged;
            }
        }

        /// <summary>
        /// Always returns true, whether or not the offer matched this control's conversation or the
        /// video conditions held.
        /// </summary>
        public bool RemoteMediaOfferedDelegate(Conversation conversation, ConversationRemoteMediaOffered remoteMedia)
        {
            if ((conversation != null) &&
                (Conversation != null) &&
                (conversation.ConversationId == Conversation.ConversationId))
            {
                // The offer is shown only if video is possible in the current phone mode: desk phone
                // control needs deskphone video capability, softphone needs the video function running.
                if (((ServicesClient.Instance.ConversationManager.PhoneMode == PhoneMode.PhoneControl) &&
                        ServicesClient.Instance.ConversationManager.Capabilities.DeskphoneVideo) ||
                    ((ServicesClient.Instance.ConversationManager.PhoneMode == PhoneMode.SoftPhone) &&
                        (ServicesClient.Instance.Functions.Video.State == ServicesClientFunctionState.Started)))
                {
                    // A conversation that already carries video does not need the escalation
                    // prompt.
                    if (!isVideoConversation)
                    {
                        Visibility = Visibility.Visible;

                        // In case the window is minimized
                        var window = Window.GetWindow(this);
                        // Window.GetWindow returns null when the control is not hosted in a
                        // window, which would throw here.
                        if (window.WindowState == WindowState.Minimized)
                        {
                            window.WindowState = WindowState.Normal;
                        }
                    }
                }
            }

            return true;
        }

        private void OnEscalationWindowUnloaded(object sender, RoutedEventArgs e)
        {
            // The ConversationManager is checked for null here but not in the Loaded handler or
            // the offer delegate.
            if ((ServicesClient.Instance.ConversationManager != null) &&
                (ServicesClient.Instance.ConversationManager.HandleRemoteMediaOffer != null) &&
                (ServicesClient.Instance.ConversationManager.HandleRemoteMediaOffer.Target == this))
            {
                ServicesClient.Instance.ConversationManager.HandleRemoteMediaOffer = null;
            }

            if (Conversation != null)
            {
                ((INotifyCollectionChanged)Conversation.CurrentMediaTypes).CollectionChanged -= OnCurrentMediaTypesCollectionChanged;
            }
        }
    }
}
