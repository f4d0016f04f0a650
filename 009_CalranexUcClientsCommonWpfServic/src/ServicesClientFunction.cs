using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using log4net;
using System.Reflection;

namespace Calranex.Uc.Clients.Common.WpfServicesClient
{
    /// <summary>
    /// A ServicesClientFunction provides a logical set of services. 
    /// A ServicesClientFunction contains a collection of AdaptorWrappers.
    /// One or more AdaptorWrappers are required to provide the function.
    /// The states of the function are defined, as well as the way to move functions between states.
    /// 
    /// A ServicesClientFunction must be created by the ServicesClient.
    /// </summary>
    public class ServicesClientFunction : DependencyObject
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private AdaptorWrapper[] adaptors;
        private ServicesClient client;
        internal string name;
        private ServicesClientFunctionType type;
        /// <summary>
        /// Plain copy of the state, read under thisLock without the dispatcher. SetState writes it
        /// together with State and must keep the two equal.
        /// </summary>
        internal ServicesClientFunctionState state
        {
            get;
            private set;
        }

        /// <summary>
        /// A read-only ServicesClientFunctionState property.
        /// </summary>
        private static readonly DependencyPropertyKey StatePropertyKey =
            DependencyProperty.RegisterReadOnly("State", typeof(ServicesClientFunctionState), typeof(ServicesClientFunction),
                new UIPropertyMetadata(ServicesClientFunctionState.Stopped));
        public static readonly DependencyProperty StateProperty = StatePropertyKey.DependencyProperty;
        public ServicesClientFunctionState State
        {
            get
            {
                return (ServicesClientFunctionState)GetValue(StateProperty);
            }
            private set
            {
                SetValue(StatePropertyKey, value);
            }
        }

        /// <summary>
        /// Plain copy of Provisioned, readable from non-UI threads. UpdateProvisioned sets it
        /// together with Provisioned.
        /// </summary>
        internal bool provisioned
        {
            get;
            private set;
        }

        /// <summary>
        /// This is a readonly property
        /// </summary>
        private static readonly DependencyPropertyKey ProvisionedPropertyKey =
            DependencyProperty.RegisterReadOnly("Provisioned", typeof(bool), typeof(ServicesClientFunction),
                new UIPropertyMetadata(false));
        public static readonly DependencyProperty ProvisionedProperty = ProvisionedPropertyKey.DependencyProperty;
        public bool Provisioned
        {
            get
            {
                return (bool)GetValue(ProvisionedProperty);
            }
            private set
            {
                SetValue(ProvisionedPropertyKey, value);
            }
        }

        #region constructors
        internal ServicesClientFunction(ServicesClientFunctionType type, ServicesClient client, params AdaptorWrapper[] adaptors)
        {
            this.adaptors = adaptors;
            this.type = type;
            this.client = client;
            name = type.ToString();
            state = ServicesClientFunctionState.Stopped;
        }
        #endregion constructors

        /// <summary>
        /// Serialises Start and Stop. Stop is called from within Start while the lock is held,
        /// which works because Monitor locks are re-entrant.
        /// </summary>
        private Object thisLock = new Object();

        /// <summary>
        /// This function starts the ServicesClientFunction.
        /// All AdaptorWrappers (in order of position in the array)
        /// will be started; if one fails to start, the function is stopped.
        /// </summary>
        internal void Start(List<Error> errors)
        {
            if (log.IsDebugEnabled) log.Debug("Start requested for " + name + " function");
            lock (thisLock)
            {
                // A function that is Starting, Started or Stopping is left alone, so repeated
                // Start calls start each adaptor only once.
                if (state == ServicesClientFunctionState.Stopped || state == ServicesClientFunctionState.Inferred)
                {
                    if (log.IsInfoEnabled) log.Info("Starting " + name + " function");
                    // State is Starting while the adaptors start. Stop also acts on Starting,
                    // so a failed start stops the started adaptors and leaves the function
                    // Stopped or Inferred.
                    SetState(ServicesClientFunctionState.Starting, errors);
                    foreach (AdaptorWrapper adaptor in adaptors)
                    {
                        // Only the Contact Service adaptor clears the shared credentials-rejected
                        // error, so the check after its start reflects this start alone.
                        if (adaptor.ServiceName == ServiceName.ContactService)
                        {
                            // Active Directory lockout policy - clear service errors before starting Contact Service adaptor AW, so
                            // if the start fails and we log out in the code below with 
                            // contactAdaptorCredentialsRejectedError we do not log out due to old or unrelated previous errors
                            if (log.IsDebugEnabled) log.Debug(name + " function - Resetting contactAdaptorCredentialsRejectedError " +
                                "for Active Directory lockout : ensure we do not log out due to old errors.");
                            this.client.functions.contactAdaptorCredentialsRejectedError = null;
                        }
                        adaptor.Start(this, errors);
                        if (!adaptor.Started)
                        {
                            if (log.IsErrorEnabled) log.Error(name + " function start failed");
                            // A failed adaptor stops the whole function. The adaptors started
                            // before it are stopped in reverse order, and the adaptors after it
                            // are never started.
                            Stop(errors);
                            return;
                        }
                        else if (adaptor.ServiceName == ServiceName.ContactService &&
                            this.client.functions.contactAdaptorCredentialsRejectedError != null)
                        {
                            // Active Directory lockout policy - one of the adaptors successfully started but the
                            // Contact Service detected bad credentials - stop & indicate to the prop what the CS error is.
                            if (log.IsErrorEnabled) log.Error(name + " function start failed and " +
                                "Active Directory lockout policy is enabled - stopping.");
                            errors.Add(this.client.functions.contactAdaptorCredentialsRejectedError);
                            Stop(errors);
                            return;
                        }
                    }
                    SetState(ServicesClientFunctionState.Started, errors);
                    if (log.IsInfoEnabled) log.Info(name + " function started");
                }
                else
                {
                    if (log.IsDebugEnabled) log.Debug(name + " function already started");
                }
            }
        }

