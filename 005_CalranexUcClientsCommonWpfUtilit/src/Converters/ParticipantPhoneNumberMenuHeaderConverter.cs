using System;
using System.Linq;
using System.Text;
using System.Windows.Data;
using System.Windows;
using Calranex.Uc.Clients.Common.WpfServicesClient;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    public class ParticipantPhoneNumberMenuHeaderConverter : IValueConverter
    {
        /// <summary>
        /// Converts the supplied phone number to the display text for its type. Will return:
        ///     the business label + ": " + value on a parameter of "Work"
        ///     the mobile label + ": " + value on a parameter of "Mobile"
        ///     the other label + ": " + value on a parameter of "Other"
        ///     the home label + ": " + value on a parameter of "Home"
        ///     the default label + ":" + value otherwise
        /// Designed for use with phone numbers in the conference roster
        /// </summary>
        /// <param name="value">The phone number</param>
        /// <param name="targetType">NOT USED</param>
        /// <param name="parameter">The phone type string</param>
        /// <param name="culture">NOT USED</param>
        /// <returns>The menu header text</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            StringBuilder tempBuilder;
            // Known parameters compare by exact, case-sensitive match. For example, "Mobile" gives
            // the localized mobile label + ": " + the number.
            string tempString = parameter as string;
            if (tempString != null)
            {
                if (String.Equals(tempString, "Work"))
                {
                    // A missing resource gives null, and StringBuilder(null) starts empty, so the
                    // text then begins with ": ".
                    tempBuilder = new StringBuilder(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConferenceControl.Roster.Business") as string);
                    tempBuilder.Append(": ");
                    tempBuilder.Append(value);
                    return tempBuilder.ToString();
                }
                else if (String.Equals(tempString, "Mobile"))
                {
                    tempBuilder = new StringBuilder(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConferenceControl.Roster.Mobile") as string);
                    tempBuilder.Append(": ");
                    tempBuilder.Append(value);
                    return tempBuilder.ToString();
                }
                else if (String.Equals(tempString, "Other"))
                {
                    tempBuilder = new StringBuilder(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConferenceControl.Roster.Other") as string);
                    tempBuilder.Append(": ");
                    tempBuilder.Append(value);
                    return tempBuilder.ToString();
                }
                else if (String.Equals(tempString, "Home"))
                {
                    tempBuilder = new StringBuilder(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConferenceControl.Roster.Home") as string);
                    tempBuilder.Append(": ");
                    tempBuilder.Append(value);
                    return tempBuilder.ToString();
                }
            }

            // The fallback joins with ":" and no space. A null or non-string parameter also gets
            // the default label, then the number.
            tempBuilder = new StringBuilder(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConferenceControl.Roster.Default") as string);
            tempBuilder.Append(":");
            tempBuilder.Append(value);
            return tempBuilder.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
