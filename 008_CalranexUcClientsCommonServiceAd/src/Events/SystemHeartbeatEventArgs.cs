/*
 * Wraps one heartbeatRequest object for event handlers, keeping the reference as passed and
 * exposing it through HeartbeatRequest. No null check is made.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class SystemHeartbeatEventArgs : EventArgs
    {		
        private heartbeatRequest request;

        public SystemHeartbeatEventArgs(heartbeatRequest request)
        {
            this.request = request;
        }
		

        public heartbeatRequest HeartbeatRequest
        {
            get { return request; }
        }
    }
}
