/*
 * Builds and opens the WCF connections: outgoing proxies to the core service and locally hosted
 * callback listeners, both over BasicHttpBinding with every size quota set to Int32.MaxValue.
 * StartServiceClient gets the core address for proxy type T, creates the proxy by reflection,
 * attaches ClientMessageInspectorBehavior and starts an asynchronous open that reports to
 * AdaptorManager.OnProxyStarted. StartCallbackService hosts the callback type at its address with
 * metadata and ServerMessageInspectorBehavior, then opens it synchronously. The proxy timeout is
 * read from the registry once and cached.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Reflection;
using Microsoft.Win32;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Logging;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Adaptors;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities
{
	/// <summary>
	/// This class provides common infrastructures used by all WCF clients
	/// </summary>
	internal static class ServiceHelper
	{
        /// <summary>
        /// The logger
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The registry paths for admin and user. The admin has higher priority.
        /// The first one is the registry path for 32 bit Admin
        /// The second one is the registry path for 32 bit User
        /// The third one is the registry path for 64 bit User. 
        /// </summary>
        private static string REG_PATH_FOR_ADMIN = "Software\\Policies\\Calranex Systems, Inc.\\Unified Communications\\MELLATRA\\";
        /// <summary>
        /// Both of these paths are opened under HKEY_LOCAL_MACHINE, like the admin path, and are
        /// searched only after it, in this order.
        /// </summary>
        private static string REG_PATH_FOR_USER = "Software\\Calranex Systems, Inc.\\Unified Communications\\MELLATRA\\";
        /// <summary>
        /// The Wow6432Node branch is where a 64-bit process finds values written under the 32-bit
        /// registry view.
        /// </summary>
        private static string REG_PATH_FOR_USER_64 = "Software\\Wow6432Node\\Calranex Systems, Inc.\\Unified Communications\\MELLATRA\\";

        /// <summary>
        /// The key name under the registry path.
        /// </summary>
        private static string BINDING_TIMEOUT_KEY_NAME = "HttpBindingTimeout";
        /// <summary>
        /// The default timeout of binding when the connection is not secure. The unit is second.
        /// </summary>
        private static int DEFAULT_BINDING_TIMEOUT_SEC = 60;
        /// <summary>
        /// This value is used for every size quota on both bindings. MaxBufferSize and
        /// MaxReceivedMessageSize get the same value, which buffered BasicHttpBinding requires.
        /// </summary>
        private static int MAX_BINDING_SIZE = Int32.MaxValue;
        /// <summary>
        /// The timeout of binding when the connection is not secure. The unit is second.
        /// </summary>
        private static int timeout = 0;

        /// <summary>
        /// Synchronized on a static method locks the ServiceHelper type. As a result, this method
        /// and StartCallbackService never run at the same time, and each setup finishes before the
        /// next one starts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
        internal static void StartServiceClient<T>( ref T proxy )
        {
            //use BasicHttpBinding protocol to link native client with server
            BasicHttpBinding tmp_biBinding = new BasicHttpBinding();
            // One value covers the open, receive and send timeouts. A registry string of "30"
            // gives 30 seconds for each; with no usable value, each gets 60.
            int tmp_nBindingTimeout = GetBindingTimeout();
            tmp_biBinding.OpenTimeout = new TimeSpan( 0, 0, tmp_nBindingTimeout );
            tmp_biBinding.ReceiveTimeout = new TimeSpan( 0, 0, tmp_nBindingTimeout );
            tmp_biBinding.SendTimeout = new TimeSpan( 0, 0, tmp_nBindingTimeout );

            // Raising this limit lets large responses through instead of being rejected at the
            // default 64 KB limit.
            tmp_biBinding.MaxReceivedMessageSize = MAX_BINDING_SIZE; //max size in bytes

            tmp_biBinding.MaxBufferPoolSize = MAX_BINDING_SIZE;
            tmp_biBinding.MaxBufferSize = MAX_BINDING_SIZE;

            // Reader quotas limit the XML reader separately from message size. Without raising
            // them, large strings, arrays or deep nesting would still fail during deserialization.
            tmp_biBinding.ReaderQuotas.MaxNameTableCharCount = MAX_BINDING_SIZE;
            tmp_biBinding.ReaderQuotas.MaxArrayLength = MAX_BINDING_SIZE;
            tmp_biBinding.ReaderQuotas.MaxBytesPerRead = MAX_BINDING_SIZE;
            tmp_biBinding.ReaderQuotas.MaxDepth = MAX_BINDING_SIZE;
            tmp_biBinding.ReaderQuotas.MaxStringContentLength = MAX_BINDING_SIZE;

            //get Service Address of the core service
            string tmp_strClientServiceAddress = ConfigurationHelper.Instance.GetClientServiceAddressByType( typeof( T ) );

            // The address is built before the try block so the ArgumentException handler can
            // include it in the log.
            EndpointAddress tmp_eaPointAddress = new EndpointAddress( tmp_strClientServiceAddress );

            try
            {
                // T must have a public constructor taking a Binding and an EndpointAddress. If it
                // is missing, MissingMethodException results, which is caught below as a
                // MemberAccessException. An exception thrown inside the constructor arrives
                // wrapped in TargetInvocationException.
                proxy = (T)Activator.CreateInstance( typeof( T ), tmp_biBinding, tmp_eaPointAddress );

                // T has no constraint, so Endpoint is looked up by reflection. If its value is not
                // a ServiceEndpoint, the inspector is simply not attached. The behavior has to be
                // added before the channel opens, because behaviors are applied at open time.
                PropertyInfo tmp_piEndpoint = proxy.GetType().GetProperty( "Endpoint" );
                ServiceEndpoint tmp_seEndpoint = tmp_piEndpoint.GetValue( proxy, null ) as ServiceEndpoint;
                if ( tmp_seEndpoint != null )
                {
                    tmp_seEndpoint.Behaviors.Add( new ClientMessageInspectorBehavior() );
                }
            }
            catch ( ArgumentException arge )
            {
                // Every handler in this chain logs the proxy type and the message, then rethrows
                // the same exception object, so callers still see the original exception type.
                log.Error( "ArguementException occured when starting ServiceClient of Type = " + typeof( T ).ToString() + " [" +
                    "Arguements: Binding = " + tmp_biBinding.ToString() + "/PointAddress = " + tmp_eaPointAddress.ToString() + "]" +
                    "[" + "ExceptionMessage = " + arge.Message + "]" );
                throw arge;
            }
            catch ( NotSupportedException nsexp )
            {
                log.Error( "NotSupportedException occured when starting ServiceClient of Type = " + typeof( T ).ToString() + "[" +
                    "ExceptionMessage = " + nsexp.Message + "]" );
                throw nsexp;
            }
            catch ( TargetInvocationException texp )
            {
                log.Error( "TargetInvocationException occured when starting ServiceClient of Type = " + typeof( T ).ToString() + "[" +
                    "ExceptionMessage = " + texp.Message + "]" );
                throw texp;
            }
            catch ( MethodAccessException maexp )
            {
                // MethodAccessException derives from MemberAccessException, so it has to be caught
                // before the next clause. That clause handles the remaining member access
                // failures, including a missing constructor.
                log.Error( "MethodAccessException occured when starting ServiceClient of Type = " + typeof( T ).ToString() + "[" +
                    "ExceptionMessage = " + maexp.Message + "]" );
                throw maexp;
            }
            catch ( MemberAccessException meaexp )
            {
                log.Error( "MemberAccessException occured when starting ServiceClient of Type = " + typeof( T ).ToString() + "[" +
                    "ExceptionMessage = " + meaexp.Message + "]" );
                throw meaexp;
            }
            catch ( System.Runtime.InteropServices.InvalidComObjectException icoeexp )
            {
                log.Error( "InvalidComObjectException occured when starting ServiceClient of Type = " + typeof( T ).ToString() + "[" +
                    "ExceptionMessage = " + icoeexp.Message + "]" );
                throw icoeexp;
            }
            catch ( System.Runtime.InteropServices.COMException comexp )
            {
                log.Error( "COMException occured when starting ServiceClient of Type = " + typeof( T ).ToString() + "[" +
                    "ExceptionMessage = " + comexp.Message + "]" );
                throw comexp;
            }
            catch ( TypeLoadException tlexp )
            {
                log.Error( "TypeLoadException occured when starting ServiceClient of Type = " + typeof( T ).ToString() + "[" +
                    "ExceptionMessage = " + tlexp.Message + "]" );
                throw tlexp;
            }

            // open service channel asynchronously which will not block, except for the retrieval of endpoint
            try
            {
                ( (ICommunicationObject)proxy).BeginOpen( new AsyncCallback( AdaptorManager.Instance.OnProxyStarted ), proxy );
            }
            catch ( CommunicationException iexp )
            {
                // The cast requires T to implement ICommunicationObject. Only errors raised
                // synchronously by BeginOpen land here. Failures after BeginOpen returns surface
                // through the completion callback, which receives the proxy as its state object.
                log.Error( "CommunicationException occured opening ServiceClient of Type = " + typeof( T ).ToString()
                    + " [" + "Exception = " + iexp.ToString() + "]" + "[" + "ExceptionMessage = " + iexp.Message + "]" );
                throw iexp;
            }
            catch ( TimeoutException toexp )
            {
                log.Error( "TimeoutException occured opening ServiceClient of Type = " + typeof( T ).ToString()
                    + " [" + "Exception = " + toexp.ToString() + "]" + "[" + "ExceptionMessage = " + toexp.Message + "]" );
                throw toexp;
            }
		}

        /// <summary>
        /// Try to get binding timeout value from Registry. We expect a string value in second. We will convert it into integer unit second. 
        /// If failed to get it, we will use the DEFAULT_BINDING_TIMEOUT_SEC.
        /// </summary>
        /// <returns>timeout value.</returns>
        private static int GetBindingTimeout()
        {
            // A nonzero cached value means a result was already resolved. A registry value of "0"
            // stores 0, so the registry is read again on every call.
            if (ServiceHelper.timeout != 0)
            {
                return timeout;
            }

            // This holds the first string found. Each later source is consulted only while it is
            // still null.
            string Str_Timeout = null;
            try
            {
                // The admin policy path is read first, so a value there takes precedence over the
                // other two paths.
                RegistryKey tmp_baseKey1 = Registry.LocalMachine.OpenSubKey(ServiceHelper.REG_PATH_FOR_ADMIN);
                if (tmp_baseKey1 != null)
                {
                    // Only a string value is used; a value of any other kind under this name is
                    // treated as absent.
                    Str_Timeout = tmp_baseKey1.GetValue(BINDING_TIMEOUT_KEY_NAME) as string;
                }
            }
            catch (System.ArgumentException ae)
            {
                // Read failures are logged only as warnings: the search moves on to the next path
                // and finally to the default.
                log.Warn("ArgumentException - Couldn't get the HttpBindingTimeout from Admin Registry. Path = " + REG_PATH_FOR_ADMIN, ae);
            }
            catch (System.Security.SecurityException se)
            {
                log.Warn("SecurityException - Couldn't get the HttpBindingTimeout from Admin Registry. Path = " + REG_PATH_FOR_ADMIN, se);
            }
            catch (System.ObjectDisposedException ode)
            {
                log.Warn("ObjectDisposedException - Couldn't get the HttpBindingTimeout from Admin Registry. Path = " + REG_PATH_FOR_ADMIN, ode);
            }

            if (Str_Timeout == null)
            {
                try
                {
                    // The user path is tried next. The Wow6432Node path is tried only if the user
                    // path yields no string.
                    RegistryKey tmp_baseKey2 = Registry.LocalMachine.OpenSubKey(ServiceHelper.REG_PATH_FOR_USER);
                    if (tmp_baseKey2 != null)
                    {
                        Str_Timeout = tmp_baseKey2.GetValue(BINDING_TIMEOUT_KEY_NAME) as string;
                    }

                    if (Str_Timeout == null)
                    {
                        try
                        {
                            tmp_baseKey2 = Registry.LocalMachine.OpenSubKey(ServiceHelper.REG_PATH_FOR_USER_64);
                            if (tmp_baseKey2 != null)
                            {
                                Str_Timeout = tmp_baseKey2.GetValue(BINDING_TIMEOUT_KEY_NAME) as string;
                            }
                        }
                        catch (System.ArgumentException ae)
                        {
                            log.Warn("ArgumentException - Couldn't get the HttpBindingTimeout from User Registry. Path = " + REG_PATH_FOR_USER, ae);
                        }
                        catch (System.Security.SecurityException se)
                        {
                            log.Warn("SecurityException - Couldn't get the HttpBindingTimeout from User Registry. Path = " + REG_PATH_FOR_USER, se);
                        }
                        catch (System.ObjectDisposedException ode)
                        {
                            log.Warn("ObjectDisposedException - Couldn't get the HttpBindingTimeout from User Registry. Path = " + REG_PATH_FOR_USER, ode);
                        }
                    }
                }
                catch (System.ArgumentException ae)
                {
                    // These outer handlers catch failures on the user path. Failures on the 64-bit
                    // path are caught by the inner handlers and never reach this point.
                    log.Warn("ArgumentException - Couldn't get the HttpBindingTimeout from User Registry. Path = " + REG_PATH_FOR_USER, ae);
                }
                catch (System.Security.SecurityException se)
                {
                    log.Warn("SecurityException - Couldn't get the HttpBindingTimeout from User Registry. Path = " + REG_PATH_FOR_USER, se);
                }
                catch (System.ObjectDisposedException ode)
                {
                    log.Warn("ObjectDisposedException - Couldn't get the HttpBindingTimeout from User Registry. Path = " + REG_PATH_FOR_USER, ode);
                }
            }

            // Examples: no value anywhere gives 60; "45" gives 45; "abc" logs an error and gives
            // 60; "5000000000" overflows int and gives 60.
            if (Str_Timeout == null)
            {
                ServiceHelper.timeout = DEFAULT_BINDING_TIMEOUT_SEC;
            }
            else
            {
                try
                {
                    ServiceHelper.timeout = Convert.ToInt32(Str_Timeout);
                }
                catch (FormatException)
                {
                    log.Error("Couldn't convert the HttpBindingTimeout from Registry to a number.");
                    ServiceHelper.timeout = DEFAULT_BINDING_TIMEOUT_SEC;
                }
                catch (OverflowException)
                {
                    log.Error("Couldn't convert the HttpBindingTimeout from Registry to a number.");
                    ServiceHelper.timeout = DEFAULT_BINDING_TIMEOUT_SEC;
                }
            }
            // A nonzero result stays cached for the life of the process, so later registry changes
            // are not picked up.
            return ServiceHelper.timeout;
        }

        /// <summary>
        /// This locks the same type object as StartServiceClient. Because host is a ref parameter,
        /// the caller holds the host as soon as it is constructed, even if a later step throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
        internal static void StartCallbackService( ref ServiceHost host, Type serviceType, Type contractType )
        {
            //get Service Address used by the callback
            string tmp_strServiceAddress = ConfigurationHelper.Instance.GetCallbackServiceAddressByType( serviceType );

            try
            {
                log.Info( "Creating ServiceHost for ServiceType = " + serviceType.ToString() );
                // The callback address serves as the host's base address and, below, as its
                // endpoint address. Getting it may have triggered the first client port read,
                // whose exceptions are not caught here.
                host = new ServiceHost( serviceType, new Uri( tmp_strServiceAddress ) );
                log.Info( "ServiceHost Created" );
            }
            catch ( ArgumentNullException argNullExp )
            {
                log.Error( "ArgumentNullException occured opening ServiceHost of Type = " + serviceType.ToString()
                    + " [" + "Exception = " + argNullExp.ToString() + "]" + "[" + "ExceptionMessage = " + argNullExp.Message + "]" );
                // The exception is logged and rethrown as the same object, and host is left
                // unassigned.
                throw argNullExp;
            }

            //indicates that a binding element should support communication over HTTP
            BasicHttpBinding tmp_biBinding = new BasicHttpBinding();

            //define binding name for the client
            tmp_biBinding.Name = ConfigurationHelper.Instance.GetCallbackServiceNameByType( serviceType );

            //max message size...
            tmp_biBinding.MaxReceivedMessageSize = MAX_BINDING_SIZE;

            //max object pool size for each endpoint...
            tmp_biBinding.MaxBufferPoolSize = MAX_BINDING_SIZE;
            // The callback binding uses the same quotas as the client side. Its timeouts stay at
            // BasicHttpBinding defaults, because GetBindingTimeout applies only to proxies.
            tmp_biBinding.MaxBufferSize = MAX_BINDING_SIZE;

            tmp_biBinding.ReaderQuotas.MaxNameTableCharCount = MAX_BINDING_SIZE;
            tmp_biBinding.ReaderQuotas.MaxArrayLength = MAX_BINDING_SIZE;
            tmp_biBinding.ReaderQuotas.MaxBytesPerRead = MAX_BINDING_SIZE;
            tmp_biBinding.ReaderQuotas.MaxDepth = MAX_BINDING_SIZE;
            // These reader quotas match the client side, so large callback payloads deserialize
            // the same way.
            tmp_biBinding.ReaderQuotas.MaxStringContentLength = MAX_BINDING_SIZE;

            //add the service with contract and binding to the new host.
            host.AddServiceEndpoint( contractType, tmp_biBinding, tmp_strServiceAddress );
            //Get endpoint and set its name.
            ServiceEndpoint tmp_seEndpoint = host.Description.Endpoints[ 0 ];
            // Index 0 is taken to be the endpoint just added. It gets the same SOAP name as the
            // binding, for example PhoneCallbackListenerSOAP.
            tmp_seEndpoint.Name = ConfigurationHelper.Instance.GetCallbackServiceNameByType( serviceType );

            //enable the HTTP-GET protocol in the host.
            ServiceMetadataBehavior tmp_smbServiceMetadataBehavior = new ServiceMetadataBehavior();
            // Metadata over HTTP GET is served from the HTTP base address that the ServiceHost
            // constructor received.
            tmp_smbServiceMetadataBehavior.HttpGetEnabled = true;
            ServerMessageInspectorBehavior tmp_smiServerMessageInspectorBehavior = new ServerMessageInspectorBehavior();

            //add all special behaviors to the host
            host.Description.Behaviors.Add( tmp_smbServiceMetadataBehavior );
            // Behaviors must be in the description before Open, because the host applies them
            // while opening.
            host.Description.Behaviors.Add( tmp_smiServerMessageInspectorBehavior );

            // attempt to open host's connection
            try
            {
                log.Info( "Opening ServiceHost for ServiceType = " + serviceType.ToString() );
                // The handler is attached before Open so it fires when the host reaches the Opened
                // state. Open blocks until then or until it throws.
                host.Opened += new EventHandler( AdaptorManager.Instance.OnCallbackStarted );
                host.Open();
            }
            catch ( InvalidOperationException iexp )
            {
                log.Error( "InvalidOperationException occured opening ServiceHost of Type = " + serviceType.ToString()
                    + " [" + "Exception = " + iexp.ToString() + "]" + "[" + "ExceptionMessage = " + iexp.Message + "]" );
                // Open failures are logged with the service type and rethrown. The host stays in
                // the caller's variable in its failed state.
                throw iexp;
            }
            catch ( CommunicationObjectFaultedException copexp )
            {
                log.Error( "InvalidOperationException occured opening ServiceHost of Type = " + serviceType.ToString()
                    + " [" + "Exception = " + copexp.ToString() + "]" + "[" + "ExceptionMessage = " + copexp.Message + "]" );
                throw copexp;
            }
            catch ( TimeoutException toexp )
            {
                log.Error( "InvalidOperationException occured opening ServiceHost of Type = " + serviceType.ToString()
                    + " [" + "Exception = " + toexp.ToString() + "]" + "[" + "ExceptionMessage = " + toexp.Message + "]" );
                throw toexp;
            }

        }

	}
}
