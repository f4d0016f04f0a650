/*
 * Holds the do-not-disturb state for WPF binding and sends changes made by the UI to the phone
 * adaptor. When State is set while client.LocalUpdate is true, OnStateChanged calls
 * PhoneAdaptor.SetDoNotDisturb away from the UI thread. If that succeeds, it marks Initiator as
 * locally initiated. If it fails, it records an error and puts the old State back inside
 * client.RunNonLocalUpdate. Update applies adaptor values inside the same RunNonLocalUpdate
 * wrapper. A second constructor builds a snapshot with no client, where State is set directly. The
 * Convert overloads map adaptor enums to local ones and throw ArgumentException on any value they
 * do not map.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using AdaptorExceptions = Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;
using CallbackListenerDNDNs = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    public class DoNotDisturb : DependencyObject
    {
        #region Public properties

        #region State

        /// <summary>
        /// Defaults to Unknown. OnStateCoerced runs before OnStateChanged, so setting Unknown
        /// locally throws before anything is sent to the adaptor.
        /// </summary>
        public static readonly DependencyProperty StateProperty = DependencyProperty.Register(
            "State", typeof(DoNotDisturbState), typeof(DoNotDisturb),
            new UIPropertyMetadata(DoNotDisturbState.Unknown, OnStateChanged, OnStateCoerced));

        public DoNotDisturbState State
        {
            get { return (DoNotDisturbState) GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        #endregion

        #region Initiator

        /// <summary>
        /// Read-only to outside code. Only Update and a successful local change assign it.
        /// </summary>
        private static readonly DependencyPropertyKey InitiatorPropertyKey =
            DependencyProperty.RegisterReadOnly("Initiator", typeof(DoNotDisturbInitiator),
            typeof(DoNotDisturb), new UIPropertyMetadata(DoNotDisturbInitiator.LocallyInitiated));

        public static readonly DependencyProperty InitiatorProperty = InitiatorPropertyKey.DependencyProperty;

        public DoNotDisturbInitiator Initiator
        {
            get { return (DoNotDisturbInitiator)GetValue(InitiatorProperty); }
            private set { SetValue(InitiatorPropertyKey, value); }
        }

        #endregion
        #endregion
        #region Internal constructors

        /// <summary>
        /// With a non-null client, Update goes through RunNonLocalUpdate, and local sets of State
        /// can reach the adaptor.
        /// </summary>
        internal DoNotDisturb(ServicesClient client)
        {
            this.client = client;
        }

        /// <summary>
        /// client stays null here, so Update sets State directly and nothing is sent to the
        /// adaptor.
        /// </summary>
        internal DoNotDisturb(CallbackListenerDNDNs.DoNotDisturbFeatureInformation
                              adaptorDoNotDisturb)
        {
            // This constructor should only be used to create a snapshot that will not change.
            // If State could change we would hide the adaptor's events.
            Update(adaptorDoNotDisturb);
        }

        #endregion
        #region Internal methods

        internal void Update(CallbackListenerDNDNs.DoNotDisturbFeatureInformation adaptorDoNotDisturb)
        {
            if (client == null)
            {
                State = Convert(adaptorDoNotDisturb.state);
            }
            else
            {
                client.RunNonLocalUpdate(delegate
                {
                    State = Convert(adaptorDoNotDisturb.state);
                });
            }
            // Initiator is assigned outside the RunNonLocalUpdate delegate, after State has been
            // handed to it.
            Initiator = Convert(adaptorDoNotDisturb.initiator);
        }

        #endregion
        #region Private methods

        /// <summary>
        /// Lets every value through except Unknown during a local update. Snapshots (client null)
        /// and non-local updates may still set Unknown.
        /// </summary>
        private static object OnStateCoerced(DependencyObject obj, object value)
        {
            DoNotDisturb doNotDisturb = obj as DoNotDisturb;
            DoNotDisturbState doNotDisturbState = (DoNotDisturbState)value;

            // We should never set unknown from the UI, only the adaptor can do this
            if (doNotDisturb.client != null && doNotDisturb.client.LocalUpdate &&
                doNotDisturbState == DoNotDisturbState.Unknown)
            {
                throw new InvalidOperationException(
                    "Cannot set do not disturb to unknown locally");
            }

            return value;
        }

        private static void OnStateChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            DoNotDisturb doNotDisturb = obj as DoNotDisturb;
            // Only local changes go to the adaptor. Snapshot objects and values applied through
            // RunNonLocalUpdate stop here.
            if (doNotDisturb.client != null && doNotDisturb.client.LocalUpdate)
            {
                // Both values are captured here, before leaving the UI thread, so the catch block
                // can restore the previous state.
                DoNotDisturbState doNotDisturbState = (DoNotDisturbState) args.NewValue;
                DoNotDisturbState oldDoNotDisturbState = (DoNotDisturbState)args.OldValue;

                Dispatcher.CurrentDispatcher.RunWithoutAccess(delegate
                {
                    // Let's be model citizens and not block the UI thread so do this off 
                    // the UI thread
                    try
                    {
                        // Any state other than Enabled sends false. Unknown cannot reach this
                        // point locally because coercion rejects it.
                        if (doNotDisturbState == DoNotDisturbState.Enabled)
                        {
                            doNotDisturb.client.host.PhoneAdaptor.SetDoNotDisturb(true);
                        }
                        else
                        {
                            doNotDisturb.client.host.PhoneAdaptor.SetDoNotDisturb(false);
                        }

                        // Initiator is set back on the object's dispatcher, and only after
                        // SetDoNotDisturb returned without throwing.
                        doNotDisturb.Dispatcher.RunWithAccess(delegate
                        {
                            doNotDisturb.Initiator = DoNotDisturbInitiator.LocallyInitiated;
                        });
                    }
                    catch (AdaptorExceptions.AdaptorException ae)
                    {
                        // Need to catch adaptor exceptions here so don't generate unobserved task
                        // exceptions
                        doNotDisturb.Dispatcher.RunWithAccess(delegate
                            {
                              // A message containing the DND_NOT_IMPLEMENTED_ERROR text gives a
                              // DoNotDisturbNotImplemented error and sets the capability flag. Any
                              // other adaptor failure gives DoNotDisturbFailed.
                              if (ae.ToString().Contains(DND_NOT_IMPLEMENTED_ERROR))
                                {
                                    doNotDisturb.client.AddError(new Error(ErrorType.DoNotDisturbNotImplemented, ae));                                    
                                    doNotDisturb.client.ConversationManager.Capabilities.SetDoNotDisturbNotImplemented(true);
                                }
                                else
                                {
                                    doNotDisturb.client.AddError(new Error(ErrorType.DoNotDisturbFailed, ae));
                                }
                                // Restores the old value inside RunNonLocalUpdate. For example, if
                                // the user sets Enabled and the adaptor fails, State goes back to
                                // Disabled.
                                doNotDisturb.client.RunNonLocalUpdate(delegate { doNotDisturb.State = oldDoNotDisturbState; });
                                
                        });
                    }
                });
            }
        }
		
        /// <summary>
        /// An unmapped adaptor state throws ArgumentException instead of falling back to Unknown.
        /// </summary>
        internal static DoNotDisturbState Convert(CallbackListenerDNDNs.DoNotDisturbState
                                                  adaptorDoNotDisturbState)
        {
            switch (adaptorDoNotDisturbState)
            {
                case CallbackListenerDNDNs.DoNotDisturbState.DISABLED:
                    return DoNotDisturbState.Disabled;

                case CallbackListenerDNDNs.DoNotDisturbState.ENABLED:
                    return DoNotDisturbState.Enabled;

                case CallbackListenerDNDNs.DoNotDisturbState.UNKNOWN:
                    return DoNotDisturbState.Unknown;

                default:
                    throw new ArgumentException("Unexpected do not disturb state");
            }
        }

        /// <summary>
        /// Same rule as the state overload: an unmapped initiator throws ArgumentException.
        /// </summary>
        internal static DoNotDisturbInitiator Convert(CallbackListenerDNDNs.DoNotDisturbInitiator
                                                      adaptorDoNotDisturbInitiator)
        {
            switch (adaptorDoNotDisturbInitiator)
            {
                case CallbackListenerDNDNs.DoNotDisturbInitiator.LOCALLY_INITIATED:
                    return DoNotDisturbInitiator.LocallyInitiated;

                case CallbackListenerDNDNs.DoNotDisturbInitiator.REMOTELY_INITIATED:
                    return DoNotDisturbInitiator.RemotelyInitiated;

                case CallbackListenerDNDNs.DoNotDisturbInitiator.UNKNOWN:
                    return DoNotDisturbInitiator.Unknown;

                default:
                    throw new ArgumentException("Unexpected do not disturb initiator");
            }
        }
        #endregion

        #region Private members

        /// <summary>
        /// Null only for snapshot objects. Every callback in this class checks it before using it.
        /// </summary>
        private ServicesClient client;

        /// <summary>
        /// Matched by substring against ae.ToString(), which covers the exception's message and its
        /// inner exceptions.
        /// </summary>
        private static string DND_NOT_IMPLEMENTED_ERROR = "Feature not implemented on this device"; // the error message on failing to set DND when this feature isn't implemented
        #endregion
    }
}
