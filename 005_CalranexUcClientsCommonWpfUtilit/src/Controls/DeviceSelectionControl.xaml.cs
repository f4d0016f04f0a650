using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Errors;
using Calranex.Uc.Clients.Common.WpfUtilities.Events;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    /// <summary>
    /// Interaction logic for DevicSelectionControl.xaml
    /// </summary>
    public partial class DeviceSelectionControl : UserControl
    {
        // Variables
        private static readonly ILog log = LogManager.GetLogger(typeof(DeviceSelectionControl));

        private GridViewColumnHeader lastHeaderClicked = null;
        private ListSortDirection lastDirection = ListSortDirection.Ascending;

        // Change notifier to monitor the changes of the current selected device in LineManager.
        private PropertyChangeNotifier selectedDeviceChangedNotifier;

        // Change notifier list to monitor the changes of the availability of the device.
        private List<PropertyChangeNotifier> deviceAvailabilityChangedNotifiers;

        // Cached lineDescription of a device.
        // Key is DeviceName, and Value is LineDescription
        private Dictionary<string, LineDescription> currentDeviceLineSettings = new Dictionary<string, LineDescription>();

        /// <summary>
        /// Indicates whether the cancel button is clicked or window's close button is clicked.
        /// </summary>
        public bool IsCancelPressed { get; set; }

        // Textblock used to display the alias of text 
        private TextBlock currentAliasTextBlock;

        // Textblock used to modify the alias of text 
        private TextBox currentAliasTextBox;

        // Use to decide whether the user want to cancel the changes of the alias.
        private bool isCancelChangingAlias = false;

        // Cache the selected devices.
        private Device currentSelectedDevice = null;

        // Use to cache the sort collection of the CommunicationEvents.
        private CustomListCollectionView<CommunicationEvent> communicationEventsCollection;
        /// <summary>
        /// Gets the observable collection of CommunicationEvent for binding.
        /// </summary>
        public CustomListCollectionView<CommunicationEvent> CommunicationEventsCollection
        {
            get { return communicationEventsCollection; }
        }

        /// <summary>
        /// Identifies the DeviceList dependency property.
        /// </summary>
        public static readonly DependencyProperty DeviceListProperty =
            DependencyProperty.Register("DeviceList",
                typeof(CustomListCollectionView<Device>),
                typeof(DeviceSelectionControl));
        /// <summary>
        /// Gets the observable collection of devices for binding.
        /// </summary>
        public CustomListCollectionView<Device> DeviceList
        {
            get { return (CustomListCollectionView<Device>) GetValue(DeviceListProperty); }
            private set { SetValue(DeviceListProperty, value); }
        }

        // Use to compare the type of the device.
        private static IComparer<Device> deviceTypeComparer =
            new ComparerWrapper<Device>(new DeviceTypeComparer());

        // Use to compare the name of the device.
        private static IComparer<Device> deviceNameComparer =
            new ComparerWrapper<Device>(new DeviceNameComparer());

        /// <summary>
        /// Constructor.
        /// </summary>
        public DeviceSelectionControl()
        {
            // The view wraps the manager's Devices collection and starts sorted by name ascending;
            // it is created before InitializeComponent so the ListView binding to DeviceList finds
            // a value on first load.
            DeviceList = new CustomListCollectionView<Device>(
                ServicesClient.Instance.ConversationManager.Devices,
                new SortDevicesByName(), ListSortDirection.Ascending, "");
            InitializeComponent();
        }

        // All the event handlers of the controls on the UI interface.
        /// <summary>
        /// Handler that's called when control is rendered.
        /// Monitor some necessary events.
        /// </summary>
        /// <param name="sender"> sender parameter </param>
        /// <param name="e"> routed event arguments </param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (ServicesClient.Instance.ConversationManager != null)
            {
                // Activate ConversationManager.SelectedDevice whenever these changing events happen
                ServicesClient.Instance.ConversationManager.EnableDeviceSelectionEvents();

                currentSelectedDevice = ServicesClient.Instance.ConversationManager.SelectedDevice;

                if (currentSelectedDevice != null)
                {
                    if (log.IsDebugEnabled)
                        log.Debug("Set the current selected device to" + currentSelectedDevice.Name);
                }

                ((INotifyCollectionChanged) ServicesClient.Instance.ConversationManager.Devices).CollectionChanged +=
                    OnDevicesCollectionChanged;

                // Change notifier becomes active on ConversationManager.SelectedDevice                
                selectedDeviceChangedNotifier = new PropertyChangeNotifier(
                    ServicesClient.Instance.ConversationManager, ConversationManager.SelectedDeviceProperty);

                // Call OnSelectedDeviceChanged when ConversationManager.SelectedDevice changes
                selectedDeviceChangedNotifier.ValueChanged += OnSelectedDeviceChanged;

                // Set up notifiers of the availability of each device.
                deviceAvailabilityChangedNotifiers = new List<PropertyChangeNotifier>();

                foreach (Device device in ServicesClient.Instance.ConversationManager.Devices)
                {
                    // Change notifier becomes active on Device.Availability					
                    PropertyChangeNotifier deviceAvailabilityChangedNotifier =
                        new PropertyChangeNotifier(device, Device.AvailabilityProperty);

                    // Call OnDeviceAvailabilityChanged when Device.Availability changes
                    deviceAvailabilityChangedNotifier.DependencyPropertyChanged +=
                        OnDeviceAvailabilityChanged;

                    // Save the noti
                    deviceAvailabilityChangedNotifiers.Add(deviceAvailabilityChangedNotifier);

                    // Add this device to the current device line settings.
                    if (device != null && device.Availability == DeviceAvailability.Available &&
                        device.DefaultLine != null)
                    {
                        if (log.IsDebugEnabled)
                            log.Debug("Add new " + device.Name + " setting with " + device.DefaultLine.LineId);

                        // An entry already cached under this name is replaced with the default line.
                        currentDeviceLineSettings[device.Name] = device.DefaultLine;
                    }
                }
            }
            else
            {
                if (log.IsDebugEnabled)
                    log.Debug("There is no current device selected.");

                currentSelectedDevice = null;
            }
            // Sort the item in the phoneNumberComboBox
            foreach (Device device in this.ListViewAvailablePhones.Items)
            {
                if (device != null && device.LineDescriptions != null &&
                    device.LineDescriptions.Count > 0)
                {
                    // ContainerFromItem returns null for rows not yet generated, in which case
                    // FindComboBox returns null and that row is skipped.
                    DependencyObject lviContainer = this.ListViewAvailablePhones.ItemContainerGenerator.ContainerFromItem(device);

                    ComboBox phoneComboBox = FindComboBox(lviContainer);

                    if (phoneComboBox != null)
                    {
                        if (log.IsDebugEnabled)
                            log.Debug("Sorting PhoneNumberComboBox by ButtonIndex.");

                        SortDescription desc = new SortDescription("ButtonIndex", ListSortDirection.Ascending);
                        phoneComboBox.Items.SortDescriptions.Add(desc);
                    }
                }
            }

            // Deferred to ContextIdle so the item containers and templates exist before Refresh
            // looks up the radio buttons and ComboBoxes inside them; run now, ContainerFromItem
            // would return null.
            Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle,
                                   new DispatcherOperationCallback(
                                       delegate
                                           {
                                               Refresh();

                                               // Set the focus to the OK button
                                               ButtonOk.Focus();
                                               Keyboard.Focus(ButtonOk);

                                               return null;
                                           }), null);
        }

        /// <summary>
        /// Handler that's called when control is removed from UI.
        /// Unmonitor some necessary events.
        /// </summary>
        /// <param name="sender"> sender parameter </param>
        /// <param name="e"> routed event arguments </param>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (ServicesClient.Instance.ConversationManager != null)
            {
                // Device selection events are disabled only while the client and its voice
                // function are both loaded.
                if (ServicesClient.Instance.State == ServicesClientState.Started &&
                    ServicesClient.Instance.Functions.Voice.State == ServicesClientFunctionState.Started)
                {
                    ServicesClient.Instance.ConversationManager.DisableDeviceSelectionEvents();
                }

                // unsubscribe from event
                ((INotifyCollectionChanged) ServicesClient.Instance.ConversationManager.Devices).CollectionChanged -=
                    OnDevicesCollectionChanged;

                // Releases the notifiers so the devices and manager no longer call back into this
                // unloaded control.
                DisposeNotifiers();
            }
        }

        /// <summary>
        /// Assign specific devices with specific lines
        /// when device availability changed
        /// </summary>
        /// <param name="sender"> parameter </param>
        /// <param name="e"> dependencyProperty Change Event </param>
        private void OnDeviceAvailabilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (log.IsDebugEnabled)
                log.Debug("Enter OnDeviceAvailabilityChanged");

            PropertyChangeNotifier modifiedNotifier = sender as PropertyChangeNotifier;

            if (modifiedNotifier != null)
            {
                DispatcherOperationCallback DeviceAvailabilityHandler = null;

                Device device = modifiedNotifier.PropertySource as Device;

                if (device != null)
                {
                    if ((DeviceAvailability) e.NewValue == DeviceAvailability.Available)
                    {
                        if (log.IsDebugEnabled)
                            log.Debug(device.Name + " became available.");

                        #region Cache this device's specific line setting.

                        // The cached line is reset to the device's default whenever it becomes
                        // available, so a line picked before it went away is not kept.
                        if (currentDeviceLineSettings.ContainsKey(device.Name))
                        {
                            // Save as the current setting.
                            currentDeviceLineSettings[device.Name] = device.DefaultLine;
                        }
                        else
                        {
                            // Set the current setting.
                            currentDeviceLineSettings.Add(device.Name, device.DefaultLine);
                        }

                        #endregion

                        // If this device status becomes available,
                        // set this specific device with its default line status.
                        Dispatcher.BeginInvoke(
                            DispatcherPriority.ContextIdle,
                            DeviceAvailabilityHandler = delegate
                                                            {
                                                                SetADevicesSpecificLine(device,
                                                                                        device.DefaultLine);

                                                                return null;
                                                            },
                            null);
                    }
                    else
                    {
                        if (log.IsDebugEnabled)
                            log.Debug(device.Name + " became " + device.Availability.ToString());

                        #region Remove this device's specific line setting from the cache.

                        // If the device that went away was the one chosen in the dialog, the
                        // choice falls back to whatever the manager now reports as selected.
                        if (currentSelectedDevice != null &&
                            currentSelectedDevice.Name.Equals(device.Name))
                        {
                            currentSelectedDevice =
                                ServicesClient.Instance.ConversationManager.SelectedDevice;
                        }

                        // Remove the current setting for this device.
                        if (currentDeviceLineSettings.ContainsKey(device.Name))
                        {
                            // Remove the current setting of this device from cache.
                            currentDeviceLineSettings.Remove(device.Name);
                        }

                        #endregion

                        // If the current device is non-available,
                        // refresh and re-select the device.
                        Dispatcher.BeginInvoke(
                            DispatcherPriority.ContextIdle,
                            DeviceAvailabilityHandler = delegate
                                                            {
                                                                RefreshCurrentSelectedDevice();
                                                                return null;
                                                            },
                            null);
                    }
                }
            }

            if (log.IsDebugEnabled)
                log.Debug("Exit OnDeviceAvailabilityChanged");
        }

        /// <summary>
        /// Assign specific devices with specific lines
        /// when current selected device is changed
        /// </summary>
        private void OnDevicesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (log.IsDebugEnabled)
            {
                log.Debug("The count of devices is changed.");
            }

            // Only Add and Remove are handled; Reset, Replace or Move update no notifiers or
            // cache, but the list is still refreshed.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (Device device in e.NewItems)
                {
                    // Change notifier becomes active on Device.Availability					
                    PropertyChangeNotifier deviceAvailabilityChangedNotifier =
                        new PropertyChangeNotifier(device, Device.AvailabilityProperty);

                    // Call OnDeviceAvailabilityChanged when Device.Availability changes
                    deviceAvailabilityChangedNotifier.DependencyPropertyChanged +=
                        OnDeviceAvailabilityChanged;

                    // Save the noti
                    deviceAvailabilityChangedNotifiers.Add(deviceAvailabilityChangedNotifier);

                    // Add this device to the current device line settings.
                    if (device != null && device.Availability == DeviceAvailability.Available &&
                        device.DefaultLine != null)
                    {
                        if (log.IsDebugEnabled)
                            log.Debug("Add new " + device.Name + " setting with " + device.DefaultLine.LineId);

                        // Same as on load; an entry already cached under this name is replaced.
                        currentDeviceLineSettings[device.Name] = device.DefaultLine;
                    }
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                // Removed devices have their notifiers detached and disposed, but the entries stay
                // in the list and are detached and disposed again in DisposeNotifiers.
                foreach (Device device in e.OldItems)
                {
                    // Loop the list to find the notifier of this device.
                    foreach (PropertyChangeNotifier noti in deviceAvailabilityChangedNotifiers)
                    {
                        // Unsubscribe the event and dispose the notifier.
                        if ((noti.PropertySource as Device) == device)
                        {
                            noti.DependencyPropertyChanged -= OnDeviceAvailabilityChanged;
                            noti.Dispose();
                        }
                    }
                }
            }

            Refresh();
        }

        /// <summary>
        /// Update the cached current selected device.
        /// Refresh the UI for the new selected device.
        /// </summary>
        /// <param name="sender"> sender parameter </param>
        /// <param name="e"> event arguments </param>
        private void OnSelectedDeviceChanged(object sender, EventArgs e)
        {
            log.Info("OnSelectedDeviceChanged starting");
            if (ServicesClient.Instance.ConversationManager != null)
            {
                currentSelectedDevice = ServicesClient.Instance.ConversationManager.SelectedDevice;

                RefreshCurrentSelectedDevice();
            }
            else
            {
                log.Debug("Ignoring OnSelectedDeviceChanged ");
            }
            LogAvailableDevices();
            log.Info("OnSelectedDeviceChanged completed ");
        }

        /// <summary>
        /// If selected item is null, set the default line as the selected line.
        /// If selected item is not null, update the current line setting of this device.   
        /// </summary>
        /// <param name="sender"> comboBox parameter.</param>
        /// <param name="e"> SelectionChangedEventArgs parameter.</param>
        private void OnPhoneNumberComboBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (log.IsDebugEnabled)
                log.Debug("Enter OnPhoneNumberComboBoxSelectionChanged");


            // Deferred because the handler may set SelectedItem again, which would re-raise
            // SelectionChanged while the current change is still being processed.
            Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle,
                       new DispatcherOperationCallback(
                           delegate
                               {
                                   ComboBox comboBox = sender as ComboBox;

                                   if (comboBox != null && comboBox.Items.Count > 0)
                                   {
                                       // A null selection happens when the row is first shown or
                                       // regenerated; the line flagged Default is picked, which
                                       // re-enters this handler with a non-null item and so caches
                                       // it.
                                       if (comboBox.SelectedItem == null)
                                       {
                                           // Find the default line of this device and set this default line as selected.
                                           foreach (LineDescription line in comboBox.Items)
                                           {
                                               if (line != null && line.Default)
                                               {
                                                   if (log.IsDebugEnabled)
                                                       log.Debug("Set the selected line of the device to " + line.LineId + ". ");

                                                   comboBox.SelectedItem = line;

                                                   break;
                                               }
                                           }
                                       }
                                       else
                                       {
                                           // Modify the current device's specific line setting when user select a specific line.
                                           LineDescription line = comboBox.SelectedItem as LineDescription;

                                           // FindListViewItem returns null if the ComboBox is no
                                           // longer in a row by the time this deferred call runs,
                                           // and then no device is updated.
                                           ListViewItem listViewItem = FindListViewItem(comboBox);
                                           Device device = listViewItem != null
                                               ? listViewItem.Content as Device : null;

                                           if (device != null && line != null)
                                           {
                                               if (currentDeviceLineSettings.ContainsKey(device.Name))
                                               {
                                                   // Save as the current setting.
                                                   if (log.IsDebugEnabled)
                                                       log.Debug("Modify the current " + device.Name + "setting to" + line.LineId);

                                                   // Keyed by device name, so the last line picked per
                                                   // device wins and is what OnSaveDeviceDetails sends.
                                                   currentDeviceLineSettings[device.Name] = line;
                                               }
                                               else
                                               {
                                                   // Set the current setting.
                                                   if (log.IsDebugEnabled)
                                                       log.Debug("Add new " + device.Name + "setting with" + line.LineId);

                                                   currentDeviceLineSettings.Add(device.Name, line);
                                               }
                                           }
                                       }
                                   }

                                   return null;
                               }),
                       null);

            if (log.IsDebugEnabled)
                log.Debug("Exit OnPhoneNumberComboBoxSelectionChanged");
        }



        /// <summary>
        /// Modify the alias name when user press the 'Enter'.
        /// </summary>
        /// <param name="sender"> TextBox parameter</param>
        /// <param name="e"> KeyDown event parameter</param>
        private void OnTextBoxAliasNameKeyUp(object sender, KeyEventArgs e)
        {
            if (log.IsDebugEnabled)
                log.Debug("Enter OnTextBoxAliasNameKeyUp");

            if (e.Key == Key.Return)
            {
                if (log.IsDebugEnabled)
                    log.Debug("Press Enter to confirm the alias modification.");

                ShowAliasDisplayField(sender as TextBox, true);

                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                if (log.IsDebugEnabled)
                    log.Debug("Press Escape to cancel the alias modification.");

                ShowAliasDisplayField(sender as TextBox, false);

                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }

            if (log.IsDebugEnabled)
                log.Debug("Exit OnTextBoxAliasNameKeyUp");
        }

        /// <summary>
        /// Change to edit the alias when user clicks an already selected device.
        /// </summary>
        /// <param name="sender"> Textbox parameter</param>
        /// <param name="e"> MouseButtonEventArg parameter</param>
        private void OnAliasNameDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (log.IsDebugEnabled)
                log.Debug("Enter OnAliasNameDoubleClick");

            bool isSelected = false;

            // Saves the selected state.
            TextBlock aliasNameTextBlock = sender as TextBlock;

            if (aliasNameTextBlock != null)
            {
                ListViewItem listViewItem = FindListViewItem(aliasNameTextBlock);

                if (listViewItem != null &&
                    listViewItem.IsSelected)
                {
                    isSelected = true;
                }
            }

            // Click to change alias when the current device is selected.                
            if (e.ClickCount == 1)
            {
                if (isSelected)
                {
                    if (log.IsDebugEnabled)
                        log.Debug("Double Click to change the alias.");

                    ShowAliasModifyField(aliasNameTextBlock);
                }
            }

            if (log.IsDebugEnabled)
                log.Debug("Exit OnAliasNameDoubleClick");
        }

        /// <summary>
        /// Change to display the alias when user click else place.
        /// </summary>
        /// <param name="sender"> aliasTextBox parameter </param>
        /// <param name="e"> event arguments </param>
        private void OnAliasNameTextBoxLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (log.IsDebugEnabled)
                log.Debug("Enter OnAliasNameTextBoxLostKeyboardFocus");

            if (!isCancelChangingAlias)
            {
                if (log.IsDebugEnabled)
                    log.Debug("Cancel Button is not focused.");

                ShowAliasDisplayField(sender as TextBox, true);
            }

            if (log.IsDebugEnabled)
                log.Debug("Exit OnAliasNameTextBoxLostKeyboardFocus");
        }

        /// <summary>
        /// Handle the cancel button pressing event for changing alias function.
        /// </summary>
        /// <param name="sender"> sender paramater</param>
        /// <param name="e"> query cancel arguments</param>
        private void OnCaptureMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (log.IsDebugEnabled)
                log.Debug("Enter OnCaptureMouseLeftButtonDown");

            if (currentAliasTextBox != null &&
                !currentAliasTextBox.IsMouseOver)
            {
                // A click on Cancel is flagged rather than ending the edit, so the cancel path
                // discards the typed alias instead of keeping it.
                if (ButtonCancel.IsMouseOver)
                {
                    if (log.IsDebugEnabled)
                        log.Debug("Cancel Button is clicked.");

                    isCancelChangingAlias = true;
                }
                else
                {
                    isCancelChangingAlias = false;

                    ShowAliasDisplayField(currentAliasTextBox, true);
                }
            }

            // Calling the control's own preview handler keeps its normal processing of the click.
            this.OnPreviewMouseLeftButtonDown(e);

            if (log.IsDebugEnabled)
                log.Debug("Exit OnCaptureMouseLeftButtonDown");
        }

        private void OnDeviceSelectionRadioButtonChecked(object sender, RoutedEventArgs e)
        {
             RadioButton radioButton = sender as RadioButton;
             if (radioButton != null)
             {
                 ListViewItem item = FindListViewItem(radioButton);
                 if (item != null)
                 {
                     currentSelectedDevice = item.Content as Device;
                 }
             }
        }

        /// <summary>
        /// Modify the alias of the device.
        /// Set the selected line of the device.
        /// Select the device.
        /// Close the window.
        /// </summary>
        /// <param name="sender"> sender parameter</param>
        /// <param name="e"> event argument</param>
        internal void OnSaveDeviceDetails(object sender, RoutedEventArgs e)
        {
            log.Info("OnSaveDeviceDetails beginning");
            // Setting Handled here does not return, so saving goes on even with no selection or no
            // available device.
            if (this.ListViewAvailablePhones.SelectedItems.Count == 0)
            {
                log.Info("No device selected - ignoring ");
                e.Handled = true;
            }
            if (ServicesClient.Instance.ConversationManager.GetAvailableDevices().Count == 0)
            {
                log.Info("No device available - ignoring ");
                e.Handled = true;
            }
            #region Modify the alias of the devices.

            foreach (Device device in this.ListViewAvailablePhones.Items)
            {
                if (device != null)
                {
                    // Only rows whose containers were generated can be read, so aliases typed in
                    // rows never shown are not saved.
                    DependencyObject lviContainer = ListViewAvailablePhones.ItemContainerGenerator.ContainerFromItem(device);

                    if (lviContainer != null)
                    {
                        // Check the device from the edit field of the list view.
                        TextBlock aliasNameTextBlock = FindTextBlock(lviContainer, 1, "AliasNameTextBlock");

                        if (aliasNameTextBlock != null && aliasNameTextBlock.Text != null)
                        {
                            
                            // An alias is written when the device already has one, or when the
                            // shown text differs from the device name once trimmed; this stops the
                            // bare name from being saved as an alias, for example text "Desk 1" on
                            // a device named "Desk 1" with no alias.
                            if (!string.IsNullOrEmpty(device.Alias) || (aliasNameTextBlock.Text.Trim() != device.Name.Trim()))
                            {
                                log.Debug("Save the alias changes.");
                                device.Alias = aliasNameTextBlock.Text.Trim();
                            }
                            else
                            {
                                log.Debug("Not setting the device Alias to be the same as the device Name");
                            }
                        }
                        else
                        {
                            log.Debug("Unable to find the UI position of the device - it may not have been created, depending on whether the device was presented, so this is expected");
                        }
                    }
                    else
                    {
                        log.Error("Unable to find the UI position of the device!");
                    }
                }
            }
            #endregion

            if (ServicesClient.Instance.ConversationManager.PhoneMode == PhoneMode.PhoneControl)
            {
                log.Debug("Start to change the device and line in deskphone mode.");

                if (currentSelectedDevice != null &&
                    (ServicesClient.Instance.ConversationManager.Capabilities.SelectDevice == true))
                {
                    if ((ServicesClient.Instance.ConversationManager.Capabilities.SetLine == true))
                    {
                        if (log.IsInfoEnabled)
                            log.Info("SetLine Cap is available .");
                        
                        // The line is sent together with the device only when a line is cached for
                        // that device's name; otherwise only the device is selected.
                        if(currentSelectedDevice != null && currentSelectedDevice.Name !=null && currentSelectedDevice.Name.Length > 0 &&  currentDeviceLineSettings.ContainsKey(currentSelectedDevice.Name))
                        {
                            // Change the device and line together.
                            ServicesClient.Instance.ConversationManager.SelectDeviceAndLine(currentSelectedDevice, currentDeviceLineSettings[currentSelectedDevice.Name]);
                        }
                        else
                        {
                            log.Error("Unable to set the line or select the device - using current selected device - does not exist in the Device collection");
                            ServicesClient.Instance.ConversationManager.SelectedDevice = currentSelectedDevice;
                        }
                        
                    }
                    else
                    {
                        log.Error("Unable to set the line, and select the device.");
                        ServicesClient.Instance.ConversationManager.SelectedDevice = currentSelectedDevice;
                    }
                }
                else
                {
                    if (log.IsDebugEnabled)
                        log.Error("There is no device seleted or no SelectDevice cap.");
                }

                log.Debug("Finish to change the device and line in deskphone mode.");
            }
            else if (ServicesClient.Instance.ConversationManager.PhoneMode == PhoneMode.SoftPhone)
            {
                log.Debug("Start to change the device and line in softphone mode.");

                // In softphone mode only the device is set; cached line choices are not applied.
                ServicesClient.Instance.ConversationManager.SelectedDevice = currentSelectedDevice;

                log.Debug("Finish to change the device and line in deskphone mode.");
            }

            // Closes the whole host window, so this control assumes it is hosted in its own
            // window.
            Window.GetWindow(this).Close();
            log.Info("OnSaveDeviceDetails finished");
        }

        /// <summary>
        /// Close the window, asking first if any settings were changed.
        /// </summary>
        /// <param name="sender"> sender parameter</param>
        /// <param name="e"> event argument</param>
        private void OnClickButtonCancel(object sender, RoutedEventArgs e)
        {
            log.Info("OnClickButtonCancel starting");
            // Set before any checks so the host sees a cancel even when the user then declines to
            // close.
            IsCancelPressed = true;
            bool okToclose = true;
            bool aliasNamehanged = false;
            foreach (Device device in this.ListViewAvailablePhones.Items)
            {
                if (device != null)
                {
                    DependencyObject lviContainer = ListViewAvailablePhones.ItemContainerGenerator.ContainerFromItem(device);

                    if (lviContainer != null)
                    {
                        // Check the device from the edit field of the list view.
                        TextBlock aliasNameTextBlock = FindTextBlock(lviContainer, 1, "AliasNameTextBlock");

                        if (aliasNameTextBlock != null)
                        {
                            if (aliasNameTextBlock == currentAliasTextBlock)
                            {
                                // For the row being edited the TextBox text is compared, since the
                                // TextBlock is not updated until the edit is confirmed; a change
                                // means the text differs from the alias, or from the name when
                                // there is no alias.
                                if (!((string.IsNullOrEmpty(device.Alias) && (device.Name != currentAliasTextBox.Text)) || (!string.IsNullOrEmpty(device.Alias) && (device.Alias != currentAliasTextBox.Text))))
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                if (!((string.IsNullOrEmpty(device.Alias) && (device.Name != aliasNameTextBlock.Text)) || (!string.IsNullOrEmpty(device.Alias) && (device.Alias != aliasNameTextBlock.Text))))
                                {
                                    continue;
                                }
                            }
                            aliasNamehanged = true;
                            break;
                        }
                        else
                        {
                            log.Debug("Unable to find the UI position of the device when closing - it may not have been created yet so this is expected");
                        }
                    }
                    else
                    {
                        log.Error("Unable to find the UI position of the device when closing te device selection!");
                    }
                }
            }

            if (IsSettingsChanged() || aliasNamehanged)
            {
                okToclose = PresenterBase.ShowDefaultMessageWindow(
                Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.DeviceSelection.Close.Alert") as string,
                     Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.DeviceSelection.Close.Warning") as string,
                     Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.DeviceSelection.Close.Proceed") as string,
                     null, true);
            }
            
            if (okToclose)
            {
                // If cancel button is preseted when modify the alias, recover to display mode.
                if (isCancelChangingAlias)
                {
                    // Ends an edit that was interrupted by clicking Cancel, dropping the typed
                    // alias.
                    ShowAliasDisplayField(currentAliasTextBox, false);

                    isCancelChangingAlias = false;
                }

                Window.GetWindow(this).Close();
            }
            log.Info("OnClickButtonCancel finished");
        }

        /// <summary>
        /// Find out which listview column header was clicked and sort by that column.
        /// </summary>
        /// <param name="sender">header clicked object -> gridview control </param>
        /// <param name="e">arguemnts events </param>
        private void OnClickGridViewColumnHeader(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;

            if(headerClicked !=null && headerClicked.Column!=null && headerClicked.Column.Header!= null)
            {

                try
                {
                    // If the header clicked was the left padding header or
                    // right padding header, disregard the click, otherwise
                    // process the sort by the appropriate column header
                    if (headerClicked.Column.Header.ToString().Equals(this.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.DeviceSelection.AliasName") as string))
                    {
                        if(log.IsDebugEnabled) log.Debug("Sort Header AliasName:" + headerClicked.Column.Header.ToString() + ": clicked");

                        // Sort by the Name column.
                        SortByAliasName();
                        SetColumnHeaderArrow(headerClicked);
                        e.Handled = true;
                        return;
                    }
                    else if (headerClicked.Column.Header.ToString().Equals(this.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.DeviceSelection.Type") as string))
                    {
                        if(log.IsDebugEnabled) log.Debug("Sort Header Type:" + headerClicked.Column.Header.ToString() + ": clicked");

                        // Sort by the Type column.
                        SortByType();
                        SetColumnHeaderArrow(headerClicked);
                        e.Handled = true;
                        return;
                    }
                    else if (headerClicked.Column.Header.ToString().Equals(this.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.DeviceSelection.Label") as string))
                    {
                        if(log.IsDebugEnabled) log.Debug("Sort Header Number:" + headerClicked.Column.Header.ToString() + ": clicked");

                        // Sort by the Number column.
                        SortByNumber();
                        SetColumnHeaderArrow(headerClicked);
                        e.Handled = true;
                        return;
                    }
                }
                catch (NullReferenceException error)
                {
                    if (log.IsErrorEnabled) log.Error("Error occurred setting Device Selection Sort Header - null reference occured  :" + error.Message, error);
                    // Failures while sorting are logged and rethrown as ClientError for the caller
                    // to handle.
                    throw new ClientError(ClientErrorType.ERROR, "Error occurred setting Device Selection Sort Header - null reference occured  :", error);
                }
                catch (ArgumentNullException error)
                {
                    if (log.IsErrorEnabled) log.Error("Error occurred setting Device Selection Sort Header - an argument was null in FindResource :" + error.Message, error);
                    throw new ClientError(ClientErrorType.ERROR, "Error occurred setting Device Selection Sort Header - an argument was null in FindResource :", error);
                }
                catch (ResourceReferenceKeyNotFoundException error)
                {
                    if (log.IsErrorEnabled) log.Error("Error occurred setting Device Selection Sort Header - could not find a resource using FindResource :" + error.Message, error);
                    throw new ClientError(ClientErrorType.ERROR, "Error occurred setting Device Selection Sort Header - could not find a resource using FindResource :", error);
                }
            }
            // Marked handled so the header click does not bubble further.
            e.Handled = true;
        }

        /// <summary>
        /// Logging at INFO available devices
        /// </summary>
        private void LogAvailableDevices()
        {
            log.Info("Starting log of devices");
            if (this.ListViewAvailablePhones.Items.Count != 0)
            {
                log.Debug("There are [" + this.ListViewAvailablePhones.Items.Count + "] devices assigned to this user.");
                foreach (Device device in this.ListViewAvailablePhones.Items)
                {
                    // Assumes every device has a non-null Name.
                    log.Debug("Device [" + device.Name.ToString().Trim() + "] availability is [" + device.Availability + "]");
                }
            }
            else
            {
                log.Warn("There are no devices available to select");
            }

            log.Info("Completed log of devices");
        }

        /// <summary>
        /// Unsubscirbe the notifiers.
        /// </summary>
        private void DisposeNotifiers()
        {
            if (log.IsDebugEnabled)
                log.Debug("Enter DisposeNotifiers");

            // Unsubscribe.
            if (selectedDeviceChangedNotifier != null)
            {
                selectedDeviceChangedNotifier.ValueChanged -= OnSelectedDeviceChanged;

                selectedDeviceChangedNotifier.Dispose();

                selectedDeviceChangedNotifier = null;
            }

            // Unsubscribe.
            if (deviceAvailabilityChangedNotifiers != null)
            {
                // Loop the list.
                foreach (PropertyChangeNotifier noti in deviceAvailabilityChangedNotifiers)
                {
                    // Unsubscribe the event and dispose the notifier.
                    if (noti != null)
                    {
                        noti.DependencyPropertyChanged -= OnDeviceAvailabilityChanged;

                        noti.Dispose();
                    }
                }

                // Cleared and set to null so that a second unload does nothing here; a later
                // Loaded builds a new list.
                deviceAvailabilityChangedNotifiers.Clear();
                deviceAvailabilityChangedNotifiers = null;
            }

            if (log.IsDebugEnabled)
                log.Debug("Exit DisposeNotifiers");
        }
        /// <summary>
        /// Compare cached settings and origin settings.
        /// </summary>
        /// <returns> Indicate whether the settings are changed.</returns>
        public bool IsSettingsChanged()
        {
            if (log.IsDebugEnabled)
                log.Debug("Enter IsSettingsChanged.");

            // With no available device nothing counts as changed, so Cancel closes without asking.
            if (ServicesClient.Instance.ConversationManager.GetAvailableDevices().Count > 0)
            {
                if (log.IsDebugEnabled)
                    log.Debug("There is some phone available.");

                Device cachedDevice = currentSelectedDevice;

                Device loggedDevice = ServicesClient.Instance.ConversationManager.SelectedDevice;

                // Changed when exactly one of the chosen and the manager's device is null, or both
                // are named and the names differ; devices with null names compare as unchanged.
                if ((cachedDevice == null && loggedDevice != null) ||
                            (loggedDevice == null && cachedDevice != null) ||
                            (cachedDevice != null && cachedDevice.Name != null &&
                             loggedDevice != null && loggedDevice.Name != null &&
                             !cachedDevice.Name.Equals(loggedDevice.Name)))
                {
                    if (log.IsDebugEnabled)
                        log.Debug("There is some device setting changed.");

                    return true;
                }

                // If some device's line changed, return true.
                foreach (Device device in ServicesClient.Instance.ConversationManager.Devices)
                {
                    if (device != null && device.Availability == DeviceAvailability.Available &&
                        currentDeviceLineSettings.ContainsKey(device.Name))
                    {
                        // A device with no default line counts as changed whenever it has a cached
                        // line.
                        if ((device.DefaultLine != null &&
                            !device.DefaultLine.LineId.Equals(currentDeviceLineSettings[device.Name].LineId)) ||
                            device.DefaultLine == null)
                        {
                            if (log.IsDebugEnabled)
                                log.Debug("There is some line setting changed.");

                            return true;
                        }
                    }
                }
            }
            if (log.IsDebugEnabled)
                log.Debug("Enter IsSettingsChanged.");

            return false;
        }

        /// <summary>
        /// Let the users check the alias display of the device.
        /// </summary>
        /// <param name="aliasNameTextBox"> Indicates which alias textbox will be modified.</param>
        /// <param name="saveAlias"> Indicates whether save the alias</param>
        private void ShowAliasDisplayField(TextBox aliasNameTextBox, bool saveAlias)
        {
            if (log.IsDebugEnabled)
                log.Debug("Start to show the alias display field.");

            // Only acts on a TextBox that is being edited, so repeated calls from Enter, focus
            // loss and outside clicks act once.
            if (aliasNameTextBox != null &&
                (aliasNameTextBox.Visibility == Visibility.Visible))
            {
                isCancelChangingAlias = false;

                // Get the device of this alias textbox.
                Device device =
                    ListViewAvailablePhones.SelectedItem as Device;

                aliasNameTextBox.Visibility = Visibility.Collapsed;

                // Undoes the handlers and capture added in ShowAliasModifyField; leaving them
                // would fire the window handler on every later click.
                aliasNameTextBox.LostKeyboardFocus -= OnAliasNameTextBoxLostKeyboardFocus;
                Window.GetWindow(this).PreviewMouseLeftButtonDown -= OnCaptureMouseLeftButtonDown;
                aliasNameTextBox.ReleaseMouseCapture();

                // Clear the alias text box.
                currentAliasTextBox = null;
                currentAliasTextBlock = null;

                Grid dateTemplateGrid = VisualTreeHelper.GetParent(aliasNameTextBox) as Grid;

                if (dateTemplateGrid != null)
                {
                    TextBlock aliasNameTextBlock = dateTemplateGrid.FindName("AliasNameTextBlock") as TextBlock;

                    if (aliasNameTextBlock != null)
                    {
                        // Writing Text locally replaces the style binding to Alias or Name, so the
                        // shown text stays as typed until saved or the row is regenerated.
                        if (saveAlias)
                        {
                            aliasNameTextBlock.Text = aliasNameTextBox.Text;
                        }

                        aliasNameTextBlock.Visibility = Visibility.Visible;
                    }
                }
            }

            if (log.IsDebugEnabled)
                log.Debug("Finish to show the alias display field.");
        }

        /// <summary>
        /// Let the users edit the alias of the device.
        /// </summary>
        /// <param name="aliasNameTextBlock"> Indicates which textblock will be modified. </param>        
        private void ShowAliasModifyField(TextBlock aliasNameTextBlock)
        {
            if (log.IsDebugEnabled)
                log.Debug("Start to show the alias modify field.");

            if (aliasNameTextBlock != null &&
                (aliasNameTextBlock.Visibility == Visibility.Visible))
            {
                // Hide this textblock.
                aliasNameTextBlock.Visibility = Visibility.Collapsed;

                Grid dateTemplateGrid = VisualTreeHelper.GetParent(aliasNameTextBlock) as Grid;

                // Display the textbox for editing.
                if (dateTemplateGrid != null)
                {
                    TextBox aliasNameTextBox = dateTemplateGrid.FindName("AliasNameTextBox") as TextBox;

                    if (aliasNameTextBox != null)
                    {
                        // The textbox who will be edited.
                        aliasNameTextBox.Visibility = Visibility.Visible;
                        aliasNameTextBox.Text = aliasNameTextBlock.Text;

                        currentAliasTextBox = aliasNameTextBox;
                        currentAliasTextBlock = aliasNameTextBlock;

                        // Deferred so the TextBox is laid out and can take focus; the focus-loss
                        // handler is attached after focusing so the focus move itself does not end
                        // the edit.
                        Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle,
                                               new DispatcherOperationCallback(
                                                   delegate
                                                       {
                                                           // Set the focus to textbox. 
                                                           aliasNameTextBox.Focus();

                                                           // Monitor the loss of keyboard focus to persist the modified alias.
                                                           aliasNameTextBox.LostKeyboardFocus +=
                                                               OnAliasNameTextBoxLostKeyboardFocus;

                                                           // Monitor the mouse capture to recover from the modify window into display window.
                                                           Window.GetWindow(this).PreviewMouseLeftButtonDown +=
                                                               OnCaptureMouseLeftButtonDown;

                                                           // Mouse capture sends clicks outside the TextBox to
                                                           // the window handler, which ends the edit unless the
                                                           // click is on Cancel.
                                                           aliasNameTextBox.CaptureMouse();

                                                           return null;
                                                       }), null);
                    }
                }
            }

            if (log.IsDebugEnabled)
                log.Debug("Finish to show the alias modify field.");
        }

        /// <summary>
        /// Find selected combobox of the listView.
        /// </summary>
        /// <param name="listView">Indicates which listview selected item will be found.</param>
        /// <returns> Return the selected combobox of the listview .</returns>
        public static ComboBox FindSelectedComboBox(ListView listView)
        {
            if (log.IsDebugEnabled)
                log.Debug("Enter FindSelectedComboBox");

            if (listView != null && listView.SelectedItem != null)
            {
                DependencyObject lviContainer = listView.ItemContainerGenerator.ContainerFromItem(listView.SelectedItem);

                if (log.IsDebugEnabled)
                    log.Error("Find the selected item of the listView, and exit FindSelectedComboBox");

                return FindComboBox(lviContainer);
            }

            if (log.IsDebugEnabled)
                log.Error("Fail to find the listView or the selected item of the listView, and exit FindSelectedComboBox");

            return null;
        }

        /// <summary>
        /// Find RadioButton of one selected device.
        /// </summary>
        /// <param name="obj"> Indicates which UI element is.</param>
        /// <returns> Return the RadionButton of this device.</returns>
        public static RadioButton FindRadioButton(DependencyObject obj)
        {
            if (log.IsDebugEnabled)
                log.Debug("Enter FindRadioButton");

            try
            {
                // Descends through first children until the first Grid, which is the cell grid of
                // column 0 holding the radio button; a visual with no children throws
                // ArgumentOutOfRangeException, handled below as "not found".
                while (obj != null && (obj as Grid == null))
                {
                    obj = VisualTreeHelper.GetChild(obj, 0);
                }

                Grid dateTemplateGrid = obj as Grid;

                if (dateTemplateGrid != null)
                {
                    if (log.IsDebugEnabled)
                        log.Debug("Find the dateTemplateGrid, and exit FindRadioButton");

                    return dateTemplateGrid.FindName("DeviceSelectionRadioButton") as RadioButton;
                }

                if (log.IsDebugEnabled)
                    log.Error("Fail to find the dateTemplateGrid, and exit FindRadioButton");

                return null;
            }
            catch (ArgumentOutOfRangeException)
            {
                log.Debug("FindRadioButton ArgumentOutOfRangeException - caused by calling VisualTreeHelper.GetChild() on an object that has no children ");
                return null;
            }
        }

        /// <summary>
        /// Find the parent list view item of a UI element.
        /// </summary>
        /// <param name="obj"> A UI element, as a start point to find the parent list view item of it.</param>
        /// <returns> Return parent list view item </returns>
        public static ListViewItem FindListViewItem(DependencyObject obj)
        {
            if (log.IsDebugEnabled)
                log.Debug("Enter FindListViewItem");

            // Walks up the visual tree; returns null when the element is not inside a
            // ListViewItem, so callers must check for null.
            while ((obj != null) && (!(obj is ListViewItem)))
            {
                obj = VisualTreeHelper.GetParent(obj);
            }

            if (log.IsDebugEnabled)
                log.Debug("Exit FindListViewItem");

            return obj as ListViewItem;
        }

        /// <summary>
        /// Find combobox of a UI element.
        /// </summary>
        /// <param name="obj"> A UI element, as a start point to find the combobox of it.</param>
        /// <returns> Return combobox of this UI element </returns>
        public static ComboBox FindComboBox(DependencyObject obj)
        {
            if (log.IsDebugEnabled)
                log.Debug("Enter FindComboBox");
            try
            {
                while (obj != null && (obj as Grid == null))
                {
                    if (obj is GridViewRowPresenter)
                    {
                        // Index 3 is the fourth cell of the row presenter, which is the column
                        // holding the line ComboBox; reordering the GridView columns would make
                        // this return another cell's grid or none.
                        obj = VisualTreeHelper.GetChild(obj, 3);
                    }
                    else
                    {
                        obj = VisualTreeHelper.GetChild(obj, 0);
                    }
                }

                Grid dateTemplateGrid = obj as Grid;

                if (dateTemplateGrid != null)
                {
                    if (log.IsDebugEnabled)
                        log.Debug("Find the dateTemplateGrid, and exit FindComboBox");

                    return dateTemplateGrid.FindName("PhoneNumberComboBox") as ComboBox;
                }

                if (log.IsDebugEnabled)
                    log.Error("Fail to find the dateTemplateGrid, and exit FindComboBox");

                return null;
            }
            catch (ArgumentOutOfRangeException)
            {
                log.Debug("FindComboBox ArgumentOutOfRangeException - caused by calling VisualTreeHelper.GetChild() on an object that has no children ");
                return null;
            }
        }

        /// <summary>
        /// Find textblock of a UI element.
        /// </summary>
        /// <param name="obj"> A UI element, as a start point to find the textblock of it.</param>
        /// <returns> Return textblock of this UI element </returns>
        public static TextBlock FindTextBlock(DependencyObject obj, int column, string textBlockName)
        {
            if (log.IsDebugEnabled)
                log.Debug("Enter FindTextBlock");
            try
            {
                while (obj != null && (obj as Grid == null))
                {
                    if (obj is GridViewRowPresenter)
                    {
                        // The column index picks the cell among the row presenter's children, so
                        // it must match the position of the column in the GridView, for example 1
                        // for the alias column.
                        obj = VisualTreeHelper.GetChild(obj, column);
                    }
                    else
                    {
                        obj = VisualTreeHelper.GetChild(obj, 0);
                    }
                }

                Grid dateTemplateGrid = obj as Grid;

                if (dateTemplateGrid != null)
                {
                    if (log.IsDebugEnabled)
                        log.Debug("Find the dateTemplateGrid, and exit FindTextBlock");

                    return dateTemplateGrid.FindName(textBlockName) as TextBlock;
                }

                if (log.IsDebugEnabled)
                    log.Error("Fail to find the dateTemplateGrid, and exit FindTextBlock");

                return null;
            }
            catch (ArgumentOutOfRangeException)
            {
                log.Debug("FindTextBlock ArgumentOutOfRangeException - caused by calling VisualTreeHelper.GetChild() on an object that has no children ");
                return null;
            }
        }

        #region Spec functions.

        /// <summary>
        /// Set each device's line according its specific status.
        /// not including the device without availability.
        /// </summary>
        private void SetAllDevicesSelectedLines()
        {
            if (log.IsDebugEnabled)
                log.Debug("Enter SetAllDevicesSelectedLines");

            if (ListViewAvailablePhones != null &&
                ListViewAvailablePhones.Items.Count > 0)
            {
                foreach (Device device in ListViewAvailablePhones.Items)
                {
                    // Set available device.
                    if (device != null && device.Availability == DeviceAvailability.Available)
                    {
                        if (currentDeviceLineSettings.ContainsKey(device.Name))
                        {
                            if (log.IsDebugEnabled)
                                log.Debug("Set No." + device.Name + " of the devices by line " + currentDeviceLineSettings[device.Name] + ". "
                                    );

                            SetADevicesSpecificLine(device, currentDeviceLineSettings[device.Name]);
                        }
                        else
                        {
                            if (log.IsDebugEnabled)
                                log.Debug("Set No." + device.Name + " of the devices by its default line.");

                            SetADevicesSpecificLine(device, device.DefaultLine);
                        }
                    }
                }
            }

            if (log.IsDebugEnabled)
                log.Debug("Exit SetAllDevicesSelectedLines");
        }

        /// <summary>
        /// Set a device's line according its specific status.
        /// </summary>
        /// <param name="device"> device entity </param>
        /// <param name="line"> line description entity</param>
        private void SetADevicesSpecificLine(Device device, LineDescription line)
        {
            if (log.IsDebugEnabled)
                log.Debug("Enter SetADevicesSpecificLine");

            DependencyObject lviContainer = ListViewAvailablePhones.ItemContainerGenerator.ContainerFromItem(device);

            ComboBox phoneComboBox = FindComboBox(lviContainer);

            if (phoneComboBox != null && phoneComboBox.Items.Count > 0)
            {
                foreach (LineDescription l in phoneComboBox.Items)
                {
                    if (l != null && line != null && l.LineId.Equals(line.LineId))
                    {
                        if (log.IsDebugEnabled)
                            log.Debug("Set the specific line" + l.LineId);

                        phoneComboBox.SelectedItem = l;
                    }
                }
            }

            if (log.IsDebugEnabled)
                log.Debug("Exit SetADevicesSpecificLine");
        }

        /// <summary>
        /// Select the device according the current selected device, and check its radiobutton.
        /// </summary>
        private void RefreshCurrentSelectedDevice()
        {
            if (log.IsDebugEnabled)
                log.Debug("Enter RefreshCurrentSelectedDevice");

            // Only an available device is reselected; otherwise the list keeps whatever selection
            // it has.
            if (currentSelectedDevice != null &&
                currentSelectedDevice.Availability == DeviceAvailability.Available)
            {
                if (log.IsDebugEnabled)
                    log.Debug("The current selected device is " + currentSelectedDevice.Name);

                ListViewAvailablePhones.SelectedItem = currentSelectedDevice;

                DependencyObject lviContainer = ListViewAvailablePhones.ItemContainerGenerator.ContainerFromItem(ListViewAvailablePhones.SelectedItem);

                RadioButton deviceSelectionRadioButton = FindRadioButton(lviContainer);

                if (deviceSelectionRadioButton != null)
                {
                    // Checking the radio button raises its Checked handler, which sets the chosen
                    // device to this same row.
                    deviceSelectionRadioButton.IsChecked = true;
                }

                ListViewAvailablePhones.ScrollIntoView(ListViewAvailablePhones.SelectedItem);
            }

            if (log.IsDebugEnabled)
                log.Debug("Exit RefreshCurrentSelectedDevice");
        }

        /// <summary>
        /// Recover the current device and all devices' line settings from cache.
        /// </summary>
        private void Refresh()
        {
            if (log.IsDebugEnabled)
                log.Debug("Start to refresh the device list.");

            // Deferred so that it runs after the view has regenerated its rows, which a resort or
            // a collection change causes; otherwise the lookups find no containers.
            Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle,
                                   new DispatcherOperationCallback(
                                       delegate
                                           {
                                               // Selection is restored before the lines because
                                               // both walk the same generated containers, and the
                                               // line step relies on the cache kept across the
                                               // rebuild.
                                               RefreshCurrentSelectedDevice();
                                               // Reapplies the cached line per device, because
                                               // regenerated rows lose the ComboBox selection the
                                               // user made.
                                               SetAllDevicesSelectedLines();

                                               return null;
                                           }), null);

            if (log.IsDebugEnabled)
                log.Debug("Finish refreshing the device list.");
        }

        /// <summary>
        /// Device Number sort is not provided; only logs the request.
        /// </summary>
        private static void SortByNumber()
        {
            // Sorting by the line column is not offered, so clicking it only moves the header
            // arrow.
            if (log.IsDebugEnabled) log.Debug("Device Number not implemented - sort method is ready for if/when it is provided on the device object");
        }

        /// <summary>
        /// Sort the devices by type, toggling the sort direction.
        /// </summary>
        private void SortByType()
        {
            if (log.IsDebugEnabled) log.Debug("Device Type not implemented - sort method is ready for if/when it is provided on the device object");

            CustomListCollectionView<Device> collectionView =
                this.ListViewAvailablePhones.ItemsSource as CustomListCollectionView<Device>;

            log.Debug("Sorting Device list by name:" + collectionView.SortDirection);
            // Direction toggles from the view's current sort direction, whatever column set it, so
            // switching column keeps flipping rather than restarting ascending.
            if (collectionView.SortDirection == ListSortDirection.Descending)
            {
                collectionView.Resort(deviceTypeComparer, ListSortDirection.Ascending);
            }
            else
            {
                collectionView.Resort(deviceTypeComparer, ListSortDirection.Descending);
            }

            // Resorting regenerates the rows, so selection and lines are put back after it.
            Refresh();

            if (log.IsDebugEnabled) log.Debug("Completed sort by Device Type");
        }

        /// <summary>
        /// Sort the devices by name
        /// </summary>
        private void SortByAliasName()
        {
            if (log.IsDebugEnabled) log.Debug("Starting sort by AliasName");

            CustomListCollectionView<Device> collectionView =
                this.ListViewAvailablePhones.ItemsSource as CustomListCollectionView<Device>;

            log.Debug("Sorting Device list by name:" + collectionView.SortDirection);
            if (collectionView.SortDirection == ListSortDirection.Descending)
            {
                collectionView.Resort(deviceNameComparer, ListSortDirection.Ascending);
            }
            else
            {
                collectionView.Resort(deviceNameComparer, ListSortDirection.Descending);
            }

            Refresh();

            if (log.IsDebugEnabled) log.Debug("Completed sort by AliasName");
        }

        /// <summary>
        /// Sorts the GridViewColumnHeader by updating the template selector with the appropriate arrow template.
        /// </summary>
        /// <param name="headerClicked"></param>
        private void SetColumnHeaderArrow(GridViewColumnHeader headerClicked)
        {
            if (log.IsDebugEnabled)
                log.Debug("Starting SetColumnHeaderArrow");

            // Padding headers fill the unused width and carry no sort; clicks on them change no
            // arrow.
            if (headerClicked.Role != GridViewColumnHeaderRole.Padding)
            {
                ListSortDirection sortDirection;

                // A new column starts ascending; a repeated click flips the direction, tracked
                // apart from the collection view's own direction.
                if (headerClicked != lastHeaderClicked)
                {
                    sortDirection = ListSortDirection.Ascending;
                }
                else
                {
                    if (lastDirection == ListSortDirection.Ascending)
                    {
                        sortDirection = ListSortDirection.Descending;
                    }
                    else
                    {
                        sortDirection = ListSortDirection.Ascending;
                    }
                }

                string header = headerClicked.Column.Header as string;

                if (sortDirection == ListSortDirection.Ascending)
                {
                    headerClicked.Column.HeaderTemplate =
                        this.Resources["HeaderTemplateArrowDown"] as DataTemplate;
                }
                else
                {
                    headerClicked.Column.HeaderTemplate =
                        this.Resources["HeaderTemplateArrowUp"] as DataTemplate;
                }

                // Remove arrow from previously sorted header
                if (lastHeaderClicked != null && lastHeaderClicked != headerClicked)
                {
                    // Only one column shows an arrow at a time; the previous header goes back to
                    // the plain template.
                    lastHeaderClicked.Column.HeaderTemplate =
                        this.Resources["HeaderTemplateDefault"] as DataTemplate;
                }

                lastHeaderClicked = headerClicked;
                lastDirection = sortDirection;
            }

            if (log.IsDebugEnabled)
                log.Debug("Completed SetColumnHeaderArrow");
        }

        #endregion
    }
}
