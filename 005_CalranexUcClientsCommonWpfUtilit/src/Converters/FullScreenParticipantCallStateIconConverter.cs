using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows;

/// <summary>
/// Purpose: Converts the call state to respecitve icon for the full screen participant list.
/// </summary>

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// Picks the full-screen participant icon from a secured flag in values[0].
    /// </summary>
    public class FullScreenParticipantCallStateIconConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        /// <summary>
        /// Converts the call state into respective icon for the full screen participant list.
        /// </summary>
        /// <param name="values">The call state.  Only supports the adhoc participant call state.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>The converted call state icon.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A null or unset flag does not reach the cast and returns the PNG connected icon
                // below.
                if (values[0] != null && values[0] != DependencyProperty.UnsetValue)
                {
                    // A non-bool value throws InvalidCastException here and is handled by the
                    // catch below.
                    bool isSecured = (bool)values[0];
                    if (isSecured)
                    {
                        return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.PNGs.CallState.FullScreen.Secure");
                    }

                    // The unsecured connected icon here uses the xaml key. The null/unset path
                    // below and the catch blocks use PNG keys.
                    return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.xaml.CallState.FullScreen.Connected");
                }

                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.PNGs.CallState.FullScreen.Connected");
            }
            catch (InvalidCastException)
            {
                // Wrongly typed input falls back to the NormalConnected icon.
                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.PNGs.CallState.FullScreen.NormalConnected");
            }
            catch (NullReferenceException)
            {
                // A null values array or a null Application.Current also falls back to
                // NormalConnected.
                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.PNGs.CallState.FullScreen.NormalConnected");

            }
        }

        /// <summary>
        /// Converts the source to value back data.  Not supported.
        /// </summary>
        /// <returns>Not supported.</returns>
        public virtual object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
