using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.CcClient.Client.Services;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Chooses the notification window title from a flag: false means ad hoc group chat, true means
    /// persisted group chat.
    /// </summary>
    public class GroupChatConversationToNotificationWindowTitleTextConverter : IValueConverter
    {
        /// <summary>
        /// Gets a localized notification window title string for the adhoc or persisted group chat when 
        /// given a parent group chat conversation boolean.
        /// </summary>
        /// <param name="value">Boolean group chat conversation variable</param>
        /// <param name="targetType">not used</param>
        /// <param name="parameter">not used</param>
        /// <param name="culture">not used</param>
        /// <returns>
        /// Text for window bar <para/>
        /// "Invite" if group chat conversation variable is false (ad hoc group chat) <para/>
        /// "Persistent Chat Room Notification" if group chat conversation variable is true (persisted group chat) <para/>
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns null while the binding is unresolved, so the title stays empty instead of
            // failing the assertions.
            if (value == DependencyProperty.UnsetValue)
            {
                return null;
            }

            Assertion.Assert(value != null, "Value is null");
            Assertion.Assert(value.GetType() == typeof(bool), "Value is not a boolean");

            if (!(bool)value)
            {
                // ad hoc group chat
                return ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.GC.Invite.AdHocTitle");
            }

            // persisted group chat
            return ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.GC.PersistentChatRoomNotificationTitle");
        }

        /// <summary>
        /// This is not supported so will always throw a NotSupportedException
        /// </summary>
        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