        internal void Stop(List<Error> errors)
        {
            log.Debug("Stop requested for " + name + " function");

            lock (thisLock)
            {
                if ((state == ServicesClientFunctionState.Started) || (state == ServicesClientFunctionState.Inferred) ||
                    (state == ServicesClientFunctionState.Starting))
                {
                    if (log.IsInfoEnabled) log.Info("Stopping " + name + " function");

                    SetState(ServicesClientFunctionState.Stopping, errors);
                    // Adaptors stop in the reverse of their start order, so an adaptor that
                    // another one depends on is stopped last.
                    foreach (AdaptorWrapper adaptor in adaptors.Reverse<AdaptorWrapper>())
                    {
                        adaptor.Stop(this, errors);
                    }

                    // Stopping an adaptor may not take effect here: if every adaptor still reports
                    // Started after the loop, the function becomes Inferred instead of Stopped.
                    if (CanBeInferred())
                    {
                        SetState(ServicesClientFunctionState.Inferred, errors);
                        if (log.IsInfoEnabled) log.Info(name + " function stopped and set to inferred");
                    }
                    else
                    {
                        SetState(ServicesClientFunctionState.Stopped, errors);
                        if (log.IsInfoEnabled) log.Info(name + " function stopped");
                    }
                }
            }
        }

        /// <summary>
        /// Forces Stopped without stopping any adaptor and without taking thisLock.
        /// </summary>
        internal void Destroy()
        {
            if (log.IsInfoEnabled) log.Info(name + " function destroyed");
            SetState(ServicesClientFunctionState.Stopped, null);
        }

        /// <summary>
        /// Moves the function only between Stopped and Inferred. Starting, Started and Stopping are
        /// left for Start and Stop to finish.
        /// </summary>
        internal void UpdateInferred()
        {
            if (state == ServicesClientFunctionState.Stopped || state == ServicesClientFunctionState.Inferred)
            {
                if (CanBeInferred())
                {
                    if (log.IsInfoEnabled) log.Info("Updating " + name + " function to inferred");
                    SetState(ServicesClientFunctionState.Inferred, null);
                }
                else
                {
                    if (log.IsInfoEnabled) log.Info("Updating " + name + " function to stopped");
                    SetState(ServicesClientFunctionState.Stopped, null);
                }
            }
        }

        /// <summary>
        /// The dispatcher call writes both the field and the dependency property. A failure is
        /// recorded as an error and never thrown to the caller. With a null list, such as from
        /// Destroy or UpdateInferred, the error goes to the client.
        /// </summary>
        private void SetState(ServicesClientFunctionState state, List<Error> errors)
        {
            Dispatcher.RunWithAccess(true, () =>
            {
                try
                {
                    this.state = state;
                    this.State = state;
                }
                catch (Exception e)
                {
                    if (errors != null)
                    {
                        errors.Add(new Error(ErrorType.AdaptorWrapperSetStateFailure, e));
                    }
                    else
                    {
                        client.AddError(new Error(ErrorType.AdaptorWrapperSetStateFailure, e));
                    }
                }
            });
        }

        /// <summary>
        /// True only when every adaptor is started. An empty adaptor array gives true, so such a
        /// function is always inferred.
        /// </summary>
        private bool CanBeInferred()
        {
            foreach (AdaptorWrapper adaptor in adaptors)
            {
                if (adaptor.Started == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Provisioned only when every adaptor is provisioned. An empty adaptor array gives true.
        /// Unlike SetState, this sets the dependency property directly, so it needs access to the
        /// object's dispatcher thread.
        /// </summary>
        internal void UpdateProvisioned()
        {
            foreach (AdaptorWrapper adaptor in adaptors)
            {
                if (adaptor.Provisioned == false)
                {
                    this.provisioned = false;
                    this.Provisioned = false;
                    return;
                }
            }
            
            this.provisioned = true;
            this.Provisioned = true;
        }

        public override string ToString()
        {
            return name;
        }
    }
}
