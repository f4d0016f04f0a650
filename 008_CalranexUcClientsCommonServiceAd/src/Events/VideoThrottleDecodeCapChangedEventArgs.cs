/*
 * Reports a new video decode throttle cap to handlers as a ProfileLevel value, which the
 * constructor stores and the ProfileLevel property returns.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class VideoThrottleDecodeCapChangedEventArgs : EventArgs
    {
        private ProfileLevel profileLevel;

        public VideoThrottleDecodeCapChangedEventArgs(ProfileLevel profileLevel)
        {
            this.profileLevel = profileLevel;
        }

        public ProfileLevel ProfileLevel
        {
            get { return (profileLevel); }
        }
    }
}
