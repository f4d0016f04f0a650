using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Information about when the video device is in use
    /// </summary>
    public class VideoDeviceInUseEventArgs : EventArgs
    {
        /// <summary>
        /// The id is stored as a plain integer with no range check, so zero or negative values pass
        /// through.
        /// </summary>
        int videoDeviceId;

        /// <param name="videoDeviceId">Video device id</param>
        public VideoDeviceInUseEventArgs(int videoDeviceId)
        {
            this.videoDeviceId = videoDeviceId;
        }

        /// <summary>
        /// Video device id
        /// </summary>
        public int VideoDeviceId
        {
            get
            {
                // Returns the id exactly as given.
                return videoDeviceId;
            }
        }
    }
}
