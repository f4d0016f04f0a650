/*
 * Callback contract through which the services client reports that a set of functions started,
 * failed to start with a list of errors, or stopped.
 */
using System.Collections.Generic;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfServicesClient
{
    /// <summary>
    /// Receives the lifecycle events of services client functions.
    /// </summary>
    public interface IServicesClientFunctionsLifecycleCallback
    {
        void OnFunctionsStarted(ServicesClientFunction[] functions);

        void OnFunctionsStartFailed(ServicesClientFunction[] functions, List<Error> errors);

        void OnFunctionsStopped(ServicesClientFunction[] functions);
    }
}
