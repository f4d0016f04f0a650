using System.Collections.Generic;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfServicesClient
{
    /// <summary>
    /// Receives the lifecycle events of the services client.
    /// </summary>
    public interface IServicesClientLifecycleCallback
    {
        void OnServicesClientStarted();

        void OnServicesClientStartFailed(List<Error> errors);

        void OnServicesClientStopped(List<Error> errors);

        void OnFatalCucsfCommsErrorOccurred();
    }
}
