using System;
using System.Windows;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Commands;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// Converts the conversation and optional roster/chat item into ConversationCommandParameter for commands.
    /// </summary>
    class ConversationCommandParameterConverter : IValueConverter, IMultiValueConverter
    {
        /// <summary>
        /// Convert the Coversation to a ConversationCommandParameter.
        /// </summary>
        /// <param name="value">Conversation, roster or IM item.</param>
        /// <param name="targetType">Unused.</param>
        /// <param name="parameter">Conversation state as a string.</param>
        /// <param name="culture">Unused.</param>
        /// <returns>Converted ConversationCommandParameter.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A missing conversation or id is still wrapped, so the command always receives a
            // parameter object.
            Conversation conversation = null;
            string id = string.Empty;
            
            // The optional converter parameter is passed on as the command id.
            if (parameter != DependencyProperty.UnsetValue && parameter != null)
            {
                // A non-string parameter becomes a null id here instead of staying empty.
                id = parameter as string;
            }

            if (value != DependencyProperty.UnsetValue && value != null)
            {
                // A value that is not a Conversation leaves the conversation null.
                conversation = value as Conversation;
            }

            // Return the new Command
            ConversationCommandParameter ccc = new ConversationCommandParameter(conversation, null, id);
            return ccc;
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        /// <param name="value">Unused.</param>
        /// <param name="targetType">Unused.</param>
        /// <param name="parameter">Unused.</param>
        /// <param name="culture">Unused.</param>
        /// <returns>Throws NotSupportedException exception if called.</returns>
        /// <exception cref="NotSupportedException">Always thrown.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Convert two parameters into a ConversationCommandParameter.
        /// </summary>
        /// <param name="values">Pair of parameters - Conversation and a Roster/IM item.</param>
        /// <param name="targetType">Unused.</param>
        /// <param name="parameter">Conversation type (optional - used exceptionally for controls that do not belong to a particular ConversationCommand).</param>
        /// <param name="culture">Unused.</param>
        /// <returns>Converted ConversationCommandParameter.</returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Conversation conversation = null;
            object roster = null;
            string id = string.Empty;
            
            // The optional converter parameter is passed on as the command id.
            if (parameter != DependencyProperty.UnsetValue && parameter != null)
            {
                id = parameter as string;
            }

            if (values != null)
            {
                // A non-null values array must hold at least two entries, or the index access
                // throws.
                if (values[0] != DependencyProperty.UnsetValue && values[0] != null)
                {
                    conversation = values[0] as Conversation;
                }

                if (values[1] != DependencyProperty.UnsetValue && values[1] != null)
                {
                    // The roster or chat item is passed on untyped; the command decides what it
                    // is.
                    roster = values[1];
                }
            }

            // Return the new Command
            ConversationCommandParameter ccc = new ConversationCommandParameter(conversation, roster, id);
            return ccc;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
