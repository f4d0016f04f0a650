using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.UI.Converters;
using Calranex.Uc.Clients.CcClient.Client.Util.Comparers;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
using Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// ConverterHelper class.
    /// </summary>
    public class ConverterHelper
    {
        /// <summary>
        /// uri prefix for image.
        /// </summary>
        private const string uriPrefix = @"pack://application:,,,/TALRERIO;component/Resources/Images/Icons/";

        /// <summary>
        /// Gets BitmapImage for icon.
        /// </summary>
        /// <param name="icon">icon path.</param>
        /// <returns>BitmapImage data.</returns>
        public static BitmapImage GetBitmapImageForIcon(string icon)
        {
            // Icon names are resolved as pack URIs relative to the Icons resource folder; a bad
            // name only fails when the image is loaded.
            return new BitmapImage(new Uri( uriPrefix + icon));
        }

        /// <summary>
        /// Setup Presence Option Collection from given collection.
        /// </summary>
        /// <param name="collection">given collection.</param>
        /// <returns>ListCollectionView data.</returns>
        public static ListCollectionView SetupPresenceOptionCollection(System.Collections.IList collection)
        {
            // Groups by the Derived property and sorts with PresenceOptionComparer, so option
            // order comes from the comparer, not from the list.
            return new ListCollectionView(collection)
            {
                GroupDescriptions = { new PropertyGroupDescription("Derived") },
                CustomSort = new PresenceOptionComparer()
            };
        }

        /// <summary>
        /// Checks if the specified device name is empty.
        /// </summary>
        /// <param name="selectedDevice">the specified device.</param>
        /// <returns>true for device available.</returns>
        public static bool IsDeviceAvailable(Device selectedDevice)
        {
            // A device counts only when it is Available and its type is not the "Client Services
            // Framework" string; a null device throws.
            return selectedDevice.Availability == DeviceAvailability.Available && !"Client Services Framework".Equals(selectedDevice.Type);
        }
    }
}
