/*
 * Wraps binding inputs into a new ParticipantCommandParameter that holds a participant, an
 * optional menu item and the command name from the ConverterParameter, so a command receives one
 * object. The single-value form binds only the participant and passes no menu item. The
 * multi-value form also reads a menu item. Missing, unset or wrongly typed inputs become null
 * instead of failing, and neither form converts back.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

using Calranex.Uc.Clients.Common.WpfUtilities.Commands;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// ParticipantCommandParameterConverter converter to convert
    /// properties -> ParticipantCommandParameter
    /// </summary>
    class ParticipantCommandParameterConverter : IValueConverter, IMultiValueConverter
    {
        #region IValueConverter Members
        /// <summary>
        /// Converting parameter to ParticipantCommandParameter
        /// </summary>
        /// <param name="value">ParticipantListAdapter.Participant</param>
        /// <param name="targetType">Target type.Unused</param>
        /// <param name="parameter">the name of command</param>
        /// <param name="culture">Culture. Unused</param>
        /// <returns>ParticipantCommandParameter</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Participant participant = null;
            string commandName = string.Empty;

            if (parameter != DependencyProperty.UnsetValue && parameter != null)
            {
                // A non-string parameter yields a null command name here, while a missing or unset
                // one keeps the empty string.
                commandName = parameter as string;
            }

            if (value != DependencyProperty.UnsetValue && value != null)
            {
                // A value that is not a Participant becomes null, and the parameter object is
                // still built.
                participant = value as Participant;
            }

            // A new object is created on every call, with null as the menu item.
            ParticipantCommandParameter parameter1 = new ParticipantCommandParameter(participant, null, commandName);
            return parameter1;
        }

        /// <summary>
        /// ConvertBack Not Supported
        /// </summary>
        /// <param name="value">Not used</param>
        /// <param name="targetType">Target type.Not used</param>
        /// <param name="parameter">Not used</param>
        /// <param name="culture">Culture.Not used</param>
        /// <returns>Nothing; always throws NotSupportedException</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region IMultiValueConverter Members

        /// <summary>
        /// values[0] is the participant and values[1] the menu item. A non-null array needs at
        /// least two entries, while a null array gives a parameter with only the command name.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            Participant participant = null;
            object menuItem = null;
            string commandName = string.Empty;
            
            if (parameter != DependencyProperty.UnsetValue && parameter != null)
            {
                commandName = parameter as string;
            }
            if (values != null)
            {
                if (values[0] != DependencyProperty.UnsetValue && values[0] != null)
                {
                    participant = values[0] as Participant;
                }
                if (values[1] != DependencyProperty.UnsetValue && values[1] != null)
                {
                    // The menu item is passed on untyped, so any object the binding supplies is
                    // accepted.
                    menuItem = values[1];
                }
            }

            ParticipantCommandParameter parameter1 = new ParticipantCommandParameter(participant, menuItem, commandName);
            return parameter1;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
