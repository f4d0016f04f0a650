/*
 * Identifies a removed video device by its integer id rather than by object, set once in the
 * constructor.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class VideoDeviceRemovedEventArgs : EventArgs
    {        
		private int videoDeviceId;

		public VideoDeviceRemovedEventArgs(int videoDeviceId)
		{
            this.videoDeviceId = videoDeviceId;
		}
		
		public int VideoDeviceId
        {
            get { return videoDeviceId; }
        }		
    }
}
