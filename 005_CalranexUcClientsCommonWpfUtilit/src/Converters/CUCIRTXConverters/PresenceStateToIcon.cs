/*
 * Turns a PresenceState into a status icon loaded from image files in the application's packaged
 * resources. It does this through the static Convert method, which is called directly rather than
 * through a WPF binding interface. Each mapped state picks one file-name constant, which
 * GetBitmapImageForIcon joins to the shared pack URI prefix.
 */
using System.Windows.Media.Imaging;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters.CUCIRTXConverters
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace =
    "Calranex.Uc.Clients.Common.WpfUtilities.Converters.CUCIRTXConverters:PresenceStateToIcon")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace =
    "Calranex.Uc.Clients.Common.WpfUtilities.Converters.CUCIRTXConverters:PresenceStateToIcon")]
    public class PresenceStateToIcon
    {
        private const string availableIcon = "presence_available.png";
        private const string dndIcon = "presence_dnd.png";
        /// <summary>
        /// Holds the busy image despite its name; both Busy and TRANSIENT_BUSY map to it.
        /// </summary>
        private const string awayIcon = "presence_busy.png";
        private const string offlineIcon = "presence_offline.png";
        /// <summary>
        /// Absolute pack URI prefix; an icon file name is appended as is, so each constant must be
        /// a bare file name with no leading slash.
        /// </summary>
        private const string uriPrefix = "pack://application:,,,/TALRERIO;component/Resources/Images/Icons/";
        public static BitmapImage Convert(PresenceState userPresence)
        {
            BitmapImage icon = null;

            switch (userPresence)
            {
                case PresenceState.Available:
                    icon = GetBitmapImageForIcon(availableIcon);
                    break;
                case PresenceState.Busy:
                case PresenceState.TRANSIENT_BUSY:
                    icon = GetBitmapImageForIcon(awayIcon);
                    break;
                case PresenceState.DoNotDisturb:
                    icon = GetBitmapImageForIcon(dndIcon);
                    break;
                // Unavailable is treated as offline.
                case PresenceState.Unavailable:
                    icon = GetBitmapImageForIcon(offlineIcon);
                    break;
                case PresenceState.Unknown:
                    icon = null; // don't show status icon for unknown
                    break;
                // A state added to the enum later lands here and returns null, the same as
                // Unknown.
                default:
                    Assertion.Assert(false, "Presence state out of range");
                    break;
            }
            return icon;
        }

        /// <summary>
        /// Builds a fresh BitmapImage on every call with nothing cached, so two calls with the same
        /// state return distinct image objects.
        /// </summary>
        public static BitmapImage GetBitmapImageForIcon(string icon)
        {
            return new BitmapImage(new System.Uri(uriPrefix + icon));
        }
    }
}
