/*
 * Wraps a telephony device reported by the device service adaptor in a WPF DependencyObject, so
 * that its name, state, availability, type and lines can be bound. The internal constructor stores
 * the owning ServicesClient and then calls Update, which also handles later server reports. Update
 * converts the adaptor enums, rebuilds the line collection and picks a display label source for
 * each line. Changes flow the other way through the Alias change callback and SetLineAlias, which
 * call the device adaptor through DispatcherExtensions.RunWithoutAccess. When that call throws
 * AdaptorException, they report an Error to the client back on the dispatcher.
 */
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Threading;
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// Description of a telephony device.
    /// </summary>
    public class Device : DependencyObject
    {
        /// <summary>
        /// Each read-only property pairs a private or internal DependencyPropertyKey with a public
        /// DependencyProperty. SetValue needs the key, while GetValue and bindings use the
        /// property, so only code holding the key can write the value.
        /// </summary>
        private static readonly DependencyPropertyKey NamePropertyKey =
            DependencyProperty.RegisterReadOnly("Name", typeof(string), typeof(Device),
            new UIPropertyMetadata(null));
        /// <summary>
        /// Name of the device (generally device is used instead).
        /// </summary>
        public static readonly DependencyProperty NameProperty = NamePropertyKey.DependencyProperty;

        /// <summary>
        /// Before the first Update this reads OnHook, although Convert can also produce Unknown.
        /// </summary>
        private static readonly DependencyPropertyKey StatePropertyKey =
            DependencyProperty.RegisterReadOnly("State", typeof(DeviceState), typeof(Device),
            new UIPropertyMetadata(DeviceState.OnHook));
        /// <summary>
        /// State of the device
        /// </summary>
        public static readonly DependencyProperty StateProperty = StatePropertyKey.DependencyProperty;

        /// <summary>
        /// Device's alias
        /// </summary>
        public static readonly DependencyProperty AliasProperty =
            DependencyProperty.Register("Alias", typeof(string), typeof(Device),
            new UIPropertyMetadata(null, new PropertyChangedCallback(OnAliasChanged)));

        private static readonly DependencyPropertyKey TypePropertyKey =
            DependencyProperty.RegisterReadOnly("Type", typeof(string), typeof(Device),
            new UIPropertyMetadata(null));
        /// <summary>
        /// Device's type (phone model)
        /// </summary>
        public static readonly DependencyProperty TypeProperty = TypePropertyKey.DependencyProperty;

        /// <summary>
        /// This key and DefaultLinePropertyKey are internal rather than private, so other types in
        /// the assembly can also write Description and DefaultLine through SetValue.
        /// </summary>
        internal static readonly DependencyPropertyKey DescriptionPropertyKey =
            DependencyProperty.RegisterReadOnly("Description", typeof(string), typeof(Device),
            new UIPropertyMetadata(null));
        /// <summary>
        /// Description of the device
        /// </summary>
        public static readonly DependencyProperty DescriptionProperty = DescriptionPropertyKey.DependencyProperty;

        internal static readonly DependencyPropertyKey DefaultLinePropertyKey =
            DependencyProperty.RegisterReadOnly("DefaultLine", typeof(LineDescription), typeof(Device),
            new UIPropertyMetadata(null));
        /// <summary>
        /// The default line of the device
        /// </summary>
        public static readonly DependencyProperty DefaultLineProperty = DefaultLinePropertyKey.DependencyProperty;

        /// <summary>
        /// Availability is the value the client shows. Update copies DynamicAvailability into it
        /// only when no device or line switch is in progress, so the two can differ.
        /// </summary>
        private static readonly DependencyPropertyKey AvailabilityPropertyKey =
            DependencyProperty.RegisterReadOnly("Availability", typeof(DeviceAvailability), typeof(Device),
            new UIPropertyMetadata(DeviceAvailability.Unknown));
        /// <summary>
        /// The client specific availability of the phone device.
        /// </summary>
        public static readonly DependencyProperty AvailabilityProperty = AvailabilityPropertyKey.DependencyProperty;

        /// <summary>
        /// The setter is private, so within this class only Update writes it, and always straight
        /// from the adaptor's availability.
        /// </summary>
        private static readonly DependencyPropertyKey DynamicAvailabilityPropertyKey =
            DependencyProperty.RegisterReadOnly("DynamicAvailability", typeof(DeviceAvailability), typeof(Device),
            new UIPropertyMetadata(DeviceAvailability.Unknown));
        /// <summary>
        /// The server reported availability of the phone device.
        /// </summary>
        public static readonly DependencyProperty DynamicAvailabilityProperty = DynamicAvailabilityPropertyKey.DependencyProperty;

        /// <summary>
        /// Update derives this from an exact, case-sensitive match of Type against one fixed model
        /// string.
        /// </summary>
        private static readonly DependencyPropertyKey IsSoftphoneDevicePropertyKey =
            DependencyProperty.RegisterReadOnly("IsSoftphoneDevice", typeof(bool), typeof(Device),
            new UIPropertyMetadata(false));
        /// <summary>
        /// Indicate whether the device type of this device is a softphone device or not.
        /// </summary>
        public static readonly DependencyProperty IsSoftphoneDeviceProperty = IsSoftphoneDevicePropertyKey.DependencyProperty;

        /// <summary>
        /// Owning client, assigned once in the constructor. Update, OnAliasChanged and SetLineAlias
        /// use it for conversation state, the device adaptor, error reporting and the LocalUpdate
        /// flag.
        /// </summary>
        private ServicesClient client;

        /// <summary>
        /// Created on the first read of LineDescriptions and reused afterwards. It stays current
        /// because Update clears and refills lineDescriptions rather than replacing it.
        /// </summary>
        private ReadOnlyObservableCollection<LineDescription> readOnlyLineDescriptions = null;

        /// <summary>
        /// Line descriptions for this device
        /// </summary>
        protected Utilities.SortableObservableCollection<LineDescription> lineDescriptions =
            new Utilities.SortableObservableCollection<LineDescription>();

        #region Public Interface

        /// <summary>
        /// Gets the name of the device.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            private set { SetValue(NamePropertyKey, value); }
        }

        /// <summary>
        /// Gets the state of the device.
        /// </summary>
        /// <value>The state.</value>
        public DeviceState State
        {
            get { return (DeviceState)GetValue(StateProperty); }
            internal set { SetValue(StatePropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating device's alias.
        /// </summary>
        /// <value>The alias.</value>
        public string Alias
        {
            get { return (string)GetValue(AliasProperty); }
            set { SetValue(AliasProperty, value); }
        }

        /// <summary>
        /// Gets the phone model of the device.
        /// </summary>
        public string Type
        {
            get { return (string)GetValue(TypeProperty); }
            private set { SetValue(TypePropertyKey, value); }
        }

        /// <summary>
        /// Gets the description of the device.
        /// </summary>
        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            internal set { SetValue(DescriptionPropertyKey, value); }
        }

        /// <summary>
        /// Gets the information regarding lines associated with this device.
        ///</summary>
        /// <value>The line descriptions collection.</value>
        public ReadOnlyObservableCollection<LineDescription> LineDescriptions
        {
            get 
            {  
                if(readOnlyLineDescriptions == null)
                {
                    readOnlyLineDescriptions = new ReadOnlyObservableCollection<LineDescription>(lineDescriptions);
                } 
                return readOnlyLineDescriptions; 
            }
        }

        /// <summary>
        /// Gets the default line of the device.
        /// </summary>
        public LineDescription DefaultLine
        {
            get { return (LineDescription)GetValue(DefaultLineProperty); }
            internal set { SetValue(DefaultLinePropertyKey, value); }
        }

        /// <summary>
        /// Gets the device's availability
        /// </summary>
        public DeviceAvailability Availability
        {
            get { return (DeviceAvailability)GetValue(AvailabilityProperty); }
            internal set { SetValue(AvailabilityPropertyKey, value); }
        }

        /// <summary>
        /// Gets the device's availability from the server perspective.
        /// </summary>
        /// <remarks>
        /// This is generally the same as the Availability. 
        /// </remarks>
        public DeviceAvailability DynamicAvailability
        {
            get { return (DeviceAvailability)GetValue(DynamicAvailabilityProperty); }
            private set { SetValue(DynamicAvailabilityPropertyKey, value); }
        }

        /// <summary>
        /// Indicate whether the device type of this device is a softphone device or not.
        /// </summary>
        public bool IsSoftphoneDevice
        {
            get { return (bool)GetValue(IsSoftphoneDeviceProperty); }
            private set { SetValue(IsSoftphoneDevicePropertyKey, value); }
        }
        #endregion //Public Interface

        /// <summary>
        /// client must be assigned before Update runs, because Update reads
        /// client.ConversationManager and calls client.RunNonLocalUpdate.
        /// </summary>
        internal Device(ServiceAdaptors.CallbackListeners.DeviceService.Device adaptorDevice, ServicesClient client)
        {
            this.client = client;
            Update(adaptorDevice);
        }

        /// <summary>
        /// Maps the adaptor's three device states one to one; any other value throws
        /// ArgumentException. Thrown during Update, that leaves Name already set and the later
        /// properties unchanged.
        /// </summary>
        static internal DeviceState Convert(ServiceAdaptors.CallbackListeners.DeviceService.DeviceState adaptorState)
        {
            switch (adaptorState)
            {
                case ServiceAdaptors.CallbackListeners.DeviceService.DeviceState.UNKNOWN:
                    return Data.DeviceState.Unknown;
                case ServiceAdaptors.CallbackListeners.DeviceService.DeviceState.OFF_HOOK:
                    return Data.DeviceState.OffHook;
                case ServiceAdaptors.CallbackListeners.DeviceService.DeviceState.ON_HOOK:
                    return Data.DeviceState.OnHook;
                default:
                    throw new ArgumentException("Unexpected device state " + adaptorState);
            }
        }

        /// <summary>
        /// Same pattern for availability: the four known values map directly, and anything else
        /// throws ArgumentException.
        /// </summary>
        static internal DeviceAvailability Convert(ServiceAdaptors.CallbackListeners.DeviceService.DeviceAvailability adaptorAvailability)
        {
            switch (adaptorAvailability)
            {
                case ServiceAdaptors.CallbackListeners.DeviceService.DeviceAvailability.AVAILABLE:
                    return Data.DeviceAvailability.Available;
                case ServiceAdaptors.CallbackListeners.DeviceService.DeviceAvailability.NOT_ALLOWED:
                    return Data.DeviceAvailability.NotAllowed;
                case ServiceAdaptors.CallbackListeners.DeviceService.DeviceAvailability.NOT_AVAILABLE:
                    return Data.DeviceAvailability.NotAvailable;
                case ServiceAdaptors.CallbackListeners.DeviceService.DeviceAvailability.UNKNOWN:
                    return Data.DeviceAvailability.Unknown;
                default:
                    throw new ArgumentException("Unexpected device availability " + adaptorAvailability);
            }
        }

        /// <summary>
        /// Applies a full snapshot from the adaptor in three stages: first the scalar properties,
        /// then the line collection rebuilt from scratch, and finally Alias.
        /// </summary>
        internal void Update(ServiceAdaptors.CallbackListeners.DeviceService.Device adaptorDevice)
        {
            this.Name = adaptorDevice.deviceName;
            this.State = Device.Convert(adaptorDevice.deviceState);
            this.DynamicAvailability = Device.Convert(adaptorDevice.availability);

            // While a switch is in progress, Availability keeps its previous value and only
            // DynamicAvailability follows the server.
            if (this.client.ConversationManager.DeviceOrLineSwitchInProgress)
            {
                /* do not want to update User enabled availablity and override user selection, but still want to maintain dynamic */
            }
            else
            {
                this.Availability = DynamicAvailability;                
            }

            this.Type = adaptorDevice.deviceType;

            // Calling Equals on the literal means a null Type simply gives false.
            if ("Calranex Unified Client Services Framework".Equals(Type))
            {
                IsSoftphoneDevice = true;
            }
            else
            {
                IsSoftphoneDevice = false;
            }

            // Every Update creates new LineDescription objects. DefaultLine is reassigned only
            // when a new line has Default set, so if none does it still refers to an object from
            // an earlier update. If several lines are marked default, the last one in adaptor
            // order wins.
            lineDescriptions.Clear();
            if (adaptorDevice.lineDescriptions != null)
            {
                bool firstLineIsMissingADirectoryNumber = false;
                foreach (ServiceAdaptors.CallbackListeners.DeviceService.LineDescription lineDesc in adaptorDevice.lineDescriptions)
                {
                    LineDescription lineDescription = LineDescription.Convert(lineDesc);
                    lineDescriptions.Add(lineDescription);

                    if (lineDescription.Default)
                        this.DefaultLine = lineDescription;

                    // A non-empty LineLabel wins. Otherwise the directory number is shown, and a
                    // line at button index 0 without a label triggers the duplicate check below.
                    if (lineDescription.LineLabel != null && lineDescription.LineLabel.Length > 0)
                    {
                        lineDescription.DisplayLabelSource = Data.DisplayLabelSource.LineLabel;
                    }
                    else
                    {
                        lineDescription.DisplayLabelSource = Data.DisplayLabelSource.DirectoryNumber;

                        if (lineDescription.ButtonIndex == 0)
                        {
                            firstLineIsMissingADirectoryNumber = true;
                        }
                    }
                }

                // Second pass, needed only when a button-0 line fell back to its directory number.
                // Such a line switches to DirectoryNumberWithPartition when another line has a
                // different LineId, is also at button index 0, is also labelled by number and has
                // the same DirectoryNumber. Example: lines A and B are both at button 0, have no
                // labels and have number 1000. A matches B and changes; B, still DirectoryNumber,
                // then matches A, now DirectoryNumberWithPartition, and changes too, so both show
                // the partition.
                if (firstLineIsMissingADirectoryNumber)
                {
                    foreach (LineDescription missingLine in lineDescriptions)
                    {
                        if (missingLine.DisplayLabelSource == Data.DisplayLabelSource.DirectoryNumber
                            && missingLine.ButtonIndex == 0)
                        {
                            // This is the case, the first line of the phone is missing the directory number, and
                            // therefore, will be displayed as blank. Identified another line with the same button index to get the
                            // directory number for display purpose.

                            foreach (LineDescription occupiedDirectoryNumberLine in LineDescriptions)
                            {
                                // LineDescriptions is the read-only view over the same
                                // lineDescriptions collection, so this inner loop sees labels
                                // already changed earlier in the outer loop.
                                if (occupiedDirectoryNumberLine.DisplayLabelSource == Data.DisplayLabelSource.DirectoryNumber
                                    || occupiedDirectoryNumberLine.DisplayLabelSource == Data.DisplayLabelSource.DirectoryNumberWithPartition)
                                {
                                    if (occupiedDirectoryNumberLine.LineId != missingLine.LineId)
                                    {
                                        if (occupiedDirectoryNumberLine.ButtonIndex == 0 &&
                                            missingLine.DirectoryNumber.Equals(occupiedDirectoryNumberLine.DirectoryNumber))
                                        {
                                            missingLine.DisplayLabelSource = Data.DisplayLabelSource.DirectoryNumberWithPartition;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Sort the lines by button index if necessary.
                // Have to make sure not all button index are zero (0), so the lines are not sorted.
                if (lineDescriptions.Count > 0 && lineDescriptions[0].ButtonIndex > 0)
                {
                    // Only the first line's index is tested. Indices 2, 1, 3 are reordered to 1,
                    // 2, 3, but 0, 2, 1 keep the adaptor order because the first entry is 0.
                    lineDescriptions.Sort(lineDescription => lineDescription.ButtonIndex);
                }
            }

            // Alias is applied last, wrapped in client.RunNonLocalUpdate like the rollback in
            // OnAliasChanged. OnAliasChanged forwards a change to the server only when
            // client.LocalUpdate is true.
            this.client.RunNonLocalUpdate(delegate() {
                this.Alias = adaptorDevice.alias; 
            });
        }

        /// <summary>
        /// Runs on every Alias change, whatever its source. Nothing is sent to the adaptor unless
        /// client.LocalUpdate is true.
        /// </summary>
        private static void OnAliasChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            Device device = obj as Device;
            if (device.client.LocalUpdate)
            {
                // The name, the new alias and the old alias are read into locals here, on the
                // dispatcher thread. WPF lets a DependencyObject's values be read only on its
                // owning thread, and the delegate below is handed to RunWithoutAccess.
                string deviceName = device.Name;
                string alias = device.Alias;
                string oldAlias = (string)args.OldValue;

                DispatcherExtensions.RunWithoutAccess(
                    device.Dispatcher,
                    delegate()
                    {
                        try
                        {
                            // Only AdaptorException is handled. On failure the error is recorded
                            // and Alias is set back to oldAlias, with the rollback wrapped in
                            // RunNonLocalUpdate, so the bound alias returns to its previous value.
                            device.client.host.DeviceAdaptor.SetDeviceAlias(deviceName, alias);
                        }
                        catch (AdaptorException e)
                        {
                            DispatcherExtensions.RunWithAccess(device.Dispatcher, delegate()
                            {
                                device.client.AddError(new Error(ErrorType.SetDeviceAliasFailed, e));
                                device.client.RunNonLocalUpdate(delegate() { device.Alias = oldAlias; });
                            });
                        }
                    });
            }
        }

        /// <summary>
        /// Set the line alias 
        /// </summary>
        public void SetLineAlias(string lineId, string lineAlias)
        {
            // Name is captured before the delegate is handed off, as in OnAliasChanged. The local
            // LineDescription.Alias is not changed here, and a failed call only adds a
            // SetLineAliasFailed error without restoring anything.
            string deviceName = Name;

            DispatcherExtensions.RunWithoutAccess(
                Dispatcher.CurrentDispatcher, 
                delegate()
                {
                    try
                    {
                        client.host.DeviceAdaptor.SetLineAlias(deviceName, lineId, lineAlias);
                    }
                    catch (AdaptorException e)
                    {
                        DispatcherExtensions.RunWithAccess(Dispatcher, delegate()
                        {
                            client.AddError(new Error(ErrorType.SetLineAliasFailed, e));
                        });
                    }
                });

        }
    }
}
