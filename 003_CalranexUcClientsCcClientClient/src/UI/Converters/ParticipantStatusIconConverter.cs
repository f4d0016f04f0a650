using System;
using System.Windows;
using System.Windows.Data;

using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.Util;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters;
using Calranex.Uc.Clients.Common.WpfUtilities.Converters.CUCIRTXConverters;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Picks one icon in priority order: typing, unread priority messages, unread IM messages, then
    /// presence. The values are [0] a bool priority flag, [1] a PresenceState, [2] an optional
    /// typing bool, and [3] an all-read bool, which is not needed for group chat contact boxes.
    /// </summary>
    public class ParticipantStatusIconConverter : IMultiValueConverter
    {
        private static ContactPresenceIconConverter presenceIconConverter = new ContactPresenceIconConverter();

        // Priority messages icon used in P2P and Overflow conversation tabs
        private const string hasUnreadPriorityMessagesIcon = "hasUnreadPriorityMessages.png";
        
        // Typing indicator icon used in P2P, Overflow tabs and group chats per contact boxes
        private const string isTypingIcon = "Calranex.Uc.Clients.CcClient.Images.Icons.IM.IsTyping";

        // Conversation Types
        private const string P2P_TAB = "P2PTab";
        private const string OVERFLOW_TAB = "OverflowTab";
        private const string GROUP_CHAT_CONTACT_BOX = "GroupChatContactBox";

        #region IMultiValueConverter Members
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Assertion.Assert(parameter != null, "Converter parameter can't be null");

            // Check the first value for priority messages ((i.e., true or false (and not DependencyProperty.UnsetValue))
            Assertion.Assert((values[0] != null) && (values[0].GetType().Equals(typeof(bool))), 
                "First parameter should be a boolean indicating whether there are unread priority messages");

            // Check the second value for presence state (i.e., not DependencyProperty.UnsetValue or null)
            if (values[1] == DependencyProperty.UnsetValue)
            {
                // While presence is still unbound, no icon is shown, instead of failing the cast
                // below.
                return null;
            }
            else
            {
                Assertion.Assert(values[1].GetType().Equals(typeof(PresenceState)),
                    "Second parameter should be the presence state of the contact involved in the conversation");
            }

            // Check the fourth value for unread IM messages.  In a group chat contact box context
            // however, the indicator will not be an unread message status but rather a presence one
            if (!parameter.Equals(GROUP_CHAT_CONTACT_BOX))
            {
                Assertion.Assert(values[3].GetType().Equals(typeof(bool)),
                    "Fourth parameter should be a 'bool' indicating whether all the messages in the conversation have been read");
            }

            // Extract the values from the input
            bool unreadPriorityMessages = (bool)values[0];
            PresenceState presenceState = (PresenceState)values[1];
            // An unset typing value counts as not typing, so this binding may resolve later than
            // the others.
            bool hasTypingNotification = ((values[2] != DependencyProperty.UnsetValue) && (bool)values[2]);
            // Group chat contact boxes always count as fully read, so values[3] is never read for
            // them and they fall through to presence.
            bool isAllConversationRead = parameter.Equals(GROUP_CHAT_CONTACT_BOX) || (bool)values[3];

            // An icon indicates typing activity whenever it exists
            if (hasTypingNotification)
            {               
                // Typing wins even over unread priority messages.
                return ServiceLocator.Instance.Localization.GetResource(isTypingIcon) as System.Windows.Media.Imaging.BitmapImage;
            }

            // Given above, we don't really need to enter the deeper/internal conditions below for top level tabs
            // (that is, P2P and Overflow conversation tabs) but we do need them for group chat contact boxes
            if (unreadPriorityMessages)
            {
                return ServiceLocator.Instance.Localization.GetResource(
                    "Calranex.Uc.Clients.Common.WpfResourceLibrary.Resources.Images.SelnetiaImages.UrgentIcon") as System.Windows.Media.Imaging.BitmapImage;
            }

            if (!isAllConversationRead)
            {
                return (System.Windows.Media.Imaging.BitmapImage)ServiceLocator.Instance.Localization.GetResource(
                    "Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.PNGs.Conversation.UnreadIMMessage");
            }
            
            // If we get to here, the only thing left is the presence status icon
            return presenceIconConverter.Convert(new object[] { presenceState }, null, null, null);            
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns null instead of throwing, so nothing is pushed back to the sources.
            return null;
        }
        #endregion  // IMultiValueConverter Members
    }
}
