using System;
using System.Windows.Data;
using Calranex.Uc.Clients.CcClient.Client.Util;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using ConversationHelper = Calranex.Uc.Clients.CcClient.Client.Util.ConversationHelper;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Takes a conversation and returns a bool that represents whether participants can be added to the conversation.
    /// </summary>
    [ValueConversion(typeof(Conversation), typeof(bool))]
    public class ImConversationToAddParticipantsAsBoolConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        /// <summary>
        /// Converts a conversation into a bool that represents whether participants can be added to it.
        /// </summary>
        /// <param name="values">An array containing the conversation data to convert.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>Bool representing whether paticipants should be added or not.</returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only the first value is used; a value that is not a Conversation fails the
            // assertion.
            Conversation conversation = values[0] as Conversation;
            Assertion.Assert(conversation != null, "Converter requires a valid conversation");

            return ConversationHelper.CanAddParticipantsToImConversation(conversation);
        }

        /// <summary>
        /// Should not be called.
        /// </summary>
        /// <param name="value">Unused.</param>
        /// <param name="targetTypes">Unused.</param>
        /// <param name="parameter">Unused.</param>
        /// <param name="culture">Unused.</param>
        /// <returns>Nothing.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
