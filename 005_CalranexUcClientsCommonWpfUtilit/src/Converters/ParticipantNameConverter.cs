namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data; 

    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    /// <summary>
    /// Converter related to the Participant Name shown in the Call Window
    /// </summary>
    [ValueConversion(typeof(Participant), typeof(string))]
    public class ParticipantNameConverter : IValueConverter
    {
        /// <summary>
        /// The resource name for UnknownCaller fallback when participant info is null.
        /// </summary>
        private const string UnknownCaller = "Calranex.Uc.Clients.Common.WpfUtilities.UnknownCaller";

        /// <summary>
        /// Converts the name of the participant into Firstname/LastName for display in the CallWindow according to parameter
        /// </summary>
        /// <param name="value">The participant</param>
        /// <param name="targetType">The target type to convert to</param>
        /// <param name="parameter">The parameter used to determine Whether to display FirstName or SurName label</param>
        /// <param name="culture">Culture information</param>
        /// <returns>The converted display string.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This direct cast throws when the value is a non-Participant object; null, however,
            // passes through to the unknown caller text.
            Participant convertParticipant = (Participant)value;
            if (convertParticipant == null || convertParticipant.Contact == null || convertParticipant.Contact.DisplayName == null || convertParticipant.Contact.DisplayName.Length < 1)
            {
                return Application.Current.TryFindResource(UnknownCaller) as string;
            }

            if (parameter != null)
            {
                if (parameter.Equals("FirstName"))
                {
                    string firstName = convertParticipant.Contact.DisplayName;
                    // The first name is the text before the first space; a name with no space is
                    // returned whole.
                    int spaceIndex = convertParticipant.Contact.DisplayName.IndexOf(" ");
                    if (spaceIndex >= 0)
                    {
                        firstName = convertParticipant.Contact.DisplayName.Substring(0, spaceIndex);
                    }

                    return firstName;
                }
                else if (parameter.Equals("Surname"))
                {
                    // Note: This is a heuristic based extraction, so could break for multi-part names
                    string surname = convertParticipant.Contact.DisplayName.Substring(convertParticipant.Contact.DisplayName.IndexOf(" ") + 1);

                    return surname;
                }
                else
                {
                    return convertParticipant.Contact.DisplayName;
                }
            } 
            else 
            {
                return convertParticipant.Contact.DisplayName;
            }
        }

        /// <summary>
        /// Converting back is not supported and will always throw an exception
        /// </summary>
        /// <param name="value">Value to convert back</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Parameter</param>
        /// <param name="culture">Culture</param>
        /// <returns>Null</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
