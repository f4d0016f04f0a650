namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

    /// <summary>
    /// Converts a Contact entry or a chat room name, local language letter, highlight flag and MRU index to a string for display in tab
    /// </summary>
    /// <seealso cref="IMultiValueConverter"/>.
    public class TabTextConverter : IMultiValueConverter
    {
        /// <summary>
        /// Converts a set of values to a string representation
        /// </summary>
        /// <param name="values">array of values;
        /// 1st parameter is a chat group flag;
        /// 2nd parameter is a Contact entry object for P2P chat;
        /// 3rd parameter is the permanent flag of the chat room;
        /// 4th parameter is the chat room name;
        /// 5th parameter is the local language letter for chat room;
        /// 6th parameter is boolean flag whether the tab is highlighted or not;
        /// 7th parameter is the MRU index.</param>
        /// <param name="targetType">target type</param>
        /// <param name="parameter">null</param>
        /// <param name="culture">culture</param>
        /// <returns>name for tab</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // This indexes values before the length check, so fewer than seven values throws here
            // instead of failing the assertion.
            if (values[0] == DependencyProperty.UnsetValue && values[1] == DependencyProperty.UnsetValue &&
                values[2] == DependencyProperty.UnsetValue && values[3] == DependencyProperty.UnsetValue &&
                values[4] == DependencyProperty.UnsetValue && values[5] == DependencyProperty.UnsetValue &&
                values[6] == DependencyProperty.UnsetValue)
            {
                // DoNothing keeps the previous tab text while every binding is still unset.
                return Binding.DoNothing;
            }

            Assertion.Assert(values != null && values.Length == 7, "TabTextConverter requires 7 parameters");

            // An unset group flag is treated as a one-to-one chat.
            bool isGroupChat = false;

            if (values[0] != DependencyProperty.UnsetValue)
            {
                isGroupChat = (bool)values[0];
            }

            if (isGroupChat)
            {
                bool isPermanent = false;
                bool? isPermanentValue = values[2] as bool?;

                if (isPermanentValue.HasValue)
                {
                    isPermanent = isPermanentValue.Value;
                }

                string roomName = values[3] as string;
                string localCharacter = null;
                bool isHighlight = false;
                int mruIndex = -1;
                // With no room name, the letter, highlight and MRU index keep their defaults
                // (null, false, -1).
                if (roomName != null)
                {
                    localCharacter = values[4] as string;
                    bool? isHighlightValue = values[5] as bool?;

                    if (isHighlightValue.HasValue)
                    {
                        isHighlight = isHighlightValue.Value;
                    }

                    // The MRU index is used only when it is a boxed int; anything else leaves -1.
                    if (values.Length > 6 && values[6] is int)
                    {
                        mruIndex = (int)values[6];
                    }
                }

                return GroupChatRoomNameHelper.GetRoomDisplayNameFromRoomName(isPermanent, roomName, localCharacter, isHighlight, mruIndex);
            }
            else
            {
                // For one-to-one chats only the second value is read; the room values are ignored.
                Contact contact = values[1] as Contact;
                Assertion.Assert(contact != null, "Contact Parameter incorrect in TabTextConverter");
                return ContactDisplayNameSelector.GetDisplayName(contact);
            }
        }

        /// <summary>
        /// Not supported for this conversion
        /// </summary>
        /// <param name="value">ignored for this conversion</param>
        /// <param name="targetTypes">ignored for this conversion</param>
        /// <param name="parameter">ignored for this conversion</param>
        /// <param name="culture">ignored for this conversion</param>
        /// <returns>always null</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Returns null instead of throwing, unlike the other converters here.
            return null;
        }
    }
}
