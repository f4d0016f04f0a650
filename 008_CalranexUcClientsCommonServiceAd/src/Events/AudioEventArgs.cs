using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Defines event information about audio capabilities updated event
    /// </summary>
    public class AudioCapabilitiesUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// audio capabilities
        /// </summary>        
        private AudioCapability[] capabilities;

        /// <summary>
        /// Initiliazes an instance of AudioCapabilitiesUpdatedEventArgs.
        /// </summary>
        /// <param name="capabilities">The updated audio capabilities</param>
        public AudioCapabilitiesUpdatedEventArgs(AudioCapability[] capabilities)
        {
            // The array is stored by reference, so changes the caller makes to it later show
            // through Capabilities.
            this.capabilities = capabilities;
        }

        /// <summary>
        /// Capabilities
        /// </summary>
        public AudioCapability[] Capabilities
        {
            get { return this.capabilities; }
        }
    }

    /// <summary>
    /// Defines event information about audio dead connection state updated
    /// </summary>
    public class AudioDeadConnectionStateUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// call identifier
        /// </summary>
        private int callId;

        /// <summary>
        /// Initiliazes an instance of AudioDeadConnectionStateUpdatedEventArgs.
        /// </summary>
        /// <param name="callId">The call identifier</param>
        public AudioDeadConnectionStateUpdatedEventArgs(int callId)
        {
            // The call id is copied as an int, so the value is fixed once the event is created.
            this.callId = callId;
        }

        /// <summary>
        /// Call identifier
        /// </summary>
        public int CallId
        {
            get { return this.callId; }
        }
    }

    /// <summary>
    /// Defines event information about audio device changed events
    /// </summary>
    public class AudioDeviceChangedEventArgs : EventArgs
    {
        /// <summary>
        /// audio device
        /// </summary>        
        private AudioDevice device;

        /// <summary>
        /// Initiliazes an instance of AudioDeviceChangedEventArgs.
        /// </summary>
        /// <param name="device">The audio device</param>
        public AudioDeviceChangedEventArgs(AudioDevice device)
        {
            // The input, output, ringer, plugged-in, unplugged and removed events below all derive
            // from this class and share Device. Handlers tell them apart only by their runtime
            // type.
            this.device = device;
        }

        /// <summary>
        /// AudioDevice
        /// </summary>
        public AudioDevice Device
        {
            get { return this.device; }
        }
    }    

    /// <summary>
    /// Defines information about audio input device changed
    /// </summary>
    public class AudioInputDeviceChangedEventArgs : AudioDeviceChangedEventArgs
    {
        /// <summary>
        /// Initiliazes an instance of AudioInputDeviceChangedEventArgs.
        /// </summary>
        public AudioInputDeviceChangedEventArgs(AudioDevice device)
            : base(device)
        { }
    }

    /// <summary>
    /// Defines information about audio output device changed
    /// </summary>
    public class AudioOutputDeviceChangedEventArgs : AudioDeviceChangedEventArgs
    {
        /// <summary>
        /// Initiliazes an instance of AudioOutputDeviceChangedEventArgs.
        /// </summary>
        public AudioOutputDeviceChangedEventArgs(AudioDevice device)
            : base(device)
        { }
    }

    /// <summary>
    /// Defines information about audio ringer device changed
    /// </summary>
    public class AudioRingerDeviceChangedEventArgs : AudioDeviceChangedEventArgs
    {
        /// <summary>
        /// Initiliazes an instance of AudioRingerDeviceChangedEventArgs.
        /// </summary>
        public AudioRingerDeviceChangedEventArgs(AudioDevice device)
            : base(device)
        { }
    }

    /// <summary>
    /// Defines information about audio output device plugged in event
    /// </summary>
    public class AudioDevicePluggedInEventArgs : AudioDeviceChangedEventArgs
    {
        /// <summary>
        /// Initiliazes an instance of AudioDevicePluggedInEventArgs.
        /// </summary>
        public AudioDevicePluggedInEventArgs(AudioDevice device)
            : base(device)
        { }
    }

    /// <summary>
    /// Defines information about audio output device unplugged event
    /// </summary>
    public class AudioDeviceUnpluggedEventArgs : AudioDeviceChangedEventArgs
    {
        /// <summary>
        /// Initiliazes an instance of AudioDeviceUnpluggedEventArgs.
        /// </summary>
         public AudioDeviceUnpluggedEventArgs(AudioDevice device)
            : base(device)
        { }
    }

    /// <summary>
    /// Defines information about audio input device removed
    /// </summary>
    public class AudioInputDeviceRemovedEventArgs : AudioDeviceChangedEventArgs
    {
        /// <summary>
        /// Initiliazes an instance of AudioInputDeviceRemovedEventArgs.
        /// </summary>
        public AudioInputDeviceRemovedEventArgs(AudioDevice device)
            : base(device)
        { }
    }

    /// <summary>
    /// Defines information about audio output device removed
    /// </summary>
    public class AudioOutputDeviceRemovedEventArgs : AudioDeviceChangedEventArgs
    {
        /// <summary>
        /// Initiliazes an instance of AudioOutputDeviceRemovedEventArgs.
        /// </summary>
        public AudioOutputDeviceRemovedEventArgs(AudioDevice device)
            : base(device)
        { }
    }

    /// <summary>
    /// Defines information about audio snapshot event
    /// </summary>
    public class AudioSnapshotEventArgs : EventArgs
    {
        /// <summary>
        /// an AudioSettings
        /// </summary>
        private AudioSettings settings;

        /// <summary>
        /// an array of audio capabilities
        /// </summary>
        private AudioCapability[] capabilities;

        /// <summary>
        /// an array of input audio devices
        /// </summary>
        private AudioDevice[] inputDevices;

        /// <summary>
        /// an array of output audio devices
        /// </summary>
        private AudioDevice[] outputDevices;

        /// <summary>
        /// Initiliazes an instance of AudioSnapshotEventArgs.
        /// </summary>
        /// <param name="settings">an AudioSettings</param>       
        /// <param name="capabilities">an array of audio capabilities</param>
        /// <param name="audioDevices">an array of available audio input devices</param>
        /// <param name="outputDevices">an array of available audio output devices</param>
        public AudioSnapshotEventArgs(AudioSettings settings, AudioCapability[] capabilities, AudioDevice[] audioDevices, AudioDevice[] outputDevices)
        {
            // The constructor parameter audioDevices becomes InputDevices; callers must pass input
            // devices before output devices.
            this.settings = settings;
            this.capabilities = capabilities;
            this.inputDevices = audioDevices;
            this.outputDevices = outputDevices;
        }

        /// <summary>
        /// AudioSettings.
        /// </summary>
        public AudioSettings Settings
        {
            get { return this.settings; }
        }

        /// <summary>
        /// The array of audio capabilities.
        /// </summary>
        public AudioCapability[] Capabilities
        {
            get { return this.capabilities; }
        }

        /// <summary>
        /// The array of available audio input devices.
        /// </summary>
        public AudioDevice[] InputDevices
        {
            get { return this.inputDevices; }
        }

        /// <summary>
        /// The array of available audio output devices.
        /// </summary>
        public AudioDevice[] OutputDevices
        {
            get { return this.outputDevices; }
        }
    }

    /// <summary>
    /// Defines information about audio volume level changed event
    /// </summary>
    public class AudioVolumeLevelChangedEventArgs : EventArgs
    {
        /// <summary>
        /// This base class holds the level for all of the current, default and ringer volume events
        /// below.
        /// </summary>
        private int volumeLevel;

        public int VolumeLevel
        {
            get { return volumeLevel; }
        }

        /// <summary>
        /// The level is stored as given; no range is enforced here.
        /// </summary>
        public AudioVolumeLevelChangedEventArgs(int level)
        {
            this.volumeLevel = level;
        }
    }

    /// <summary>
    /// Defines information about audio current input volume level changed event
    /// </summary>
    public class AudioCurrentInputVolumeChangedEventArgs : AudioVolumeLevelChangedEventArgs
    {
        /// <summary>
        /// Initiliazes an instance of AudioCurrentInputVolumeChangedEventArgs.
        /// </summary>
        /// <param name="level">a volume level</param>
        public AudioCurrentInputVolumeChangedEventArgs(int level)
            : base(level)
        {
            //intentionally left blank
        }
    }


    /// <summary>
    /// Defines information about audio default input volume changed event
    /// </summary>
    public class AudioDefaultInputVolumeChangedEventArgs : AudioVolumeLevelChangedEventArgs
    {
        /// <summary>
        /// Initiliazes an instance of AudioDefaultInputVolumeChangedEventArgs.
        /// </summary>
        /// <param name="level">a volume level</param>
        public AudioDefaultInputVolumeChangedEventArgs(int level)
            : base(level)
        {
            //intentionally left blank
        }
    }

    /// <summary>
    /// Defines information about audio current output volume changed event
    /// </summary>
    public class AudioCurrentOutputVolumeChangedEventArgs : AudioVolumeLevelChangedEventArgs
    {
        /// <summary>
        /// Initiliazes an instance of AudioCurrentOutputVolumeChangedEventArgs.
        /// </summary>
        /// <param name="level">a volume level</param>
        public AudioCurrentOutputVolumeChangedEventArgs(int level)
            : base(level)
        {
            //intentionally left blank
        }
    }

    /// <summary>
    /// Defines information about audio default output volume level changed event
    /// </summary>
    public class AudioDefaultOutputVolumeChangedEventArgs : AudioVolumeLevelChangedEventArgs
    {
        /// <summary>
        /// Initiliazes an instance of AudioDefaultOutputVolumeChangedEventArgs.
        /// </summary>
        /// <param name="level">a volume level</param>
        public AudioDefaultOutputVolumeChangedEventArgs(int level)
            : base(level)
        {
            //intentionally left blank
        }
    }

    /// <summary>
    /// Defines information about audio ringer volume changed event
    /// </summary>
    public class AudioRingerVolumeChangedEventArgs : AudioVolumeLevelChangedEventArgs
    {
        /// <summary>
        /// Initiliazes an instance of AudioRingerVolumeChangedEventArgs.
        /// </summary>
        /// <param name="level">a volume level</param>
        public AudioRingerVolumeChangedEventArgs(int level)
            : base(level)
        {
            //intentionally left blank
        }
    }    
}
