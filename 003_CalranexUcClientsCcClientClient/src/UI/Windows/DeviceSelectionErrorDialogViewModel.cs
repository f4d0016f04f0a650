using System;
using System.Windows;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.UI.Converters;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{

#region Class DeviceSelectionErrorDialogViewModel

    /// <summary>
    /// This class represents the ViewModel for DeviceErrorWindow.
    /// </summary>
    public class DeviceSelectionErrorDialogViewModel : ViewModel
    {

        #region Public Properties

        /// <summary>
        /// The dependency property for the argument for device selection
        /// </summary>
        public static readonly DependencyProperty DeviceErrorEventArgsProperty = DependencyProperty.Register(
            "DeviceErrorEventArgs", typeof(PhoneDeviceAndLineErrorEventArgs), typeof(DeviceSelectionErrorDialogViewModel), new UIPropertyMetadata(null));


        /// <summary>
        /// Gets/sets the event argument for device selection
        /// </summary>
        public PhoneDeviceAndLineErrorEventArgs DeviceErrorEventArgs
        {
            get
            {
                return (PhoneDeviceAndLineErrorEventArgs)GetValue(DeviceErrorEventArgsProperty);
            }
            set
            {
                SetValue(DeviceErrorEventArgsProperty, value);
            }
        }

        /// <summary>
        /// The dependency property for the device error type
        /// </summary>
        public static readonly DependencyProperty DeviceErrorTypeProperty = DependencyProperty.Register(
            "DeviceErrorType", typeof(ErrorType), typeof(DeviceSelectionErrorDialogViewModel), new UIPropertyMetadata(ErrorType.Unknown));

        /// <summary>
        /// Gets/sets the device error type
        /// </summary>
        public ErrorType DeviceErrorType
        {
            get
            {
                return (ErrorType)GetValue(DeviceErrorTypeProperty);
            }
            set
            {
                SetValue(DeviceErrorTypeProperty, value);
            }
        }

        /// <summary>
        /// The dependency property for the device error message text
        /// </summary>
        public static readonly DependencyProperty DeviceErrorMessageTextProperty = DependencyProperty.Register(
            "DeviceErrorMessageText", typeof(string), typeof(DeviceSelectionErrorDialogViewModel), new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// Gets/sets the device error message text
        /// </summary>
        public string DeviceErrorMessageText
        {
            get
            {
                return (string)GetValue(DeviceErrorMessageTextProperty);
            }
            set
            {
                SetValue(DeviceErrorMessageTextProperty, value);
            }
        }

        /// <summary>
        /// The dependency property for the device selection error flag
        /// </summary>
        public static readonly DependencyProperty IsDeviceSelectionErrorProperty = DependencyProperty.Register(
            "IsDeviceSelectionError", typeof(bool), typeof(DeviceSelectionErrorDialogViewModel), new UIPropertyMetadata(false));

        /// <summary>
        /// Gets/sets whether the error is a device selection error
        /// </summary>
        public bool IsDeviceSelectionError
        {
            get
            {
                return (bool)GetValue(IsDeviceSelectionErrorProperty);
            }
            set
            {
                SetValue(IsDeviceSelectionErrorProperty, value);
            }
        }

        /// <summary>
        /// Device counts are shared by every dialog. They are read again when a dialog is created
        /// and when it closes, so the "select another device" choice and the mode switch made on
        /// close use current values.
        /// </summary>
        private static int softPhoneDeviceCount = ServicesClient.Instance.ConversationManager.SoftphoneDeviceCount;
        private static int deskPhoneDeviceCount = ServicesClient.Instance.ConversationManager.DeskphoneDeviceCount;

        private static void RefreshDeviceCounts()
        {
            softPhoneDeviceCount = ServicesClient.Instance.ConversationManager.SoftphoneDeviceCount;
            deskPhoneDeviceCount = ServicesClient.Instance.ConversationManager.DeskphoneDeviceCount;
        }

        #endregion Public Properties

        #region Public Fields

        public DeviceSelectionErrorDialog Window { get; set; }

        #endregion Public Fields

        #region Constructor
        
        /// <summary>
        /// Public Constructor
        /// </summary>
        /// <param name="window"></param>
        public DeviceSelectionErrorDialogViewModel(DeviceSelectionErrorDialog window, PhoneDeviceAndLineErrorEventArgs errorEventArgs)
        {
            // Both flags are reset before InitializeErrorWindow runs, so that an error type with
            // no handler leaves the dialog showing Unknown with no device list offered.
            Window = window;
            IsDeviceSelectionError = false;
            DeviceErrorType = ErrorType.Unknown;
            // This must be set before InitializeErrorWindow, because every handler reads the
            // arguments back through this property.
            DeviceErrorEventArgs = errorEventArgs;
            RefreshDeviceCounts();
            InitializeErrorWindow();
        }

        /// <summary>
        /// Initializes the error message display on Device Error window
        /// </summary>
        private void InitializeErrorWindow()
        {
            if (null != DeviceErrorEventArgs)
            {
                // Error is dereferenced without a check. A non-null argument object is assumed to
                // always carry an Error.
                this.DeviceErrorType = DeviceErrorEventArgs.Error.Type;

                // Error types not listed here leave DeviceErrorMessageText empty and
                // IsDeviceSelectionError false.
                switch (DeviceErrorType)
                {
                    case ErrorType.DeviceAdaptor:
                        HandleDeviceAdaptorError(DeviceErrorEventArgs);
                        break;
                    case ErrorType.SetPhoneModeFailed:
                        HandleSetPhoneModeFailed(DeviceErrorEventArgs);
                        break;
                    case ErrorType.SetDefaultLineFailed:
                    case ErrorType.SelectDefaultLineFailed:
                        HandleSetOrSelectDefaultLineFailed(DeviceErrorEventArgs);
                        break;
                    case ErrorType.SelectedDeviceWentOutOfService:
                        HandleSelectedDeviceWentOutOfService(DeviceErrorEventArgs);
                        break;
                    case ErrorType.SelectedDeviceNotAvailable:
                        HandleSelectedDeviceNotAvailable(DeviceErrorEventArgs);
                        break;
                    case ErrorType.SelectDeviceAndLineFailed:
                        HandleSelectDeviceAndLineFailed(DeviceErrorEventArgs);
                        break;
                }
            }
        }

        /// <summary>
        /// Generates the error message for set/select default line operation failure
        /// </summary>
        /// <param name="errorEventArgs">The device selection event</param>
        /// <returns>The message string</returns>
        private static string GetSetDefaultLineErrorMessage(PhoneDeviceAndLineErrorEventArgs errorEventArgs)
        {
            // If the arguments are null the caller gets an empty string, not the generic message.
            string errorText = string.Empty;
            string phoneType = string.Empty;
            string selectedLine = string.Empty;
            if (null != errorEventArgs)
            {
                if (null != errorEventArgs.SelectedDevice)
                {
                    // A device object, when present, takes priority over the plain DeviceName. The
                    // same rule applies to the line with SelectedLine over LineId.
                    phoneType = DeviceToFriendlyNameConverter.ConstructFriendlyName(errorEventArgs.SelectedDevice);
                }
                else
                {
                    phoneType = errorEventArgs.DeviceName;
                }

                if (null != errorEventArgs.SelectedLine)
                {
                    selectedLine = errorEventArgs.SelectedLine.LineId;
                }
                else
                {
                    selectedLine = errorEventArgs.LineId;
                }

                // The placeholder message is used only when both device and line are known. If
                // either one is missing, the generic text is shown without any names.
                if (!string.IsNullOrEmpty(phoneType) && !string.IsNullOrEmpty(selectedLine))
                {
                    ILocalizationService localizationService = ServiceLocator.Instance.Localization;

                    string errorMessage = "Calranex.Uc.Clients.CcClient.Client.Strings.DeviceSelectionError.Msg.SelectOrSetDefaultLineError";
                    string[] replaceString = { "@PHONETYPE@", "@SELECTEDLINE@" };
                    string[] replacedwithstring = { phoneType, selectedLine };

                    errorText = localizationService.GetStringWithReplace(errorMessage, replaceString, replacedwithstring);

                }
                else
                {
                    errorText = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.DeviceSelectionError.Msg.SelectOrSetDefaultLineGenericError");
                }
            }
            return errorText;
        }

        /// <summary>
        /// Generic Device adaptor error handler
        /// </summary>
        /// <param name="errorEventArgs">The error event arguments</param>
        private void HandleDeviceAdaptorError(PhoneDeviceAndLineErrorEventArgs errorEventArgs)
        {
            string errorMessageText = string.Empty;

            if (null != errorEventArgs)
            {
                // An error code not listed here leaves errorMessageText empty, and the
                // localization lookup below is then done with an empty key.
                switch (errorEventArgs.Error.Code)
                {
                    // MD: DEVICENOTSELECTABLE
                    case ErrorCode.DeviceNotSelectable:
                        errorMessageText = "Calranex.Uc.Clients.Common.WpfUtilities.Notifications.ErrorCodes.DeviceNotSelectable";
                        IsDeviceSelectionError = true;
                        break;

                    // MD: UNKNOWNSELECTEDDEVICE
                    case ErrorCode.UnknownSelectedDevice:
                        errorMessageText = "Calranex.Uc.Clients.Common.WpfUtilities.Notifications.ErrorCodes.UnknownSelectedDevice";                       
                        // Only this code depends on the device counts. The other codes set the
                        // flag directly.
                        ShowSelectAnotherDeviceButton(errorEventArgs);
                        break;

                    // MD: LINENOTSELECTABLE
                    case ErrorCode.LineNotSelectable:
                        errorMessageText = "Calranex.Uc.Clients.Common.WpfUtilities.Notifications.ErrorCodes.LineNotSelectable";
                        IsDeviceSelectionError = false;
                        break;

                    // MD: CTINOTALLOWED
                    case ErrorCode.CtiNotAllowed:
                        errorMessageText = "Calranex.Uc.Clients.Common.WpfUtilities.Notifications.ErrorCodes.CtiNotAllowed";
                        IsDeviceSelectionError = false;
                        break;

                    // MD: UNKNOWNDEVICE
                    case ErrorCode.UnknownDevice:
                        errorMessageText = "Calranex.Uc.Clients.Common.WpfUtilities.Notifications.ErrorCodes.UnknownDevice";
                        IsDeviceSelectionError = true;
                        break;

                    // MD: UNKNOWNLINE
                    case ErrorCode.UnknownLine:
                        errorMessageText = "Calranex.Uc.Clients.Common.WpfUtilities.Notifications.ErrorCodes.UnknownLine";
                        IsDeviceSelectionError = false;
                        break;                        
                }

                // This runs after the switch for every code, including unmatched ones.
                this.DeviceErrorMessageText = ServiceLocator.Instance.Localization.GetString(errorMessageText);
            }
        }

        /// <summary>
        /// Generates the error message for selected device not available
        /// </summary>
        /// <param name="errorEventArgs">The device selection event</param>
        private void HandleSelectedDeviceNotAvailable(PhoneDeviceAndLineErrorEventArgs errorEventArgs)
        {
            if (null != errorEventArgs)
            {              
                // The button decision uses NewPhoneMode, while the message below falls back to
                // deskphone or softphone text on the same value.
                ShowSelectAnotherDeviceButton(errorEventArgs);
                this.DeviceErrorMessageText = GetSelectDeviceNotAvailableErrorMessage(errorEventArgs);              
            }
        }

        /// <summary>
        /// Decides whether the option to select another device is shown
        /// </summary>
        /// <param name="errorEventArgs">The error event arguments</param>
        private void ShowSelectAnotherDeviceButton(PhoneDeviceAndLineErrorEventArgs errorEventArgs)
        {
            // Based on the new phone mode, check if there are some devices available for the user to choose from.
            // If true, then we need to display the "Show Devices" button
            switch (errorEventArgs.NewPhoneMode)
            {
                // Check if there are more than 1 softphone device available in case of softpone device selection failure
                case PhoneMode.SoftPhone:
                    IsDeviceSelectionError = (softPhoneDeviceCount > 1) ? true : false;
                    break;
                case PhoneMode.PhoneControl:
                    // Check if there are more than 1 deskphone device available in case of deskpohone device selection failure
                    IsDeviceSelectionError = (deskPhoneDeviceCount > 1) ? true : false;
                    break;
                // Unknown is treated as "either kind will do", so more than one device of any
                // single type is enough.
                case PhoneMode.Unknown: //selected device went out of service case
                    // Show the Select another button if there are more than 1 device which available in case of selected device going out of service case
                    IsDeviceSelectionError = (softPhoneDeviceCount > 1 || deskPhoneDeviceCount > 1) ? true : false;
                    break;
                default:
                    IsDeviceSelectionError = false;
                    break;
            }
        }

        /// <summary>
        /// Generates the error message for selected device went out of service
        /// </summary>
        /// <param name="errorEventArgs">The device selection event</param>
        private void HandleSelectedDeviceWentOutOfService(PhoneDeviceAndLineErrorEventArgs errorEventArgs)
        {
            if (null != errorEventArgs)
            {
                ShowSelectAnotherDeviceButton(errorEventArgs);
                this.DeviceErrorMessageText = GetSelectDeviceWentOutOfServiceErrorMessage(errorEventArgs);
            }
        }

        /// <summary>
        /// Generates the error message for set phone mode operation failure
        /// </summary>
        /// <param name="errorEventArgs">The device selection event</param>
        private void HandleSetPhoneModeFailed(PhoneDeviceAndLineErrorEventArgs errorEventArgs)
        {
            if (null != errorEventArgs)
            {               

                // Show the yes and no response buttons - this is a phone mode switch button
                IsDeviceSelectionError = false;
                this.DeviceErrorMessageText = GetPhoneModeSwitchErrorMessage(errorEventArgs);
            }
        }

        /// <summary>
        /// Generates the error message for set/select default line operation failure
        /// </summary>
        /// <param name="errorEventArgs">The device selection event</param>
        private void HandleSetOrSelectDefaultLineFailed(PhoneDeviceAndLineErrorEventArgs errorEventArgs)
        {
            if (null != errorEventArgs)
            {

                // Show the yes and no response buttons - this is a generic error with line 
                IsDeviceSelectionError = false;
                this.DeviceErrorMessageText = GetSetDefaultLineErrorMessage(errorEventArgs);
            }
        }

        /// <summary>
        /// Handler the select device and line error
        /// </summary>
        /// <param name="errorEventArgs"></param>
        private void HandleSelectDeviceAndLineFailed(PhoneDeviceAndLineErrorEventArgs errorEventArgs)
        {
            if (null != errorEventArgs)
            {
                // The device list is always offered here, whatever the device counts are.
                IsDeviceSelectionError = true;
                this.DeviceErrorMessageText = GetSelectDeviceAndLineErrorMessage(errorEventArgs);
            }
        }

        /// <summary>
        /// Generates the error message for select device and line operation failure
        /// </summary>
        /// <param name="errorEventArgs">The device selection event</param>
        /// <returns>The message string</returns>
        private static string GetSelectDeviceAndLineErrorMessage(PhoneDeviceAndLineErrorEventArgs errorEventArgs)
        {
            string errorText = string.Empty;
            string phoneType = string.Empty;
            string selectedLine = string.Empty;
            if (null != errorEventArgs)
            {
                if (null != errorEventArgs.SelectedDevice)
                {
                    phoneType = DeviceToFriendlyNameConverter.ConstructFriendlyName(errorEventArgs.SelectedDevice);
                }
                else
                {
                    phoneType = errorEventArgs.DeviceName;
                }

                if (null != errorEventArgs.SelectedLine)
                {
                    selectedLine = errorEventArgs.SelectedLine.LineId;
                }
                else
                {
                    selectedLine = errorEventArgs.LineId;
                }

                // There are three tiers: device and line, device only, and neither. The third tier
                // uses a generic message even when only a line is known.
                if (!string.IsNullOrEmpty(phoneType) && !string.IsNullOrEmpty(selectedLine))
                {
                    ILocalizationService localizationService = ServiceLocator.Instance.Localization;

                    string errorMessage = "Calranex.Uc.Clients.CcClient.Client.Strings.DeviceSelectionError.Msg.SelecteDeviceAndLineWithLineError";
                    string[] replaceString = { "@PHONETYPE@", "@SELECTEDLINE@" };
                    string[] replacedwithstring = { phoneType, selectedLine };

                    errorText = localizationService.GetStringWithReplace(errorMessage, replaceString, replacedwithstring);

                }
                else if (!string.IsNullOrEmpty(phoneType) && string.IsNullOrEmpty(selectedLine))
                {
                    ILocalizationService localizationService = ServiceLocator.Instance.Localization;
                    string errorMessage = "Calranex.Uc.Clients.CcClient.Client.Strings.DeviceSelectionError.Msg.SelecteDeviceAndLineError";
                    string[] replaceString = { "@PHONETYPE@" };
                    string[] replacedwithstring = { phoneType };
                    errorText = localizationService.GetStringWithReplace(errorMessage, replaceString, replacedwithstring);
                }
                else
                {
                    errorText = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.DeviceSelectionError.Msg.SelecteDeviceAndLineGenericError");
                }
            }
            return errorText;
        }

        /// <summary>
        /// Generates the error message for select device not available
        /// </summary>
        /// <param name="errorEventArgs">The device selection event</param>
        /// <returns>The message string</returns>
        private static string GetSelectDeviceNotAvailableErrorMessage(PhoneDeviceAndLineErrorEventArgs errorEventArgs)
        {
            string errorText = string.Empty;
            string phoneType = string.Empty;
            string selectedLine = string.Empty;
            if (null != errorEventArgs)
            {
                if (null != errorEventArgs.SelectedDevice)
                {
                    phoneType = DeviceToFriendlyNameConverter.ConstructFriendlyName(errorEventArgs.SelectedDevice);
                }
                else
                {
                    phoneType = errorEventArgs.DeviceName;
                }

                if (null != errorEventArgs.SelectedLine)
                {
                    selectedLine = errorEventArgs.SelectedLine.LineId;
                }
                else
                {
                    selectedLine = errorEventArgs.LineId;
                }

                // When the device name is missing, the wording falls back on the target mode.
                // Anything other than PhoneControl, including Unknown, gets the softphone text.
                if (!string.IsNullOrEmpty(phoneType) && !string.IsNullOrEmpty(selectedLine))
                {
                    ILocalizationService localizationService = ServiceLocator.Instance.Localization;

                    string errorMessage = "Calranex.Uc.Clients.CcClient.Client.Strings.DeviceSelectionError.Msg.UseCalranexPhoneWithLineForAudioError";
                    string[] replaceString = { "@PHONETYPE@", "@SELECTEDLINE@" };
                    string[] replacedwithstring = { phoneType, selectedLine };

                    errorText = localizationService.GetStringWithReplace(errorMessage, replaceString, replacedwithstring);

                }
                else if (!string.IsNullOrEmpty(phoneType) && string.IsNullOrEmpty(selectedLine))
                {
                    ILocalizationService localizationService = ServiceLocator.Instance.Localization;
                    string errorMessage = "Calranex.Uc.Clients.CcClient.Client.Strings.DeviceSelectionError.Msg.UseCalranexPhoneForAudioError";
                    string[] replaceString = { "@PHONETYPE@" };
                    string[] replacedwithstring = { phoneType };
                    errorText = localizationService.GetStringWithReplace(errorMessage, replaceString, replacedwithstring);
                }
                else if (errorEventArgs.NewPhoneMode == PhoneMode.PhoneControl)
                {
                    errorText = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.DeviceSelectionError.Msg.UseDeskphoneGenericError");
                }
                else
                {
                    errorText = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.DeviceSelectionError.Msg.UseSoftphoneGenericError");
                }
            }
            return errorText;
        }

        /// <summary>
        /// Generates the error message for selected device went out of service
        /// </summary>
        /// <param name="errorEventArgs">The device selection event</param>
        /// <returns>The message string</returns>
        private static string GetSelectDeviceWentOutOfServiceErrorMessage(PhoneDeviceAndLineErrorEventArgs errorEventArgs)
        {
            string errorText = string.Empty;
            string phoneType = string.Empty;
            string selectedLine = string.Empty;
            if (null != errorEventArgs)
            {
                if (null != errorEventArgs.SelectedDevice)
                {
                    phoneType = DeviceToFriendlyNameConverter.ConstructFriendlyName(errorEventArgs.SelectedDevice);
                }
                else
                {
                    phoneType = errorEventArgs.DeviceName;
                }

                if (null != errorEventArgs.SelectedLine)
                {
                    selectedLine = errorEventArgs.SelectedLine.LineId;
                }
                else
                {
                    selectedLine = errorEventArgs.LineId;
                }

                if (!string.IsNullOrEmpty(phoneType) && !string.IsNullOrEmpty(selectedLine))
                {
                    ILocalizationService localizationService = ServiceLocator.Instance.Localization;

                    string errorMessage = "Calranex.Uc.Clients.CcClient.Client.Strings.DeviceSelectionError.Msg.PhoneWentOutOfServiceWithLineError";
                    string[] replaceString = { "@PHONETYPE@", "@SELECTEDLINE@" };
                    string[] replacedwithstring = { phoneType, selectedLine };

                    errorText = localizationService.GetStringWithReplace(errorMessage, replaceString, replacedwithstring);

                }
                else if (!string.IsNullOrEmpty(phoneType) && string.IsNullOrEmpty(selectedLine))
                {
                    ILocalizationService localizationService = ServiceLocator.Instance.Localization;
                    string errorMessage = "Calranex.Uc.Clients.CcClient.Client.Strings.DeviceSelectionError.Msg.PhoneWentOutOfServiceError";
                    string[] replaceString = { "@PHONETYPE@" };
                    string[] replacedwithstring = { phoneType };
                    errorText = localizationService.GetStringWithReplace(errorMessage, replaceString, replacedwithstring);
                }
                else if (errorEventArgs.NewPhoneMode == PhoneMode.PhoneControl)
                {
                    errorText = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.DeviceSelectionError.Msg.PhoneWentOutOfServiceDeskphoneGenericError");
                }
                else
                {
                    errorText = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.DeviceSelectionError.Msg.PhoneWentOutOfServiceSoftphoneGenericError");
                }
            }
            return errorText;
        }

        /// <summary>
        /// Generates the error message for set/select/setDefault phone mode operation failure
        /// </summary>
        /// <param name="errorEventArgs">The device selection event</param>
        /// <returns>The message string</returns>
        private static string GetPhoneModeSwitchErrorMessage(PhoneDeviceAndLineErrorEventArgs errorEventArgs)
        {
            string errorText = string.Empty;

            if (null != errorEventArgs)
            {
                // Only a clean softphone/deskphone switch gets specific wording. Any pairing
                // involving Unknown, or the same mode twice, gets the generic text.
                if (errorEventArgs.OldPhoneMode == PhoneMode.PhoneControl &&
                    errorEventArgs.NewPhoneMode == PhoneMode.SoftPhone)
                {
                    errorText = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.DeviceSelectionError.Msg.SwitchToSoftphoneError");
                }
                else if (errorEventArgs.OldPhoneMode == PhoneMode.SoftPhone &&
                    errorEventArgs.NewPhoneMode == PhoneMode.PhoneControl)
                {
                    errorText = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.DeviceSelectionError.Msg.SwitchToDeskphoneError");
                }
                else
                {
                    errorText = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.DeviceSelectionError.Msg.SwitchToGenericError");
                }
            }
            return errorText;
        }

        #endregion Constructor

        #region Commands

        /// <summary>
        /// Command implementation to close Window.
        /// </summary>
        public System.Windows.Input.ICommand CloseCommand
        {
            get
            {
                return CreateCommand(OnExecuteCloseWindow);
            }
        }

        /// <summary>
        /// Method that will be called when close command is executed. It then Closes and hides the window.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        private void OnExecuteCloseWindow(object parameter)
        {
            // The window closes before the mode change, so the switch happens with the dialog
            // already gone.
            this.Window.Close();
            SwitchPhoneModeIfRequired();            
        }

        /// <summary>
        /// Switches the Phone mode from Softphone to Deskphone or vice-versa, if the new phone mode is NOT possible,
        /// or the phone mode is Unknown e.g. We get FatalError when the phone mode is undefined
        /// </summary>
        private void SwitchPhoneModeIfRequired()
        {
            if (null != DeviceErrorEventArgs)
            {
                RefreshDeviceCounts();
                // If the new phone mode is undefined, switch the phone mode irrespective of the device availability
                // First see if there is any soft phone device available
                if (PhoneMode.Unknown == DeviceErrorEventArgs.NewPhoneMode)
                {
                    if (softPhoneDeviceCount > 0)
                    {
                        ServicesClient.Instance.ConversationManager.PhoneMode = PhoneMode.SoftPhone;
                    }
                    else if (deskPhoneDeviceCount > 0)
                    {
                        ServicesClient.Instance.ConversationManager.PhoneMode = PhoneMode.PhoneControl;
                    }
                }
                else
                {
                    // The other mode is taken only if at least one device of that kind exists.
                    // Otherwise the failed mode stays in place.
                    if (DeviceErrorEventArgs.NewPhoneMode == PhoneMode.SoftPhone && deskPhoneDeviceCount > 0)
                    {
                        ServicesClient.Instance.ConversationManager.PhoneMode = PhoneMode.PhoneControl;
                    }
                    else if (DeviceErrorEventArgs.NewPhoneMode == PhoneMode.PhoneControl && softPhoneDeviceCount > 0)
                    {
                        ServicesClient.Instance.ConversationManager.PhoneMode = PhoneMode.SoftPhone;
                    }
                }

            }

        }
        

        /// <summary>
        /// Command implementation to Show device slection window.
        /// </summary>
        public System.Windows.Input.ICommand ShowDeviceSelectionWindowCommand
        {
            get
            {
                return CreateCommand(OnExecuteShowDeviceSelectionWindow);
            }
        }

        /// <summary>
        /// Method that will be called when show device selection window command is executed.
        /// It then calls binded ShowDeviceSelectionWindow() method.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        private void OnExecuteShowDeviceSelectionWindow(object parameter)
        {
            // This path does not call SwitchPhoneModeIfRequired. The error arguments are passed on
            // so the picker can restore a mode itself if it is cancelled.
            this.Window.Close();
            // The false value marks the picker as not opened from the hyperlink, which turns on
            // its cancel-recovery logic.
            ServiceLocator.Instance.WindowManager.ShowDeviceSelectionWindow(false, DeviceErrorEventArgs);
        }

        #endregion Commands
    }

    #endregion Class DeviceSelectionErrorDialogViewModel
}
