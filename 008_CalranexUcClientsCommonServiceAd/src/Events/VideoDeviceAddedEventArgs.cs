/*
 * Carries the video device object that was added, kept by reference and read through VideoDevice;
 * a null device is not rejected.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class VideoDeviceAddedEventArgs : EventArgs
    {
		private VideoDevice videoDevice;
		
		public VideoDeviceAddedEventArgs(VideoDevice videoDevice)
		{
            this.videoDevice = videoDevice;
		}

		public VideoDevice VideoDevice
        {
            get { return videoDevice; }
        }
    }
}
