/*
 * Reports the new value of the setting for attempting video with handset calls, a single boolean
 * fixed at construction and read through AttemptVideoWithHandsetCalls.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class VideoAttemptWithHandsetCallsChangedEventArgs : EventArgs
    {
        private bool attemptVideoWithHandsetCalls;

        public VideoAttemptWithHandsetCallsChangedEventArgs(bool attemptVideoWithHandsetCalls)
        {
			this.attemptVideoWithHandsetCalls = attemptVideoWithHandsetCalls;
        }

        public bool AttemptVideoWithHandsetCalls
        {
            get { return attemptVideoWithHandsetCalls; }
        }
    }
}
