/*
 * Builds a WPF options panel that shows and edits call forwarding for the current line and,
 * optionally, the always-call-default-number setting. On load it fills the my-other-numbers combo
 * box from the signed-in user's phone numbers and then lets ShowCallForward set the controls from
 * the line's current forward state. User actions after load are stored as a pending change on the
 * shared CallForwardSetter singleton, and Save applies that change. While loaded, the control
 * watches the conversation list, each conversation's hold and voice call state, and the
 * audio-start capability, and decides again whether the forwarding group is enabled whenever any
 * of these changes. Contact search and device selection happen outside the control: it raises
 * bubbling routed events and receives a search result through OnContactOrNumberFound.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Calranex.Uc.Clients.Common.WpfUtilities.Events;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils;
using Calranex.Uc.Clients.Common.WpfUtilities.Windows;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    /// <summary>
    /// Interaction logic for CallsOptionsControl.xaml
    /// </summary>
    public partial class CallsOptionsControl : UserControl, IComponentConnector
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(CallsOptionsControl));

        /// <summary>
        /// Raised only by OnContactSearchButtonClick, with the control as source. It bubbles, so
        /// any ancestor element can handle the search button.
        /// </summary>
        public static readonly RoutedEvent ContactSearchButtonClickEvent =
            EventManager.RegisterRoutedEvent(
                "ContactSearchButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CallsOptionsControl));


        public event RoutedEventHandler ContactSearchButtonClick
        {
            add { AddHandler(ContactSearchButtonClickEvent, value); }
            remove { RemoveHandler(ContactSearchButtonClickEvent, value); }
        }

        /// <summary>
        /// Raised only by OnDeviceSelectionButtonClick. The control does no device selection itself
        /// and only reports the button press upward.
        /// </summary>
        public static readonly RoutedEvent OnDeviceSelectionRequestedEvent =
            EventManager.RegisterRoutedEvent(
                "OnDeviceSelectionRequested", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CallsOptionsControl));

        public event RoutedEventHandler OnDeviceSelectionRequested
        {
            add { AddHandler(OnDeviceSelectionRequestedEvent, value); }
            remove { RemoveHandler(OnDeviceSelectionRequestedEvent, value); }
        }

        /// <summary>
        /// Registered with a generic handler type. It is raised only from OnContactOrNumberFound
        /// when IsEnabledCallwithEdit is on, and it carries the found contact, the number and the
        /// radio button's text block instead of writing that text here.
        /// </summary>
        public static readonly RoutedEvent CallForwardRequestedEvent =
            EventManager.RegisterRoutedEvent(
                "CallForwardRequested", RoutingStrategy.Bubble, typeof(EventHandler<CallForwardRequestedEventArgs>), typeof(CallsOptionsControl));

        public event EventHandler<CallForwardRequestedEventArgs> CallForwardRequested
        {
            add { AddHandler(CallForwardRequestedEvent, value); }
            remove { RemoveHandler(CallForwardRequestedEvent, value); }
        }

        /// <summary>
        /// Defaults to false and has no change callback. CallsOptionsControlLoaded is the only
        /// place that reads it, so changing it after load does not show or hide the default-number
        /// group until the control loads again.
        /// </summary>
        public static readonly DependencyProperty ShowAdvancedCallOptionsProperty = DependencyProperty.Register(
            "ShowAdvancedCallOptions", typeof (bool), typeof (CallsOptionsControl), new UIPropertyMetadata(false));

        public bool ShowAdvancedCallOptions
        {
            get { return (bool) GetValue(ShowAdvancedCallOptionsProperty); }
            set { SetValue(ShowAdvancedCallOptionsProperty, value); }
        }

        /// <summary>
        /// Holds every PropertyChangeNotifier this control creates: the capability notifier from
        /// the constructor plus two per conversation. CallsOptionsControlUnloaded uses the list to
        /// detach handlers from each notifier and dispose it.
        /// </summary>
        private List<PropertyChangeNotifier> notifiers;
        /// <summary>
        /// False until CallsOptionsControlLoaded finishes, and false again after unload. The check
        /// box, radio button and combo box handlers store a pending change only while it is true,
        /// so IsChecked values set during load are not taken as user choices.
        /// </summary>
        private bool isLoadCompleted;

        /// <summary> 
        /// Constructor of CallsOptionsControl. 
        /// </summary> 
        public CallsOptionsControl()
        {
            log.Info("Initializing CallsOptionsControl");
            InitializeComponent();

            // Wire up event notifications
            notifiers = new List<PropertyChangeNotifier>();

            // Watches the StartAudioConversation capability from construction, before the control
            // is loaded. Any change to it decides again whether the forwarding group is enabled.
            PropertyChangeNotifier notifier = new PropertyChangeNotifier(ServicesClient.Instance.ConversationManager.Capabilities, ConversationManagerCapabilities.StartAudioConversationProperty);
            notifier.ValueChanged += OnStartAudioConversationNotifierValueChanged;
            notifiers.Add(notifier);

            log.Info("CallsOptionsControl Initialization complete");
        }

        /// <summary>
        /// Loaded handler, and the order of its steps matters. It starts watching conversations,
        /// rebuilds the combo box, clears the pending change, lets ShowCallForward set the
        /// controls, and only then sets isLoadCompleted, so the change handlers ignore every
        /// programmatic check made along the way.
        /// </summary>
        private void CallsOptionsControlLoaded(object sender, RoutedEventArgs e)
        {
            log.Info("Enter CallsOptionsControlLoaded");

            // Conversations are watched only when the voice function is started. Otherwise only a
            // warning is logged, and the rest of the load still runs.
            if (ServicesClient.Instance.Functions.Voice.State == ServicesClientFunctionState.Started)
            {
                log.Debug("Adding notifiers to CallsOptionsControl");
                // Paired with the false call in CallsOptionsControlUnloaded. New conversations
                // reach OnConversationsChanged, which adds notifiers for them, while the loop
                // below covers conversations that already exist.
                ServicesClient.Instance.ConversationManager.ObserveConversations(OnConversationsChanged, true);
                foreach (Conversation conversation in ServicesClient.Instance.ConversationManager.Conversations)
                {
                    PropertyChangeNotifier notifier = new PropertyChangeNotifier(conversation, Conversation.OnHoldProperty);
                    notifier.ValueChanged += OnHoldNotifierValueChanged;
                    notifiers.Add(notifier);

                    notifier = new PropertyChangeNotifier(conversation, Conversation.VoiceCallStateProperty);
                    notifier.ValueChanged += OnVoiceCallStateNotifierValueChanged;
                    notifiers.Add(notifier);
                }
            }
            else
            {
                log.Warn ("not logged in to Services Client, cannot observe conversations");
            }

            // get my number, so we can remove that from the combo box with possible forward to numbers
            String myNumber = "";
            // The line's directory number is read only when a line exists. It is used below to
            // leave the line's own number out of the forward targets.
            if (CallForwardSetter.Instance.Line != null)
            {
                myNumber = CallForwardSetter.Instance.Line.DirectoryNumber;
            }
            log.Debug("my current number is " + myNumber);

            // initialize dropdown of "my other numbers".
            // first clean up the dropdown:
            Contact clientContact = ServicesClient.Instance.ClientUser;
            log.Debug("my contact has " + clientContact.PhoneNumbers.Count + " phone numbers");
            // Removes every item except the first, walking from the last index down so that a
            // removal does not shift the indexes still to be visited. With 4 items, it removes
            // indexes 3, 2 and 1. A reload therefore rebuilds the list instead of appending the
            // same numbers again.
            if (CallForwardMyOtherNumberComboBox.Items != null && CallForwardMyOtherNumberComboBox.Items.Count > 1)
            {
                for (int i = CallForwardMyOtherNumberComboBox.Items.Count - 1; i > 0; i--)
                {
                    CallForwardMyOtherNumberComboBox.Items.RemoveAt(i);
                }
            }

            // Each of the user's numbers that does not match the current line number becomes an
            // item. Its Content is the localized label for its phone type, and its Tag and ToolTip
            // hold the number itself. The Tag is what the selection handler and ShowCallForward
            // read back.
            foreach (PhoneNumber phoneNumber in clientContact.PhoneNumbers)
            {
                // remove current line number from the dropdown
                if (!myNumber.CompareWithPhoneNumber(phoneNumber.Number))
                {
                    string key = "";
                    // Only BUSINESS, MOBILE, OTHER and HOME are mapped to a label key. The key
                    // decides only the item's text, never the number it stands for.
                    switch (phoneNumber.Type)
                    {
                        case PhoneType.BUSINESS:
                            {
                                key = "Calranex.Uc.Clients.Common.WpfUtilities.CallsOptionsControl.Forward.MyOtherNumber.Business";
                            }
                            break;

                        case PhoneType.MOBILE:
                            {
                                key = "Calranex.Uc.Clients.Common.WpfUtilities.CallsOptionsControl.Forward.MyOtherNumber.Mobile";
                            }
                            break;

                        case PhoneType.OTHER:
                            {
                                key = "Calranex.Uc.Clients.Common.WpfUtilities.CallsOptionsControl.Forward.MyOtherNumber.Other";
                            }
                            break;

                        case PhoneType.HOME:
                            {
                                key = "Calranex.Uc.Clients.Common.WpfUtilities.CallsOptionsControl.Forward.MyOtherNumber.Home";
                            }
                            break;
                    }

                    // A number whose label resource cannot be found is logged and left out of the
                    // list.
                    object comboBoxItemContent = Application.Current.TryFindResource(key);
                    if (comboBoxItemContent != null)
                    {
                        ComboBoxItem item = new ComboBoxItem();
                        item.Content = comboBoxItemContent;
                        item.Tag = phoneNumber.Number;
                        item.ToolTip = phoneNumber.Number;
                        CallForwardMyOtherNumberComboBox.Items.Add(item);
                    }
                    else
                    {
                        log.Error("cannot find resource with key '" + key + "'");
                    }
                }
                else
                {
                    log.Debug("not adding my current phone number (" + myNumber + ") to call forward options");
                }
            }

            // Clearing the pending change makes ShowCallForward rebuild the panel from the line's
            // actual forward state, instead of keeping a change left over from an earlier load.
            CallForwardSetter.Instance.PendingChange = null;
            ShowCallForward();

            // The default-number group is handled only when ShowAdvancedCallOptions is true. With
            // IsEnabledCallwithEdit on, the group is collapsed and neither of its radio buttons is
            // set here.
            if (ShowAdvancedCallOptions)
            {
                bool showWithEdit = RegistryLookupUtils.IsEnabledCallwithEdit;
                if (showWithEdit)
                {
                    ShowAlternativeNumberGroup.Visibility = Visibility.Collapsed;
                }
                else
                {
                    ShowAlternativeNumberGroup.Visibility = Visibility.Visible;
                    string configValue = ConfigHelper.Instance.GetValue("ALWAYS_CALL_DEFAULT_NUMBER");
                    // Only the exact values "True" and "False" select a radio button. Any other
                    // value leaves both unchecked and is logged. Save then leaves the stored value as it is.
                    if (ConfigHelper.Instance.ValueEquals("ALWAYS_CALL_DEFAULT_NUMBER",
                                                          "True"))
                        CallDefaultRadioButton.IsChecked = true;
                    else if (ConfigHelper.Instance.ValueEquals("ALWAYS_CALL_DEFAULT_NUMBER",
                                                               "False"))
                        SelectNumberToCallRadioButton.IsChecked = true;
                    else
                    {
                        log.Error("wrong value for ALWAYS_CALL_DEFAULT_NUMBER: " + configValue);
                    }
                }
            }
            
            // Set last, so that from this point on the check box, radio button and combo box
            // handlers treat changes as user actions.
            isLoadCompleted = true;
            log.Info("Exit CallsOptionsControlLoaded");
        }

        /// <summary>
        /// Checking the box selects voicemail as the starting target. After load, that radio
        /// button's own handler then stores the ForwardToVoiceMail change.
        /// </summary>
        private void OnCallForwardCheckBoxChecked(object sender, RoutedEventArgs e)
        {
            log.Info("Enter OnCallForwardCheckBoxChecked");
            CallForwardVoicemailRadioButton.IsChecked = true;
            log.Info("Exit OnCallForwardCheckBoxChecked");
        }

        /// <summary>
        /// Unchecking always closes the contact search window. After load, it also stores a
        /// Disabled change with an empty number and clears all three radio buttons, so checking the
        /// box again starts from voicemail.
        /// </summary>
        private void OnCallForwardCheckBoxUnchecked(object sender, RoutedEventArgs e)
        {
            log.Info("Enter OnCallForwardCheckBoxUnchecked");
            CallForwardSetter.CloseContactSearchWindow();

            if (isLoadCompleted)
            {
                // exclude LC setting
                log.Debug("Triggered after load complete, so it is a user action");
                CallForwardSetter.Instance.PendingChange = new CallForwardSetter.Change(CallForwardState.Disabled, "");
                ResetCallForwardOptions();
            }
            log.Info("Exit OnCallForwardCheckBoxUnchecked");
        }

        /// <summary>
        /// Like the other radio button handlers, this first closes the contact search window, even
        /// during load. Only after load does it replace the pending change with its own state.
        /// </summary>
        private void OnCallForwardVoicemailRadioButtonChecked(object sender, RoutedEventArgs e)
        {
            log.Info("Enter OnCallForwardVoicemailRadioButtonChecked");
            CallForwardSetter.CloseContactSearchWindow();

            if (isLoadCompleted)
            {
                // exclude LC setting
                log.Debug("Triggered after load complete, so it is a user action");
                CallForwardSetter.Instance.PendingChange = new CallForwardSetter.Change(CallForwardState.ForwardToVoiceMail, "");
            }
            log.Info("Exit OnCallForwardVoicemailRadioButtonChecked");
        }

        private void OnCallForwardMyOtherNumberRadioButtonChecked(object sender, RoutedEventArgs e)
        {
            log.Info("Enter OnCallForwardMyOtherNumberRadioButtonChecked");
            CallForwardSetter.CloseContactSearchWindow();

            if (isLoadCompleted)
            {
                // exclude LC setting
                log.Debug("Triggered after load complete, so it is a user action");
                // The number is left empty here. Choosing an item in the combo box replaces this
                // change with one that carries the item's Tag: a Tag of "5551234" gives
                // ForwardToNumber with "5551234".
                CallForwardSetter.Instance.PendingChange = new CallForwardSetter.Change(CallForwardState.ForwardToNumber, "");
            }
            log.Info("Exit OnCallForwardMyOtherNumberRadioButtonChecked");
        }

        private void OnCallForwardContactOrNumberRadioButtonChecked(object sender, RoutedEventArgs e)
        {
            log.Info("Enter OnCallForwardContactOrNumberRadioButtonChecked");
            CallForwardSetter.CloseContactSearchWindow();

            if (isLoadCompleted)
            {
                // exclude LC setting
                log.Debug("Triggered after load complete, so it is a user action");
                // The number is left empty here. OnContactOrNumberFound later replaces this change
                // with a ForwardToNumber change that holds the chosen number.
                CallForwardSetter.Instance.PendingChange = new CallForwardSetter.Change(CallForwardState.ForwardToContact, "");
            }
            log.Info("Exit OnCallForwardContactOrNumberRadioButtonChecked");
        }

        /// <summary>
        /// After load, any selection whose item has a Tag becomes a ForwardToNumber change, whether
        /// or not the my-other-number radio button is checked. A selection without a Tag leaves the
        /// pending change as it was.
        /// </summary>
        private void OnCallForwardMyOtherNumberComboBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            log.Info("Enter OnCallForwardMyOtherNumberComboBoxSelectionChanged");
            CallForwardSetter.CloseContactSearchWindow();

            if (isLoadCompleted)
            {
                // exclude LC setting
                log.Debug("Triggered after load complete, so it is a user action");
                // SelectedItem is cast with as, so a selected object that is not a ComboBoxItem
                // gives null and is ignored.
                ComboBoxItem selectedItem = CallForwardMyOtherNumberComboBox.SelectedItem as ComboBoxItem;
                if (selectedItem != null && selectedItem.Tag != null)
                {
                    CallForwardSetter.Instance.PendingChange = new CallForwardSetter.Change(CallForwardState.ForwardToNumber, (string)selectedItem.Tag);
                }
            }
            log.Info("Exit OnCallForwardMyOtherNumberComboBoxSelectionChanged");
        }

        /// <summary>
        /// Raises the bubbling ContactSearchButtonClick event and then stores a ForwardToContact
        /// change with an empty number. It does this whether or not isLoadCompleted is set.
        /// </summary>
        private void OnContactSearchButtonClick(object sender, RoutedEventArgs e)
        {
            log.Info("Enter OnContactSearchButtonClick");

            log.Debug("Raise ContactSearchButtonClick event");
            RoutedEventArgs ContactSearchButtonClickEventArgs = new RoutedEventArgs(ContactSearchButtonClickEvent, this);
            this.RaiseEvent(ContactSearchButtonClickEventArgs);

            // clean up possible pending change
            CallForwardSetter.Instance.PendingChange = new CallForwardSetter.Change(CallForwardState.ForwardToContact, "");
            log.Info("Exit OnContactSearchButtonClick");
        }

        /// <summary>
        /// Unloaded handler and counterpart of CallsOptionsControlLoaded. It stops observing
        /// conversations if voice is still started, detaches and disposes every notifier, and
        /// clears the load flag.
        /// </summary>
        private void CallsOptionsControlUnloaded(object sender, RoutedEventArgs e)
        {
            log.Info("Enter CallsOptionsControlUnloaded");
            if (ServicesClient.Instance.Functions.Voice.State == ServicesClientFunctionState.Started)
            {
                ServicesClient.Instance.ConversationManager.ObserveConversations(OnConversationsChanged, false);
            }

            // Remove event notifications
            foreach (PropertyChangeNotifier notifier in notifiers)
            {
                // All three handlers are removed from every notifier, so the loop does not need to
                // know which property each notifier watches. This includes the capability notifier
                // created in the constructor.
                notifier.ValueChanged -= OnHoldNotifierValueChanged;
                notifier.ValueChanged -= OnVoiceCallStateNotifierValueChanged;
                notifier.ValueChanged -= OnStartAudioConversationNotifierValueChanged;
                notifier.Dispose();
            }
            notifiers.Clear();
            // With the flag cleared, the change handlers ignore checks until the next Loaded
            // finishes.
            isLoadCompleted = false;

            log.Info("Exit CallsOptionsControlUnloaded");
        }

        private void OnDeviceSelectionButtonClick(object sender, RoutedEventArgs e)
        {
            log.Info("Enter OnDeviceSelectionButtonClick");
            RoutedEventArgs deviceSelectionRequestedEventArgs = new RoutedEventArgs(OnDeviceSelectionRequestedEvent, this);
            this.RaiseEvent(deviceSelectionRequestedEventArgs);
            log.Info("Exit OnDeviceSelectionButtonClick");
        }

        /// <summary>
        /// Public handler for a found contact or number; it reads the arguments as
        /// ContactFoundEventArgs. With a number, it updates the displayed choice, relabels the
        /// search button and stores a ForwardToNumber change with that number. Without a number, it
        /// only logs an error and leaves the pending change as it was.
        /// </summary>
        public void OnContactOrNumberFound(object sender, RoutedEventArgs args)
        {
            log.Info("Enter OnContactOrNumberFound");
            ContactFoundEventArgs foundArgs = args as ContactFoundEventArgs;
            if (foundArgs.PhoneNumber != null)
            {
                if (foundArgs.Contact != null)
                {
                    // With IsEnabledCallwithEdit on, this method does not write the text. It
                    // raises CallForwardRequested with the contact, the number and the text block,
                    // and it still stores the pending change below.
                    if (RegistryLookupUtils.IsEnabledCallwithEdit)
                    {
                        CallForwardRequestedEventArgs newargs = new CallForwardRequestedEventArgs(
                            CallForwardRequestedEvent, this, foundArgs.Contact, this, foundArgs.PhoneNumber, CallForwardContactOrNumberRadioButtonContent);
                        this.RaiseEvent(newargs);
                    }
                    else
                    {
                        // Left-to-right text reads "name (number)". In right-to-left flow it is
                        // replaced by the name, a "-", the number and a space, so contact A with
                        // number 123 shows "A-123 ".
                        CallForwardContactOrNumberRadioButtonContent.Text =
                            foundArgs.Contact.DisplayName + " (" + foundArgs.PhoneNumber.Number + ")";
                        if (this.FlowDirection == FlowDirection.RightToLeft)
                        {
                            string number = "-" + foundArgs.PhoneNumber.Number + " ";
                            CallForwardContactOrNumberRadioButtonContent.Text =
                                foundArgs.Contact.DisplayName + number;
                        }
                    }
                }
                else
                {
                    // A number found without a contact is shown as the bare number.
                    CallForwardContactOrNumberRadioButtonContent.Text = foundArgs.PhoneNumber.Number;
                }
                // The search button then uses the change label, since a target is now chosen.
                ContactOrNumberSearchButton.Content =
                    Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallsOptionsControl.Forward.ContactOrNumber.Change") as string;
                CallForwardSetter.Instance.PendingChange = new CallForwardSetter.Change(CallForwardState.ForwardToNumber, foundArgs.PhoneNumber.Number);
            }
            else
            {
                log.Error("selected phone number is null !");
            }
            log.Info("Exit OnContactOrNumberFound");
        }

        /// <summary>
        /// Runs on every change to the observed conversation list. It always checks again whether
        /// the group should be enabled, and for additions it starts watching the hold and voice
        /// call state of each new conversation, as Loaded does for existing ones.
        /// </summary>
        private void OnConversationsChanged(object sender, NotifyCollectionChangedEventArgs eventArgs)
        {
            log.Info("Entering OnConversationsChanged");
            UpdateCallForwardingGroupContent();

            // Only Add actions with a non-null NewItems list create notifiers. Other actions only
            // trigger the enabled-state check above.
            if (eventArgs.Action == NotifyCollectionChangedAction.Add && eventArgs.NewItems != null)
            {
                foreach (Conversation conversation in eventArgs.NewItems)
                {
                    PropertyChangeNotifier notifier = new PropertyChangeNotifier(conversation, Conversation.OnHoldProperty);
                    notifier.ValueChanged += OnHoldNotifierValueChanged;
                    notifiers.Add(notifier);

                    notifier = new PropertyChangeNotifier(conversation, Conversation.VoiceCallStateProperty);
                    notifier.ValueChanged += OnVoiceCallStateNotifierValueChanged;
                    notifiers.Add(notifier);
                }
            }
            log.Info("Exiting OnConversationsChanged");
        }

        /// <summary>
        /// The hold, voice call state and capability notifiers all lead to
        /// UpdateCallForwardingGroupContent. Any change to a conversation's hold or voice call
        /// state therefore decides again whether forwarding can be edited.
        /// </summary>
        private void OnHoldNotifierValueChanged(object sender, EventArgs e)
        {
            log.Info("Entering OnHoldNotifierValueChanged");
            UpdateCallForwardingGroupContent();
            log.Info("Exiting OnHoldNotifierValueChanged");
        }

        private void OnVoiceCallStateNotifierValueChanged(object sender, EventArgs e)
        {
            log.Info("Entering OnVoiceCallStateNotifierValueChanged");
            UpdateCallForwardingGroupContent();
            log.Info("Exiting OnVoiceCallStateNotifierValueChanged");
        }

        private void OnStartAudioConversationNotifierValueChanged(object sender, EventArgs e)
        {
            log.Info("Entering OnStartAudioConversationNotifierValueChanged");
            UpdateCallForwardingGroupContent();
            log.Info("Entering OnStartAudioConversationNotifierValueChanged");
        }

        /// <summary>
        /// Shorthand for ShowCallForward(false), which keeps a pending change on screen instead of
        /// reloading the line's state.
        /// </summary>
        public void ShowCallForward()
        {
            ShowCallForward(false);
        }

        /// <summary>
        /// Sets the panel from the line's forward state. With callForwardChanged false, the
        /// controls are rebuilt only when no change is pending; with true, they are rebuilt from
        /// the line even over a pending change. It also decides whether the group and the
        /// my-other-number options are enabled.
        /// </summary>
        public void ShowCallForward(bool callForwardChanged)
        {
            log.Info("Enter ShowCallForward");

            if (ServicesClient.Instance.Functions.Voice.State == ServicesClientFunctionState.Started ||
                ServicesClient.Instance.Functions.Voice.State == ServicesClientFunctionState.Started)
            {
                // Without a line, the whole group is disabled and the method returns before the
                // my-other-number enabling at its end.
                if (CallForwardSetter.Instance.Line == null)
                {
                    CallForwardingGroupContent.IsEnabled = false;
                    log.Debug("CallForwardSetter.Instance.Line is null, return");
                    return;
                }

                CallForwardingGroupContent.IsEnabled = true;
                CallForwardCheckBox.IsEnabled = true;
                // After load, the IsChecked assignments below can fire the check and radio button
                // handlers above, and those handlers then store pending changes of their own.
                CallForward callForward = CallForwardSetter.Instance.Line.CallForward;

                // initialize CallForwardPanel
                if (CallForwardSetter.Instance.PendingChange == null || callForwardChanged)
                {
                    if (callForward.State == CallForwardState.ForwardToVoiceMail)
                    {
                        log.Debug("CallForward to Voicemail, initialize CallForwardPanel");
                        CallForwardCheckBox.IsChecked = true;
                        CallForwardVoicemailRadioButton.IsChecked = true;
                        // The voicemail case resets the contact-or-number text and the button to
                        // their placeholder and add labels, as the disabled case does.
                        CallForwardContactOrNumberRadioButtonContent.Text =
                           Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallsOptionsControl.Forward.ContactOrNumber") as string;
                        ContactOrNumberSearchButton.Content =
                            Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallsOptionsControl.Forward.ContactOrNumber.Add") as string;
                    }
                    else if (callForward.State == CallForwardState.ForwardToContact)
                    {
                        log.Debug("CallForward to Contact, initialize CallForwardPanel");
                        CallForwardCheckBox.IsChecked = true;
                        // A forward to a contact also stores a ForwardToContact change with an
                        // empty number. Later calls without callForwardChanged then leave the
                        // panel as it is set here.
                        CallForwardSetter.Instance.PendingChange = new CallForwardSetter.Change(CallForwardState.ForwardToContact, "");
                        string myContactId = ServicesClient.Instance.ClientUser.ContactId;
                        // A forward to the user's own contact is shown as my-other-number, and the
                        // combo box item whose Tag matches the forward number by
                        // CompareWithPhoneNumber is selected. An item whose Tag is null throws on
                        // ToString, and the empty catch skips that item.
                        if (myContactId != null && string.Compare(myContactId, callForward.Contact.ContactId, StringComparison.Ordinal) == 0)
                        {
                            log.Debug("CallForwardToContact: to my another number");
                            CallForwardMyOtherNumberRadioButton.IsChecked = true;
                            foreach (ComboBoxItem item in CallForwardMyOtherNumberComboBox.Items)
                            {
                                try
                                {
                                    if (callForward.Number.CompareWithPhoneNumber(item.Tag.ToString()))
                                    {
                                        CallForwardMyOtherNumberComboBox.SelectedItem = item;
                                        break;
                                    }
                                }
                                catch (NullReferenceException)
                                {
                                }
                            }
                        }
                        else
                        {
                            // Any other contact is shown by display name, followed by the number
                            // in parentheses when there is one: "A (123)", or just "A".
                            log.Debug("CallForwardToContact: to other contact");
                            CallForwardContactOrNumberRadioButton.IsChecked = true;
                            StringBuilder sb = new StringBuilder(callForward.Contact.DisplayName);
                            if (!String.IsNullOrEmpty(callForward.Number))
                            {
                                sb.Append(" (" + callForward.Number + ")");
                            }
                            CallForwardContactOrNumberRadioButtonContent.Text = sb.ToString();
                            ContactOrNumberSearchButton.Content =
                                Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallsOptionsControl.Forward.ContactOrNumber.Change") as string;
                        }

                    }
                    else if (callForward.State == CallForwardState.ForwardToNumber)
                    {
                        log.Debug("CallForward to Number, initialize CallForwardPanel");
                        CallForwardCheckBox.IsChecked = true;
                        // The my-other-number radio button starts unchecked. It is set only when
                        // the forward number matches one of the user's own numbers and also an
                        // item in the combo box. The break leaves only the inner loop.
                        CallForwardMyOtherNumberRadioButton.IsChecked = false;

                        Contact client = ServicesClient.Instance.ClientUser;
                        foreach (PhoneNumber number in client.PhoneNumbers)
                        {
                            if (callForward.Number.CompareWithPhoneNumber(number.Number))
                            {
                                foreach (ComboBoxItem item in CallForwardMyOtherNumberComboBox.Items)
                                {
                                    try
                                    {
                                        if (callForward.Number.CompareWithPhoneNumber(item.Tag.ToString()))
                                        {
                                            CallForwardMyOtherNumberRadioButton.IsChecked = true;
                                            CallForwardMyOtherNumberComboBox.SelectedItem = item;
                                            break;
                                        }
                                    }
                                    catch (NullReferenceException)
                                    {
                                    }
                                }
                            }
                        }

                        // With no match, the target is shown as a plain number under the
                        // contact-or-number option. For example, a forward to the user's own
                        // mobile number that is listed in the combo box shows as my-other-number,
                        // while a forward to an outside number shows that number as the
                        // contact-or-number text.
                        if (CallForwardMyOtherNumberRadioButton.IsChecked == false)
                        {
                            CallForwardContactOrNumberRadioButton.IsChecked = true;
                            CallForwardContactOrNumberRadioButtonContent.Text = callForward.Number;
                            ContactOrNumberSearchButton.Content =
                                Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallsOptionsControl.Forward.ContactOrNumber.Change") as string;
                        }
                    }
                    else if (callForward.State == CallForwardState.Disabled)
                    {
                        log.Debug("Disabled CallForward, initialize CallForwardPanel");
                        CallForwardCheckBox.IsChecked = false;
                        // This placeholder text is the same resource that
                        // NoSelectionForForwardToContactOrNumber compares against, so while it is
                        // shown, the option counts as having no selection.
                        CallForwardContactOrNumberRadioButtonContent.Text =
                            Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallsOptionsControl.Forward.ContactOrNumber") as string;
                        ContactOrNumberSearchButton.Content =
                            Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallsOptionsControl.Forward.ContactOrNumber.Add") as string;
                    }
                }

                // disable the CallForwardPanel if there are active conversations
                if (ServicesClient.Instance.ConversationManager.IsAnyVoiceConversationActive())
                {
                    // Runs even when the controls were not rebuilt: an active voice conversation
                    // disables the group whatever the forward state is.
                    log.Debug ("There is one or more active conversation, disable CallForwardPanel");
                    CallForwardingGroupContent.IsEnabled = false;
                }
            }
            else
            {
                log.Debug("ServicesClient Voice Function is not started.");
                CallForwardCheckBox.IsEnabled = false;
            }

            // Loaded never removes the first combo box item, so more than one item means at least
            // one of the user's numbers was added. Only then are the my-other-number radio button
            // and combo box enabled.
            CallForwardMyOtherNumberRadioButton.IsEnabled = CallForwardMyOtherNumberComboBox.IsEnabled = CallForwardMyOtherNumberComboBox.Items.Count > 1;
            log.Info("Exit ShowCallForward");
        }

        /// <summary>
        /// Enables the group only when all of these hold: voice is started, audio conversations can
        /// be started, no voice conversation is active, a line exists, and that line can forward
        /// all calls or disable forwarding. If any check fails, the group is disabled. Unlike
        /// ShowCallForward, it never changes checked states.
        /// </summary>
        private void UpdateCallForwardingGroupContent()
        {
            log.Info("Enter UpdateCallForwardingGroupContent");

            if (ServicesClient.Instance.Functions.Voice.State == ServicesClientFunctionState.Started &&
                ServicesClient.Instance.ConversationManager.Capabilities.StartAudioConversation &&
                !ServicesClient.Instance.ConversationManager.IsAnyVoiceConversationActive() &&
                CallForwardSetter.Instance.Line != null &&
                (CallForwardSetter.Instance.Line.Capabilities.CallForwardAll ||
                 CallForwardSetter.Instance.Line.Capabilities.DisableCallForwarding))
            {
                log.Info("enabling Call Forward options");
                CallForwardingGroupContent.IsEnabled = true;
            }
            else
            {
                log.Info("disabling Call Forward options");
                CallForwardingGroupContent.IsEnabled = false;
            }

            log.Info("Exit UpdateCallForwardingGroupContent");
        }

        /// <summary>
        /// Returns true when the contact-or-number option is enabled and checked but its text still
        /// equals the ContactOrNumber placeholder resource, so no contact or number was picked. It
        /// does not look at the forward check box.
        /// </summary>
        public bool NoSelectionForForwardToContactOrNumber()
        {
            object ENTER_NUMBER_Obj = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.CallsOptionsControl.Forward.ContactOrNumber");
            string ENTER_NUMBER = ENTER_NUMBER_Obj as string;
            if (CallForwardContactOrNumberRadioButton.IsEnabled)
            {
                if (CallForwardContactOrNumberRadioButton.IsChecked == true && 
                    CallForwardContactOrNumberRadioButtonContent.Text.Equals(ENTER_NUMBER))
                {
                    log.Debug("No Contact/Number selected");
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns true when forwarding is checked, the my-other-number option is checked, and the
        /// selected combo box item is missing or has no number in its Tag.
        /// </summary>
        public bool NoSelectionForForwardToMyAnotherNumber()
        {
            ComboBoxItem number = CallForwardMyOtherNumberComboBox.SelectedItem as ComboBoxItem;
            if (CallForwardCheckBox.IsChecked == true && CallForwardMyOtherNumberRadioButton.IsChecked == true && 
                (number == null || number.Tag == null))
            {
                log.Debug("No number selected");
                return true;
            }
            return false;
        }

        // Save call forwarding and default number call setting
        public void Save()
        {
            log.Info("Enter Save");

            // The pending forward change is applied only while the group is enabled. If the group
            // is disabled, for example during an active voice conversation, Save does not apply
            // it.
            if (CallForwardingGroupContent.IsEnabled)
            {
                CallForwardSetter.Instance.ApplyChange();
            }

            // Writes "False" only when the select-number option is checked. If neither option is
            // checked, for example when the group was hidden, the stored value is kept.
            if (CallDefaultRadioButton.IsChecked==true) {
                    ConfigHelper.Instance.SetValue("ALWAYS_CALL_DEFAULT_NUMBER",
                                                      "True");
            }
            else if (SelectNumberToCallRadioButton.IsChecked == true)
            {
                ConfigHelper.Instance.SetValue("ALWAYS_CALL_DEFAULT_NUMBER",
                                                      "False");
            }
                
            log.Info("Exit Save");
        }

        /// <summary>
        /// Clears all three forwarding radio buttons, so no target stays selected after forwarding
        /// is unchecked.
        /// </summary>
        private void ResetCallForwardOptions()
        {
            CallForwardVoicemailRadioButton.IsChecked = false;
            CallForwardMyOtherNumberRadioButton.IsChecked = false;
            CallForwardContactOrNumberRadioButton.IsChecked = false;
        }
    }
}
