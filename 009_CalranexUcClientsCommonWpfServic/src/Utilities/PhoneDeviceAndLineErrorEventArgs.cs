using System;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    /// <summary>
    /// Each constructor fills only the fields its overload receives and resets the rest to
    /// PhoneMode.Unknown, null or string.Empty, so a handler can tell which kind of failure it got
    /// by checking which fields are set.
    /// </summary>
    public class PhoneDeviceAndLineErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the error.
        /// </summary>
        /// <value>
        /// The error.
        /// </value>
        public Error Error { get; private set; }

        /// <summary>
        /// Gets the new Phone Mode.
        /// </summary>
        /// <value>
        /// The new Phone Mode.
        /// </value>
        public PhoneMode NewPhoneMode { get; private set; }

        /// <summary>
        /// Gets the old Phone Mode.
        /// </summary>
        /// <value>
        /// The old Phone Mode.
        /// </value>
        public PhoneMode OldPhoneMode { get; private set; }

        /// <summary>
        /// Gets the device.
        /// </summary>
        /// <value>
        /// The device.
        /// </value>
        public Device SelectedDevice { get; private set; }

        /// <summary>
        /// Gets the line.
        /// </summary>
        /// <value>
        /// The line.
        /// </value>
        public Line SelectedLine { get; private set; }

        /// <summary>
        ///  Gets the line ID.
        /// </summary>
        public string LineId { get; private set; }

        /// <summary>
        ///  Gets the device name.
        /// </summary>
        public string DeviceName { get; private set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="PhoneDeviceAndLineErrorEventArgs"/> class.
        /// </summary>
        /// <param name="error">The error.</param>
        public PhoneDeviceAndLineErrorEventArgs(Error error)
        {
            // Error is stored exactly as passed by every overload.
            Error = error;

            NewPhoneMode = PhoneMode.Unknown;
            OldPhoneMode = PhoneMode.Unknown;
            SelectedDevice = null;
            SelectedLine = null;
            DeviceName = string.Empty;
            // DeviceName and LineId default to string.Empty rather than null, so handlers can
            // compare or display them without a null check; SelectedDevice and SelectedLine, by
            // contrast, stay null when absent.
            LineId = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PhoneDeviceAndLineErrorEventArgs" /> class.
        /// </summary>
        /// <param name="error">The error.</param>
        /// <param name="phoneMode">New Phone Mode.</param>
        /// <param name="deviceName">Name of the desired new device.</param>
        /// <param name="lineID">ID of the desired line.</param>
        public PhoneDeviceAndLineErrorEventArgs(Error error, PhoneMode phoneMode, string deviceName, string lineID)
        {
            Error = error;

            NewPhoneMode = phoneMode;
            DeviceName = deviceName;
            LineId = lineID;
            // This overload names the requested device and line by string instead of by Device and
            // Line objects, so SelectedDevice and SelectedLine stay null even when a device was
            // requested.
            OldPhoneMode = PhoneMode.Unknown;
            SelectedDevice = null;
            SelectedLine = null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PhoneDeviceAndLineErrorEventArgs"/> class.
        /// </summary>
        /// <param name="error">The error.</param>
        /// <param name="phoneMode">Phone Mode.</param>
        /// <param name="selectedDevice">Selected device.</param>
        public PhoneDeviceAndLineErrorEventArgs(Error error, PhoneMode phoneMode, Device selectedDevice)
        {
            Error = error;

            NewPhoneMode = phoneMode;
            SelectedDevice = selectedDevice;
            // OldPhoneMode is only set by the overload that takes both modes; every other overload
            // reports it as Unknown.
            OldPhoneMode = PhoneMode.Unknown;
            SelectedLine = null;
            DeviceName = string.Empty;
            LineId = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PhoneDeviceAndLineErrorEventArgs"/> class.
        /// </summary>
        /// <param name="error">The error.</param>
        /// <param name="phoneMode">Phone Mode.</param>
        /// <param name="selectedDevice">Selected device.</param>
        /// <param name="selectedLine">Selected line.</param>
        public PhoneDeviceAndLineErrorEventArgs(Error error, PhoneMode phoneMode, Device selectedDevice, Line selectedLine)
        {
            Error = error;

            // Device and line are stored as passed, so either may still be null if the caller gave
            // null.
            NewPhoneMode = phoneMode;
            SelectedDevice = selectedDevice;
            SelectedLine = selectedLine;
            OldPhoneMode = PhoneMode.Unknown;
            DeviceName = string.Empty;
            LineId = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PhoneDeviceAndLineErrorEventArgs"/> class.
        /// </summary>
        /// <param name="error">The error.</param>
        /// <param name="oldPhoneMode">Old Phone Mode.</param>
        /// <param name="newPhoneMode">Phone Mode.</param>
        public PhoneDeviceAndLineErrorEventArgs(Error error, PhoneMode oldPhoneMode, PhoneMode newPhoneMode)
        {
            Error = error;
            // This mode-change overload carries no device or line, so all device and line fields
            // keep their empty defaults.
            OldPhoneMode = oldPhoneMode;
            NewPhoneMode = newPhoneMode;
            SelectedDevice = null;
            SelectedLine = null;
            DeviceName = string.Empty;
            LineId = string.Empty;
        }
    }
}
