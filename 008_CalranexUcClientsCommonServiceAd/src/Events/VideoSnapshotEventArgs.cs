/*
 * Bundles the video settings, capability list and device list into one event payload, each set
 * once by the constructor and read through a getter-only property.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class VideoSnapshotEventArgs : EventArgs
    {
        private VideoSettings videoSettings;
        private VideoCapability[] capabilities;
        private VideoDevice[] videoDeviceList;

        /// <summary>
        /// No null checks are made and the arrays are stored by reference, so handlers share the
        /// same array instances the caller passed in.
        /// </summary>
        public VideoSnapshotEventArgs(VideoSettings videoSettings, VideoCapability[] capabilities, VideoDevice[] videoDeviceList)
        {
            this.videoSettings = videoSettings;
            this.capabilities = capabilities;
            this.videoDeviceList = videoDeviceList;
        }

        public VideoSettings VideoSettings
        {
            get { return (videoSettings); }
        }

        public VideoCapability[] Capabilities
        {
            get { return (capabilities); }
        }

        public VideoDevice[] VideoDeviceList
        {
            get { return (videoDeviceList); }
        }
    }
}
