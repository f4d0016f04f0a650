namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters
{
    using System;
    using System.Windows.Media.Imaging;
    using System.Xml.Serialization;
    using WpfUtilities.Utilities;
    using Data = Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    /// <summary>
    /// Static lookup from presence state to a shared icon. All callers get the same frozen
    /// BitmapImage instances.
    /// </summary>
    [XmlRoot(Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters:PresenceStateToIcon")]
    [XmlType(Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters:PresenceStateToIcon")]
    public class PresenceStateToIcon
    {
        /// <summary>
        /// The static fields are filled in declaration order. BusyImage reads AwayImage, so
        /// AwayImage must stay declared above it, or BusyImage ends up null.
        /// </summary>
        private static BitmapImage AvailableImage = PresenceStateToIcon.GetBitmapImageForIcon("presence_available.png");
        private static BitmapImage DoNotDisturbImage = PresenceStateToIcon.GetBitmapImageForIcon("presence_dnd.png");
        private static BitmapImage AwayImage = PresenceStateToIcon.GetBitmapImageForIcon("presence_busy.png");
        /// <summary>
        /// Busy and away share the busy icon, and no state here maps to AwayImage on its own.
        /// </summary>
        private static BitmapImage BusyImage = PresenceStateToIcon.AwayImage;
        private static BitmapImage UnavailableImage = PresenceStateToIcon.GetBitmapImageForIcon("presence_offline.png");
        /// <summary>
        /// This const is read by the static initializers above. That works because consts are
        /// compile-time values, not runtime fields.
        /// </summary>
        private const string uriPrefix = "pack://application:,,,/TALRERIO;component/Resources/Images/Icons/";

        #region Public methods

        /// <summary>
        /// Method for converting data provided in binding to Image source
        /// </summary>
        /// <param name="userPresence">The presence state for selecting from switch statement</param>
        /// <returns>Returns a Presence icon that is present based on the user's presence state</returns>
        public static BitmapImage Convert(Data.PresenceState userPresence)
        {
            // This stays null for Unknown and for states not listed, and callers must handle a null
            // icon.
            BitmapImage presenceIcon = null;

            switch (userPresence)
            {
                case Data.PresenceState.Available:
                    presenceIcon = PresenceStateToIcon.AvailableImage;
                    break;

                case Data.PresenceState.Busy:
                    presenceIcon = PresenceStateToIcon.BusyImage;
                    break;
                    
                case Data.PresenceState.DoNotDisturb:
                    presenceIcon = PresenceStateToIcon.DoNotDisturbImage;
                    break;

                case Data.PresenceState.Unavailable:
                    presenceIcon = PresenceStateToIcon.UnavailableImage;
                    break;

                case Data.PresenceState.Unknown:
                    presenceIcon = null;
                    break;

                // An unknown state triggers an assertion and then returns null rather than
                // throwing.
                default:
                    Assertion.Assert(false, "Presence state out of range");
                    break;
            }

            return presenceIcon;
        }

        /// <summary>
        /// Gets a BitmapImage for a given icon file name - abstracted from icon files in case we change it
        /// </summary>
        /// <param name="icon">The icon file name</param>
        /// <returns>The icon image, frozen where possible</returns>
        public static BitmapImage GetBitmapImageForIcon(string icon)
        {
            // Icon names are joined to the pack URI prefix, so "presence_dnd.png" resolves under
            // Resources/Images/Icons.
            BitmapImage bitmap = new BitmapImage(new Uri(PresenceStateToIcon.uriPrefix + icon));
            // A frozen bitmap can be read on any thread and shared by the static fields.
            if (bitmap.CanFreeze)
            {
                // if we can freeze it, do so to make it safe to manipulate on the background thread (performance improvement too!).
                bitmap.Freeze();
            }

            return bitmap;
        }
        #endregion
    }
}
