/*
 * Abstract base for service adaptors that run a callback side and a proxy side on two separately
 * started threads. The constructor creates four unsignaled AutoResetEvents for subclasses to
 * coordinate startup across those threads. Start launches the callback thread first, then the
 * proxy thread, and returns without waiting for either. The static SOAP events hold no state of
 * their own and pass handlers straight to the message inspectors.
 */
using System;
using System.ServiceModel;
using Calranex.Uc.Clients.Common;
using System.Threading;
using System.Reflection;
using System.Xml.Serialization;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Logging;  

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Adaptors
{
    public abstract class Adaptor
    {
        /// <summary>
        /// Initialized in a static context, so the declaring type is Adaptor and subclasses share
        /// one logger under that name.
        /// </summary>
        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private Startup starting;

        /// <summary>
        /// Each event releases a single waiter and then resets itself. Starting unsignaled makes
        /// any waiter block until a subclass signals.
        /// </summary>
        protected AutoResetEvent proxyStartedEvent;
        protected AutoResetEvent proxyReadyEvent;
        protected AutoResetEvent callbackStartedEvent;
        protected AutoResetEvent callbackReadyEvent;


        internal abstract void Stop();
        public abstract void Subscribe();
        public abstract void Unsubscribe();
        protected bool adaptorStarted;
        protected bool serviceSubscribed;
        protected Thread callbackThread;
        protected Thread proxyThread;
        
        /// <summary>
        /// constructor
        /// </summary>
        public Adaptor()
        {
            proxyStartedEvent = new AutoResetEvent(false);
            proxyReadyEvent = new AutoResetEvent(false);

            callbackStartedEvent = new AutoResetEvent(false);
            callbackReadyEvent = new AutoResetEvent(false);
            // This base class only ever sets the flag to false, so AdaptorStarted reports true
            // only after a subclass changes it.
            adaptorStarted = false;

        }  

        /// <summary>
        /// Attempt to start the service 
        /// </summary>
        internal virtual void Start()
        {
            try
            {

                //start callback.
                callbackThread = new Thread(StartCallbackAsync);
                // The runtime subclass type is appended, so threads from different adaptors can be
                // told apart.
                callbackThread.Name = "CallbackThread_" + GetType();
                // The state object is a fresh placeholder that this base class never reads.
                callbackThread.Start(new object());

                
                //start proxy.
                proxyThread = new Thread(StartProxyAsync);
                proxyThread.Name = "ProxyThread_" + GetType();
                proxyThread.Start(new object());  
                      
            }
            catch (AdaptorException e)
            {              
                throw e;
            }

        } 

        
        internal abstract void StartCallbackAsync(object state);
        
        internal abstract void StartProxyAsync(object state);
        
        internal virtual bool AdaptorStarted
        {
            get 
            {
                return adaptorStarted;
            }

        }

        /// <summary>
        /// Because the event is static, a handler added here applies to the inspector as a whole
        /// rather than to one adaptor instance.
        /// </summary>
        public static event EventHandler<EventArgs> OnSOAPMessageReceived
        {
            add { ServerMessageInspector.OnSOAPMessageReceived += value; }
            remove { ServerMessageInspector.OnSOAPMessageReceived -= value; }
        }

        public static event EventHandler<EventArgs> OnSOAPMessageSent
        {
            add { ClientMessageInspector.OnSOAPMessageSent += value; }
            remove { ClientMessageInspector.OnSOAPMessageSent -= value; }
        }

    }
}
