/*
 * Reports the new low bit rate level for video as a LowBitRateLevel value, set in the constructor
 * and read through the LowBitRateLevel property.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class VideoLowBitRateLevelChangedEventArgs : EventArgs
    {
        private LowBitRateLevel lowBitRateLevel;

		public VideoLowBitRateLevelChangedEventArgs(LowBitRateLevel lowBitRateLevel)
        {
			this.lowBitRateLevel = lowBitRateLevel;
        }
		
		public LowBitRateLevel LowBitRateLevel
        {
            get { return lowBitRateLevel; }
        }
	}
}
