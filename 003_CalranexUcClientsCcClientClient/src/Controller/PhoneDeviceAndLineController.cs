/*
 * Turns phone device and line errors raised by the services client's conversation manager into a
 * device selection error window. The single instance subscribes to that manager's error event when
 * Instance is first read. OnPhoneDeviceAndLineErrorEvent sorts each error by type: a set of
 * selection, mode and default line failures opens the window, device adaptor errors open it only
 * for certain codes, one type is dropped, and any other type is only logged. Dispose removes the
 * subscription.
 */
using System;
using System.Windows;
using log4net;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.CcClient.Client.Controller
{
    public sealed class PhoneDeviceAndLineController : DependencyObject, IDisposable
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Created on the first read of Instance and null until then, so no error event is handled
        /// before something reads Instance.
        /// </summary>
        private static PhoneDeviceAndLineController instance;

        /// <summary>
        /// Return the Singleton instance for PhoneDeviceAndLineController...
        /// </summary>
        public static PhoneDeviceAndLineController Instance
        {
            get
            {
                // Locking the type object keeps two threads from each building an instance, which
                // would subscribe the handler to the error event twice.
                lock (typeof(PhoneDeviceAndLineController))
                {
                    if (instance == null)
                    {
                        instance = new PhoneDeviceAndLineController();
                    }
                    return instance;
                }
            }
        }
        #region Constructor(s)
        private PhoneDeviceAndLineController()
        {
            // Because the subscription is made here, error handling begins on the first read of
            // Instance rather than in Start.
            ServicesClient.Instance.ConversationManager.PhoneDeviceAndLineErrorEvent += new PhoneDeviceAndLineErrorEventHandler(OnPhoneDeviceAndLineErrorEvent);
        }

        /// <summary>
        /// Start only writes a log line; calling it through Instance has already made the event
        /// subscription.
        /// </summary>
        public void Start()
        {
            log.Info("PhoneDeviceAndLine Controller Starting Up...");
        }
        #endregion Constructor(s)

        /// <summary>
        /// Takes care of Device Adapator errors...
        /// </summary>
        private static void HandleDeviceAdapatorError(PhoneDeviceAndLineErrorEventArgs errorEventArgs)
        {
            // A null argument is ignored, with no window and no log line.
            if (errorEventArgs != null)
            {
                // For device adaptor errors, only the codes the device selection error window has a
                // text for show the window. Other codes are ignored without logging.
                switch (errorEventArgs.Error.Code)
                {
                    case ErrorCode.DeviceNotSelectable:
                    case ErrorCode.UnknownSelectedDevice:
                    case ErrorCode.LineNotSelectable:
                    case ErrorCode.CtiNotAllowed:
                    case ErrorCode.UnknownDevice:
                    case ErrorCode.UnknownLine:
                        {
                            ShowPhoneDeviceOrLineErrorDialog(errorEventArgs);
                            break;
                        }
                }
            }
        }
        #region Event Handlers
        private void OnPhoneDeviceAndLineErrorEvent(object sender, PhoneDeviceAndLineErrorEventArgs errorEventArgs)
        {
            if (errorEventArgs != null)
            {
                switch (errorEventArgs.Error.Type)
                {
                    // A switch to a device that is not allowed is deliberately ignored here, with
                    // no window and no log: the error window has no text for it.
                    case ErrorType.SwitchToSelectedNotAllowed:
                        {
                            break;
                        }
                    // Adaptor errors are filtered again by error code in
                    // HandleDeviceAdapatorError, and only some of those codes open the window.
                    case ErrorType.DeviceAdaptor:
                        {
                            HandleDeviceAdapatorError(errorEventArgs);
                            break;
                        }
                    case ErrorType.SelectDeviceAndLineFailed:
                    case ErrorType.SelectedDeviceNotAvailable:
                    case ErrorType.SelectedDeviceWentOutOfService:
                    case ErrorType.SetPhoneModeFailed:
                    case ErrorType.SetDefaultLineFailed:
                    case ErrorType.SelectDefaultLineFailed:
                        {
                            ShowPhoneDeviceOrLineErrorDialog(errorEventArgs);
                            break;
                        }
                    
                    // Any type not listed above gets only a log entry naming the type, and no
                    // window is shown.
                    default:
                        {
                            PhoneDeviceAndLineController.log.Error("Phone Device or Line Error Encountered Error=" + errorEventArgs.Error.Type);
                            break;
                        }
                }
            }
        }
        #endregion Event Handlers

        /// <summary>
        /// Shows the Phone Device or Line Error Dialog
        /// </summary>
        /// <param name="errorEventArgs"></param>
        public static void ShowPhoneDeviceOrLineErrorDialog(PhoneDeviceAndLineErrorEventArgs errorEventArgs)
        {
            // Public and static, so other code holding an error can open the same window without
            // going through the event.
            ServiceLocator.Instance.WindowManager.ShowDeviceSelectionErrorWindow(errorEventArgs);
        }

        #region IDisposable Members
        /// <summary>
        /// Dispose of the Event Handlers on Shutdown...
        /// </summary>
        public void Dispose()
        {
            // The singleton field stays set, so Instance keeps returning this object after
            // Dispose, but that object no longer receives error events.
            ServicesClient.Instance.ConversationManager.PhoneDeviceAndLineErrorEvent -= OnPhoneDeviceAndLineErrorEvent;
        }
        #endregion IDisposable Members
    }
}
