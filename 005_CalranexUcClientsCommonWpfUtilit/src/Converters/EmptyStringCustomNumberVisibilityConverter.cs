/*
 * Decides whether one of the first four custom phone number rows shows, from a read-only
 * collection of PhoneNumber values and a parameter naming the row. The row is visible only when
 * the collection reaches that index and the number there is non-empty. Every other case, including
 * a null parameter or a value of another type, gives Collapsed.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    public class EmptyStringCustomNumberVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (parameter != null)
            {
                bool returnVisibleVal = false;

                ReadOnlyObservableCollection<PhoneNumber> customNumber = value as ReadOnlyObservableCollection<PhoneNumber>;

                // Each parameter string picks one index, zero to three, and the Count check guards
                // that index. For example, "CustomOneVisibility" with two entries whose second
                // Number is "123" gives Visible, while a single entry gives Collapsed.
                if (parameter.Equals("CustomZeroVisibility") && customNumber != null && customNumber.Count > 0)
                {
                    if (customNumber[0].Number != null && customNumber[0].Number.Length > 0)
                    {
                        returnVisibleVal = true;
                    }
                }

                if (parameter.Equals("CustomOneVisibility") && customNumber != null && customNumber.Count > 1)
                {
                    if (customNumber[1].Number != null && customNumber[1].Number.Length > 0)
                    {
                        returnVisibleVal = true;
                    }
                }

                if (parameter.Equals("CustomTwoVisibility") && customNumber != null && customNumber.Count > 2)
                {
                    if (customNumber[2].Number != null && customNumber[2].Number.Length > 0)
                    {
                        returnVisibleVal = true;
                    }
                }

                // A parameter string that none of the four blocks recognises leaves the flag false
                // and so yields Collapsed.
                if (parameter.Equals("CustomThreeVisibility") && customNumber != null && customNumber.Count > 3)
                {
                    if (customNumber[3].Number != null && customNumber[3].Number.Length > 0)
                    {
                        returnVisibleVal = true;
                    }
                }

                customNumber = null;

                if (returnVisibleVal)
                {
                    return Visibility.Visible;
                }
            }

            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
