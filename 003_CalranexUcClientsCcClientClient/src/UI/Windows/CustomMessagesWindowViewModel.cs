/*
 * Backs a window where the user adds and deletes custom presence entries, each a presence state
 * paired with a message. Adding first looks for a matching option in the contact manager's
 * PresenceOptions. If there is none and fewer than 20 options carry a message, it asks the contact
 * manager to create one, remembers the pair, and subscribes to PresenceOptions changes so the new
 * option can be selected once it appears. Deleting removes the selected options through the
 * contact manager and drops them from the recent list. SetCustomPresenceOnHubWindow later makes
 * the newest still-existing recent entry the current presence.
 */
namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Windows;
    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    /// <summary>
    /// View Model for the custom messages window
    /// </summary>
    public class CustomMessagesWindowViewModel : ViewModel
    {
        /// <summary>
        /// Default value registered for CustomMessageTextLength.
        /// </summary>
        private const int MAX_TEXT_FIELD_LENGTH = 140;

        /// <summary>
        /// AddCustomMessage checks this against GetCustomPresenceOptionsCount; with 20 messaged
        /// options already present, it sets MaxCustomPresenceError instead of creating another.
        /// </summary>
        private const int MAX_CUSTOM_PRESENCE_STATES = 20;

        public static readonly DependencyProperty CustomMessageTextLengthProperty =
            DependencyProperty.Register("CustomMessageTextLength", typeof(int), 
                    typeof(CustomMessagesWindowViewModel), new UIPropertyMetadata(MAX_TEXT_FIELD_LENGTH));

        public static readonly DependencyProperty CustomMessageTextProperty = 
            DependencyProperty.Register("CustomMessageText", typeof(string), 
                    typeof(CustomMessagesWindowViewModel), new UIPropertyMetadata(null));

        public static readonly DependencyProperty PresenceStateSelectedProperty = 
            DependencyProperty.Register("PresenceStateSelected", typeof(PresenceState), 
                    typeof(CustomMessagesWindowViewModel), new UIPropertyMetadata(PresenceState.Available));

        public static readonly DependencyProperty MaxCustomPresenceErrorProperty = 
            DependencyProperty.Register("MaxCustomPresenceError", typeof(bool), 
                    typeof(CustomMessagesWindowViewModel), new UIPropertyMetadata(false));

        public static readonly DependencyProperty PresenceOptionSelectedProperty = 
            DependencyProperty.Register("PresenceOptionSelected", typeof(PresenceOption), 
                    typeof(CustomMessagesWindowViewModel), new UIPropertyMetadata(null));

        /// <summary>
        /// Shared by every instance and filled once by the static constructor, so
        /// ValidPresenceStates returns the same collection from each view model.
        /// </summary>
        private static ObservableCollection<PresenceState> presenceStates;

        /// <summary>
        /// Entries created through this window, in the order added; DeleteCustomMessage removes
        /// matching entries and SetCustomPresenceOnHubWindow searches it newest first.
        /// </summary>
        private List<CustomPresenceStateAndText> RecentCustomPresenceItems = new List<CustomPresenceStateAndText>();

        /// <summary>
        /// Lets entries be compared by value: Equals needs both State and Text to match, which lets
        /// List.Remove find an entry built fresh from a deleted option.
        /// </summary>
        private class CustomPresenceStateAndText
        {
            public CustomPresenceStateAndText(PresenceState state, string text)
            {
                this.State = state;
                this.Text = text;
            }

            public PresenceState State;
            public string Text;

            public override bool Equals(object obj)
            {
                CustomPresenceStateAndText item = obj as CustomPresenceStateAndText;
                if (item == null)
                {
                    return false;
                }
                else
                {
                    if ((this.State == item.State) && (this.Text == item.Text))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }                
            }

            /// <summary>
            /// Uses only Text, which agrees with Equals because equal entries always share the same
            /// Text.
            /// </summary>
            public override int GetHashCode()
            {
                return this.Text.GetHashCode();
            }
        }

        /// <summary>
        /// Entry waiting for its option to show up in PresenceOptions; AddCustomMessage sets it and
        /// PresenceOptionsCollectionChanged clears it once the option is found.
        /// </summary>
        private CustomPresenceStateAndText mostRecentlyAddedPresenceOption;

        /// <summary>
        /// The second state depends on whether the contact manager reports advanced presence:
        /// DoNotDisturb if it does, otherwise Busy. This runs on first use of the type, so
        /// ServicesClient.Instance must be usable by then.
        /// </summary>
        static CustomMessagesWindowViewModel() 
        {
            presenceStates = new System.Collections.ObjectModel.ObservableCollection<PresenceState>();
            presenceStates.Add(PresenceState.Available);
            presenceStates.Add(ServicesClient.Instance.ContactManager.Capabilities.AdvancedPresence
                ? PresenceState.DoNotDisturb
                : PresenceState.Busy);
            presenceStates.Add(PresenceState.Away);
        }

        /// <summary>
        /// Set from outside, from the view's selection; DeleteCustomMessage treats null as nothing
        /// selected and skips any item that is not a PresenceOption.
        /// </summary>
        public List<object> SelectedCustomPresenceItems { get; set; }

        public ObservableCollection<PresenceState> ValidPresenceStates
        {
            get
            {
                return presenceStates;
            }
        }
        
        public int CustomMessageTextLength
        {
            get
            {
                return (int)this.GetValue(CustomMessagesWindowViewModel.CustomMessageTextLengthProperty);
            }

            set
            {
                this.SetValue(CustomMessagesWindowViewModel.CustomMessageTextLengthProperty, value);
            }
        }

        public string CustomMessageText
        {
            get
            {
                return (string)this.GetValue(CustomMessagesWindowViewModel.CustomMessageTextProperty);
            }

            set
            {
                this.SetValue(CustomMessagesWindowViewModel.CustomMessageTextProperty, value);
            }
        }

        public PresenceState PresenceStateSelected
        {
            get
            {
                return (PresenceState)this.GetValue(CustomMessagesWindowViewModel.PresenceStateSelectedProperty);
            }

            set
            {
                this.SetValue(CustomMessagesWindowViewModel.PresenceStateSelectedProperty, value);
            }
        }

        public PresenceOption PresenceOptionSelected
        {
            get
            {
                return (PresenceOption)this.GetValue(CustomMessagesWindowViewModel.PresenceOptionSelectedProperty);
            }

            set
            {
                this.SetValue(CustomMessagesWindowViewModel.PresenceOptionSelectedProperty, value);
            }
        }

        public bool MaxCustomPresenceError
        {
            get
            {
                return (bool)this.GetValue(CustomMessagesWindowViewModel.MaxCustomPresenceErrorProperty);
            }

            set
            {
                this.SetValue(CustomMessagesWindowViewModel.MaxCustomPresenceErrorProperty, value);
            }
        }
        
        /// <summary>
        /// Each read of the property builds a new command that wraps AddCustomMessage.
        /// </summary>
        public System.Windows.Input.ICommand AddCustomMessageCommand
        {
            get
            {
                return this.CreateCommand(new Action<object>(this.AddCustomMessage));
            }
        }

        /// <summary>
        /// Raised at the start of every add attempt, before the text is checked.
        /// </summary>
        public event EventHandler<EventArgs> AddNewItemAttempted;

        /// <summary>
        /// Event when the add new item is attempted
        /// </summary>
        /// <param name="e">Event args</param>
        private void OnAddNewItemAttempted(EventArgs e)
        {
            if (AddNewItemAttempted != null)
            {
                AddNewItemAttempted(this, e);
            }
        }

        /// <summary>
        /// Add a custom status to show in the client settings
        /// If it already exists, create will error on the C++ side, so 
        /// we return the existing item rather than creating a new one
        /// </summary>
        /// <param name="parameter">Unused</param>
        private void AddCustomMessage(object parameter)
        {
            // Cleared first so a previous limit error goes away on every new attempt, even one
            // with empty text.
            this.MaxCustomPresenceError = false;

            this.OnAddNewItemAttempted(EventArgs.Empty);

            // Null or empty text ends the attempt here, after listeners have already been
            // notified.
            if (String.IsNullOrEmpty(this.CustomMessageText))
            {
                return;
            }

            // Check if the item already exists
            PresenceOption newCustomStatus = this.FindNewCustomStatus(this.PresenceStateSelected, this.CustomMessageText);

            // Example: choosing Away with the text "Lunch" when no Away/"Lunch" option exists and
            // 5 options carry messages creates it; with 20 such options, only the error flag is
            // set.
            if (newCustomStatus == null)
            {
                if (this.GetCustomPresenceOptionsCount() < MAX_CUSTOM_PRESENCE_STATES)
                {
                    ServicesClient.Instance.ContactManager.CreateCustomPresenceState(this.PresenceStateSelected, this.CustomMessageText);

                    // The created option is not looked up right away. The pair is remembered and a
                    // change handler is attached, so the option can be selected when
                    // PresenceOptions changes.
                    this.mostRecentlyAddedPresenceOption = new CustomPresenceStateAndText(this.PresenceStateSelected, this.CustomMessageText);
                    this.RecentCustomPresenceItems.Add(this.mostRecentlyAddedPresenceOption);

                    ((INotifyCollectionChanged)ServicesClient.Instance.ContactManager.PresenceOptions).CollectionChanged += this.PresenceOptionsCollectionChanged;
                    this.CustomMessageText = string.Empty;
                }
                else
                {
                    this.MaxCustomPresenceError = true;
                }
            }
            else
            {
                // An existing match is selected rather than created again, and the text box is
                // cleared just as it is after a creation.
                this.PresenceOptionSelected = newCustomStatus;
                this.CustomMessageText = string.Empty;
            }
        }

        public void PresenceOptionsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            PresenceOption newCustomStatus = null;

            // A change that does not yet include the pending entry leaves the handler attached, so
            // a later change can try again.
            if (this.mostRecentlyAddedPresenceOption != null)
            {
                newCustomStatus = this.FindNewCustomStatus(this.mostRecentlyAddedPresenceOption.State, this.mostRecentlyAddedPresenceOption.Text);
            }   

            if (newCustomStatus != null)
            {
                this.PresenceOptionSelected = newCustomStatus;
                // Clearing the pending entry and detaching means the handler only runs until its
                // option appears; the next successful add attaches it again.
                this.mostRecentlyAddedPresenceOption = null;
                ((INotifyCollectionChanged)ServicesClient.Instance.ContactManager.PresenceOptions).CollectionChanged -= this.PresenceOptionsCollectionChanged;
            }            
        }

        /// <summary>
        /// Scans in order and returns the first option whose state and message both equal the
        /// arguments, or null. String == compares ordinally, so case and spacing must match
        /// exactly.
        /// </summary>
        private PresenceOption FindNewCustomStatus(PresenceState presenceStateSelected,
                                                    string customText)
        {
            // Check if the item already exists
            foreach (PresenceOption presenceStatus in ServicesClient.Instance.ContactManager.PresenceOptions)
            {
                if (presenceStatus.Presence.State == presenceStateSelected
                    && presenceStatus.Presence.CustomMessage == customText)
                {
                    return presenceStatus;
                }
            }

            return null;
        }

        /// <summary>
        /// Counts the presence options that have a custom message
        /// </summary>
        /// <returns>The number of custom presence options</returns>
        private int GetCustomPresenceOptionsCount()
        {
            // Counts every option with a non-null, non-empty message, whatever its state,
            // including options not added through this window.
            int customOptionsCount = 0;

            foreach (PresenceOption presenceStatus in ServicesClient.Instance.ContactManager.PresenceOptions)
            {
                if (presenceStatus.Presence.CustomMessage != null
                    && presenceStatus.Presence.CustomMessage != string.Empty)
                {
                    customOptionsCount++;
                }
            }

            return customOptionsCount;
        }

        public System.Windows.Input.ICommand DeleteCustomMessageCommand
        {
            get
            {
                return this.CreateCommand(new Action<object>(this.DeleteCustomMessage));
            }
        }

        /// <summary>
        /// Delete the selected custom statuses
        /// </summary>
        /// <param name="parameter">Unused</param>
        private void DeleteCustomMessage(object parameter)
        {
            // Each selected option is removed from the contact manager by its state and message.
            if (this.SelectedCustomPresenceItems != null)
            {
                // If a presence status is seleced
                foreach (object o in this.SelectedCustomPresenceItems)
                {
                    if (o is Calranex.Uc.Clients.Common.WpfServicesClient.Data.PresenceOption)
                    {
                        PresenceOption presenceOption = (Calranex.Uc.Clients.Common.WpfServicesClient.Data.PresenceOption)o;
                        ServicesClient.Instance.ContactManager.RemoveCustomPresenceState(presenceOption.Presence.State, presenceOption.Presence.CustomMessage);

                        // A value-equal entry is built so Remove can delete the first matching
                        // recent item; Remove simply returns false when there is no match.
                        if (this.RecentCustomPresenceItems.Count > 0)
                        {
                            CustomPresenceStateAndText item = new CustomPresenceStateAndText(presenceOption.Presence.State, presenceOption.Presence.CustomMessage);
                            this.RecentCustomPresenceItems.Remove(item);
                        }
                    }
                }
            }
        }

        public System.Windows.Input.ICommand CloseCustomMessageWindowCommand
        {
            get
            {
                return this.CreateCommand(new Action<object>(this.CloseCustomMessageWindow));
            }
        }

        /// <summary>
        /// Closing goes through the window manager rather than the view.
        /// </summary>
        private void CloseCustomMessageWindow(object parameter)
        {
            ServiceLocator.Instance.WindowManager.CloseCustomMessagesWindow();
        }

        public void SetCustomPresenceOnHubWindow()
        {
            // Reverse changes the stored list in place, so the newest entries are checked first
            // and the list keeps that reversed order afterwards.
            this.RecentCustomPresenceItems.Reverse();

            // The first entry that still exists in PresenceOptions becomes the current presence.
            // Deleted entries are skipped, and if none remain the current presence is left
            // unchanged. Example: add A, then B, then delete B, and A is chosen.
            foreach (CustomPresenceStateAndText presenceItem in this.RecentCustomPresenceItems)
            {
                // Check if the item already exists
                PresenceOption newCustomStatus = this.FindNewCustomStatus(presenceItem.State, presenceItem.Text);

                if (newCustomStatus != null)
                {
                    ServicesClient.Instance.ContactManager.CurrentPresenceOption = newCustomStatus;
                    return;
                }
            }
        }
    }
}
