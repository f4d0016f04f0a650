/*
 * Serves COM activation requests for the extension provider. The constructor builds one
 * CUCExtensionProvider from the owning server's client callbacks, and every later CreateInstance
 * call hands out an interface pointer onto that same object rather than a new one. The requested
 * IID is matched against the five library interfaces plus IDispatch and IUnknown. The matching
 * interface is marshaled for the caller, and any other IID is logged and refused with
 * E_NOINTERFACE. Logging goes through server.clientFunctions and is skipped whenever that is null.
 */
using System;
using System.Runtime.InteropServices;
using ICUCExtensionProviderLib;

namespace Calranex.Uc.CUCExtensionProvider.LocalServer
{
    /// <summary>
    /// Represents the class factory responsible for creating instances of the CUCExtensionProviderLocalServer coclass
    /// </summary>
    class CUCExtensionProviderClassFactory : ClassFactoryBase
    {
        /// <summary>
        /// Stores the reference to the local server instance that owns this class factory
        /// </summary>
        CUCExtensionProviderLocalServer server;

        /// <summary>
        /// The single provider object behind every instance this factory hands out, so any state
        /// kept on it is seen by every client that activates the coclass.
        /// </summary>
        CUCExtensionProvider cucExtensionProvider;

        /// <summary>
        /// Initializes a new instance of the CUCExtensionProviderClassFactory
        /// </summary>
        /// <param name="server"></param>
        public CUCExtensionProviderClassFactory(CUCExtensionProviderLocalServer server)
        {
            this.server = server;
            // Built once here, not per request; the provider receives whatever
            // server.clientFunctions holds at construction time, which may be null.
            this.cucExtensionProvider = new CUCExtensionProvider(server.clientFunctions);
        }

        #region IClassFactory Members

        /// <summary>
        /// Override of the method. This is called by the ClassFactoryBase class as a part
        /// of processing the IClassFactory::CreateInstance() call.
        /// </summary>
        public override void virtual_CreateInstance(IntPtr pUnkOuter, ref Guid riid, out IntPtr ppvObject)
        {
            // Each log call is guarded because clientFunctions may be null; without the check, a
            // missing callback set would turn activation into a NullReferenceException instead of
            // a result.
            if (server.clientFunctions != null)
            {
                server.clientFunctions.logMessage(2, "CUCExtensionProviderClassFactory.CreateInstance().");
                server.clientFunctions.logMessage(2, "Requesting Interface : " + riid.ToString());
            }
            //return the coclass instance for the requested interface
            if (riid == Marshal.GenerateGuidForType(typeof(ILog)) ||
                riid == Marshal.GenerateGuidForType(typeof(IIMAndPresence)) ||
                riid == Marshal.GenerateGuidForType(typeof(IProviderManagement)) ||
                riid == Marshal.GenerateGuidForType(typeof(IPhone)) ||
                riid == Marshal.GenerateGuidForType(typeof(IEventListenerManager)) ||
                riid == CUCExtensionProviderLocalServer.IID_IDispatch || riid == CUCExtensionProviderLocalServer.IID_IUnknown)
            {
                // GenerateGuidForType yields the GUID declared on each interface type, so the IID
                // is compared again here to pick which of the provider's interfaces to marshal.
                if (riid == Marshal.GenerateGuidForType(typeof(IIMAndPresence)))
                {
                    if (server.clientFunctions != null)
                    {
                        server.clientFunctions.logMessage(2, "Got Interface IIMAndPresence: " + riid.ToString());
                    }
                    ppvObject = Marshal.GetComInterfaceForObject(cucExtensionProvider, typeof(IIMAndPresence));
                }
                else if (riid == Marshal.GenerateGuidForType(typeof(IProviderManagement)))
                {
                    if (server.clientFunctions != null)
                    {
                        server.clientFunctions.logMessage(2, "Got Interface IProviderManagement: " + riid.ToString());
                    }
                    ppvObject = Marshal.GetComInterfaceForObject(cucExtensionProvider, typeof(IProviderManagement));
                }
                else if (riid == Marshal.GenerateGuidForType(typeof(IPhone)))
                {
                    if (server.clientFunctions != null)
                    {
                        server.clientFunctions.logMessage(2, "Got Interface IPhone: " + riid.ToString());
                    }
                    ppvObject = Marshal.GetComInterfaceForObject(cucExtensionProvider, typeof(IPhone));
                }
                else if (riid == Marshal.GenerateGuidForType(typeof(IEventListenerManager)))
                {
                    if (server.clientFunctions != null)
                    {
                        server.clientFunctions.logMessage(2, "Got Interface IEventListenerManager: " + riid.ToString());
                    }
                    ppvObject = Marshal.GetComInterfaceForObject(cucExtensionProvider, typeof(IEventListenerManager));
                }
                else
                {
                    if (server.clientFunctions != null)
                    {
                        server.clientFunctions.logMessage(2, "Got Interface ILog: " + riid.ToString());
                    }
                    // Reached for ILog and also for IDispatch and IUnknown, so a client asking for
                    // either base interface gets the provider's ILog pointer.
                    // GetComInterfaceForObject returns an AddRef'd pointer that the caller is
                    // responsible for releasing.
                    ppvObject = Marshal.GetComInterfaceForObject(cucExtensionProvider, typeof(ILog));
                }
            }
            else
            {
                if (server.clientFunctions != null)
                {
                    server.clientFunctions.logMessage(4, "Interface not found " + riid.ToString());
                }
                // The COMException carries E_NOINTERFACE as its HRESULT, so the COM caller sees
                // the standard failure code for an unsupported interface.
                throw new System.Runtime.InteropServices.COMException("No interface", NativeConstants.E_NOINTERFACE);
            }

        }

        #endregion
    }
}
