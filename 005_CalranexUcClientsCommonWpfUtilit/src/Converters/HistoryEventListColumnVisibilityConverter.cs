/*
 * Maps a communication history type, plus a column-setting key passed as the converter parameter,
 * to a list column width written as a string. Conversation gives width only to the duration keys.
 * Voicemail gives width to subject, priority and duration. Eim gives width to subject and priority
 * and sets duration to "0". A null or unset type, an unset parameter and any unlisted key all give
 * "0".
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// HistoryEventListColumn visibility converter.
    /// </summary>
    internal class HistoryEventListColumnVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Converts communication history type to column width.
        /// </summary>
        /// <param name="value">Communication history type value. <see cref="Calranex.Uc.Clients.Common.WpfUtilities.Controls.CommunicationHistoryType"/></param>
        /// <param name="targetType">Data type of the convert result. Actually not used.</param>
        /// <param name="parameter">Column id</param>
        /// <param name="culture">Actually not used.</param>
        /// <returns>Column width.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Define default values
            if (value == DependencyProperty.UnsetValue || value == null)
            {
                return "0";
            }

            // An unset parameter stops here. A null or non-string parameter becomes null below and
            // reaches the "0" at the end of its type's branch.
            if (parameter == DependencyProperty.UnsetValue)
            {
                return "0";
            }

            string par = parameter as string;

            CommunicationHistoryType commTyp = (CommunicationHistoryType)value;
           
            if (commTyp == CommunicationHistoryType.Conversation)
            {
                if (!string.IsNullOrEmpty(par))
                {
                    // The call history shows only the duration column; every other column gets width
                    // "0".
                    if (par.Equals("FixedWidthDuration") || par.Equals("MinWidthDuration"))
                    {
                        // FixedWidthDuration and MinWidthDuration share this width. A plain
                        // WidthDuration key is not matched and gets "0".
                        return "99.13";
                    }
                    // Each outcome of this check is "0", the same as the line after it. So for
                    // Conversation only the two duration keys above get a non-zero width.
                    if (par.Substring(0, 10).Equals("FixedWidth") || par.Substring(0, 5).Equals("Width") || par.Substring(0, 8).Equals("MinWidth"))
                    {
                        return "0";
                    }
                }
                return "0";
            }

            if (commTyp == CommunicationHistoryType.Voicemail)
            {
                if (!string.IsNullOrEmpty(par))
                {
                    // Subject keys return their strings as written, including "-1" for the fixed
                    // width. For example, Voicemail with "WidthSubject" gives "168".
                    if (par.Equals("FixedWidthSubject"))
                    {
                        return "-1";
                    }
                    if (par.Equals("WidthSubject"))
                    {
                        return "168";
                    }
                    if (par.Equals("MinWidthSubject"))
                    {
                        return "90";
                    }
                    if (par.Equals("FixedWidthPriority"))
                    {
                        return "34.5";
                    }
                    if (par.Equals("WidthPriority"))
                    {
                        return "34.5";
                    }
                    // Unlike Eim, Voicemail gives its duration keys the same "99.13" as
                    // Conversation.
                    if (par.Equals("FixedWidthDuration") || par.Equals("MinWidthDuration"))
                    {
                        return "99.13";
                    }
                }
                return "0";
            }

            // Eim matches Voicemail for subject and priority but sets both duration keys to "0",
            // so that column gets no width.
            if (commTyp == CommunicationHistoryType.Eim)
            {
                if (!string.IsNullOrEmpty(par))
                {
                    if (par.Equals("FixedWidthSubject"))
                    {
                        return "-1";
                    }
                    if (par.Equals("WidthSubject"))
                    {
                        return "168";
                    }
                    if (par.Equals("MinWidthSubject"))
                    {
                        return "90";
                    }
                    if (par.Equals("FixedWidthPriority"))
                    {
                        return "34.5";
                    }
                    if (par.Equals("WidthPriority"))
                    {
                        return "34.5";
                    }
                    if (par.Equals("FixedWidthDuration"))
                    {
                        return "0";
                    }
                    if (par.Equals("MinWidthDuration"))
                    {
                        return "0";
                    }
                }
                return "0";
            }
            
            // Any other history type value gives "0" for every key.
            return "0";
        }

        /// <summary>
        /// Not implemented because it's not necessary for this binding.
        /// </summary>
        /// <param name="value">Not implemented.</param>
        /// <param name="targetType">Not implemented.</param>
        /// <param name="parameter">Not implemented.</param>
        /// <param name="culture">Not implemented.</param>
        /// <returns>Not implemented.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Width strings cannot be turned back into a history type, so the binding must stay
            // one-way.
            throw new NotImplementedException();
        }
    }
}
