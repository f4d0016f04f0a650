/*
 * Maps a boolean toggle state and a converter parameter to one of four image resources for an
 * audio or video toggle button. True selects the dark image and false the light one. A parameter
 * equal to "Audio" selects the connected call-state icon, and any other parameter selects the
 * video icon. A missing resource, or one that is not an ImageSource, gives null.
 */
using System;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using System.Windows;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    public class AudioVideoToggleImageConverter : IValueConverter
    {
        #region IValueConverter methods implementation

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is unboxed directly, so the binding is expected to supply a bool.
            bool enable = (bool)value;

            if (enable)
            {
                // Equals compares against the string literal, so only a parameter of exactly
                // "Audio" picks the call icon. For example, false with "Video" gives the light
                // video image.
                if (parameter.Equals("Audio"))
                {
                    return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.CallStateIcons.ConnectedDark") as System.Windows.Media.ImageSource;
                }
                else
                {
                    return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.VideoDark") as System.Windows.Media.ImageSource;
                }
            }
            else
            {
                if (parameter.Equals("Audio"))
                {
                    return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.CallStateIcons.ConnectedLight") as System.Windows.Media.ImageSource;
                }
                else
                {
                    return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.VideoLight") as System.Windows.Media.ImageSource;
                }
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
