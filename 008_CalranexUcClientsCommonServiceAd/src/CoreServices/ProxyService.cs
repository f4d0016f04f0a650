/*
 * Wraps a WCF client proxy of type T so callers can open it, ask whether its channel is open, and
 * close it. StartProxyService has ServiceHelper create the proxy into the shared proxy field and
 * then sets a started flag. StopProxyService closes the proxy only while that flag is set, and
 * aborts the channel when closing fails. IsProxyStarted reads the channel's live state instead of
 * the flag, so the two can differ, for example after the channel faults.
 */
using System;
using System.ServiceModel;
using System.Reflection;
using log4net;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices
{
    public class ProxyService<T>
    {
        /// <summary>
        /// Within this class it is assigned only by the helper in StartProxyService, and
        /// StopProxyService does not clear it.
        /// </summary>
        protected T proxy;
        /// <summary>
        /// Set only after the helper returns without throwing, and cleared in StopProxyService's
        /// finally block; StopProxyService does nothing while it is false.
        /// </summary>
        protected bool isProxyStarted = false;

        public ProxyService()
        {
        }

        public bool IsProxyStarted
        {
            get
            {
                // A proxy that was never created reports false instead of reaching the cast below.
                if (proxy == null)
                {
                    return false;
                }
                else
                {
                    // An unconstrained generic T can be cast to the interface; this throws
                    // InvalidCastException if T is not a communication object.
                    ICommunicationObject proxyObj = (ICommunicationObject)proxy;
                    // Created, Opening, Closing, Closed and Faulted all report false.
                    return proxyObj.State == CommunicationState.Opened;
                }
            }
        }

        public T Proxy
        {
            get
            {
                return proxy;
            }
        }

        public virtual void StartProxyService()
        {
            try
            {
                // The field is passed by ref so the helper can assign the new client to it
                // directly.
                ServiceHelper.StartServiceClient<T>(ref proxy);
                isProxyStarted = true;
            }
            catch (ArgumentException ae)
            {
                // Each catch logs which T failed and rethrows; exception types not listed
                // propagate unlogged, and in every case isProxyStarted keeps its previous value.
                log.Error("ArguementException occured when starting ServiceClient of Type = " + typeof(T).ToString());
                throw ae;
            }
            catch (NotSupportedException nse)
            {
                log.Error("NotSupportedException occured when starting ServiceClient of Type = " + typeof(T).ToString());
                throw nse;
            }
            catch (TargetInvocationException te)
            {
                log.Error("TargetInvocationException occured when starting ServiceClient of Type = " + typeof(T).ToString());
                throw te;
            }
            catch (MethodAccessException me)
            {
                log.Error("MethodAccessException occured when starting ServiceClient of Type = " + typeof(T).ToString());
                throw me;
            }
            catch (MemberAccessException mem)
            {
                log.Error("MemberAccessException occured when starting ServiceClient of Type = " + typeof(T).ToString());
                throw mem;
            }
            catch (System.Runtime.InteropServices.InvalidComObjectException ico)
            {
                log.Error("InvalidComObjectException occured when starting ServiceClient of Type = " + typeof(T).ToString());
                throw ico;
            }
            catch (System.Runtime.InteropServices.COMException comex)
            {
                log.Error("COMException occured when starting ServiceClient of Type = " + typeof(T).ToString());
                throw comex;
            }
            catch (TypeLoadException ex)
            {
                log.Error("TypeLoadException occured when starting ServiceClient of Type = " + typeof(T).ToString());
                throw ex;
            }
        }

        public virtual void StopProxyService()
        {
            if (isProxyStarted)
            {
                log.Info("Closing Proxy for Service: " + typeof(T));
                // Close shuts the channel down gracefully; a faulted channel or an expired close
                // timeout throws instead, and those two cases are handled below.
                try
                {
                    ((ICommunicationObject)proxy).Close();
                    log.Info("Proxy closed for Service: " + typeof(T) + ".");
                }
                catch (CommunicationObjectFaultedException e)
                {
                    String message = "Proxy could not be stopped. Aborting now. [ServiceType = " + typeof(T) + "/ExceptionType = CommunicationObjectFaultedException]" + "[StackTrace = " + e.StackTrace + "]";
                    // Abort tears the channel down at once even though Close failed, then the
                    // original exception still reaches the caller.
                    log.Error(message);
                    ((ICommunicationObject)proxy).Abort();
                    throw e;
                }
                catch (TimeoutException e)
                {
                    String message = "Proxy could not be stopped. Aborting now. [ServiceType = " + typeof(T) + "/ExceptionType = TimeoutException]" + "[StackTrace = " + e.StackTrace + "]";
                    log.Error(message);
                    ((ICommunicationObject)proxy).Abort();
                    throw e;
                }
                finally
                {
                    // Runs on success and on any exception, including types not caught above, so
                    // later stop calls skip this proxy.
                    isProxyStarted = false;
                }
            }
        }

        /// <summary>
        /// Being static in a generic class, this field exists once for each closed
        /// ProxyService&lt;T&gt; type.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    }
}
