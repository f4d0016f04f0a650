/*
 * Reports a new video encode throttle cap to handlers; the ProfileLevel passed to the constructor
 * is stored as given and returned by the getter.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class VideoThrottleEncodeCapChangedEventArgs : EventArgs
    {
        private ProfileLevel profileLevel;

        public VideoThrottleEncodeCapChangedEventArgs(ProfileLevel profileLevel)
        {
            this.profileLevel = profileLevel;
        }

        public ProfileLevel ProfileLevel
        {
            get { return (profileLevel); }
        }
    }
}
