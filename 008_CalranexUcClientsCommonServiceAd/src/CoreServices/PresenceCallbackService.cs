/*
 * Hosts a WCF endpoint that receives presence callbacks from the server and turns each one into an
 * event queued for the client application. One lazily created instance is started through
 * StartCallbackService, which first stops any running host and then has ServiceHelper build and
 * open a new one; StopCallbackService closes that host and falls back to Abort when closing faults
 * or times out. The host field, the started flag, the logger and IsValidRequester are inherited
 * from CallbackService. Each callback operation first checks the caller against the current
 * OperationContext, then compares the request's client ID with the one held by ContextManager. On
 * a match it wraps the payload in event args and adds them to EventQueueManager under a fixed key
 * with the request's sequence number; on a mismatch it only logs a fatal entry.
 */
using System;

using System.ServiceModel;
using System.Text;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Notifications;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;
using System.ServiceModel;


namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices
{
    /// <summary>
    /// Name and Namespace fix the service name and XML namespace that WCF publishes in the service
    /// description, independent of the C# class name, so changing either changes the contract
    /// description that callers bind to.
    /// </summary>
    [ServiceBehavior(Name = "PresenceCallbackListener", Namespace = "http://client.presence.v2.soap.uc.calranex.com")]
    public class PresenceCallbackService : CallbackService, PresenceCallbackListener
    {
        /// <summary>
        /// Shared instance.
        /// </summary>
        private static PresenceCallbackService instance;

        /// <summary>
        /// Use the shared instance.
        /// </summary>
        private PresenceCallbackService()
        {
        }

        /// <summary>
        /// Get the shared PresenceCallbackService instance.
        /// </summary>
        public static PresenceCallbackService Instance
        {
            get
            {
                // The instance is created on first access, and every later access returns that
                // same object, so the inherited host and started flag exist only once for presence
                // callbacks.
                if (instance == null)
                {
                    instance = new PresenceCallbackService();
                }

                return instance;
            }
        }

        /// <summary>
        /// Creates the input parameters that are needed to start the service and
        /// starts the service.
        /// </summary>
        public override void StartCallbackService()
        {
            // Stop the service in case it's already running.
            StopCallbackService();

            // Only the four exception types below are caught and logged; any other exception from
            // the helper or the log line propagates unlogged and leaves isHostStarted false.
            try
            {
                // The host field is passed by ref so the helper can replace it with the newly
                // built host; the concrete service type and the PresenceCallbackListener contract
                // type are what it uses to build that host.
                ServiceHelper.StartCallbackService(
                    ref callbackServiceHost,
                    this.GetType(),
                    typeof(PresenceCallbackListener));

                // Reads the address of the first configured endpoint purely for logging, so this
                // line requires the helper to have added at least one endpoint to the host
                // description.
                log.Info("Presence Callback Service Service running at endpoint: " + callbackServiceHost.Description.Endpoints[0].Address);
                // The flag is set only after the host has opened and been logged. If anything
                // earlier throws, it stays false, and a later StopCallbackService will not try to
                // close a host that never opened.
                isHostStarted = true;
            }
            catch (ArgumentNullException e)
            {
                // Each catch logs the message and stack trace and then rethrows the same exception
                // object, so the caller of StartCallbackService still sees the failure after it
                // has been recorded here.
                log.Error("ArgumentNullException occured opening Presence Callback Service. [Message = " + e.Message + "][StackTrace = " + e.StackTrace + "]");
                throw e;
            }
            catch (InvalidOperationException e)
            {
                log.Error("InvalidOperationException occured opening Presence Callback Service. [Message = " + e.Message + "][StackTrace = " + e.StackTrace + "]");
                throw e;
            }
            catch (CommunicationObjectFaultedException e)
            {
                log.Error("CommunicationObjectFaultedException occured opening Presence Callback Service. [Message = " + e.Message + "][StackTrace = " + e.StackTrace + "]");
                throw e;
            }
            catch (TimeoutException e)
            {
                log.Error("TimeoutException occured opening Presence Callback Service. [Message = " + e.Message + "][StackTrace = " + e.StackTrace + "]");
                throw e;
            }
        }

        /// <summary>
        /// Stops the service.
        /// </summary>
        public override void StopCallbackService()
        {
            // When the flag is false this method does nothing. That is what makes the
            // unconditional call at the top of StartCallbackService harmless on the very first
            // start.
            if (isHostStarted)
            {
                log.Info("Closing Presence Service Callback Listener");

                try
                {
                    // Close shuts the host down gracefully. A faulted host or one that exceeds its
                    // close timeout throws instead, and the handlers below deal with that case.
                    callbackServiceHost.Close();
                    log.Info("Presence Service Callback Listener Closed.");
                }
                catch (CommunicationObjectFaultedException e)
                {
                    string errormsg = "Presence Callback Service could not be stopped - CommunicationObjectFaultedException. Aborting now.";
                    // Abort tears the host down immediately without waiting for in-flight calls.
                    // Because it runs before the rethrow, the host is released even though the
                    // caller receives the exception.
                    callbackServiceHost.Abort();
                    log.Error(errormsg + "[StackTrace = " + e.StackTrace + "]");
                    throw e;
                }
                catch (TimeoutException e)
                {
                    string errormsg = "Presence Callback Service could not be stopped - TimeoutException. Aborting now.";
                    callbackServiceHost.Abort();
                    log.Error(errormsg + "[StackTrace = " + e.StackTrace + ")");
                    throw e;
                }
                finally
                {
                    // The finally block clears the flag whether Close succeeded or threw, so a
                    // following start does not try to close the same host again.
                    isHostStarted = false;
                }
            }
        }

        /// <summary>
        /// This method is called to notify the application that an error has been detected.
        /// </summary>
        /// <param name="request">Request containing error.</param>
        public void onError(onError request)
        {
            // IsValidRequester inspects the operation context of the current incoming call. A
            // rejected call returns here silently, with nothing queued and nothing logged by this
            // method, and the same gate opens every callback below.
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }
            // Only callbacks addressed to this client's ID are queued. A request carrying any
            // other ID, including null, reaches the fatal log branch instead of raising an event.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // Raise event.
                ErrorEventArgs eventArg = new ErrorEventArgs(request.Error);
                // The request's sequence number and a fixed key string go to the queue together
                // with the event args. The key strings differ per callback and are passed
                // verbatim, so editing one changes what the queue receives for that callback.
                EventQueueManager.AddItem(request.sequenceNumber, "PRESENCE_ERROR", eventArg);
                
                if (log.IsDebugEnabled) log.Debug("PresenceCallbackService.onError: " + eventArg.ErrorCode);
            }
            else
            {
                // The expected ID is masked through PrintSecuredClientId, while the received ID is
                // written to the log exactly as it arrived.
                log.Fatal("Incorrect ID received for callback PresenceCallbackService.onError. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Called to notify the client application when the presence capabilities are updated.
        /// </summary>
        /// <param name="request">Contains the presence capabilities.</param>
        public void onCapabilitiesUpdated(onCapabilitiesUpdated request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // Raise event.
                PresenceCapabilitiesUpdatedEventArgs eventArg = new PresenceCapabilitiesUpdatedEventArgs(request.capabilities);
                EventQueueManager.AddItem(request.sequenceNumber, "PRESENCE_CAPABILITIES_UPDATED", eventArg);

                if (log.IsDebugEnabled)
                {
                    StringBuilder capabilities = new StringBuilder();
                    // Builds a comma-separated list by adding a separator before an element only
                    // once the builder already holds text. For example, capabilities A, B and C
                    // produce "A,B,C".
                    foreach (PresenceCapability capability in request.capabilities)
                    {
                        if (capabilities.Length != 0)
                        {
                            capabilities.Append(",");
                        }

                        capabilities.Append(capability.ToString());
                    }

                    log.Debug("PresenceCallbackService.onCapabilitiesUpdated. [Capabilities = (" + capabilities.ToString() + ")]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback PresenceCallbackService.onCapabilitiesUpdated. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Called to notify the client application with the Presence snapshot.
        /// </summary>
        /// <param name="request">PresenceSnapshot.</param>
        public void onPresenceSnapshot(onPresenceSnapshot request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // Raise event.
                PresenceSnapshotEventArgs eventArg = new PresenceSnapshotEventArgs(request.capabilities, request.customPresenceStates, request.privacyList, request.companyAllowed,
                                                                                  request.allOthersAllowed, request.calendarIntegration, request.PhonePresenceOption, request.outOfOfficeStatus);
                // One snapshot event carries all eight fields of the request (capabilities, custom
                // states, privacy list, the two allowed flags, calendar integration, phone option
                // and out-of-office status), so a consumer receives the full presence state in a
                // single item.
                EventQueueManager.AddItem(request.sequenceNumber, "PRESENCE_SNAOP_SHOT", eventArg);

                if (log.IsDebugEnabled)
                {
                    StringBuilder capabilities = new StringBuilder();
                    foreach (PresenceCapability capability in request.capabilities)
                    {
                        if (capabilities.Length != 0)
                        {
                            capabilities.Append(",");
                        }

                        capabilities.Append(capability.ToString());
                    }

                    // The same separator rule as the capability list applies here, and each custom
                    // state is rendered as its message, a dash, then its state.
                    StringBuilder customPresenceStates = new StringBuilder();
                    foreach (CustomPresenceState state in request.customPresenceStates)
                    {
                        if (customPresenceStates.Length != 0)
                        {
                            customPresenceStates.Append(",");
                        }

                        customPresenceStates.Append(state.message + "-" + state.state);
                    }

                    // Each privacy entry is rendered as value, type and allowed flag joined by
                    // dashes. For example, an entry with value x, type T and allowed true becomes
                    // "x-T-True", and entries are separated by commas.
                    StringBuilder privacyList = new StringBuilder();
                    foreach (PrivacyEntry privacyEntry in request.privacyList)
                    {
                        if (privacyList.Length != 0)
                        {
                            privacyList.Append(",");
                        }

                        privacyList.Append(privacyEntry.value + "-" + privacyEntry.privacyEntryType + "-" + privacyEntry.allowed);
                    }

                    // The whole snapshot is written as one debug line, with the three lists in
                    // parentheses and the remaining fields appended as name = value pairs
                    // separated by slashes.
                    log.Debug("PresenceCallbackService.onPresenceSnapshot. [Capabilities = (" + capabilities.ToString() + ")/CustomPresenceStates = (" + customPresenceStates.ToString() + ")/PrivacyList = (" + privacyList.ToString() + ")/CompanyAllowed = " + request.companyAllowed + "/AllOthersAllowed = " + request.allOthersAllowed + "/CalendarIntegration = " + request.calendarIntegration + "/PhonePresenceOption = " + request.PhonePresenceOption + "/OutOfOfficeStatus = " + request.outOfOfficeStatus + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback PresenceCallbackService.onPresenceSnapshot. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Called to notify the client application that the custom presence states are updated.
        /// </summary>
        /// <param name="request">Contains the updated custom presence states.</param>
        public void onCustomPresenceStatesUpdated(onCustomPresenceStatesUpdated request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // Raise event.
                CustomPresenceStatesUpdatedEventArgs eventArg = new CustomPresenceStatesUpdatedEventArgs(request.customPresenceStates);
                // The custom presence states are handed to the event args as received; the debug
                // loop below only reads them to build the log text.
                EventQueueManager.AddItem(request.sequenceNumber, "PRESENCE_CUSTOM_PRESENCE_STATE_UPDATED",
                                          eventArg);

                if (log.IsDebugEnabled)
                {
                    StringBuilder customPresenceStates = new StringBuilder();
                    foreach (CustomPresenceState state in request.customPresenceStates)
                    {
                        if (customPresenceStates.Length != 0)
                        {
                            customPresenceStates.Append(",");
                        }

                        customPresenceStates.Append(state.message + "-" + state.state);
                    }

                    log.Debug("PresenceCallbackService.onCustomPresenceStatesUpdated. [CustomPresenceStates = (" + customPresenceStates.ToString() + ")]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback PresenceCallbackService.onCustomPresenceStatesUpdated. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Called to notify the client application when new derived presence is available.
        /// </summary>
        /// <param name="request">Contains the derived presence details.</param>
        public void onDerivedPresenceUpdated(onDerivedPresenceUpdated request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // Raise event.
                DerivedPresenceUpdatedEventArgs eventArg = new DerivedPresenceUpdatedEventArgs(request.presenceDetails);
                // The event is queued even when presenceDetails is null. The null check below only
                // guards the debug output, so consumers of this event may receive null details.
                EventQueueManager.AddItem(request.sequenceNumber, "PRESENCE_DIRIVED_PRESENCE_UPDATED", eventArg);

                if (log.IsDebugEnabled)
                {
                    // With details present, the debug line lists the in-meeting flag, message,
                    // on-the-phone flag and presence state; without details it logs a fixed note
                    // instead.
                    if (request.presenceDetails == null)
                    {
                        log.Debug("PresenceCallbackService.onCustomPresenceStatesUpdated. PresenceDetails are null.");
                    }
                    else
                    {
                        log.Debug("PresenceCallbackService.onCustomPresenceStatesUpdated. [InMeeting = " + request.presenceDetails.inMeeting + "/Message = " + request.presenceDetails.message + "/OnThePhone = " + request.presenceDetails.onThePhone + "/PresenceState = " + request.presenceDetails.presenceState + "]");
                    }
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback PresenceCallbackService.onCustomPresenceStatesUpdated. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Called to notify the client application when the privacy list is updated.
        /// </summary>
        /// <param name="request">Contains the privacy list with the specified contacts, the user subscription status to all of the user’s
        /// contacts, and the user subscription policy to non-contacts.</param>
        public void onPrivacyListUpdated(onPrivacyListUpdated request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // Raise event.
                PresencePrivacyListUpdatedEventArgs eventArg = new PresencePrivacyListUpdatedEventArgs(request.PrivacyList, request.companyAllowed, request.allOthersAllowed);
                // The privacy list, company flag and all-others flag travel together in one event,
                // matching the three parts of the update request.
                EventQueueManager.AddItem(request.sequenceNumber, "PRESENCE_PRIVACY_LIST_UPDATED", eventArg);

                // Unlike the other callbacks, this list string is built before the debug check, so
                // it runs on every accepted privacy update. A null list leaves the builder empty
                // and the log shows "()".
                StringBuilder privacyList = new StringBuilder();
                if (request.PrivacyList != null)
                {
                    for (int i = 0; i < request.PrivacyList.Length; i++)
                    {
                        // Here the comma is chosen by index rather than by builder length. A list
                        // of three entries gets separators before entries 1 and 2, giving
                        // "e0,e1,e2".
                        if (i != 0)
                        {
                            privacyList.Append(",");
                        }

                        privacyList.Append(request.PrivacyList[i].value + "-" +
                            request.PrivacyList[i].privacyEntryType + "-" +
                            request.PrivacyList[i].allowed);
                    }
                }

                if (log.IsDebugEnabled)
                {
                    log.Debug(
                          "PresenceCallbackService.onPrivacyListUpdated. [PrivacyList (" +
                          "= " + privacyList.ToString() + ")" +
                          "/IsCompanyAllowed = " + request.companyAllowed + ")" +
                          "/IsAllOthersAllowed = " + request.allOthersAllowed + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback PresenceCallbackService.onPrivacyListUpdated. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Called to notify the client application when subscription is requested by other user.
        /// </summary>
        /// <param name="request">Contains Contact ID</param>
        public void onSubscriptionRequest(onSubscriptionRequest request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // Raise event.
                PresenceSubscriptionRequestEventArgs eventArg = new PresenceSubscriptionRequestEventArgs(request.contactId);
                // The event args carry only the contact ID of the user who asked to subscribe;
                // nothing else from the request is forwarded.
                EventQueueManager.AddItem(request.sequenceNumber,
                                                     "PRESENCE_SUBSCRIPTION_REQUEST",
                                                     eventArg);

                if (log.IsDebugEnabled)
                {
                    log.Debug("PresenceCallbackService.onSubscriptionRequest. [ContactId" + request.contactId + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback PresenceCallbackService.onSubscriptionRequest. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }
        
        /// <summary>
        /// Called to notify the client when calendar integration is updated.
        /// </summary>
        /// <param name="request">Contains the updated calendar integration flag</param>
        public void onCalendarIntegrationUpdated(onCalendarIntegrationUpdated request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // Raise event.
                CalendarIntegrationUpdatedEventArgs eventArg = new CalendarIntegrationUpdatedEventArgs(request.calendarIntegration);
                // The calendar integration flag is forwarded unchanged. As in every handler, the
                // sequence number is the one sent by the server, not one generated here.
                EventQueueManager.AddItem(request.sequenceNumber, "PRESENCE_CALENDAR_INTEGRATION_UPDATED_REQUEST", eventArg);

                if (log.IsDebugEnabled)
                {
                    log.Debug("PresenceCallbackService.onCalendarIntegrationUpdated. [CalendarIntegration: " + request.calendarIntegration + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback PresenceCallbackService.onCalendarIntegrationUpdated. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Called to notify the client when phone status integration option is updated.
        /// </summary>
        /// <param name="request">Contains the updated phone status integration option.</param>
        public void onPhonePresenceOptionUpdated(onPhonePresenceOptionUpdated request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // Raise event.
                PhonePresenceOptionUpdatedEventArgs eventArg = new PhonePresenceOptionUpdatedEventArgs(request.phonePresenceOption);
                // The phone presence option from the request is forwarded unchanged in its event
                // args and echoed in the debug line.
                EventQueueManager.AddItem(request.sequenceNumber, "PRESENCE_PHONE_STATUS_INTEGRATION_UPDATED_REQUEST", eventArg);

                if (log.IsDebugEnabled)
                {
                    log.Debug("PresenceCallbackService.onPhonePresenceOptionUpdated. [PhonePresenceOption: " + request.phonePresenceOption + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback PresenceCallbackService.onPhonePresenceOptionUpdated. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Called to notify the client when "Out-of-office" status is updated.
        /// </summary>
        /// <param name="request">Contains the updated calendar Out-of-office status.</param>
        public void onOutOfOfficeUpdated(onOutOfOfficeUpdated request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // Raise event.
                PresenceOnOutOfOfficeUpdatedEventArgs eventArg = new PresenceOnOutOfOfficeUpdatedEventArgs(request.status);
                // The out-of-office status is taken from request.status and forwarded unchanged
                // under its own queue key.
                EventQueueManager.AddItem(request.sequenceNumber, "PRESENCE_OUT_OF_OFFICE_UPDATED_REQUEST", eventArg);

                if (log.IsDebugEnabled)
                {
                    log.Debug("PresenceCallbackService.onOutOfOfficeUpdated. [Status: " + request.status + "]");
                }
            }
            else
            {
                log.Fatal("Incorrect ID received for callback PresenceCallbackService.onOutOfOfficeUpdated. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }

        /// <summary>
        /// Called to notify the client when another client has logged in.
        /// </summary>
        /// <param name="request">Contains the client ID.</param>
        public void onOtherClientLoginDetected(onOtherClientLoginDetected request)
        {
            if (!IsValidRequester(OperationContext.Current))
            {
                return;
            }
            // The queued event carries request.clientId. Because of this check, that value always
            // equals the client's own ID from ContextManager whenever the event is raised.
            if (ContextManager.Instance.ClientId == request.clientId)
            {
                // Raise event.
                PresenceOnOtherClientLoginDetectedEventArgs eventArg = new PresenceOnOtherClientLoginDetectedEventArgs(request.clientId);
                EventQueueManager.AddItem(request.sequenceNumber, "PRESENCE_OTHER_CLIENT_LOGIN_DETECTED", eventArg);

                if (log.IsDebugEnabled)
                {
                    log.Debug("PresenceCallbackService.onOtherClientLoginDetected. [Client ID: " + request.clientId + "]");
                }
            }
            else
            {
                // A login notice carrying a different client ID is logged as fatal and dropped,
                // just like every other mismatched callback in this class.
                log.Fatal("Incorrect ID received for callback PresenceCallbackService.onOtherClientLoginDetected. [Expected = " + PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + request.clientId + "]");
            }
        }
    }
}
