/*
 * Groups the client's services into higher-level functions and drives their start, stop,
 * provisioning refresh and teardown. The constructor creates one AdaptorWrapper per service and
 * builds eleven ServicesClientFunction objects over subsets of those wrappers, so many functions
 * share one wrapper; the Contact wrapper, for example, is used by seven of them. Initialise binds
 * each wrapper to the matching adaptor on the client's host. Start, Stop and EnrollCertificate
 * queue their work on the thread pool under client.thisLock. They collect errors in a list,
 * refresh inferred state through UpdateInferred, post the errors to the client with ProcessErrors,
 * and then run the optional callback through the dispatcher. Destroy tears down the functions
 * before the wrappers they use.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Reflection;
using System.Threading;
using System.Text;

using log4net;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Exceptions;

namespace Calranex.Uc.Clients.Common.WpfServicesClient
{
  /// <summary>
  /// A set of ServicesClientFunctions, each of which combines a notion of function - voice or video say - with the
  /// services (adaptor wrappers) required to implement it.
  /// 
  /// The client can be broken down into high level chunks of function - things like voice & video call handling, history etc.
  /// Each function uses a collection of services, all of which are required to be functional together. Functions are started
  /// and stopped in a background thread, with errors and lifecycle callbacks being delivered on the dispatcher thread.
  /// 
  /// This class contains all the ServicesClientFunctions that are available for use on a particular client instance.
  /// </summary>
  public class ServicesClientFunctions : DependencyObject
  {
    /// <summary>
    /// Logger named after the declaring type, found by reflection, so the name does not have to be
    /// typed out.
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// Owning client, used for its lifecycle state, its lock, its host adaptors and its error list.
    /// </summary>
    private ServicesClient client;

    internal Error contactAdaptorCredentialsRejectedError;

    // Wrapper for the service needed in order to receive provisioning notifications.
    internal AdaptorWrapper ConfigAdaptorWrapper { get; private set; }

    // Wrappers around the individual services that may be needed.
    internal AdaptorWrapper ContactAdaptorWrapper { get; private set; }
    internal AdaptorWrapper ConversationAdaptorWrapper { get; private set; }
    internal AdaptorWrapper DeviceAdaptorWrapper { get; private set; }
    internal AdaptorWrapper PhoneAdaptorWrapper { get; private set; }
    internal AdaptorWrapper AudioAdaptorWrapper { get; private set; }
    internal AdaptorWrapper VideoAdaptorWrapper { get; private set; }
    internal AdaptorWrapper VoicemailAdaptorWrapper { get; private set; }
    internal AdaptorWrapper CommunicationHistoryAdaptorWrapper { get; private set; }
    internal AdaptorWrapper PresenceAdaptorWrapper { get; private set; }
    internal AdaptorWrapper InstantMessageAdaptorWrapper { get; private set; }
    internal AdaptorWrapper WebConferenceAdaptorWrapper { get; private set; }

    // Functions.
    private static readonly DependencyPropertyKey VoiceAuthenticationPropertyKey = DependencyProperty.RegisterReadOnly(
      "VoiceAuthentication", typeof(ServicesClientFunction), typeof(ServicesClientFunctions), new UIPropertyMetadata(null));
    /// <summary>
    /// Every function property below uses the same read-only pattern. The private key means only
    /// this class can set the value, while the public DependencyProperty still allows binding. Each
    /// value stays null until the constructor's dispatcher block assigns it.
    /// </summary>
    public static readonly DependencyProperty VoiceAuthenticationProperty = VoiceAuthenticationPropertyKey.DependencyProperty;
    public ServicesClientFunction VoiceAuthentication
    {
      get { return (ServicesClientFunction)GetValue(VoiceAuthenticationProperty); }
      private set { SetValue(VoiceAuthenticationPropertyKey, value); }
    }

    private static readonly DependencyPropertyKey VoicePropertyKey = DependencyProperty.RegisterReadOnly(
      "Voice", typeof(ServicesClientFunction), typeof(ServicesClientFunctions), new UIPropertyMetadata(null));
    public static readonly DependencyProperty VoiceProperty = VoicePropertyKey.DependencyProperty;
    public ServicesClientFunction Voice
    {
      get { return (ServicesClientFunction)GetValue(VoiceProperty); }
      private set { SetValue(VoicePropertyKey, value); }
    }

    private static readonly DependencyPropertyKey VideoPropertyKey = DependencyProperty.RegisterReadOnly(
      "Video", typeof(ServicesClientFunction), typeof(ServicesClientFunctions), new UIPropertyMetadata(null));
    public static readonly DependencyProperty VideoProperty = VideoPropertyKey.DependencyProperty;
    public ServicesClientFunction Video
    {
      get { return (ServicesClientFunction)GetValue(VideoProperty); }
      private set { SetValue(VideoPropertyKey, value); }
    }

    private static readonly DependencyPropertyKey CommunicationHistoryPropertyKey = DependencyProperty.RegisterReadOnly(
      "CommunicationHistory", typeof(ServicesClientFunction), typeof(ServicesClientFunctions), new UIPropertyMetadata(null));
    public static readonly DependencyProperty CommunicationHistoryProperty = CommunicationHistoryPropertyKey.DependencyProperty;
    public ServicesClientFunction CommunicationHistory
    {
      get { return (ServicesClientFunction)GetValue(CommunicationHistoryProperty); }
      private set { SetValue(CommunicationHistoryPropertyKey, value); }
    }

    private static readonly DependencyPropertyKey VoiceMailPropertyKey = DependencyProperty.RegisterReadOnly(
      "VoiceMail", typeof(ServicesClientFunction), typeof(ServicesClientFunctions), new UIPropertyMetadata(null));
    public static readonly DependencyProperty VoiceMailProperty = VoiceMailPropertyKey.DependencyProperty;
    public ServicesClientFunction VoiceMail
    {
      get { return (ServicesClientFunction)GetValue(VoiceMailProperty); }
      private set { SetValue(VoiceMailPropertyKey, value); }
    }

    private static readonly DependencyPropertyKey ContactPropertyKey = DependencyProperty.RegisterReadOnly(
      "Contact", typeof(ServicesClientFunction), typeof(ServicesClientFunctions), new UIPropertyMetadata(null));
    public static readonly DependencyProperty ContactProperty = ContactPropertyKey.DependencyProperty;
    public ServicesClientFunction Contact
    {
      get { return (ServicesClientFunction)GetValue(ContactProperty); }
      private set { SetValue(ContactPropertyKey, value); }
    }

    private static readonly DependencyPropertyKey ConfigPropertyKey = DependencyProperty.RegisterReadOnly(
      "Config", typeof(ServicesClientFunction), typeof(ServicesClientFunctions), new UIPropertyMetadata(null));
    public static readonly DependencyProperty ConfigProperty = ConfigPropertyKey.DependencyProperty;
    public ServicesClientFunction Config
    {
      get { return (ServicesClientFunction)GetValue(ConfigProperty); }
      private set { SetValue(ConfigPropertyKey, value); }
    }

    private static readonly DependencyPropertyKey PresenceAuthenticationPropertyKey = DependencyProperty.RegisterReadOnly(
      "PresenceAuthentication", typeof(ServicesClientFunction), typeof(ServicesClientFunctions), new UIPropertyMetadata(null));
    public static readonly DependencyProperty PresenceAuthenticationProperty = PresenceAuthenticationPropertyKey.DependencyProperty;
    public ServicesClientFunction PresenceAuthentication
    {
      get { return (ServicesClientFunction)GetValue(PresenceAuthenticationProperty); }
      private set { SetValue(PresenceAuthenticationPropertyKey, value); }
    }

    private static readonly DependencyPropertyKey PresencePropertyKey = DependencyProperty.RegisterReadOnly(
      "Presence", typeof(ServicesClientFunction), typeof(ServicesClientFunctions), new UIPropertyMetadata(null));
    public static readonly DependencyProperty PresenceProperty = PresencePropertyKey.DependencyProperty;
    public ServicesClientFunction Presence
    {
      get { return (ServicesClientFunction)GetValue(PresenceProperty); }
      private set { SetValue(PresencePropertyKey, value); }
    }

    private static readonly DependencyPropertyKey InstantMessagePropertyKey = DependencyProperty.RegisterReadOnly(
      "InstantMessage", typeof(ServicesClientFunction), typeof(ServicesClientFunctions), new UIPropertyMetadata(null));
    public static readonly DependencyProperty InstantMessageProperty = InstantMessagePropertyKey.DependencyProperty;
    public ServicesClientFunction InstantMessage
    {
      get { return (ServicesClientFunction)GetValue(InstantMessageProperty); }
      private set { SetValue(InstantMessagePropertyKey, value); }
    }

    private static readonly DependencyPropertyKey WebConferencePropertyKey = DependencyProperty.RegisterReadOnly(
      "WebConference", typeof(ServicesClientFunction), typeof(ServicesClientFunctions), new UIPropertyMetadata(null));
    public static readonly DependencyProperty WebConferenceProperty = WebConferencePropertyKey.DependencyProperty;
    public ServicesClientFunction WebConference
    {
      get { return (ServicesClientFunction)GetValue(WebConferenceProperty); }
      private set { SetValue(WebConferencePropertyKey, value); }
    }
    
    /// <summary>
    /// Must run before Initialise. It only builds the object graph; the wrappers get their adaptors
    /// later, in Initialise.
    /// </summary>
    internal ServicesClientFunctions(ServicesClient client)
    {
      this.client = client;

      // The wrappers are created first because the function arrays below hold references to these
      // same instances. Replacing a wrapper later would not reach functions that were already
      // built.
      ConfigAdaptorWrapper = new AdaptorWrapper(client);
      ContactAdaptorWrapper = new AdaptorWrapper(client);
      ConversationAdaptorWrapper = new AdaptorWrapper(client);
      DeviceAdaptorWrapper = new AdaptorWrapper(client);
      PhoneAdaptorWrapper = new AdaptorWrapper(client);
      CommunicationHistoryAdaptorWrapper = new AdaptorWrapper(client);
      AudioAdaptorWrapper = new AdaptorWrapper(client);
      VideoAdaptorWrapper = new AdaptorWrapper(client);
      VoicemailAdaptorWrapper = new AdaptorWrapper(client);
      PresenceAdaptorWrapper = new AdaptorWrapper(client);
      InstantMessageAdaptorWrapper = new AdaptorWrapper(client);
      WebConferenceAdaptorWrapper = new AdaptorWrapper(client);

      // Dependency property values must be set with access to the object's dispatcher, so every
      // function assignment is made inside RunWithAccess.
      Dispatcher.RunWithAccess(() =>
      {
        Config = new ServicesClientFunction(ServicesClientFunctionType.Config, client,
          new AdaptorWrapper[] { ConfigAdaptorWrapper });

        Contact = new ServicesClientFunction(ServicesClientFunctionType.Contact, client,
          new AdaptorWrapper[] { ContactAdaptorWrapper });

        VoiceAuthentication = new ServicesClientFunction(ServicesClientFunctionType.VoiceAuthentication, client,
          new AdaptorWrapper[] { DeviceAdaptorWrapper });
        // Voice reuses the Device wrapper that VoiceAuthentication uses, and Video is Voice's
        // wrapper set plus the Video wrapper. Changing a shared wrapper therefore affects every
        // function that lists it.
        Voice = new ServicesClientFunction(ServicesClientFunctionType.Voice, client,
          new AdaptorWrapper[] { DeviceAdaptorWrapper, ContactAdaptorWrapper, ConversationAdaptorWrapper, AudioAdaptorWrapper, PhoneAdaptorWrapper });
        Video = new ServicesClientFunction(ServicesClientFunctionType.Video, client,
          new AdaptorWrapper[] { DeviceAdaptorWrapper, ContactAdaptorWrapper, ConversationAdaptorWrapper, AudioAdaptorWrapper, PhoneAdaptorWrapper, VideoAdaptorWrapper });

        CommunicationHistory = new ServicesClientFunction(ServicesClientFunctionType.CommunicationHistory, client,
          new AdaptorWrapper[] { ContactAdaptorWrapper, CommunicationHistoryAdaptorWrapper });
        VoiceMail = new ServicesClientFunction(ServicesClientFunctionType.Voicemail, client,
          new AdaptorWrapper[] { ContactAdaptorWrapper, CommunicationHistoryAdaptorWrapper, VoicemailAdaptorWrapper});

        PresenceAuthentication = new ServicesClientFunction(ServicesClientFunctionType.PresenceAuthentication, client,
          new AdaptorWrapper[] { PresenceAdaptorWrapper });
        Presence = new ServicesClientFunction(ServicesClientFunctionType.Presence, client,
          new AdaptorWrapper[] { PresenceAdaptorWrapper, ContactAdaptorWrapper });
        InstantMessage = new ServicesClientFunction(ServicesClientFunctionType.InstantMessage, client,
          new AdaptorWrapper[] { PresenceAdaptorWrapper, ContactAdaptorWrapper, ConversationAdaptorWrapper, InstantMessageAdaptorWrapper });

        WebConference = new ServicesClientFunction(ServicesClientFunctionType.WebConference, client,
          new AdaptorWrapper[] { WebConferenceAdaptorWrapper });
      });
    }

    /// <summary>
    /// Binds each wrapper to its service name and the host's current adaptor. The Config, Contact
    /// and Audio wrappers pass true as the third argument; the rest use the default. Run this
    /// before any Start call, because the functions work only through these wrappers.
    /// </summary>
    internal void Initialise()
    {
      ConfigAdaptorWrapper.Reset(ServiceName.ConfigService, client.host.ConfigAdaptor, true);

      ContactAdaptorWrapper.Reset(ServiceName.ContactService, client.host.ContactAdaptor, true);
      ConversationAdaptorWrapper.Reset(ServiceName.ConversationService, client.host.ConversationAdaptor);
      DeviceAdaptorWrapper.Reset(ServiceName.DeviceService, client.host.DeviceAdaptor);
      PhoneAdaptorWrapper.Reset(ServiceName.PhoneService, client.host.PhoneAdaptor);
      CommunicationHistoryAdaptorWrapper.Reset(ServiceName.CommunicationHistoryService, client.host.CommunicationHistoryAdaptor);
      AudioAdaptorWrapper.Reset(ServiceName.AudioService, client.host.AudioAdaptor, true);
      VideoAdaptorWrapper.Reset(ServiceName.VideoService, client.host.VideoAdaptor);
      VoicemailAdaptorWrapper.Reset(ServiceName.VoiceMailService, client.host.VoiceMailAdaptor);
      PresenceAdaptorWrapper.Reset(ServiceName.PresenceService, client.host.PresenceAdaptor);
      InstantMessageAdaptorWrapper.Reset(ServiceName.InstantMessageService, client.host.InstantMessageAdaptor);
      WebConferenceAdaptorWrapper.Reset(ServiceName.WebConfService, client.host.WebConfAdaptor);

      log.Debug("Functions have been initialised");
    }

    #region Functions Lifecycle control

    /// <summary>
    /// Start forces every given function to be attempted, while StartIfProvisioned skips functions
    /// whose provisioned flag is false. All four overloads return at once, and the work completes
    /// later on a pool thread.
    /// </summary>
    public void Start(params ServicesClientFunction[] functions)
    {
      Start(null, functions, false);
    }

    public void Start(IServicesClientFunctionsLifecycleCallback callback, params ServicesClientFunction[] functions)
    {
      Start(callback, functions, false);
    }

    public void StartIfProvisioned(params ServicesClientFunction[] functions)
    {
      Start(null, functions, true);
    }

    public void StartIfProvisioned(IServicesClientFunctionsLifecycleCallback callback, params ServicesClientFunction[] functions)
    {
      Start(callback, functions, true);
    }

    /// <summary>
    /// The client state is checked twice. The check on the caller's thread throws at once. The
    /// queued work checks again under the lock, because the client may stop between queuing and
    /// running.
    /// </summary>
    private void Start(IServicesClientFunctionsLifecycleCallback callback, ServicesClientFunction[] functions, bool attemptProvisionedOnly)
    {
      log.Info("Start ServicesClientFunctions has been called with the following functions: " + PrintFunctions(functions));      
      if(client.State != ServicesClientState.Started)
      {
        throw new ServicesClientNotStartedException("Attempting to start the functions when the Services Client is not started. Its current state is [" + client.State.ToString() + "].");
      }

      // client.thisLock serialises this work with Stop and EnrollCertificate, so two lifecycle
      // requests never start or stop functions at the same time.
      ThreadPool.QueueUserWorkItem(delegate
      {
        lock (client.thisLock)
        {
          // Inside the lock the state field is read directly rather than through the State
          // property used above.
          if (client.state != ServicesClientState.Started)
          {
            log.Warn("Attempting to start the functions in a background thread when the Services Client is not started. Its current state is [" + client.state + "].");
            if (callback != null)
            {
              // The callback always runs through the dispatcher. Any exception it throws is turned
              // into a LifecycleCallbackFailure error on the client rather than escaping.
              Dispatcher.RunWithAccess(() =>
              {
                try
                {
                  List<Error> notStartedErrors = new List<Error>();
                  // A single ServicesClientNotStarted error is reported in this case, and no
                  // function is touched.
                  notStartedErrors.Add(new Error(ErrorType.ServicesClientNotStarted));
                  callback.OnFunctionsStartFailed(functions, notStartedErrors);
                }
                catch (Exception e)
                {
                  client.AddError(new Error(ErrorType.LifecycleCallbackFailure, e));
                }
              });
            }
            return;
          }
          
          List<Error> errors = new List<Error>();
          // Functions are started in array order, so earlier entries are already running when a
          // later one fails.
          foreach (ServicesClientFunction function in functions)
          {            
            // A skipped function counts as neither success nor failure. The loop moves on, and
            // OnFunctionsStarted still receives the full array, including skipped entries.
            if(attemptProvisionedOnly && !function.provisioned)
            {
              log.Info(function.name + " has one or more services which are not provisioned - will not attmept to start");
              continue;
            }
            // function.Start appends any errors to the shared list. Success is judged only by the
            // function's state afterwards, not by whether errors were added.
            function.Start(errors);
            // One failure rolls back the whole request. For example, with Start(Voice, Video), if
            // Voice starts but Video does not, both are stopped and OnFunctionsStartFailed
            // receives both. Skipped and not-yet-reached functions are also passed to Stop.
            if (function.state != ServicesClientFunctionState.Started)
            {
              // The platform is not provisioned enough for this function - stop all functions and quit
              foreach (ServicesClientFunction stopFunction in functions)
              {
                stopFunction.Stop(errors);
              }
              ProcessErrors(errors);
              if (callback != null)
              {
                Dispatcher.RunWithAccess(() =>
                {
                  try
                  {
                    // The same errors list is read by ProcessErrors and by this callback, both
                    // later on the dispatcher, so it must not be changed after this point.
                    callback.OnFunctionsStartFailed(functions, errors);
                  }
                  catch (Exception e)
                  {
                    client.AddError(new Error(ErrorType.LifecycleCallbackFailure, e));
                  }
                });
              }
              return;
            }
          }
          // Inferred state is refreshed for all functions before errors are posted and the success
          // callback is queued.
          UpdateInferred();
          ProcessErrors(errors);


          if (callback != null)
          {            
            Dispatcher.RunWithAccess(() =>
            {
              try
              {
                callback.OnFunctionsStarted(functions);
              }
              catch (Exception e)
              {
                client.AddError(new Error(ErrorType.LifecycleCallbackFailure, e));
              }
            });
          }
        }
      });
    }

    /// <summary>
    /// Re-enrols the phone certificate. Voice and Video are stopped first and restarted afterwards
    /// if provisioned, whether or not the caller was using them. No client-state check is made
    /// here.
    /// </summary>
    public void EnrollCertificate(string authentication, bool videoEnabled)
    {
      // Note: to avoid all the destroying, recreating of function state that is possible, it is assumed that voice & video functions are
      // are always in use with the enroll certificate call.
      ServicesClientFunction voice = Voice;
      ServicesClientFunction video = Video;
      ThreadPool.QueueUserWorkItem(delegate
      {
        lock (client.thisLock)
        {          
          List<Error> errors = new List<Error>();
          // Both are stopped before enrolment, and their stop errors are flushed first. A fresh
          // list is then created, because ProcessErrors reads its list later on the dispatcher and
          // must not see the errors added by the restart.
          voice.Stop(errors);
          video.Stop(errors);
          UpdateInferred();
          ProcessErrors(errors);
          errors = new List<Error>();
          try
          {
            // If this throws, the restarts below are skipped, so Voice and Video stay stopped and
            // only the EnrollCertificateFailed error is reported.
            client.host.PhoneAdaptor.EnrollCertificate(authentication);

            if (voice.provisioned)
            {
              voice.Start(errors);
            }

            if (video.provisioned)
            {
              video.Start(errors);
            }
          }
          catch(Exception e)
          {
            // Symptom of a server <-> client protocol problem so don't expose as an exception.
            Dispatcher.RunWithAccess(() =>
            {
              errors.Add(new Error(ErrorType.EnrollCertificateFailed, e));
            });
          }
          UpdateInferred();
          ProcessErrors(errors);          
        }
      });
    }

    /// <summary>
    /// Stop performs no rollback. Every listed function is asked to stop, even if an earlier one
    /// reported errors.
    /// </summary>
    public void Stop(params ServicesClientFunction[] functions)
    {
      Stop(null, functions);
    }

    /// <summary>
    /// Stop uses the same two-stage state check as Start. If the client has stopped by the time the
    /// queued work runs, the work just logs and returns, and no callback is made.
    /// </summary>
    public void Stop(IServicesClientFunctionsLifecycleCallback callback, params ServicesClientFunction[] functions)
    {
      log.Info("Stop ServicesClientFunctions has been called with the following functions: " + PrintFunctions(functions));
      if (client.State != ServicesClientState.Started)
      {
        throw new ServicesClientNotStartedException("Attempting to stop the functions when the Services Client is not started. Its current state is [" + client.State.ToString() + "].");
      }

      ThreadPool.QueueUserWorkItem(delegate
      {
        lock (client.thisLock)
        {
          if (client.state != ServicesClientState.Started)
          {
            log.Warn("Attempting to stop the functions in a background thread when the Services Client is not started. Its current state is [" + client.state + "].");
            return;
          }
          
          List<Error> errors = new List<Error>();
          foreach (ServicesClientFunction function in functions)
          {
            function.Stop(errors);
          }
          UpdateInferred();
          // Errors are posted before the stopped callback is queued, so the callback may run
          // before or after they are added, depending on dispatcher ordering.
          ProcessErrors(errors);

          if (callback != null)
          {
            Dispatcher.RunWithAccess(() =>
            {
              try
              {
                callback.OnFunctionsStopped(functions);
              }
              catch (Exception e)
              {
                client.AddError(new Error(ErrorType.LifecycleCallbackFailure, e));
              }
            });
          }
        }
      });
    }

    /// <summary>
    /// Runs synchronously on the caller's thread, with no lock. Functions are destroyed before the
    /// wrappers they reference, and every function and wrapper is destroyed exactly once, even
    /// though wrappers are shared.
    /// </summary>
    internal void Destroy()
    {
      VoiceAuthentication.Destroy();
      Voice.Destroy();
      Video.Destroy();

      CommunicationHistory.Destroy();
      VoiceMail.Destroy();

      Config.Destroy();
      Contact.Destroy();

      PresenceAuthentication.Destroy();
      Presence.Destroy();
      InstantMessage.Destroy();
      WebConference.Destroy();

      ConfigAdaptorWrapper.Destroy();
      ContactAdaptorWrapper.Destroy();
      ConversationAdaptorWrapper.Destroy();
      DeviceAdaptorWrapper.Destroy();
      PhoneAdaptorWrapper.Destroy();
      CommunicationHistoryAdaptorWrapper.Destroy();
      AudioAdaptorWrapper.Destroy();
      VideoAdaptorWrapper.Destroy();
      VoicemailAdaptorWrapper.Destroy();
      PresenceAdaptorWrapper.Destroy();
      InstantMessageAdaptorWrapper.Destroy();
      WebConferenceAdaptorWrapper.Destroy();
    }

    #endregion Functions Lifecycle control

    #region Helper methods

    /// <summary>
    /// Adds errors to the client asynchronously, at Normal dispatcher priority and in list order,
    /// and stops at the first fatal CUCSF comms error. For example, for the list [A, fatal B, C], A
    /// and B are added and C is dropped.
    /// </summary>
    private void ProcessErrors(List<Error> errors)
    {
      this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (ThreadStart)delegate
      {
        foreach (Error error in errors)
        {
          client.AddError(error);
          if (error.IsFatalCucsfCommsError())
          {
            break;
          }
        }
      });
    }

    /// <summary>
    /// Recomputes each function's inferred state with dispatcher access, covering all eleven
    /// functions whatever subset was started or stopped, since they share wrappers.
    /// </summary>
    private void UpdateInferred()
    {
      Dispatcher.RunWithAccess(true, () =>
      {
        VoiceAuthentication.UpdateInferred();
        Voice.UpdateInferred();
        Video.UpdateInferred();

        CommunicationHistory.UpdateInferred();
        VoiceMail.UpdateInferred();

        Config.UpdateInferred();
        Contact.UpdateInferred();

        PresenceAuthentication.UpdateInferred();
        Presence.UpdateInferred();
        InstantMessage.UpdateInferred();
        WebConference.UpdateInferred();
      });
    }

    /// <summary>
    /// Every wrapper is refreshed before any function, so each function's update runs after all its
    /// wrappers have been updated. Unlike UpdateInferred, this runs on the caller's thread.
    /// </summary>
    internal void UpdateProvisioned()
    {
      ConfigAdaptorWrapper.UpdateProvisioned();
      ContactAdaptorWrapper.UpdateProvisioned();
      ConversationAdaptorWrapper.UpdateProvisioned();
      DeviceAdaptorWrapper.UpdateProvisioned();
      PhoneAdaptorWrapper.UpdateProvisioned();
      CommunicationHistoryAdaptorWrapper.UpdateProvisioned();
      AudioAdaptorWrapper.UpdateProvisioned();
      VideoAdaptorWrapper.UpdateProvisioned();
      VoicemailAdaptorWrapper.UpdateProvisioned();
      PresenceAdaptorWrapper.UpdateProvisioned();
      InstantMessageAdaptorWrapper.UpdateProvisioned();
      WebConferenceAdaptorWrapper.UpdateProvisioned();

      VoiceAuthentication.UpdateProvisioned();
      Voice.UpdateProvisioned();
      Video.UpdateProvisioned();
      CommunicationHistory.UpdateProvisioned();
      VoiceMail.UpdateProvisioned();
      Config.UpdateProvisioned();
      Contact.UpdateProvisioned();
      PresenceAuthentication.UpdateProvisioned();
      Presence.UpdateProvisioned();
      InstantMessage.UpdateProvisioned();
      WebConference.UpdateProvisioned();
    }

    /// <summary>
    /// Joins each function's ToString with a trailing space, for logging only. An empty array gives
    /// an empty string.
    /// </summary>
    private static String PrintFunctions(ServicesClientFunction[] functions)
    {
      StringBuilder sb = new StringBuilder();
      foreach (ServicesClientFunction function in functions)
      {
        sb.Append(function.ToString() + " ");
      }
      return sb.ToString();
    }
		#endregion Helper methods
	}
}
