/*
 * Exposes a remote video service as one process-wide adaptor. It keeps a callback listener and a
 * proxy, each run by a hosting thread, and forwards each public request to the proxy, tagged with
 * the current client id. It also has internal Raise methods that republish notifications as .NET
 * events. Start runs the base start sequence and calls Stop if that fails. Stop shuts down the
 * proxy, then the listener, then both hosting threads, and sets the wait handles the hosting
 * threads are parked on. Every request method follows the same steps: check for a missing proxy
 * service, call the proxy, and turn four kinds of communication failure into VideoAdaptorException
 * through LogAndThrowException. Subscribe and Unsubscribe toggle serviceSubscribed, which decides
 * whether capability updates are published.
 */
using System;
using System.ServiceModel;
using System.Runtime.CompilerServices;
using System.Security;
using System.Text;
using System.Threading;

using log4net;

using Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;
using VideoDevice = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService.VideoDevice;
using VideoCapability = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoCapability;
using ShowCommand = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService.ShowCommand;
using FrameSize = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService.FrameSize;
using VideoStreamInfo = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService.VideoStreamInfo;
using LowBitRateLevel = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService.LowBitRateLevel;
using ProfileLevel = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService.ProfileLevel;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Adaptors
{
    /// <summary>
    /// The adaptor inherits from Adaptor the log, the adaptorStarted and serviceSubscribed flags,
    /// the two hosting thread fields and the proxyStartedEvent and callbackStartedEvent wait
    /// handles. All of these are used here without being declared. Instances can only come from
    /// Instance, because the constructor is private.
    /// </summary>
    public class VideoAdaptor : Adaptor
    {
        /// <summary>
        /// Holds the single adaptor. It is null until Instance is first read and keeps that object
        /// afterwards.
        /// </summary>
        private static VideoAdaptor instance;

        /// <summary>
        /// Refers to the shared listener taken from VideoCallbackService.Instance, not to a private
        /// copy. StartCallbackAsync starts it, Stop stops it and AdaptorStarted reads its
        /// IsHostStarted flag.
        /// </summary>
        private VideoCallbackService videoCallbackService;
        /// <summary>
        /// Owned by this adaptor and created in the constructor. Its Proxy property is the channel
        /// every request method calls, and its IsProxyStarted flag feeds AdaptorStarted.
        /// </summary>
        private ProxyService<VideoServiceClient> videoProxyService;

        /// <summary>
        /// Backing delegates for the public events in the Service Events region. Each one is
        /// changed only inside its synchronized add and remove accessors, and read by the matching
        /// Raise method, which treats null as having no subscriber.
        /// </summary>
        private System.EventHandler<ErrorEventArgs> VideoAdaptorEventOnError;
        private System.EventHandler<VideoSnapshotEventArgs> VideoAdaptorEventOnVideoSnapshot;
        private System.EventHandler<VideoCapabilitiesUpdatedEventArgs> VideoAdaptorEventOnCapabilitiesUpdated;
        private System.EventHandler<VideoDisableStateChangedEventArgs> VideoAdaptorEventOnVideoDisableStateChanged;
        private System.EventHandler<VideoMuteOnAudioMuteChangedEventArgs> VideoAdaptorEventOnMuteVideoOnAudioMuteChanged;
        private System.EventHandler<VideoMuteOnEscalationChangedEventArgs> VideoAdaptorEventOnMuteVideoOnEscalationChanged;
        private System.EventHandler<VideoPauseStateChangedEventArgs> VideoAdaptorEventOnPauseVideoStateChanged;
        private System.EventHandler<VideoDeviceSelectedEventArgs> VideoAdaptorEventOnVideoDeviceSelected;
        private System.EventHandler<VideoDeviceAddedEventArgs> VideoAdaptorEventOnVideoDeviceAdded;
        private System.EventHandler<VideoDeviceRemovedEventArgs> VideoAdaptorEventOnVideoDeviceRemoved;
        private System.EventHandler<VideoAttemptWithHandsetCallsChangedEventArgs> VideoAdaptorEventOnAttemptWithHandsetCallsChanged;
        private System.EventHandler<VideoRenderFullscreenExitedEventArgs> VideoAdaptorEventOnRenderFullsscreenExited;
        private System.EventHandler<VideoMuteOnAllNewCallsChangedEventArgs> VideoAdaptorEventOnMuteOnAllNewCallsChanged;
        private System.EventHandler<VideoMuteOnAllResumedCallsChangedEventArgs> VideoAdaptorEventOnMuteOnAllResumedCallsChanged;
        private System.EventHandler<VideoLowBitRateLevelChangedEventArgs> VideoAdaptorEventOnLowBitRateLevelChanged;
        private System.EventHandler<VideoDeviceInUseEventArgs> VideoAdaptorEventOnVideoDeviceInUse;
        private System.EventHandler<VideoStaticThrottlingEnabledEventArgs> VideoAdaptorEventOnStaticThrottlingEnabledChanged;
        private System.EventHandler<VideoDynamicThrottlingEnabledEventArgs> VideoAdaptorEventOnDynamicThrottlingEnabledChanged;
        private System.EventHandler<VideoThrottleEncodeCapChangedEventArgs> VideoAdaptorEventOnThrottleEncodeCapChanged;
        private System.EventHandler<VideoThrottleDecodeCapChangedEventArgs> VideoAdaptorEventOnThrottleDecodeCapChanged;

        /// <summary>
        /// Only wires up the shared listener reference and a fresh proxy wrapper. Nothing is
        /// started or contacted here; the listener and proxy come up later through Start and the
        /// two async start methods.
        /// </summary>
        private VideoAdaptor()
        {            
            //Bring up Video Callback Host
            videoCallbackService = VideoCallbackService.Instance;
            // Each adaptor gets its own ProxyService, unlike the listener, which is obtained from
            // a shared Instance property.
            videoProxyService = new ProxyService<VideoServiceClient>();
        }

        /// <summary>
        /// Builds the adaptor on the first read and returns that same object on every later read.
        /// Because the constructor is private, this property is the only way to get a VideoAdaptor.
        /// </summary>
        public static VideoAdaptor Instance
        {
            get
            {
                // The null test is the lazy-creation switch: once instance is assigned, this
                // branch is never taken again for the life of the process.
                if (instance == null)
                {
                    instance = new VideoAdaptor();
                }
                return instance;
            }
        }

        #region Service Management

        /// <summary>
        /// Runs the base start and turns an AdaptorException into a full teardown through Stop
        /// before rethrowing it. Exception types other than AdaptorException pass straight out
        /// without any teardown. On success, only the two info lines are logged.
        /// </summary>
        internal override void Start()
        {
            log.Info("Starting Video Adaptor.");
            
            //Call base start - this will start the callback host and proxy service, in order
            try
            {
                base.Start();
            }
            catch (AdaptorException e)
            {
                //If the Video service fails to start - we throw an AdaptorException, which shuts down the Video service
                this.Stop();
                // If Stop throws its own VideoAdaptorException, that exception leaves Start
                // instead, and this log line and the rethrow are skipped.
                log.Error("AdaptorException Occured when bringing up Video Service. InnerException = " + e.InnerException.GetType());
                throw e;
            }

            // Logged only when base.Start returned normally. Every failure path above leaves
            // through a throw.
            log.Info("Video Adaptor started.");
        }

        /// <summary>
        /// Stops the proxy, then the callback listener, then aborts the two hosting threads. A
        /// proxy stop failure throws VideoAdaptorException once the later stages have run; a
        /// callback listener stop failure throws it, and the later stages do not run.
        /// </summary>
        internal override void Stop()
        {
            log.Info("Stopping Video Adaptor");
            // Holds a proxy stop failure so that stopping the listener and aborting both threads
            // still happen; the failure is thrown only at the very end. Example: a
            // TimeoutException on the proxy, with every later stage succeeding, results in one
            // VideoAdaptorException after both threads are handled, and the stopped message is not
            // logged.
            VideoAdaptorException proxyStopException = null;

            // Stop local proxy
            try
            {
                // Only CommunicationObjectFaultedException and TimeoutException are deferred. Any
                // other exception type from this call leaves Stop immediately, after the finally
                // block below has run.
                videoProxyService.StopProxyService();
            }
            catch (CommunicationObjectFaultedException e)
            {
                log.Error("CommunicationObjectFaultedException - Could Not Stop the Video Proxy.");
                // The original exception is kept as the inner exception, so the deferred throw at
                // the end still carries the proxy's own failure details.
                proxyStopException = new VideoAdaptorException("Could Not Stop the Video Proxy.", e);
            }
            catch (TimeoutException te)
            {
                log.Error("TimeoutException - Could Not Stop the Video Proxy.");
                proxyStopException = new VideoAdaptorException("Could Not Stop the Video Proxy.", te);
            }
            finally
            {
                // Runs whatever happened above, so the proxy hosting thread parked in
                // StartProxyAsync on proxyStartedEvent is released even when the proxy failed to
                // stop.
                proxyStartedEvent.Set();//Stop the thread that was waiting for proxy to start
            }

            //Stop local callback
            try
            {
                // Unlike the proxy stage, a failure here throws at once. The thread aborts below
                // are then skipped, and so is the deferred proxy exception held in
                // proxyStopException.
                videoCallbackService.StopCallbackService();
            }
            catch (CommunicationObjectFaultedException e)
            {
                log.Error("CommunicationObjectFaultedException - Could Not Stop the Video Callback Listener.");
                // The caller sees only this listener failure. Any proxy failure recorded earlier
                // is dropped along with this throw.
                throw new VideoAdaptorException("Could Not Stop the Video Callback Listener.", e);
            }
            catch (TimeoutException te)
            {
                log.Error("TimeoutException - Could Not Stop the Video Callback Listener.");
                throw new VideoAdaptorException("Could Not Stop the Video Callback Listener.", te);
            }
            finally
            {
                // Releases the callback hosting thread parked in StartCallbackAsync on
                // callbackStartedEvent, whether or not the listener stopped cleanly.
                callbackStartedEvent.Set();//Stop the thread that was waiting for callback to start
            }

            //Abort thread used to host callback
            try
            {
                // A null thread only produces a warning, so Stop still completes when the hosting
                // thread was never assigned. In that case, releasing callbackStartedEvent above
                // has no waiting thread to wake.
                if (callbackThread != null)
                {
                    callbackThread.Abort();
                }
                else
                {
                    log.Warn("The Video Callback Listener thread is null - this can occur when background threads were not available in time");
                }
            }
            catch (SecurityException e)
            {
                // SecurityException and ThreadStateException are wrapped and thrown at once. The
                // proxy thread abort and the deferred proxy stop failure below are then skipped.
                throw new VideoAdaptorException("Could not abort thread used to host Video Callback Listener.", e);
            }
            catch (System.Threading.ThreadStateException e)
            {
                throw new VideoAdaptorException("Could not abort thread used to host Video Callback Listener.", e);
            }
            catch (System.Threading.ThreadAbortException)
            {
                // This branch runs only when the ThreadAbortException is raised on the thread
                // executing Stop. It is the only place that clears callbackThread; after an
                // ordinary Abort, the field still points at the aborted thread.
                callbackThread.Join();
                callbackThread = null;
            }

            //Abort thread used to host proxy
            try
            {
                // Repeats the callback thread stage for the proxy hosting thread and runs only if
                // every earlier stage returned normally.
                if (proxyThread != null)
                {
                    proxyThread.Abort();
                }
                else
                {
                    log.Warn("The Video Proxy thread is null - this can occur when background threads were not available in time");
                }
            }
            catch (SecurityException e)
            {
                // A failure here also takes precedence over proxyStopException, which is then
                // never thrown.
                throw new VideoAdaptorException("Could not abort thread used to host Video Proxy.", e);
            }
            catch (System.Threading.ThreadStateException e)
            {
                throw new VideoAdaptorException("Could not abort thread used to host Video Proxy.", e);
            }
            catch (System.Threading.ThreadAbortException)
            {
                // Like the callback branch, this is the only path that sets proxyThread to null.
                proxyThread.Join();
                proxyThread = null;
            }

            // Throws the deferred proxy stop failure last, once both threads have been dealt with,
            // so the caller still learns the proxy did not stop cleanly.
            if (proxyStopException != null)
            {
                throw proxyStopException;
            }

            log.Info("Video Adaptor stopped.");
        }

        /// <summary>
        /// Runs on the callback hosting thread. After the host starts, the thread parks on
        /// callbackStartedEvent until Stop sets it, which keeps the host's thread alive. Every
        /// listed start failure is logged and ends the thread.
        /// </summary>
        internal override void StartCallbackAsync(object state)
        {
            log.Info("Starting Video Callback Listener");

            try
            {
                // If this start throws one of the four caught types, the thread logs it and
                // returns without ever waiting on callbackStartedEvent. Nothing is rethrown, so
                // the only trace is the error line.
                videoCallbackService.StartCallbackService();
                log.Info("Video Callback Listener started.");

                callbackStartedEvent.WaitOne();
            }
            catch (System.ArgumentNullException e)
            {
                // Only the ArgumentNullException subtype is caught. Other ArgumentException
                // subtypes are not listed and leave the thread method unhandled.
                log.Error("ArgumentNullException - Video Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            catch (System.InvalidOperationException e)
            {
                log.Error("InvalidOperationException - Video Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            catch (System.ServiceModel.CommunicationObjectFaultedException e)
            {
                log.Error("CommunicationObjectFaultedException - Video Service Callback could not be started. [Message = " + e.Message + "]");
                return;
            }
            catch (System.TimeoutException te)
            {
                log.Error("TimeoutException - Video Service Callback could not be started. [Message = " + te.Message + "]");
                return;
            }
        }

        /// <summary>
        /// Runs on the proxy hosting thread: it starts the proxy, then parks on proxyStartedEvent
        /// until Stop sets it. Unlike StartCallbackAsync, each listed start failure is logged and
        /// then rethrown as VideoAdaptorException. That exception surfaces on whichever thread runs
        /// this method, not on the caller of Start.
        /// </summary>
        internal override void StartProxyAsync(object state)
        {
            log.Info("Starting Video Proxy");

            try
            {
		        // A start failure skips the WaitOne below, so the hosting thread ends instead of
		        // parking. Stop still sets proxyStartedEvent later, which is harmless when nothing
		        // is waiting.
		        videoProxyService.StartProxyService();
		        log.Info("Video Proxy Started.");

		        // Keeps this thread alive for as long as the proxy is meant to run. Stop's finally
		        // block sets this handle even if the proxy fails to stop.
		        proxyStartedEvent.WaitOne();
	        }
	        catch(System.ArgumentException e)
	        {
		        // Catching ArgumentException also covers its subclasses, such as
		        // ArgumentNullException and ArgumentOutOfRangeException, so every argument error
		        // from the proxy start ends up here.
		        log.Error("ArguementException - Video Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new VideoAdaptorException("Video Proxy could not be started", e);
	        }
	        catch(System.NotSupportedException e)
	        {
		        log.Error("NotSupportedException - Video Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new VideoAdaptorException("Video Proxy could not be started", e);
	        }
	        catch(System.Reflection.TargetInvocationException e)
	        {
		        log.Error("TargetInvocationException - Video Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new VideoAdaptorException("Video Proxy could not be started", e);
	        }
	        catch(System.MethodAccessException e)
	        {
		        // MethodAccessException derives from MemberAccessException, so this clause must
		        // come before the MemberAccessException one. Reversing them would not compile,
		        // because the base clause would hide this one.
		        log.Error("MethodAccessException - Video Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new VideoAdaptorException("Video Proxy could not be started", e);
	        }
	        catch(System.MemberAccessException e)
	        {
		        log.Error("MemberAccessException - Video Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new VideoAdaptorException("Video Proxy could not be started", e);
	        }
	        catch(System.Runtime.InteropServices.InvalidComObjectException e)
	        {
		        // InvalidComObjectException and COMException are unrelated types, so both need
		        // their own clause. The first reports a COM wrapper that is no longer usable, and
		        // the second carries a failed HRESULT. Both are wrapped the same way.
		        log.Error("InvalidComObjectException - Video Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new VideoAdaptorException("Video Proxy could not be started", e);
	        }
	        catch(System.Runtime.InteropServices.COMException e)
	        {
		        log.Error("COMException - Video Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new VideoAdaptorException("Video Proxy could not be started", e);
	        }
	        catch(System.TypeLoadException e)
	        {
		        // The last listed type. An exception outside these eight leaves the hosting thread
		        // without being logged here.
		        log.Error("TypeLoadException - Video Service Proxy could not be started. [Message = " + e.Message + "]");
                throw new VideoAdaptorException("Video Proxy could not be started", e);
	        }
        }

        /// <summary>
        /// Refreshes the inherited adaptorStarted flag from both services every time it is read,
        /// then returns the base value. The non-short-circuit &amp; always reads both flags.
        /// Example: host started (true) and proxy not started (false) stores false, so the adaptor
        /// reports not started until both are up.
        /// </summary>
        internal override bool AdaptorStarted
        {
            get
            {
                // The assignment happens on every read of the property, so the stored flag only
                // reflects the services as of the latest read.
                adaptorStarted = videoCallbackService.IsHostStarted & videoProxyService.IsProxyStarted;
                return base.AdaptorStarted;
            }
        }
        #endregion

        #region Service Requests

        /// <summary>
        /// Registers the current client with the service. serviceSubscribed becomes true only after
        /// the remote call returns; any failure leaves the flag unchanged and surfaces as
        /// VideoAdaptorException. RaiseOnVideoCapabilitiesUpdated drops its event while the flag is
        /// false, so capability updates reach handlers only after this succeeds.
        /// </summary>
        public override void Subscribe()
        {
            log.Info("Entering VideoAdaptor.Subscribe");

            // Every request method starts with this check. Without a proxy wrapper the call fails
            // fast with a VideoAdaptorException wrapping a new NullReferenceException. The client
            // id in the message goes through PrintoutHelper.PrintSecuredClientId rather than being
            // printed raw.
            if (videoProxyService == null)
            {
                string msg = "VideoAdaptor.Subscribe - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(msg);
                throw new VideoAdaptorException(msg, new System.NullReferenceException());
            }

            try
            {
                // The client id is read from ContextManager when the request is made, not captured
                // when the adaptor is built, so each request carries whichever id is current.
                this.videoProxyService.Proxy.subscribe(ContextManager.Instance.ClientId);

                serviceSubscribed = true;
            }
            catch (FaultException e)
            {
                // FaultException derives from CommunicationException, so it has to be caught first
                // to get its own message. TimeoutException is unrelated, and
                // ObjectDisposedException covers a disposed proxy channel. Any other exception
                // type propagates unwrapped and unlogged.
                string msg = "VideoAdaptor.Subscribe - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "VideoAdaptor.Subscribe - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "VideoAdaptor.Subscribe - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "VideoAdaptor.Subscribe - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }

            // Reached only on success, because LogAndThrowException throws in every case. The same
            // holds for the exit log line of every request method.
            log.Info("Exiting VideoAdaptor.Subscribe");
        }

        /// <summary>
        /// Unregisters the current client, then publishes an empty capability list so handlers drop
        /// the capabilities they last received. Finally it clears serviceSubscribed, which from
        /// then on silences capability updates.
        /// </summary>
        public override void Unsubscribe()
        {
            log.Info("Entering VideoAdaptor.Unsubscribe");

            if (videoProxyService == null)
            {
                string msg = "VideoAdaptor.Unsubscribe - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(msg);
                throw new VideoAdaptorException(msg, new System.NullReferenceException());
            }

            try
            {
                // If the remote unsubscribe fails, neither the empty capabilities event nor the
                // flag reset happens, and the adaptor stays marked as subscribed.
                this.videoProxyService.Proxy.unsubscribe(ContextManager.Instance.ClientId);

                // Reset the service settings
                log.Info("Resetting the Video Service Capabilities");
                // A zero-length array rather than null, so handlers and the debug loop in
                // RaiseOnVideoCapabilitiesUpdated can iterate it safely, producing an empty
                // Capabilities = () line.
                VideoCapability[] capabilities = new VideoCapability[0];
                // Must run while serviceSubscribed is still true, because
                // RaiseOnVideoCapabilitiesUpdated suppresses the event once the flag is false.
                // Moving the flag reset above this call would leave handlers holding stale
                // capabilities.
                RaiseOnVideoCapabilitiesUpdated(new VideoCapabilitiesUpdatedEventArgs(capabilities));

                // Cleared only after the remote call and the event both finish. If a capabilities
                // handler throws, the flag stays true, and the exception leaves the method as
                // VideoAdaptorException only if it is one of the four caught types.
                serviceSubscribed = false;
            }
            catch (FaultException e)
            {
                string msg = "VideoAdaptor.Unsubscribe - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "VideoAdaptor.Unsubscribe - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "VideoAdaptor.Unsubscribe - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "VideoAdaptor.Unsubscribe - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting VideoAdaptor.Unsubscribe");
        }

        /// <summary>
        /// Sends an initialize request for the current client. It does not touch serviceSubscribed
        /// and raises no events, so any ordering against Subscribe is the caller's responsibility.
        /// </summary>
        public void Initialize()
        {
            log.Info("Entering VideoAdaptor.Initialize");

            if (videoProxyService == null)
            {
                string msg = "VideoAdaptor.Initialize - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(msg);
                throw new VideoAdaptorException(msg, new System.NullReferenceException());
            }

            try
            {
                // Same error translation as Subscribe: all four communication failures reach the
                // caller as VideoAdaptorException with the masked client id.
                this.videoProxyService.Proxy.initialize(ContextManager.Instance.ClientId);
            }
            catch (FaultException e)
            {
                string msg = "VideoAdaptor.Initialize - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "VideoAdaptor.Initialize - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "VideoAdaptor.Initialize - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "VideoAdaptor.Initialize - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting VideoAdaptor.Initialize");
        }

        /// <summary>
        /// Returns the service's device array exactly as received, typed with the service-client
        /// VideoDevice picked by the using alias. The callback-listener namespace defines its own
        /// VideoDevice, which is why RaiseOnVideoSnapshot spells that type out in full.
        /// </summary>
        public VideoDevice[] GetVideoDeviceList()
        {
            log.Info("Entering VideoAdaptor.GetVideoDeviceList");

            if (videoProxyService == null)
            {
                string msg = "VideoAdaptor.GetVideoDeviceList - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                log.Error(msg);
                throw new VideoAdaptorException(msg, new System.NullReferenceException());
            }

            // The null start value only satisfies definite assignment. Every failure throws, so
            // null reaches the caller only if the service itself returned null.
            VideoDevice[] deviceList = null;
            
            try
            {
                deviceList = this.videoProxyService.Proxy.getVideoDeviceList(ContextManager.Instance.ClientId);
            }
            catch (FaultException e)
            {
                string msg = "VideoAdaptor.GetVideoDeviceList - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "VideoAdaptor.GetVideoDeviceList - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "VideoAdaptor.GetVideoDeviceList - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "VideoAdaptor.GetVideoDeviceList - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting VideoAdaptor.GetVideoDeviceList");

            return deviceList;
        }

        /// <summary>
        /// Selects a capture device by id. The id is forwarded without any local check and is
        /// included in each error message, so a bad id can be traced from the log.
        /// </summary>
        public void SetVideoDevice(int deviceId)
        {
            log.Info("Entering VideoAdaptor.SetVideoDevice");

            if (videoProxyService == null)
            {
                string msg = "VideoAdaptor.SetVideoDevice - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceId = " + deviceId + "]";
                log.Error(msg);
                throw new VideoAdaptorException(msg, new System.NullReferenceException());
            }

            try
            {
                // The device id goes through unchanged. Which ids are valid is decided by the
                // service, and GetVideoDeviceList is the only local source of ids in this class.
                this.videoProxyService.Proxy.setVideoDevice(ContextManager.Instance.ClientId, deviceId);
            }
            catch (FaultException e)
            {
                string msg = "VideoAdaptor.SetVideoDevice - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceId = " + deviceId + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "VideoAdaptor.SetVideoDevice - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceId = " + deviceId + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "VideoAdaptor.SetVideoDevice - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceId = " + deviceId + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "VideoAdaptor.SetVideoDevice - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/DeviceId = " + deviceId + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting VideoAdaptor.SetVideoDevice");
        }

        /// <summary>
        /// Returns the stream id the service assigns to the clone of streamId. The source id is
        /// forwarded unchecked.
        /// </summary>
        public int CloneStream(int streamId)
        {
            log.Info("Entering VideoAdaptor.CloneStream");

            if (videoProxyService == null)
            {
                string msg = "VideoAdaptor.CloneStream - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/StreamId = " + streamId + "]";
                log.Error(msg);
                throw new VideoAdaptorException(msg, new System.NullReferenceException());
            }

            // Zero only satisfies definite assignment. Failures throw, so 0 comes back to the
            // caller only when the service itself returns 0.
            int remoteStreamId = 0;

            try
            {
                remoteStreamId = this.videoProxyService.Proxy.cloneStream(ContextManager.Instance.ClientId, streamId);
            }
            catch (FaultException e)
            {
                string msg = "VideoAdaptor.CloneStream - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/StreamId = " + streamId + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "VideoAdaptor.CloneStream - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/StreamId = " + streamId + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "VideoAdaptor.CloneStream - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/StreamId = " + streamId + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "VideoAdaptor.CloneStream - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/StreamId = " + streamId + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting VideoAdaptor.CloneStream");

            return remoteStreamId;
        }

        /// <summary>
        /// Forwards the disable flag for the current client. No local copy of the setting is kept,
        /// so the adaptor cannot report the current disable state by itself.
        /// </summary>
        public void DisableVideo(bool disable)
        {
            log.Info("Entering VideoAdaptor.DisableVideo");

            if (videoProxyService == null)
            {
                string msg = "VideoAdaptor.DisableVideo - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Diable = " + disable + "]";
                log.Error(msg);
                throw new VideoAdaptorException(msg, new System.NullReferenceException());
            }

            try
            {
                // Error messages record the flag value, so a failed call logs whether video was
                // being disabled or re-enabled.
                this.videoProxyService.Proxy.disableVideo(ContextManager.Instance.ClientId, disable);
            }
            catch (FaultException e)
            {
                string msg = "VideoAdaptor.DisableVideo - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Diable = " + disable + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "VideoAdaptor.DisableVideo - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Diable = " + disable + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "VideoAdaptor.DisableVideo - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Diable = " + disable + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "VideoAdaptor.DisableVideo - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Diable = " + disable + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting VideoAdaptor.DisableVideo");
        }

        /// <summary>
        /// Forwards whether video should follow audio mute for the current client. Like the other
        /// setters, it returns nothing and keeps no local state.
        /// </summary>
        public void MuteVideoOnAudioMute(bool mute)
        {
            log.Info("Entering VideoAdaptor.MuteVideoOnAudioMute");

            if (videoProxyService == null)
            {
                string msg = "VideoAdaptor.MuteVideoOnAudioMute - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Mute = " + mute + "]";
                log.Error(msg);
                throw new VideoAdaptorException(msg, new System.NullReferenceException());
            }

            try
            {
                // Failures are wrapped exactly as in the other setters. The flag value is added to
                // the message under the label Mute.
                this.videoProxyService.Proxy.muteVideoOnAudioMute(ContextManager.Instance.ClientId, mute);
            }
            catch (FaultException e)
            {
                string msg = "VideoAdaptor.MuteVideoOnAudioMute - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Mute = " + mute + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "VideoAdaptor.MuteVideoOnAudioMute - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Mute = " + mute + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "VideoAdaptor.MuteVideoOnAudioMute - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Mute = " + mute + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "VideoAdaptor.MuteVideoOnAudioMute - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Mute = " + mute + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting VideoAdaptor.MuteVideo");
        }

        /// <summary>
        /// Forwards the escalation mute setting unchanged. Its error messages reuse the Mute label,
        /// so the method name in the message is what tells it apart from MuteVideoOnAudioMute
        /// failures.
        /// </summary>
        public void MuteVideoOnEscalation(bool muteVideoOnEscalation)
        {
            log.Info("Entering VideoAdaptor.MuteVideoOnEscalation");

            if (videoProxyService == null)
            {
                string msg = "VideoAdaptor.MuteVideoOnEscalation - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Mute = " + muteVideoOnEscalation + "]";
                log.Error(msg);
                throw new VideoAdaptorException(msg, new System.NullReferenceException());
            }

            try
            {
                this.videoProxyService.Proxy.muteVideoOnEscalation(ContextManager.Instance.ClientId, muteVideoOnEscalation);
            }
            catch (FaultException e)
            {
                string msg = "VideoAdaptor.MuteVideoOnEscalation - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Mute = " + muteVideoOnEscalation + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "VideoAdaptor.MuteVideoOnEscalation - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Mute = " + muteVideoOnEscalation + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "VideoAdaptor.MuteVideoOnEscalation - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Mute = " + muteVideoOnEscalation + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "VideoAdaptor.MuteVideoOnEscalation - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Mute = " + muteVideoOnEscalation + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting VideoAdaptor.MuteVideoOnEscalation");
        }

        /// <summary>
        /// Forwards the pause flag for the current client. Each error message includes the
        /// requested value under the label Pause.
        /// </summary>
        public void PauseVideo(bool pause)
        {
            log.Info("Entering VideoAdaptor.PauseVideo");

            if (videoProxyService == null)
            {
                string msg = "VideoAdaptor.PauseVideo - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Pause = " + pause + "]";
                log.Error(msg);
                throw new VideoAdaptorException(msg, new System.NullReferenceException());
            }

            try
            {
                this.videoProxyService.Proxy.pauseVideo(ContextManager.Instance.ClientId, pause);
            }
            catch (FaultException e)
            {
                string msg = "VideoAdaptor.PauseVideo - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Pause = " + pause + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "VideoAdaptor.PauseVideo - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Pause = " + pause + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "VideoAdaptor.PauseVideo - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Pause = " + pause + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "VideoAdaptor.PauseVideo - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Pause = " + pause + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting VideoAdaptor.PauseVideo");
        }

        /// <summary>
        /// Asks the service to draw a stream into a window. Both handles are plain ints passed
        /// through unchecked, and showCommand is turned into text with ToString for every message
        /// built here.
        /// </summary>
        public void RenderVideo(int videoStreamHandle, int videoWindowHandle, ShowCommand showCommand)
        {
            log.Info("Entering VideoAdaptor.RenderVideo");

            if (videoProxyService == null)
            {
                // This message is built even in the guard path, so showCommand.ToString() runs
                // before the exception is thrown.
                string msg = "VideoAdaptor.RenderVideo - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/VideoStreamHandle = " + videoStreamHandle + "/VideoWindowHandle = " + videoWindowHandle + "/ShowCommand = " + showCommand.ToString() + "]";
                log.Error(msg);
                throw new VideoAdaptorException(msg, new System.NullReferenceException());
            }

            try
            {
                this.videoProxyService.Proxy.renderVideo(ContextManager.Instance.ClientId, videoStreamHandle, videoWindowHandle, showCommand);
            }
            catch (FaultException e)
            {
                string msg = "VideoAdaptor.RenderVideo - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/VideoStreamHandle = " + videoStreamHandle + "/VideoWindowHandle = " + videoWindowHandle + "/ShowCommand = " + showCommand.ToString() + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "VideoAdaptor.RenderVideo - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/VideoStreamHandle = " + videoStreamHandle + "/VideoWindowHandle = " + videoWindowHandle + "/ShowCommand = " + showCommand.ToString() + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "VideoAdaptor.RenderVideo - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId)+ "/VideoStreamHandle = " + videoStreamHandle + "/VideoWindowHandle = " + videoWindowHandle + "/ShowCommand = " + showCommand.ToString() + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "VideoAdaptor.RenderVideo - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/VideoStreamHandle = " + videoStreamHandle + "/VideoWindowHandle = " + videoWindowHandle + "/ShowCommand = " + showCommand.ToString() + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting VideoAdaptor.RenderVideo");
        }

        /// <summary>
        /// Asks the service to show a stream full screen on the numbered screen. Both ints are
        /// forwarded as given, with no local range check against the screens actually present.
        /// </summary>
        public void RenderVideoFullscreen(int screenNumber, int streamId)
        {
            log.Info("Entering VideoAdaptor.RenderVideoFullscreen");

            if (videoProxyService == null)
            {
                string msg = "VideoAdaptor.RenderVideoFullscreen - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ScreenNumber = " + screenNumber + "/StreamId = " + streamId + "]";
                log.Error(msg);
                throw new VideoAdaptorException(msg, new System.NullReferenceException());
            }

            try
            {
                this.videoProxyService.Proxy.renderVideoFullscreen(ContextManager.Instance.ClientId, screenNumber, streamId);
            }
            catch (FaultException e)
            {
                string msg = "VideoAdaptor.RenderVideoFullscreen - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ScreenNumber = " + screenNumber + "/StreamId = " + streamId + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "VideoAdaptor.RenderVideoFullscreen - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ScreenNumber = " + screenNumber + "/StreamId = " + streamId + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "VideoAdaptor.RenderVideoFullscreen - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ScreenNumber = " + screenNumber + "/StreamId = " + streamId + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "VideoAdaptor.RenderVideoFullscreen - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ScreenNumber = " + screenNumber + "/StreamId = " + streamId + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting VideoAdaptor.RenderVideoFullscreen");
        }

        /// <summary>
        /// Opens the service's video settings dialog, placed by parentWindow and the two offsets.
        /// windowTitle is put into messages unmasked; a null title prints as empty, because C#
        /// string concatenation treats null as an empty string.
        /// </summary>
        public void ShowVideoSettingsDialog(string windowTitle, int parentWindow, int offsetLeft, int offsetTop)
        {
            log.Info("Entering VideoAdaptor.ShowVideoSettingsDialog");

            if (videoProxyService == null)
            {
                // The offsets are written as a pair, for example offsetLeft 10 and offsetTop 20
                // appear as Offset = (10,20).
                string msg = "VideoAdaptor.ShowVideoSettingsDialog - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/WindowTitle = " + windowTitle + "/ParentWindow = " + parentWindow + "/Offset = (" + offsetLeft + "," + offsetTop + ")]";
                log.Error(msg);
                throw new VideoAdaptorException(msg, new System.NullReferenceException());
            }

            try
            {
                this.videoProxyService.Proxy.showVideoSettingsDialog(ContextManager.Instance.ClientId, windowTitle, parentWindow, offsetLeft, offsetTop);
            }
            catch (FaultException e)
            {
                string msg = "VideoAdaptor.ShowVideoSettingsDialog - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/WindowTitle = " + windowTitle + "/ParentWindow = " + parentWindow + "/Offset = (" + offsetLeft + "," + offsetTop + ")]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "VideoAdaptor.ShowVideoSettingsDialog - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/WindowTitle = " + windowTitle + "/ParentWindow = " + parentWindow + "/Offset = (" + offsetLeft + "," + offsetTop + ")]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "VideoAdaptor.ShowVideoSettingsDialog - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/WindowTitle = " + windowTitle + "/ParentWindow = " + parentWindow + "/Offset = (" + offsetLeft + "," + offsetTop + ")]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "VideoAdaptor.ShowVideoSettingsDialog - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/WindowTitle = " + windowTitle + "/ParentWindow = " + parentWindow + "/Offset = (" + offsetLeft + "," + offsetTop + ")]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting VideoAdaptor.ShowVideoSettingsDialog");
        }

        /// <summary>
        /// Sends the encode settings for one stream. frameSize goes through ToString, while
        /// frameRate and maxBandwidth appear as raw numbers. No value is checked or clamped before
        /// forwarding.
        /// </summary>
        public void SetVideoEncodeParameters(int streamId, FrameSize frameSize, int frameRate, int maxBandwidth)
        {
            log.Info("Entering VideoAdaptor.SetVideoEncodeParameters");

            if (videoProxyService == null)
            {
                string msg = "VideoAdaptor.SetVideoEncodeParameters - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/StreamId = " + streamId + "/FrameSize = " + frameSize + "/FrameRate = " + frameRate + "/MaxBandWidth = " + maxBandwidth + "]";
                log.Error(msg);
                throw new VideoAdaptorException(msg, new System.NullReferenceException());
            }

            try
            {
                // The arguments are passed in the same order as the method's parameters, after the
                // client id; changing either signature means keeping this order in step.
                this.videoProxyService.Proxy.setVideoEncodeParameters(ContextManager.Instance.ClientId, streamId, frameSize, frameRate, maxBandwidth);
            }
            catch (FaultException e)
            {
                string msg = "VideoAdaptor.SetVideoEncodeParameters - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/StreamId = " + streamId + "/FrameSize = " + frameSize + "/FrameRate = " + frameRate + "/MaxBandWidth = " + maxBandwidth + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "VideoAdaptor.SetVideoEncodeParameters - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/StreamId = " + streamId + "/FrameSize = " + frameSize + "/FrameRate = " + frameRate + "/MaxBandWidth = " + maxBandwidth + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "VideoAdaptor.SetVideoEncodeParameters - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/StreamId = " + streamId + "/FrameSize = " + frameSize + "/FrameRate = " + frameRate + "/MaxBandWidth = " + maxBandwidth + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "VideoAdaptor.SetVideoEncodeParameters - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/StreamId = " + streamId + "/FrameSize = " + frameSize + "/FrameRate = " + frameRate + "/MaxBandWidth = " + maxBandwidth + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting VideoAdaptor.SetVideoEncodeParameters");
        }

        /// <summary>
        /// Fetches information about one stream and returns it unchanged.
        /// </summary>
        public VideoStreamInfo GetStreamInfo(int streamId)
        {
            log.Info("Entering VideoAdaptor.GetStreamInfo");

            if (videoProxyService == null)
            {
                string msg = "VideoAdaptor.GetStreamInfo - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId)+ "/StreamId = " + streamId + "]";
                log.Error(msg);
                throw new VideoAdaptorException(msg, new System.NullReferenceException());
            }

            // As in GetVideoDeviceList, null comes back only if the service returns null; every
            // listed failure throws instead.
            VideoStreamInfo streamInfo = null;

            try
            {
                streamInfo = this.videoProxyService.Proxy.getStreamInfo(ContextManager.Instance.ClientId, streamId);
            }
            catch (FaultException e)
            {
                string msg = "VideoAdaptor.GetStreamInfo - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/StreamId = " + streamId + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "VideoAdaptor.GetStreamInfo - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/StreamId = " + streamId + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "VideoAdaptor.GetStreamInfo - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/StreamId = " + streamId + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "VideoAdaptor.GetStreamInfo - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/StreamId = " + streamId + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting VideoAdaptor.GetStreamInfo");

            return streamInfo;
        }

        /// <summary>
        /// Forwards whether video should be attempted on handset calls. The value is logged under
        /// the label Attempt on failure.
        /// </summary>
        public void AttemptVideoWithHandsetCalls(bool attemptVideoWithHandsetCalls)
        {
            log.Info("Entering VideoAdaptor.AttemptVideoWithHandsetCalls");

            if (videoProxyService == null)
            {
                string msg = "VideoAdaptor.AttemptVideoWithHandsetCalls - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Attempt = " + attemptVideoWithHandsetCalls + "]";
                log.Error(msg);
                throw new VideoAdaptorException(msg, new System.NullReferenceException());
            }

            try
            {
                this.videoProxyService.Proxy.attemptVideoWithHandsetCalls(ContextManager.Instance.ClientId, attemptVideoWithHandsetCalls);
            }
            catch (FaultException e)
            {
                string msg = "VideoAdaptor.AttemptVideoWithHandsetCalls - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Attempt = " + attemptVideoWithHandsetCalls + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "VideoAdaptor.AttemptVideoWithHandsetCalls - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Attempt = " + attemptVideoWithHandsetCalls + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "VideoAdaptor.AttemptVideoWithHandsetCalls - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Attempt = " + attemptVideoWithHandsetCalls + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "VideoAdaptor.AttemptVideoWithHandsetCalls - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Attempt = " + attemptVideoWithHandsetCalls + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting VideoAdaptor.AttemptVideoWithHandsetCalls");
        }

        /// <summary>
        /// Forwards the mute setting applied to all new calls. The parameter name's word order
        /// differs from the method name, but the value is sent unchanged.
        /// </summary>
        public void MuteVideoOnAllNewCalls(bool muteVideoOnNewAllCalls)
        {
            log.Info("Entering VideoAdaptor.MuteVideoOnAllNewCalls");

            if (videoProxyService == null)
            {
                string msg = "VideoAdaptor.MuteVideoOnAllNewCalls - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Mute = " + muteVideoOnNewAllCalls + "]";
                log.Error(msg);
                throw new VideoAdaptorException(msg, new System.NullReferenceException());
            }

            try
            {
                this.videoProxyService.Proxy.muteVideoOnAllNewCalls(ContextManager.Instance.ClientId, muteVideoOnNewAllCalls);
            }
            catch (FaultException e)
            {
                string msg = "VideoAdaptor.MuteVideoOnAllNewCalls - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Mute = " + muteVideoOnNewAllCalls + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "VideoAdaptor.MuteVideoOnAllNewCalls - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Mute = " + muteVideoOnNewAllCalls + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "VideoAdaptor.MuteVideoOnAllNewCalls - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Mute = " + muteVideoOnNewAllCalls + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "VideoAdaptor.MuteVideoOnAllNewCalls - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Mute = " + muteVideoOnNewAllCalls + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting VideoAdaptor.MuteVideoOnAllNewCalls");
        }

        /// <summary>
        /// Forwards the mute setting for all resumed calls. The parameter is named
        /// muteVideoOnNewResumedCalls but carries the resumed-calls value, as the proxy method it
        /// feeds shows.
        /// </summary>
        public void MuteVideoOnAllResumedCalls(bool muteVideoOnNewResumedCalls)
        {
            log.Info("Entering VideoAdaptor.MuteVideoOnAllResumedCalls");

            if (videoProxyService == null)
            {
                string msg = "VideoAdaptor.MuteVideoOnAllResumedCalls - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Mute = " + muteVideoOnNewResumedCalls + "]";
                log.Error(msg);
                throw new VideoAdaptorException(msg, new System.NullReferenceException());
            }

            try
            {
                this.videoProxyService.Proxy.muteVideoOnAllResumedCalls(ContextManager.Instance.ClientId, muteVideoOnNewResumedCalls);
            }
            catch (FaultException e)
            {
                string msg = "VideoAdaptor.MuteVideoOnAllResumedCalls - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Mute = " + muteVideoOnNewResumedCalls + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "VideoAdaptor.MuteVideoOnAllResumedCalls - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Mute = " + muteVideoOnNewResumedCalls + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "VideoAdaptor.MuteVideoOnAllResumedCalls - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Mute = " + muteVideoOnNewResumedCalls + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "VideoAdaptor.MuteVideoOnAllResumedCalls - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Mute = " + muteVideoOnNewResumedCalls + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting VideoAdaptor.MuteVideoOnAllResumedCalls");
        }

        /// <summary>
        /// Forwards a LowBitRateLevel value, which is printed through its string form in every
        /// error message.
        /// </summary>
        public void SetLowBitRateLevel(LowBitRateLevel lowBitRateLevel)
        {
            log.Info("Entering VideoAdaptor.SetLowBitRateLevel");

            if (videoProxyService == null)
            {
                string msg = "VideoAdaptor.SetLowBitRateLevel - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/LowBitRateLevel = " + lowBitRateLevel + "]";
                log.Error(msg);
                throw new VideoAdaptorException(msg, new System.NullReferenceException());
            }

            try
            {
                this.videoProxyService.Proxy.setLowBitRateLevel(ContextManager.Instance.ClientId, lowBitRateLevel);
            }
            catch (FaultException e)
            {
                string msg = "VideoAdaptor.SetLowBitRateLevel - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/LowBitRateLevel = " + lowBitRateLevel + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "VideoAdaptor.SetLowBitRateLevel - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/LowBitRateLevel = " + lowBitRateLevel + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "VideoAdaptor.SetLowBitRateLevel - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/LowBitRateLevel = " + lowBitRateLevel + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "VideoAdaptor.SetLowBitRateLevel - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/LowBitRateLevel = " + lowBitRateLevel + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting VideoAdaptor.SetLowBitRateLevel");
        }

        /// <summary>
        /// Turns static throttling on or off for the current client. It shares its error handling
        /// with EnableDynamicThrottling, and only the method name in the messages tells them apart.
        /// </summary>
        public void EnableStaticThrottling(bool enable)
        {
            log.Info("Entering VideoAdaptor.EnableStaticThrottling");

            if (videoProxyService == null)
            {
                string msg = "VideoAdaptor.EnableStaticThrottling - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enabled = " + enable + "]";
                log.Error(msg);
                throw new VideoAdaptorException(msg, new System.NullReferenceException());
            }

            try
            {
                this.videoProxyService.Proxy.enableStaticThrottling(ContextManager.Instance.ClientId, enable);
            }
            catch (FaultException e)
            {
                string msg = "VideoAdaptor.EnableStaticThrottling - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enabled = " + enable + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "VideoAdaptor.EnableStaticThrottling - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enabled = " + enable + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "VideoAdaptor.EnableStaticThrottling - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enabled = " + enable + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "VideoAdaptor.EnableStaticThrottling - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enabled = " + enable + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting VideoAdaptor.EnableStaticThrottling");
        }

        /// <summary>
        /// Turns dynamic throttling on or off. The value is passed through unchanged, with no check
        /// against the static throttling setting.
        /// </summary>
        public void EnableDynamicThrottling(bool enable)
        {
            log.Info("Entering VideoAdaptor.EnableDynamicThrottling");

            if (videoProxyService == null)
            {
                string msg = "VideoAdaptor.EnableDynamicThrottling - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enabled = " + enable + "]";
                log.Error(msg);
                throw new VideoAdaptorException(msg, new System.NullReferenceException());
            }

            try
            {
                this.videoProxyService.Proxy.enableDynamicThrottling(ContextManager.Instance.ClientId, enable);
            }
            catch (FaultException e)
            {
                string msg = "VideoAdaptor.EnableDynamicThrottling - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enabled = " + enable + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "VideoAdaptor.EnableDynamicThrottling - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enabled = " + enable + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "VideoAdaptor.EnableDynamicThrottling - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enabled = " + enable + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "VideoAdaptor.EnableDynamicThrottling - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/Enabled = " + enable + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting VideoAdaptor.EnableDynamicThrottling");
        }

        /// <summary>
        /// Sets the encode cap as a ProfileLevel. The value's text form is added to each error
        /// message.
        /// </summary>
        public void SetThrottleEncodeCap(ProfileLevel profileLevel)
        {
            log.Info("Entering VideoAdaptor.SetThrottleEncodeCap");

            if (videoProxyService == null)
            {
                string msg = "VideoAdaptor.SetThrottleEncodeCap - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ProfileLevel = " + profileLevel + "]";
                log.Error(msg);
                throw new VideoAdaptorException(msg, new System.NullReferenceException());
            }

            try
            {
                this.videoProxyService.Proxy.setThrottleEncodeCap(ContextManager.Instance.ClientId, profileLevel);
            }
            catch (FaultException e)
            {
                string msg = "VideoAdaptor.SetThrottleEncodeCap - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ProfileLevel = " + profileLevel + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "VideoAdaptor.SetThrottleEncodeCap - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ProfileLevel = " + profileLevel + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "VideoAdaptor.SetThrottleEncodeCap - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ProfileLevel = " + profileLevel + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "VideoAdaptor.SetThrottleEncodeCap - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ProfileLevel = " + profileLevel + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting VideoAdaptor.SetThrottleEncodeCap");
        }

        /// <summary>
        /// The decode-side counterpart of SetThrottleEncodeCap, with identical argument handling
        /// and error wrapping.
        /// </summary>
        public void SetThrottleDecodeCap(ProfileLevel profileLevel)
        {
            log.Info("Entering VideoAdaptor.SetThrottleDecodeCap");

            if (videoProxyService == null)
            {
                string msg = "VideoAdaptor.SetThrottleDecodeCap - NullReferenceException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ProfileLevel = " + profileLevel + "]";
                log.Error(msg);
                throw new VideoAdaptorException(msg, new System.NullReferenceException());
            }

            try
            {
                this.videoProxyService.Proxy.setThrottleDecodeCap(ContextManager.Instance.ClientId, profileLevel);
            }
            catch (FaultException e)
            {
                string msg = "VideoAdaptor.SetThrottleDecodeCap - FaultException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ProfileLevel = " + profileLevel + "]";
                LogAndThrowException(msg, e);
            }
            catch (TimeoutException e)
            {
                string msg = "VideoAdaptor.SetThrottleDecodeCap - TimeoutException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ProfileLevel = " + profileLevel + "]";
                LogAndThrowException(msg, e);
            }
            catch (CommunicationException e)
            {
                string msg = "VideoAdaptor.SetThrottleDecodeCap - CommunicationException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ProfileLevel = " + profileLevel + "]";
                LogAndThrowException(msg, e);
            }
            catch (ObjectDisposedException e)
            {
                string msg = "VideoAdaptor.SetThrottleDecodeCap - ObjectDisposedException [ClientID = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "/ProfileLevel = " + profileLevel + "]";
                LogAndThrowException(msg, e);
            }

            log.Info("Exiting VideoAdaptor.SetThrottleDecodeCap");
        }
        #endregion

        #region Service Events

        /// <summary>
        /// The custom accessors carry MethodImplOptions.Synchronized, which on instance members
        /// locks this object, so concurrent subscribe and unsubscribe calls are serialized. Every
        /// event in this region uses the same pattern.
        /// </summary>
        public event System.EventHandler<ErrorEventArgs> OnError
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                this.VideoAdaptorEventOnError += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {

                this.VideoAdaptorEventOnError -= value;
            }
        }

        /// <summary>
        /// Calls handlers synchronously on the raising thread. An exception from a handler
        /// propagates out and skips the debug and exit logs. With no handlers, the error code is
        /// reported through AdaptorManager's back bridge and a warning instead.
        /// </summary>
        internal void RaiseOnError(ErrorEventArgs eventArgs)
        {
            log.Info("Entering VideoAdaptor.RaiseOnError");

            if (this.VideoAdaptorEventOnError != null)
            {
                this.VideoAdaptorEventOnError(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    // Logged only after all handlers return, so the debug line confirms delivery
                    // rather than intent.
                    log.Debug("VideoAdaptor.RaiseOnError. Code = " + eventArgs.ErrorCode);
                }
            }
            else
            {
                string msg = "Cannot publish event for VideoAdaptor.OnError, no Handler set up to receive event. [ErrorCode = " + eventArgs.ErrorCode + "]";
                // Sends the undelivered error code to AdaptorManager's back bridge, so the absence
                // of a handler is reported there and not only in the local log.
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting VideoAdaptor.RaiseOnError");
        }

        public event System.EventHandler<VideoSnapshotEventArgs> OnVideoSnapshot
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                this.VideoAdaptorEventOnVideoSnapshot += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {

                this.VideoAdaptorEventOnVideoSnapshot -= value;
            }
        }

        /// <summary>
        /// Publishes the full snapshot. At debug level it also formats the settings, capabilities
        /// and device ids after handlers ran, and only then, so the formatting costs nothing at
        /// other levels.
        /// </summary>
        internal void RaiseOnVideoSnapshot(VideoSnapshotEventArgs eventArgs)
        {
            log.Info("Entering VideoAdaptor.RaiseOnVideoSnapshot");

            if (this.VideoAdaptorEventOnVideoSnapshot != null)
            {
                this.VideoAdaptorEventOnVideoSnapshot(this, eventArgs);
                
                if (log.IsDebugEnabled)
                {
                    // Builds a comma list. Capabilities A and B give "A,B,", and the trailing
                    // comma is removed below, leaving "A,B".
                    System.Text.StringBuilder capabilitiesSB = new System.Text.StringBuilder();
                    foreach (VideoCapability capability in eventArgs.Capabilities)
                    {
                        capabilitiesSB.Append(capability.ToString() + ",");
                    }

                    // The length test guards the empty case: with no capabilities the builder
                    // stays "" and there is no trailing comma to remove.
                    if (capabilitiesSB.Length > 0)
                    {
                        capabilitiesSB.Remove(capabilitiesSB.Length - 1, 1);
                    }

                    System.Text.StringBuilder deviceSB = new System.Text.StringBuilder();
                    // Uses the callback-listener VideoDevice written out in full, because the
                    // file's VideoDevice alias names the service-client type. Only deviceId is
                    // printed per device.
                    foreach (Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.VideoDevice device in eventArgs.VideoDeviceList)
                    {
                        deviceSB.Append(device.deviceId + ",");
                    }

                    if (deviceSB.Length > 0)
                    {
                        deviceSB.Remove(deviceSB.Length - 1, 1);
                    }
                    
                    // Reads three flags from eventArgs.VideoSettings, so a snapshot whose settings
                    // are null would fail only at debug level, after handlers had already run.
                    log.Debug("VideoAdaptor.RaiseOnVideoSnapshot. [VidoDisabled = " + eventArgs.VideoSettings.videoDisabled + "/MuteVidoOnAudioMut = " + eventArgs.VideoSettings.muteVideoOnAudioMute + "/MuteVideoOnEscalation = " + eventArgs.VideoSettings.muteVideoOnEscalation + "/Capabilities = (" + capabilitiesSB.ToString() + ")/VideoDevices = (" + deviceSB.ToString() + ")]");
                }
            }
            else
            {
                string msg = "Cannot publish event for VideoAdaptor.OnVideoSnapshot, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting VideoAdaptor.RaiseOnVideoSnapshot");
        }

        public event System.EventHandler<VideoCapabilitiesUpdatedEventArgs> OnCapabilitiesUpdated
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                this.VideoAdaptorEventOnCapabilitiesUpdated += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {

                this.VideoAdaptorEventOnCapabilitiesUpdated -= value;
            }
        }

        /// <summary>
        /// The only Raise method gated on serviceSubscribed. While unsubscribed, the update is
        /// dropped with a warning, even if handlers are attached, and nothing goes to the back
        /// bridge.
        /// </summary>
        internal void RaiseOnVideoCapabilitiesUpdated(VideoCapabilitiesUpdatedEventArgs eventArgs)
        {
            log.Info("Entering VideoAdaptor.RaiseOnVideoCapabilitiesUpdated");

            // This gate is why Unsubscribe raises its empty update before clearing the flag.
            if (!serviceSubscribed)
            {
                log.Warn("The service is not subscribed, suppress the onCapabilitiesUpdated event.");
            }
            else if (this.VideoAdaptorEventOnCapabilitiesUpdated != null)
            {
                this.VideoAdaptorEventOnCapabilitiesUpdated(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    // The same comma-list building as the snapshot. Example: one capability X
                    // gives "X," trimmed to "X".
                    System.Text.StringBuilder capabilitiesSB = new System.Text.StringBuilder();
                    foreach (VideoCapability capability in eventArgs.Capabilities)
                    {
                        capabilitiesSB.Append(capability.ToString() + ",");
                    }

                    if (capabilitiesSB.Length > 0)
                    {
                        capabilitiesSB.Remove(capabilitiesSB.Length - 1, 1);
                    }
                    
                    log.Debug("VideoAdaptor.RaiseOnVideoCapabilitiesUpdated. [Capabilities = (" + capabilitiesSB.ToString() + ")]");
                }
            }
            else
            {
                // Reached only when subscribed but without handlers, which is the one case
                // reported through the back bridge for this event.
                string msg = "Cannot publish event for VideoAdaptor.OnCapabilitiesUpdated, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting VideoAdaptor.RaiseOnVideoCapabilitiesUpdated");
        }

        public event System.EventHandler<VideoDisableStateChangedEventArgs> OnVideoDisableStateChanged
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                this.VideoAdaptorEventOnVideoDisableStateChanged += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {

                this.VideoAdaptorEventOnVideoDisableStateChanged -= value;
            }
        }

        /// <summary>
        /// Publishes a change of the disabled state. The Disable value is logged at debug level
        /// after delivery.
        /// </summary>
        internal void RaiseOnVideoDisableStateChanged(VideoDisableStateChangedEventArgs eventArgs)
        {
            log.Info("Entering VideoAdaptor.RaiseOnVideoDisableStateChanged");

            if (this.VideoAdaptorEventOnVideoDisableStateChanged != null)
            {
                this.VideoAdaptorEventOnVideoDisableStateChanged(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoAdaptor.RaiseOnVideoDisableStateChanged. [Diabled = " + eventArgs.Disable + "]");
                }
            }
            else
            {
                string msg = "Cannot publish event for VideoAdaptor.OnVideoDisableStateChanged, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting VideoAdaptor.RaiseOnVideoDisableStateChanged");
        }

        public event System.EventHandler<VideoMuteOnAudioMuteChangedEventArgs> OnMuteVideoOnAudioMuteChanged
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                this.VideoAdaptorEventOnMuteVideoOnAudioMuteChanged += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {

                this.VideoAdaptorEventOnMuteVideoOnAudioMuteChanged -= value;
            }
        }

        /// <summary>
        /// Publishes a change to the mute-on-audio-mute setting, delivered to every handler before
        /// the MuteOnAudioMute value is logged.
        /// </summary>
        internal void RaiseOnMuteVideoOnAudioMuteChanged(VideoMuteOnAudioMuteChangedEventArgs eventArgs)
        {
            log.Info("Entering VideoAdaptor.RaiseOnMuteVideoOnAudioMuteChanged");

            if (this.VideoAdaptorEventOnMuteVideoOnAudioMuteChanged != null)
            {
                this.VideoAdaptorEventOnMuteVideoOnAudioMuteChanged(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoAdaptor.RaiseOnMuteVideoOnAudioMuteChanged. [MuteOnAudioMute = " + eventArgs.MuteOnAudioMute + "]");
                }
            }
            else
            {
                string msg = "Cannot publish event for VideoAdaptor.OnMuteVideoOnAudioMuteChanged, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting VideoAdaptor.RaiseOnMuteVideoOnAudioMuteChanged");
        }

        public event System.EventHandler<VideoMuteOnEscalationChangedEventArgs> OnMuteVideoOnEscalationChanged
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                this.VideoAdaptorEventOnMuteVideoOnEscalationChanged += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {

                this.VideoAdaptorEventOnMuteVideoOnEscalationChanged -= value;
            }
        }

        /// <summary>
        /// Publishes a change to the escalation mute setting. The no-handler path pushes a fixed
        /// text to the back bridge with no event data.
        /// </summary>
        internal void RaiseOnMuteVideoOnEscalationChanged(VideoMuteOnEscalationChangedEventArgs eventArgs)
        {
            log.Info("Entering VideoAdaptor.RaiseOnMuteVideoOnEscalationChanged");

            if (this.VideoAdaptorEventOnMuteVideoOnEscalationChanged != null)
            {
                this.VideoAdaptorEventOnMuteVideoOnEscalationChanged(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoAdaptor.RaiseOnMuteVideoOnEscalationChanged. [MuteVideoOnEscalation = " + eventArgs.MuteVideoOnEscalation + "]");
                }
            }
            else
            {
                string msg = "Cannot publish event for VideoAdaptor.OnMuteVideoOnEscalationChanged, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting VideoAdaptor.RaiseOnMuteVideoOnEscalationChanged");
        }

        public event System.EventHandler<VideoPauseStateChangedEventArgs> OnPauseVideoStateChanged
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                this.VideoAdaptorEventOnPauseVideoStateChanged += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {

                this.VideoAdaptorEventOnPauseVideoStateChanged -= value;
            }
        }

        /// <summary>
        /// Publishes a pause state change. As with the other Raise methods, a handler exception
        /// prevents the exit log line.
        /// </summary>
        internal void RaiseOnPauseVideoStateChanged(VideoPauseStateChangedEventArgs eventArgs)
        {
            log.Info("Entering VideoAdaptor.RaiseOnPauseVideoStateChanged");

            if (this.VideoAdaptorEventOnPauseVideoStateChanged != null)
            {
                this.VideoAdaptorEventOnPauseVideoStateChanged(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoAdaptor.RaiseOnPauseVideoStateChanged. [Pause = " + eventArgs.Pause + "]");
                }
            }
            else
            {
                string msg = "Cannot publish event for VideoAdaptor.OnPauseVideoStateChanged, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting VideoAdaptor.RaiseOnPauseVideoStateChanged");
        }

        public event System.EventHandler<VideoDeviceSelectedEventArgs> OnVideoDeviceSelected
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                this.VideoAdaptorEventOnVideoDeviceSelected += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {

                this.VideoAdaptorEventOnVideoDeviceSelected -= value;
            }
        }

        /// <summary>
        /// Publishes the id of the newly selected device. The debug line prints VideoDeviceId after
        /// delivery.
        /// </summary>
        internal void RaiseOnVideoDeviceSelected(VideoDeviceSelectedEventArgs eventArgs)
        {
            log.Info("Entering VideoAdaptor.RaiseOnVideoDeviceSelected");

            if (this.VideoAdaptorEventOnVideoDeviceSelected != null)
            {
                this.VideoAdaptorEventOnVideoDeviceSelected(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoAdaptor.RaiseOnVideoDeviceSelected. [VideoDeviceId = " + eventArgs.VideoDeviceId + "]");
                }
            }
            else
            {
                string msg = "Cannot publish event for VideoAdaptor.OnVideoDeviceSelected, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting VideoAdaptor.RaiseOnVideoDeviceSelected");
        }

        public event System.EventHandler<VideoDeviceAddedEventArgs> OnVideoDeviceAdded
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                this.VideoAdaptorEventOnVideoDeviceAdded += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {

                this.VideoAdaptorEventOnVideoDeviceAdded -= value;
            }
        }

        /// <summary>
        /// Publishes an added device. At debug level it reads eventArgs.VideoDevice.deviceId, so
        /// only the id is logged, not the whole device.
        /// </summary>
        internal void RaiseOnVideoDeviceAdded(VideoDeviceAddedEventArgs eventArgs)
        {
            log.Info("Entering VideoAdaptor.RaiseOnVideoDeviceAdded");

            if (this.VideoAdaptorEventOnVideoDeviceAdded != null)
            {
                this.VideoAdaptorEventOnVideoDeviceAdded(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoAdaptor.RaiseOnVideoDeviceAdded. [VideoDeviceId = " + eventArgs.VideoDevice.deviceId + "]");
                }
            }
            else
            {
                string msg = "Cannot publish event for VideoAdaptor.OnVideoDeviceAdded, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting VideoAdaptor.RaiseOnVideoDeviceAdded");
        }

        public event System.EventHandler<VideoDeviceRemovedEventArgs> OnVideoDeviceRemoved
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                this.VideoAdaptorEventOnVideoDeviceRemoved += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {

                this.VideoAdaptorEventOnVideoDeviceRemoved -= value;
            }
        }

        /// <summary>
        /// Publishes a removal, carrying just the removed device's id in VideoDeviceId.
        /// </summary>
        internal void RaiseOnVideoDeviceRemoved(VideoDeviceRemovedEventArgs eventArgs)
        {
            log.Info("Entering VideoAdaptor.RaiseOnVideoDeviceRemoved");

            if (this.VideoAdaptorEventOnVideoDeviceRemoved != null)
            {
                this.VideoAdaptorEventOnVideoDeviceRemoved(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoAdaptor.RaiseOnVideoDeviceRemoved. [VideoDeviceId = " + eventArgs.VideoDeviceId + "]");
                }
            }
            else
            {
                string msg = "Cannot publish event for VideoAdaptor.OnVideoDeviceRemoved, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting VideoAdaptor.RaiseOnVideoDeviceRemoved");
        }

        public event System.EventHandler<VideoAttemptWithHandsetCallsChangedEventArgs> OnAttemptWithHandsetCallsChanged
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                this.VideoAdaptorEventOnAttemptWithHandsetCallsChanged += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {

                this.VideoAdaptorEventOnAttemptWithHandsetCallsChanged -= value;
            }
        }

        /// <summary>
        /// Publishes a change to the handset-call video attempt setting, logged as
        /// AttemptVideoWithHandsetCalls.
        /// </summary>
        internal void RaiseOnAttemptWithHandsetCallsChanged(VideoAttemptWithHandsetCallsChangedEventArgs eventArgs)
        {
            log.Info("Entering VideoAdaptor.RaiseOnAttemptWithHandsetCallsChanged");

            if (this.VideoAdaptorEventOnAttemptWithHandsetCallsChanged != null)
            {
                this.VideoAdaptorEventOnAttemptWithHandsetCallsChanged(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoAdaptor.RaiseOnAttemptWithHandsetCallsChanged. [AttemptVideoWithHandsetCalls = " + eventArgs.AttemptVideoWithHandsetCalls + "]");
                }
            }
            else
            {
                string msg = "Cannot publish event for VideoAdaptor.OnAttemptWithHandsetCallsChanged, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting VideoAdaptor.RaiseOnAttemptWithHandsetCallsChanged");
        }

        public event System.EventHandler<VideoRenderFullscreenExitedEventArgs> OnRenderFullsscreenExited
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                this.VideoAdaptorEventOnRenderFullsscreenExited += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {

                this.VideoAdaptorEventOnRenderFullsscreenExited -= value;
            }
        }

        /// <summary>
        /// Publishes the end of full-screen rendering. The debug line includes StreamId and the
        /// LocalStream flag, which records whether the stream was local.
        /// </summary>
        internal void RaiseOnRenderFullsscreenExited(VideoRenderFullscreenExitedEventArgs eventArgs)
        {
            log.Info("Entering VideoAdaptor.RaiseOnRenderFullsscreenExited");

            if (this.VideoAdaptorEventOnRenderFullsscreenExited != null)
            {
                this.VideoAdaptorEventOnRenderFullsscreenExited(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoAdaptor.RaiseOnRenderFullsscreenExited. [StreamId = " + eventArgs.StreamId + "/LocalStream = " + eventArgs.LocalStream + "]");
                }
            }
            else
            {
                string msg = "Cannot publish event for VideoAdaptor.OnRenderFullsscreenExited, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting VideoAdaptor.RaiseOnRenderFullsscreenExited");
        }

        public event System.EventHandler<VideoMuteOnAllNewCallsChangedEventArgs> OnMuteOnAllNewCallsChanged
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                this.VideoAdaptorEventOnMuteOnAllNewCallsChanged += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {

                this.VideoAdaptorEventOnMuteOnAllNewCallsChanged -= value;
            }
        }

        /// <summary>
        /// Raises OnMuteOnAllNewCallsChanged, though the method name leaves out Mute; the warning
        /// text uses the shortened name as well.
        /// </summary>
        internal void RaiseOnAllNewCallsChanged(VideoMuteOnAllNewCallsChangedEventArgs eventArgs)
        {
            log.Info("Entering VideoAdaptor.RaiseOnAllNewCallsChanged");

            if (this.VideoAdaptorEventOnMuteOnAllNewCallsChanged != null)
            {
                this.VideoAdaptorEventOnMuteOnAllNewCallsChanged(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoAdaptor.RaiseOnAllNewCallsChanged. [Mute = " + eventArgs.MuteVideoOnAllNewCalls + "]");
                }
            }
            else
            {
                string msg = "Cannot publish event for VideoAdaptor.OnAllNewCallsChanged, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting VideoAdaptor.RaiseOnAllNewCallsChanged");
        }

        public event System.EventHandler<VideoMuteOnAllResumedCallsChangedEventArgs> OnMuteOnAllResumedCallsChanged
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                this.VideoAdaptorEventOnMuteOnAllResumedCallsChanged += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {

                this.VideoAdaptorEventOnMuteOnAllResumedCallsChanged -= value;
            }
        }

        /// <summary>
        /// Publishes the resumed-calls mute setting from MuteVideoOnAllResumedCalls, with the same
        /// delivery and fallback rules as the other events.
        /// </summary>
        internal void RaiseOnMuteOnAllResumedCallsChanged(VideoMuteOnAllResumedCallsChangedEventArgs eventArgs)
        {
            log.Info("Entering VideoAdaptor.RaiseOnMuteOnAllResumedCallsChanged");

            if (this.VideoAdaptorEventOnMuteOnAllResumedCallsChanged != null)
            {
                this.VideoAdaptorEventOnMuteOnAllResumedCallsChanged(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoAdaptor.RaiseOnMuteOnAllResumedCallsChanged. [Mute = " + eventArgs.MuteVideoOnAllResumedCalls + "]");
                }
            }
            else
            {
                string msg = "Cannot publish event for VideoAdaptor.OnMuteOnAllResumedCallsChanged, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting VideoAdaptor.RaiseOnMuteOnAllResumedCallsChanged");
        }

        public event System.EventHandler<VideoLowBitRateLevelChangedEventArgs> OnLowBitRateLevelChanged
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                this.VideoAdaptorEventOnLowBitRateLevelChanged += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {

                this.VideoAdaptorEventOnLowBitRateLevelChanged -= value;
            }
        }

        /// <summary>
        /// Publishes a new LowBitRateLevel. Its text form is logged at debug level once handlers
        /// have returned.
        /// </summary>
        internal void RaiseOnLowBitRateLevelChanged(VideoLowBitRateLevelChangedEventArgs eventArgs)
        {
            log.Info("Entering VideoAdaptor.RaiseOnLowBitRateLevelChanged");

            if (this.VideoAdaptorEventOnLowBitRateLevelChanged != null)
            {
                this.VideoAdaptorEventOnLowBitRateLevelChanged(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoAdaptor.RaiseOnLowBitRateLevelChanged. [LowBitRateLevel = " + eventArgs.LowBitRateLevel + "]");
                }
            }
            else
            {
                string msg = "Cannot publish event for VideoAdaptor.OnLowBitRateLevelChanged, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting VideoAdaptor.RaiseOnLowBitRateLevelChanged");
        }

        public event System.EventHandler<VideoDeviceInUseEventArgs> OnVideoDeviceInUse
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                this.VideoAdaptorEventOnVideoDeviceInUse += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {

                this.VideoAdaptorEventOnVideoDeviceInUse -= value;
            }
        }

        /// <summary>
        /// Publishes the id of a device reported in use. Unlike the other warnings, its no-handler
        /// message names the Raise method rather than the event.
        /// </summary>
        internal void RaiseOnVideoDeviceInUse(VideoDeviceInUseEventArgs eventArgs)
        {
            log.Info("Entering VideoAdaptor.RaiseOnVideoDeviceInUse");

            if (this.VideoAdaptorEventOnVideoDeviceInUse != null)
            {
                this.VideoAdaptorEventOnVideoDeviceInUse(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoAdaptor.RaiseOnVideoDeviceInUse. [VideoDeviceId = " + eventArgs.VideoDeviceId + "]");
                }
            }
            else
            {
                string msg = "Cannot publish event for VideoAdaptor.RaiseOnVideoDeviceInUse, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting VideoAdaptor.RaiseOnVideoDeviceInUse");
        }

        public event System.EventHandler<VideoStaticThrottlingEnabledEventArgs> OnStaticThrottlingEnabledChanged
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                this.VideoAdaptorEventOnStaticThrottlingEnabledChanged += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {

                this.VideoAdaptorEventOnStaticThrottlingEnabledChanged -= value;
            }
        }

        /// <summary>
        /// Publishes the static throttling setting from StaticThrottlingEnabled.
        /// </summary>
        internal void RaiseOnStaticThrottlingEnabledChanged(VideoStaticThrottlingEnabledEventArgs eventArgs)
        {
            log.Info("Entering VideoAdaptor.RaiseOnStaticThrottlingEnabledChanged");

            if (this.VideoAdaptorEventOnStaticThrottlingEnabledChanged != null)
            {
                this.VideoAdaptorEventOnStaticThrottlingEnabledChanged(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoAdaptor.RaiseOnStaticThrottlingEnabledChanged. [Enabled = " + eventArgs.StaticThrottlingEnabled + "]");
                }
            }
            else
            {
                string msg = "Cannot publish event for VideoAdaptor.OnStaticThrottlingEnabledChanged, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting VideoAdaptor.RaiseOnStaticThrottlingEnabledChanged");
        }

        public event System.EventHandler<VideoDynamicThrottlingEnabledEventArgs> OnDynamicThrottlingEnabledChanged
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                this.VideoAdaptorEventOnDynamicThrottlingEnabledChanged += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {

                this.VideoAdaptorEventOnDynamicThrottlingEnabledChanged -= value;
            }
        }

        /// <summary>
        /// Publishes the dynamic throttling setting from DynamicThrottlingEnabled, separate from
        /// the static one.
        /// </summary>
        internal void RaiseOnDynamicThrottlingEnabledChanged(VideoDynamicThrottlingEnabledEventArgs eventArgs)
        {
            log.Info("Entering VideoAdaptor.RaiseOnDynamicThrottlingEnabledChanged");

            if (this.VideoAdaptorEventOnDynamicThrottlingEnabledChanged != null)
            {
                this.VideoAdaptorEventOnDynamicThrottlingEnabledChanged(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoAdaptor.RaiseOnDynamicThrottlingEnabledChanged. [Enabled = " + eventArgs.DynamicThrottlingEnabled + "]");
                }
            }
            else
            {
                string msg = "Cannot publish event for VideoAdaptor.OnDynamicThrottlingEnabledChanged, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting VideoAdaptor.RaiseOnDynamicThrottlingEnabledChanged");
        }

        public event System.EventHandler<VideoThrottleEncodeCapChangedEventArgs> OnThrottleEncodeCapChanged
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                this.VideoAdaptorEventOnThrottleEncodeCapChanged += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {

                this.VideoAdaptorEventOnThrottleEncodeCapChanged -= value;
            }
        }

        /// <summary>
        /// Publishes a new encode cap as a ProfileLevel. This is the event counterpart of
        /// SetThrottleEncodeCap.
        /// </summary>
        internal void RaiseOnThrottleEncodeCapChanged(VideoThrottleEncodeCapChangedEventArgs eventArgs)
        {
            log.Info("Entering VideoAdaptor.RaiseOnThrottleEncodeCapChanged");

            if (this.VideoAdaptorEventOnThrottleEncodeCapChanged != null)
            {
                this.VideoAdaptorEventOnThrottleEncodeCapChanged(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoAdaptor.RaiseOnThrottleEncodeCapChanged. [ProfileLevel = " + eventArgs.ProfileLevel + "]");
                }
            }
            else
            {
                string msg = "Cannot publish event for VideoAdaptor.OnThrottleEncodeCapChanged, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting VideoAdaptor.RaiseOnThrottleEncodeCapChanged");
        }

        public event System.EventHandler<VideoThrottleDecodeCapChangedEventArgs> OnThrottleDecodeCapChanged
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                this.VideoAdaptorEventOnThrottleDecodeCapChanged += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {

                this.VideoAdaptorEventOnThrottleDecodeCapChanged -= value;
            }
        }

        /// <summary>
        /// Publishes a new decode cap as a ProfileLevel. It is the last event; its no-handler
        /// fallback matches the others.
        /// </summary>
        internal void RaiseOnThrottleDecodeCapChanged(VideoThrottleDecodeCapChangedEventArgs eventArgs)
        {
            log.Info("Entering VideoAdaptor.RaiseOnThrottleDecodeCapChanged");

            if (this.VideoAdaptorEventOnThrottleDecodeCapChanged != null)
            {
                this.VideoAdaptorEventOnThrottleDecodeCapChanged(this, eventArgs);

                if (log.IsDebugEnabled)
                {
                    log.Debug("VideoAdaptor.RaiseOnThrottleDecodeCapChanged. [ProfileLevel = " + eventArgs.ProfileLevel + "]");
                }
            }
            else
            {
                string msg = "Cannot publish event for VideoAdaptor.OnThrottleDecodeCapChanged, no Handler set up to receive event. ";
                AdaptorManager.Instance.PushMessageToBackBridge(msg);
                log.Warn(msg);
            }

            log.Info("Exiting VideoAdaptor.RaiseOnThrottleDecodeCapChanged");
        }
        #endregion

        /// <summary>
        /// Throws a VideoAdaptorException that wraps e with msg in every case, so callers never
        /// continue past it. The error is logged, together with the exception, only when debug
        /// logging is enabled; otherwise the failure goes into the log only if a caller logs the
        /// thrown exception.
        /// </summary>
        private void LogAndThrowException(string msg, Exception e)
        {
            if (log.IsDebugEnabled)
            {                
                log.Error(msg, e);
            }

            // The message keeps the method name, the failure kind and the masked client id, while
            // e becomes the inner exception. Callers can match on VideoAdaptorException alone and
            // still reach the original cause.
            throw new VideoAdaptorException(msg, e);
        }
    }
}
