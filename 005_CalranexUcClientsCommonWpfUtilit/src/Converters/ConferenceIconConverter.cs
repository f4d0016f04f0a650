/*
 * Picks the conference icon from a multi-binding of two flags. values[1] is tested first and
 * values[0] second. When either holds true, the ConferencePeople image resource is returned.
 * Otherwise, including when both are unset or null, the ConferencePeopleDark image is returned.
 */
using System;
using System.Windows;
using System.Windows.Data;
using log4net;
using System.Globalization;

using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    public class ConferenceIconConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values[1] != DependencyProperty.UnsetValue && values[1] != null)
            {
                // Once set, the value must be a bool for this cast to succeed.
                bool isMixInitiated = (bool)values[1];

                if (isMixInitiated)
                {
                    return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Images.Image.ConferencePeople");
                }
            }

            if ((values[0] != DependencyProperty.UnsetValue && values[0] != null))
            {
                bool isWebExConferenceInitiated = (bool)values[0];
                if (isWebExConferenceInitiated)
                {
                    return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Images.Image.ConferencePeople");
                }
            }

            return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Images.Image.ConferencePeopleDark");

        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // One-way converter; writing back from the target throws.
            throw new NotImplementedException();
        }
    }
}
