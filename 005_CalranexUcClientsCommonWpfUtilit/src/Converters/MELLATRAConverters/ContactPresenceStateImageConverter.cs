/*
 * Chooses a presence icon for a contact from a multi-binding of presence state, a window-active
 * flag and an optional count. The state picks the icon family, and the flag picks between two
 * variants for Available, Busy and Unavailable. The images are ImageSource resources found on the
 * running application, and a null result leaves the image empty.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using System.Globalization;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters.MELLATRAConverters
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace =
    "Calranex.Uc.Clients.Common.WpfUtilities.Converters.MELLATRAConverters:ContactPresenceStateImageConverter")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace =
    "Calranex.Uc.Clients.Common.WpfUtilities.Converters.MELLATRAConverters:ContactPresenceStateImageConverter")]
    public class ContactPresenceStateImageConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A third value that is an int greater than one hides the icon altogether: 2 returns
            // null, while 0, 1 or a non-int go on to the state switch.
            if (values.Length > 2)
            {
                if (values[2] is int && (int)values[2] > 1)
                    return null;
            }

            // Stays false when the second value is missing, unset or not a bool, so those cases
            // get the non-active variant.
            bool isWindowActive = false;

            if (values[0] != null && values[0] != DependencyProperty.UnsetValue)
            {
                // values[0] must be a boxed PresenceState; the cast is unchecked, and only null
                // and unset are screened above.
                PresenceState presenceState = (PresenceState)values[0];

                if (values[1] != null && values[1] != DependencyProperty.UnsetValue && values[1] is bool)
                    isWindowActive = (bool)values[1];

                switch (presenceState)
                {
                    case PresenceState.Available:
                        // An active window selects the AvailableInactive image, and an inactive
                        // one selects the plain Available image.
                        if (isWindowActive)
                        {
                            return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Images.Image.PresenceIcons.AvailableInactive") as ImageSource;
                        }
                        else
                        {
                            return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Images.Image.PresenceIcons.Available") as ImageSource;
                        }
                    // TRANSIENT_BUSY shows the Offline image whatever the window state.
                    case PresenceState.TRANSIENT_BUSY:
                        return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Images.Image.PresenceIcons.Offline") as ImageSource;
                    case PresenceState.Busy:
                        // Same pattern as Available: an active window gives BusyInactive, and an
                        // inactive one gives Busy.
                        if(isWindowActive)
                        {
                            return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Images.Image.PresenceIcons.BusyInactive") as ImageSource;
                        }
                        else
                        {
                            return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Images.Image.PresenceIcons.Busy") as ImageSource;
                        }
                    // DoNotDisturb has a single image for both window states.
                    case PresenceState.DoNotDisturb:
                        return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Images.Image.PresenceIcons.DND") as ImageSource;
                    // Unavailable shows idle when inactive but AvailableInactive when the window is
                    // active.
                    case PresenceState.Unavailable:
                        if (isWindowActive)
                        {
                            return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Images.Image.PresenceIcons.AvailableInactive") as ImageSource;
                        }
                        else
                        {
                            return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Images.Image.PresenceIcons.Idle") as ImageSource;
                        }
                }
            }

            // States without a case in the switch, such as Unknown, leave it and return null, as
            // does a null or unset state.
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
