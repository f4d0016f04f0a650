using System;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.ServiceAdaptors;
using System.Windows;
using log4net;
using Adaptor = Calranex.Uc.Clients.Common.ServiceAdaptors;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// This class represents a video capture device supported by Rendering Ready Video Capture. Where possible, devices should be reference by 
    /// name, since device IDs may change after boot.
    /// </summary>
    public class VideoDevice : DependencyObject
    {
        #region Fields
        /// <summary>
        /// Kept from construction but not read by the members shown.
        /// </summary>
        private ServicesClient client;
        #endregion

        #region Properties

        /// <summary>
        /// A device identifier which corresponds to the 'G' index value of a FOURCIF pixel size - i.e., the ordering of a device in the 
        /// list of webCam directshow filters active on the system.
        /// </summary>
        public Int32 DeviceId
        {
            get { return (Int32)GetValue(DeviceIdProperty); }
            private set { SetValue(DeviceIdPropertyKey, value); }
        }
        /// <summary>
        /// Defaults to -1, so a device that has not been filled in yet shows an id no real device
        /// has.
        /// </summary>
        private static readonly DependencyPropertyKey DeviceIdPropertyKey =
                    DependencyProperty.RegisterReadOnly("DeviceId", typeof(Int32), typeof(VideoDevice),
                        new UIPropertyMetadata(-1));
        public static readonly DependencyProperty DeviceIdProperty = DeviceIdPropertyKey.DependencyProperty;

        /// <summary>
        /// The name of the video capture device.  
        /// </summary>
        public String Name
        {
            get { return (String)GetValue(NameProperty); }
            private set { SetValue(NamePropertyKey, value); }
        }
        /// <summary>
        /// Devices should be matched by Name rather than DeviceId, since the id can change between
        /// boots.
        /// </summary>
        private static readonly DependencyPropertyKey NamePropertyKey =
                    DependencyProperty.RegisterReadOnly("Name", typeof(String), typeof(VideoDevice),
                        new UIPropertyMetadata(null));
        public static readonly DependencyProperty NameProperty = NamePropertyKey.DependencyProperty;


        /// <summary>
        /// The vendor name of the video host filter implementing the directshow webCam filter for a video device.   Empty string if unknown.
        /// </summary>
        public String Vendor
        {
            get { return (String)GetValue(VendorProperty); }
            private set { SetValue(VendorPropertyKey, value); }
        }
        private static readonly DependencyPropertyKey VendorPropertyKey =
                    DependencyProperty.RegisterReadOnly("Vendor", typeof(String), typeof(VideoDevice),
                        new UIPropertyMetadata(null));
        public static readonly DependencyProperty VendorProperty = VendorPropertyKey.DependencyProperty;

        /// <summary>
        /// A string representing the operating system device. This corresponds to a physical device that can be opened, written, and read. Not 
        /// all video-enabled devices are physical, and conversely, the same physical device may show up both with and without video.  Empty if 
        /// device is not currently open via DirectShow.
        /// </summary>
        public String OSDeviceString
        {
            get { return (String)GetValue(OSDeviceStringProperty); }
            private set { SetValue(OSDeviceStringPropertyKey, value); }
        }
        private static readonly DependencyPropertyKey OSDeviceStringPropertyKey =
                    DependencyProperty.RegisterReadOnly("OSDeviceString", typeof(String), typeof(VideoDevice),
                        new UIPropertyMetadata(null));
        public static readonly DependencyProperty OSDeviceStringProperty = OSDeviceStringPropertyKey.DependencyProperty;

        #endregion

        #region Internal constructors
        /// <summary>
        /// The client is stored before Update so it is already set while the fields are filled.
        /// </summary>
        internal VideoDevice(Adaptor.CallbackListeners.VideoService.VideoDevice adaptorVideoDevice, ServicesClient client)
        {
            this.client = client;
            Update(adaptorVideoDevice);
        }
        #endregion

        #region Internal methods
        /// <summary>
        /// All four properties are overwritten together from the adaptor device. Null strings are
        /// taken as given, so an existing device can be refreshed in place.
        /// </summary>
        internal void Update(Adaptor.CallbackListeners.VideoService.VideoDevice adaptorVideoDevice)
        {
            DeviceId = adaptorVideoDevice.deviceId;
            Name = adaptorVideoDevice.name;
            Vendor = adaptorVideoDevice.vendor;
            OSDeviceString = adaptorVideoDevice.osDeviceString;
        }
        #endregion
    }
}
