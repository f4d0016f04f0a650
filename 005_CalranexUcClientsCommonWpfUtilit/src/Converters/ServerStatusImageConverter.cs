/*
 * Chooses a healthy or unhealthy indicator for a server, as either an image or tooltip text from
 * the application's resources. The healthy form is chosen only when the error code in the first
 * value is zero or less and the second value is ServerHealthStatus.Healthy; any positive code,
 * missing health value or other health state gives the unhealthy form. The parameter "ToolTip"
 * selects text, anything else an ImageSource.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

using Application = System.Windows.Application;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    public class ServerStatusImageConverter : IMultiValueConverter
    {
       #region Private Members

        /// <summary>
        /// Resource keys, not the images or texts themselves; each is resolved through the
        /// application on every conversion.
        /// </summary>
        private static string successImage = "Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.ServerHealth.Success";
        private static string failureImage = "Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.CautionSmallIcon";
        private static string successTootip = "Calranex.Uc.Clients.Common.WpfUtilities.ServerStatusWindow.StatusTooltip.HealthyText";
        private static string failureTooltip = "Calranex.Uc.Clients.Common.WpfUtilities.ServerStatusWindow.StatusTooltip.UnhealthyText";
       #endregion
      #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
           Application app = Application.Current;
            bool status = false;

            int errorCode = 0;
            if ((values[0] != null) && (values[0] != DependencyProperty.UnsetValue) && (values[0] is int))
            {
                errorCode = (int)values[0];
            }

            if (errorCode <= 0)
            {
                // Unlike the error code, this value is cast without a type check, so a non-null
                // value that is not a ServerHealthStatus throws InvalidCastException.
                if ((values[1] != null) && values[1] != DependencyProperty.UnsetValue)
                {
                    ServerHealthStatus serverHealth = (ServerHealthStatus)values[1];

                    switch (serverHealth)
                    {
                        case ServerHealthStatus.Healthy:
                            {
                                status = true;
                                break;
                            }

                        case ServerHealthStatus.Unhealthy:
                            {
                                status = false;
                                break;
                            }
                    }
                }
            }

            // The cast to object gives both arms of the conditional a common type, since one
            // yields a string and the other an ImageSource. A null or non-string parameter fails
            // the ordinal Equals and returns the image.
            return "ToolTip".Equals(parameter)
                ? (object)(status ? app.TryFindResource(successTootip) as string : app.TryFindResource(failureTooltip) as string)
                    : (status ? app.TryFindResource(successImage) as ImageSource : app.TryFindResource(failureImage) as ImageSource);

         }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
