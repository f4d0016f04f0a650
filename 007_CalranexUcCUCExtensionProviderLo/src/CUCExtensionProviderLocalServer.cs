/*
 * Runs a COM local server process that hands out CUCExtensionProvider objects through a registered
 * class factory. Main records its own thread id, builds the server with a client-functions
 * implementation, calls Startup, and then pumps Win32 messages on that STA thread until GetMessage
 * returns 0 or less. Startup registers the factory in a suspended state, resumes all class objects
 * so clients can connect, and then raises OnLoaded. ShutDown clears the client functions, revokes
 * the factory and posts a message to the recorded thread so that Main's loop can end. The static
 * instance field always points at the most recently constructed server.
 */
namespace Calranex.Uc.CUCExtensionProvider.LocalServer {
    using System;
    using System.Runtime.InteropServices;
    using log4net;

    [ComVisible(false)]
    public class CUCExtensionProviderLocalServer {

        private static ILog logger = LogManager.GetLogger(typeof(CUCExtensionProviderLocalServer));

        public static Guid IID_IUnknown = new Guid("{00000000-0000-0000-C000-000000000046}");
        public static Guid IID_IDispatch = new Guid("{00020400-0000-0000-C000-000000000046}");

        public CUCExtensionProviderClientFunctions clientFunctions;
        /// <summary>
        /// Set by every constructor call, so RunningInstance returns the last server built, or null
        /// before any is built.
        /// </summary>
        private static CUCExtensionProviderLocalServer instance = null;

        public event EventHandler<EventArgs> OnLoaded;

        public static CUCExtensionProviderLocalServer RunningInstance { 
            get{
                return instance;
            }
        }

        public CUCExtensionProviderLocalServer(CUCExtensionProviderClientFunctions functions) {                        
            clientFunctions = functions;
            // Publishing the instance here, before Startup runs, lets other code reach the server
            // through RunningInstance as soon as clients can be served.
            instance = this;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct MSG {
            public IntPtr hwnd;
            public uint message;
            public IntPtr wParam;
            public IntPtr lParam;
            public uint time;
            public int ptX;
            public int ptY;
        }

        [DllImport("user32.dll")]
        private static extern int GetMessage(out MSG msg, IntPtr hWnd, uint wMsgFilterMin, uint wMsgFilterMax);
        [DllImport("user32.dll")]
        private static extern bool TranslateMessage(ref MSG msg);
        [DllImport("user32.dll")]
        private static extern IntPtr DispatchMessage(ref MSG msg);
        [DllImport("user32.dll")]
        private static extern bool PostThreadMessage(uint idThread, uint msg, IntPtr wParam, IntPtr lParam);
        [DllImport("kernel32.dll")]
        private static extern uint GetCurrentThreadId();

        /// <summary>
        /// Stays 0 unless Main ran; ShutDown posts its message only when this is non-zero.
        /// </summary>
        private static uint mainThreadId = 0;

        [STAThread]
        static void Main(String[] args) {
           // Captured before Startup so that ShutDown, which may run on another thread, knows
           // which thread's message queue to post to.
           mainThreadId = GetCurrentThreadId();
           new CUCExtensionProviderLocalServer(new CUCExtensionProviderClientFunctionsImpl()).Startup();
           MSG msg;
           // GetMessage returns a positive value for an ordinary message, 0 when the loop should
           // stop and -1 on error, so both the stop and error cases end the loop and the process.
           while (GetMessage(out msg, IntPtr.Zero, 0, 0) > 0) {
               TranslateMessage(ref msg);
               DispatchMessage(ref msg);
           }
        }

        /// <summary>
        /// Null until Startup runs; ShutDown checks it before revoking.
        /// </summary>
        CUCExtensionProviderClassFactory factory;

        [STAThread]
        public void Startup() {

            logger.Info("CUCExtensionProviderLocalServer is starting...");            
            logger.Info("Registering a new ClassFactory");

            factory = new CUCExtensionProviderClassFactory(this);
            factory.ClassContext = (uint)CLSCTX.CLSCTX_LOCAL_SERVER;
            // The class id comes from the CUCExtensionProvider type, so it must match the CLSID
            // that clients ask COM to create.
            factory.ClassId = Marshal.GenerateGuidForType(typeof(CUCExtensionProvider));
            // MULTIPLEUSE lets one registered factory serve many clients, and SUSPENDED keeps it
            // hidden until ResumeClassObjects in the next step.
            factory.Flags = (uint)( REGCLS.REGCLS_MULTIPLEUSE | REGCLS.REGCLS_SUSPENDED );
            factory.RegisterClassObject();
            ClassFactoryBase.ResumeClassObjects();
            logger.Info("ClassFactory registered, startup complete, raising OnLoaded event");
            // Copying the event to a local first means a handler removed on another thread between
            // the null test and the call cannot cause a null call; handlers receive null as the
            // EventArgs.
            EventHandler<EventArgs> handler = this.OnLoaded;
            if (handler != null) {
                handler(this, null);
            }
        }

        /// <summary>
        /// Client facing method that stops the server   
        /// </summary>
        public void ShutDown() {            
            logger.Info("CUCExtensionProviderLocalServer is shutting down...");
            logger.Info("Un-Registering the ClassFactory");
            // The lock makes the clearing of clientFunctions and the revocation happen as one step
            // with respect to other code locking on this server.
            lock (this) {
                clientFunctions = null;
                if (factory != null) { 
                    logger.Info("ClassFactory registered, revoking...");
                    factory.RevokeClassObject();                    
                }
                else {
                    logger.Info("ClassFactory is null raising OnUnloaded");                    
                }
            }
            if (mainThreadId != 0) {
                // Posting message 0x0012 to the thread that runs Main's loop is what lets the
                // process leave its message pump once the factory is revoked.
                PostThreadMessage(mainThreadId, 0x0012, IntPtr.Zero, IntPtr.Zero);
            }
            logger.Info("Shutdown complete");            
        }
    }
}
