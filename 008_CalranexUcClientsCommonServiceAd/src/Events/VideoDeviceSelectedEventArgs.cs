/*
 * Names the selected video device by integer id, fixed at construction and exposed read-only
 * through VideoDeviceId.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class VideoDeviceSelectedEventArgs : EventArgs
    {
		private int videoDeviceId;
		
		public VideoDeviceSelectedEventArgs(int videoDeviceId)
		{
            this.videoDeviceId = videoDeviceId;
		}

		public int VideoDeviceId
        {
            get { return videoDeviceId; }
        }
    }
}
