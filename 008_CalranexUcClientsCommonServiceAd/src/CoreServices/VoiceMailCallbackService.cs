/*
 * Receives voicemail callbacks through a WCF service host and turns each one into an event-args
 * object queued on EventQueueManager. One shared instance is reached through Instance.
 * StartCallbackService replaces any running host with a new one opened by ServiceHelper, and
 * StopCallbackService closes it. Both keep the inherited isHostStarted flag in step with the
 * host's state. Each callback handler first runs the requester check, then compares the request's
 * clientId with the one held by ContextManager. It queues an event under a fixed string key with
 * the request's sequence number, and writes debug detail when that level is enabled. A callback
 * whose id does not match is logged at fatal level and queued nowhere.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ServiceModel;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Notifications;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VoiceMailService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;
using log4net;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices
{

    /// <summary>
    /// Implements the VoiceMailCallbackListener callback service
    /// </summary>
    [ServiceBehavior(
        Name = "VoiceMailCallbackListener",
        Namespace = "http://client.voicemail.v2.soap.uc.calranex.com")]
    public class VoiceMailCallbackService : CallbackService, VoiceMailCallbackListener
    {

        /// <summary>
        /// Singleton instance
        /// </summary>
        private static VoiceMailCallbackService instance;

        /// <summary>
        /// Private constructor.
        /// </summary>
        private VoiceMailCallbackService()
        {
            //Intentionally left blank.
        }        

        /// <summary>
        /// Public property to access the VoiceMailCallbackService as a singleton.
        /// </summary>
        public static VoiceMailCallbackService Instance
        {
            // Lazily builds the single instance, so the private constructor is reached only from
            // here.
            get
            {
                // The first access creates the object, and every later access returns that same
                // reference.
                if ( instance == null )
                {
                    instance = new VoiceMailCallbackService();
                }

                return instance;
            }
        }

        /// <summary>
        /// Starts the VoiceMailCallbackService.
        /// </summary>
        public override void StartCallbackService()
        {
            // Stopping first lets a second Start replace a host that is already open. When nothing
            // was started, isHostStarted is false and the call does nothing.
            StopCallbackService();
            try
            {
                // The host field is passed by ref, so ServiceHelper assigns callbackServiceHost
                // itself. The log line below reads the endpoint from that field.
                ServiceHelper.StartCallbackService( ref callbackServiceHost,
                                                    typeof( VoiceMailCallbackService ),
                                                    typeof( VoiceMailCallbackListener ) );

                // Only the first endpoint's address is logged. The flag is set after both the open
                // and the log succeed, so any exception leaves isHostStarted false.
                log.Info( "VoiceMail Callback Service Service running at endpoint: "
                          + callbackServiceHost.Description.Endpoints[0].Address );
                isHostStarted = true;
            }
            catch ( ArgumentNullException e )
            {
                // Each catch logs the message and stack trace, then rethrows so the caller still
                // sees the failure. Exception types not listed here propagate without this log
                // entry.
                log.Error( "ArgumentNullException occured opening VoiceMail Callback Service. [Message = " + e.Message
                            + "][StackTrace = " + e.StackTrace
                            + "]" );
                throw e;
            }
            catch ( InvalidOperationException e )
            {
                log.Error( "InvalidOperationException occured opening VoiceMail Callback Service. [Message = " + e.Message
                            + "][StackTrace = " + e.StackTrace
                            + "]" );
                throw e;
            }
            catch ( CommunicationObjectFaultedException e )
            {
                log.Error( "CommunicationObjectFaultedException occured opening VoiceMail Callback Service. [Message = " + e.Message
                            + "][StackTrace = " + e.StackTrace
                            + "]" );
                throw e;
            }
            catch ( TimeoutException e )
            {
                log.Error( "TimeoutException occured opening VoiceMail Callback Service. [Message = " + e.Message
                            + "][StackTrace = " + e.StackTrace
                            + "]" );
                throw e;
            }
        }


        /// <summary>
        /// Stops the VoiceMailCallbackService
        /// </summary>
        public override void StopCallbackService()
        {
            // Guarding on the flag makes Stop a no-op for a service that was never started or is
            // already stopped. This is what lets Start call it unconditionally.
            if ( isHostStarted )
            {
                log.Info( "Closing VoiceMail Service Callback Listener" );
                try
                {
                    // Close is the graceful shutdown. The two catches below handle the cases where
                    // it faults or runs out of time.
                    callbackServiceHost.Close();
                    log.Info( "VoiceMail Service Callback Listener Closed." );
                }
                catch ( CommunicationObjectFaultedException e )
                {
                    string errorMessage = "VoiceMail Callback Service could not be stopped - CommunicationObjectFaultedException. Aborting now.";
                    // After a failed Close the host is torn down with Abort before the error is
                    // logged and rethrown.
                    callbackServiceHost.Abort();
                    log.Error( errorMessage + "[StackTrace = " + e.StackTrace + "]" );
                    throw e;
                }
                catch ( TimeoutException e )
                {
                    string errorMessage = "VoiceMail Callback Service could not be stopped - TimeoutException. Aborting now.";
                    callbackServiceHost.Abort();
                    log.Error( errorMessage + "[StackTrace = " + e.StackTrace + ")" );
                    throw e;
                }
                finally
                {
                    // Clearing the flag in finally means a later Stop or Start does not try to
                    // close this host again, whether Close succeeded or Abort ran.
                    isHostStarted = false;
                }
            }
        }

        /// <summary>
        /// Queues the error carried by the callback as a VOICEMAIL_ERROR event for this client.
        /// </summary>
        public void onError( onError request )
        {
            // Callbacks that fail the inherited requester check are dropped without logging or
            // queuing.
            if ( !IsValidRequester( OperationContext.Current ) )
            {
                return;
            }

            // Only callbacks addressed to the client id stored in ContextManager are turned into
            // events. The comparison uses the == operator on the two ids.
            if ( ContextManager.Instance.ClientId == request.clientId )
            {
                ErrorEventArgs errorEvent = new ErrorEventArgs( request.Error );
                // The request's sequenceNumber goes to the queue together with the string key.
                // Consumers of the queue tell event kinds apart by that key.
                EventQueueManager.AddItem( request.sequenceNumber, "VOICEMAIL_ERROR", errorEvent );
                // The check keeps the debug string from being built when debug logging is off.
                if ( log.IsDebugEnabled )
                {
                    log.Debug( "VoiceMailCallbackService.onError: " + errorEvent.ErrorCode );
                }
            }
            else
            {
                // The expected id is passed through PrintSecuredClientId before printing, while
                // the received id is printed as it arrived.
                log.Fatal( "Incorrect ID received for callback VoiceMailCallbackService.onError. [Expected = " + PrintoutHelper.PrintSecuredClientId( ContextManager.Instance.ClientId )
                                                                                            + "][Actual = " + request.clientId
                                                                                            + "]" );
            }
        }

        /// <summary>
        /// Wraps the updated capability array in VoiceMailCapabilitiesUpdatedEventArgs and queues
        /// it under VOICEMAIL_CAPABILITIES_UPDATED.
        /// </summary>
        public void onCapabilitiesUpdated( onCapabilitiesUpdated request )
        {
            if ( !IsValidRequester( OperationContext.Current ) )
            {
                return;
            }

            if ( ContextManager.Instance.ClientId == request.clientId )
            {
                VoiceMailCapabilitiesUpdatedEventArgs capabilitiesUpdated = new VoiceMailCapabilitiesUpdatedEventArgs( request.capabilities );
                EventQueueManager.AddItem( request.sequenceNumber, "VOICEMAIL_CAPABILITIES_UPDATED", capabilitiesUpdated );
                if ( log.IsDebugEnabled )
                {
                    // Builds a comma-separated list for the log. With two capabilities the loop
                    // yields "X,Y," and the trim below turns it into "X,Y".
                    StringBuilder capabilitiesList = new StringBuilder();
                    foreach ( VoiceMailCapability vmCapability in request.capabilities )
                    {
                        capabilitiesList.Append( vmCapability.ToString() + "," );
                    }
                    // An empty array leaves the builder at length 0. Skipping Remove there avoids
                    // calling it with a start index of -1.
                    if ( capabilitiesList.Length > 0 )
                    {
                        capabilitiesList.Remove( capabilitiesList.Length - 1, 1 );
                    }
                    log.Debug( "VoiceMailCallbackService.onCapabilitiesUpdated. [Capabilities = (" + capabilitiesList.ToString() + ")]" );
                }
            }
            else
            {
                log.Fatal( "Incorrect ID received for callback VoiceMailCallbackService.onCapabilitiesUpdated. [Expected = " + PrintoutHelper.PrintSecuredClientId( ContextManager.Instance.ClientId )
                                                                                            + "][Actual = " + request.clientId
                                                                                            + "]" );
            }
        }

        /// <summary>
        /// Queues the player event, its session and the player capabilities as one
        /// VOICEMAIL_MESSAGE_PLAYER_EVENT item.
        /// </summary>
        public void onMessagePlayerEvent( onMessagePlayerEvent request )
        {
            if ( !IsValidRequester( OperationContext.Current ) )
            {
                return;
            }

            if ( ContextManager.Instance.ClientId == request.clientId )
            {
                // The @ prefix lets the request's field named event be used, since event is a C#
                // keyword.
                VoiceMailMessagePlayerEventArgs playerEvent = new VoiceMailMessagePlayerEventArgs( request.@event, request.session, request.capabilities );
                EventQueueManager.AddItem( request.sequenceNumber, "VOICEMAIL_MESSAGE_PLAYER_EVENT", playerEvent );
                if ( log.IsDebugEnabled )
                {
                    StringBuilder capabilitiesList = new StringBuilder();
                    VoiceMailCapability capability;
                    foreach ( MessagePlayerCapability playerCapability in request.capabilities )
                    {
                        // Each player capability is cast to VoiceMailCapability only to format it
                        // for the log. The queued event keeps the original MessagePlayerCapability
                        // array.
                        capability = (VoiceMailCapability)playerCapability;
                        capabilitiesList.Append( capability.ToString() + "," );
                    }
                    if ( capabilitiesList.Length > 0 )
                    {
                        capabilitiesList.Remove( capabilitiesList.Length - 1, 1 );
                    }
                    // request.session is dereferenced here only when debug logging is enabled, not
                    // on the queuing path.
                    log.Debug( "VoiceMailCallbackService.onCapabilitiesUpdated. [SessionID = " + request.session.sessionId
                                                                                + "/Capabilities = (" + capabilitiesList.ToString() + ")]" );
                }
            }
            else
            {
                log.Fatal( "Incorrect ID received for callback VoiceMailCallbackService.onCapabilitiesUpdated. [Expected = " + PrintoutHelper.PrintSecuredClientId( ContextManager.Instance.ClientId )
                                                                                            + "][Actual = " + request.clientId
                                                                                            + "]" );
            }
        }

        /// <summary>
        /// Queues the message counters and capabilities together as a VOICEMAIL_SNAP_SHOT event.
        /// </summary>
        public void onVoiceMailSnapshot( onVoiceMailSnapshot request )
        {
            if ( !IsValidRequester( OperationContext.Current ) )
            {
                return;
            }

            if ( ContextManager.Instance.ClientId == request.clientId )
            {
                VoiceMailSnapshotEventArgs voiceMailSnapshot = new VoiceMailSnapshotEventArgs( request.messageCounts, request.capabilities );
                EventQueueManager.AddItem( request.sequenceNumber, "VOICEMAIL_SNAP_SHOT", voiceMailSnapshot );
                if ( log.IsDebugEnabled )
                {
                    StringBuilder messageCountsValues = new StringBuilder();
                    // The four counters are joined with ";" and the last one gets no separator, so
                    // this builder needs no trimming, unlike the capability list below.
                    messageCountsValues.Append( "voicemailTotal-" + request.messageCounts.voiceMailTotal + ";" );
                    messageCountsValues.Append( "unreadVoiceMailCount-" + request.messageCounts.unreadVoiceMailCount + ";" );
                    messageCountsValues.Append( "deletedUnreadVoiceMailCount-" + request.messageCounts.deletedUnreadVoiceMailCount + ";" );
                    messageCountsValues.Append( "deletedVoiceMailCount-" + request.messageCounts.deletedVoiceMailCount );

                    StringBuilder capabilitiesList = new StringBuilder();
                    // Same comma-list-and-trim pattern as in onCapabilitiesUpdated. An empty
                    // capability array logs as "()".
                    foreach ( VoiceMailCapability color in request.capabilities )
                    {
                        capabilitiesList.Append( color.ToString() + "," );
                    }
                    if ( capabilitiesList.Length > 0 )
                    {
                        capabilitiesList.Remove( capabilitiesList.Length - 1, 1 );
                    }
                    log.Debug( "VoiceMailCallbackService.onVoiceMailSnapshot. [MessageCounts = (" + messageCountsValues.ToString()
                                                                                    + ")/Capabilities = (" + capabilitiesList.ToString() + ")]" );
                }
            }
            else
            {
                log.Fatal( "Incorrect ID received for callback VoiceMailCallbackService.onVoiceMailSnapshot. [Expected = " + PrintoutHelper.PrintSecuredClientId( ContextManager.Instance.ClientId )
                                                                                            + "][Actual = " + request.clientId
                                                                                            + "]" );
            }
        }

        /// <summary>
        /// Queues the player session id and its new volume under
        /// VOICEMAIL_MESSAGE_PLAYER_VOLUME_UPDATED.
        /// </summary>
        public void onMessagePlayerVolumeUpdated( onMessagePlayerVolumeUpdated request )
        {
            if ( !IsValidRequester( OperationContext.Current ) )
            {
                return;
            }

            if ( ContextManager.Instance.ClientId == request.clientId )
            {
                // Both values are passed straight from the request into the event args without any
                // range check here.
                VoiceMailMessagePlayerVolumeUpdatedEventArgs messagePlayerVolumeUpdate = new VoiceMailMessagePlayerVolumeUpdatedEventArgs( request.sessionId, request.volume );
                EventQueueManager.AddItem( request.sequenceNumber, "VOICEMAIL_MESSAGE_PLAYER_VOLUME_UPDATED", messagePlayerVolumeUpdate );
                if ( log.IsDebugEnabled )
                {
                    log.Debug( "VoiceMailCallbackService.onMessagePlayerVolumeUpdated. [SessionId = " + request.sessionId
                                                                            + "/Volume = " + request.volume
                                                                            + "]" );
                }
            }
            else
            {
                // As in the other handlers, a mismatched client id ends the call after this fatal
                // entry, and nothing is queued.
                log.Fatal( "Incorrect ID received for callback VoiceMailCallbackService.onMessagePlayerVolumeUpdated. [Expected = " + PrintoutHelper.PrintSecuredClientId( ContextManager.Instance.ClientId )
                                                                                            + "][Actual = " + request.clientId
                                                                                            + "]" );
            }
        }
    }
}
