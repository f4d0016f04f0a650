/*
 * Stores chat notification preferences as ChatNotification flag combinations and provides static
 * helpers to test or build those flags. The constructor sets defaults: both received-chat settings
 * play a sound and flash the taskbar, and sending only plays a sound. DeepCopy returns a new
 * instance with the same four property values.
 */
namespace Calranex.Uc.Clients.CcClient.Client.Data
{
    public class NotificationSettings
    {
        public NotificationSettings()
        {
            PlaySoundsForAllChatAlerts = true;
            ReceiveFirstChat = ChatNotification.PlaySound | ChatNotification.FlashTaskBar;
            ReceiveAnyChat = ChatNotification.PlaySound | ChatNotification.FlashTaskBar;
            SendChat = ChatNotification.PlaySound;
        }

        public bool PlaySoundsForAllChatAlerts
        {
            get;
            set;
        }

        public ChatNotification ReceiveFirstChat
        {
            get;
            set;
        }

        public ChatNotification ReceiveAnyChat
        {
            get;
            set;
        }

        public ChatNotification SendChat
        {
            get;
            set;
        }

        public NotificationSettings DeepCopy()
        {
            return (NotificationSettings)this.MemberwiseClone();
        }

        /// <summary>
        /// Masks out every other flag, so PlaySound | FlashTaskBar gives true and None gives false.
        /// </summary>
        public static bool HasPlaySound(ChatNotification notification)
        {
            return (notification & ChatNotification.PlaySound) == ChatNotification.PlaySound;
        }

        public static bool HasFlashTaskBar(ChatNotification notification)
        {
            return (notification & ChatNotification.FlashTaskBar) == ChatNotification.FlashTaskBar;
        }

        /// <summary>
        /// Does the reverse of the two tests above: (true, false) yields PlaySound only, and
        /// (false, false) yields None.
        /// </summary>
        public static ChatNotification CreateChatNotification(bool playSound, bool flashTaskBar)
        {

            ChatNotification chatNotification = ChatNotification.None;
            if (playSound)
            {
                chatNotification |= ChatNotification.PlaySound;
            }

            if (flashTaskBar)
            {
                chatNotification |= ChatNotification.FlashTaskBar;
            }

            return chatNotification;
        }
    }
}
