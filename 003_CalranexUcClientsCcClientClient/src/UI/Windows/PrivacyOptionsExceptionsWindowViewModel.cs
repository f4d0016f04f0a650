namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    using log4net;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Input;
    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.CcClient.Client.UI.Converters;
    using Calranex.Uc.Clients.CcClient.Client.Util;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities;
    using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
    using Utilities = Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

    /// <summary>
    /// The ViewModel for PrivacyOptionsExceptionsWindow
    /// </summary>
    public class PrivacyOptionsExceptionsWindowViewModel : ViewModel
    {
        /// <summary>
        /// The delegate to close the parent window.
        /// </summary>
        public delegate void CloseDelegate();

        /// <summary>
        /// The logger
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(PrivacyOptionsExceptionsWindowViewModel));

        /// <summary>
        /// DependencyProperty for AllowListSelectedItem
        /// </summary>
        public static readonly DependencyProperty AllowListSelectedItemProperty = DependencyProperty.Register(
                                                      "AllowListSelectedItem",
                                                      typeof(PrivacyListItem),
                                                      typeof(PrivacyOptionsExceptionsWindowViewModel),
                                                      new UIPropertyMetadata(null));

        /// <summary>
        /// DependencyProperty for AllowListAddressEntry
        /// </summary>
        public static readonly DependencyProperty AllowListAddressEntryProperty = DependencyProperty.Register(
                                                      "AllowListAddressEntry",
                                                      typeof(string),
                                                      typeof(PrivacyOptionsExceptionsWindowViewModel),
                                                      new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// DependencyPropertyKey for IsAllowListAddressInputError
        /// </summary>
        private static readonly DependencyPropertyKey IsAllowListAddressInputErrorPropertyKey =
                              DependencyProperty.RegisterReadOnly(
                              "IsAllowListAddressInputError",
                              typeof(bool),
                              typeof(PrivacyOptionsExceptionsWindowViewModel),
                              new UIPropertyMetadata(false));

        /// <summary>
        /// DependencyProperty for IsAllowListAddressInputError
        /// </summary>
        public static readonly DependencyProperty IsAllowListAddressInputErrorProperty =
                              IsAllowListAddressInputErrorPropertyKey.DependencyProperty;

        /// <summary>
        /// DependencyProperty for BlockListSelectedItem
        /// </summary>
        public static readonly DependencyProperty BlockListSelectedItemProperty = DependencyProperty.Register(
                                                      "BlockListSelectedItem",
                                                      typeof(PrivacyListItem),
                                                      typeof(PrivacyOptionsExceptionsWindowViewModel),
                                                      new UIPropertyMetadata(null));

        /// <summary>
        /// DependencyProperty for BlockListAddressEntry
        /// </summary>
        public static readonly DependencyProperty BlockListAddressEntryProperty = DependencyProperty.Register(
                                                      "BlockListAddressEntry",
                                                      typeof(string),
                                                      typeof(PrivacyOptionsExceptionsWindowViewModel),
                                                      new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// DependencyPropertyKey for IsBlockListAddressInputError
        /// </summary>
        private static readonly DependencyPropertyKey IsBlockListAddressInputErrorPropertyKey =
                              DependencyProperty.RegisterReadOnly(
                              "IsBlockListAddressInputError",
                              typeof(bool),
                              typeof(PrivacyOptionsExceptionsWindowViewModel),
                              new UIPropertyMetadata(false));

        /// <summary>
        /// DependencyProperty for IsBlockListAddressInputError
        /// </summary>
        public static readonly DependencyProperty IsBlockListAddressInputErrorProperty =
                              IsBlockListAddressInputErrorPropertyKey.DependencyProperty;

        /// <summary>
        /// The parent window, which needs to be closed.
        /// </summary>
        protected CloseDelegate closeParent;

        /// <summary>
        /// The addon api privacy helper
        /// </summary>
        private PrivacyHelper privacyHelper;

        /// <summary>
        /// Initializes a new instance of the PrivacyOptionsExceptionsWindowViewModel class.
        /// </summary>
        /// <param name="closeDelegate">Close window delegate</param>
        public PrivacyOptionsExceptionsWindowViewModel(CloseDelegate closeDelegate)
        {
            // The delegate is stored first so it is available to any command that closes the
            // window. It may be null; SavePrivacyLists checks it before calling.
            this.closeParent = closeDelegate;
            // The helper is given the confirmation callback so it can ask the user before it moves
            // an address that already sits on the other list. The window's message box is the only
            // prompt it gets.
            this.privacyHelper = new PrivacyHelper(ConfirmDeletingFromAlternateList);
            // Both lists are the helper's own read-only collections. Adds and removes made through
            // the helper show up in the bound lists without any copying here.
            this.AllowList = this.privacyHelper.AllowList;
            this.BlockList = this.privacyHelper.BlockList;
        }

        /// <summary>
        /// Gets the AllowList
        /// </summary>
        public ReadOnlyObservableCollection<PrivacyListItem> AllowList { get; private set; }

        /// <summary>
        /// Gets or sets the SelectedItem of the AllowList
        /// </summary>
        public PrivacyListItem AllowListSelectedItem
        {
            get { return (PrivacyListItem)GetValue(AllowListSelectedItemProperty); }
            set { SetValue(AllowListSelectedItemProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text entered for adding to the AllowList
        /// </summary>
        public string AllowListAddressEntry
        {
            get { return (string)GetValue(AllowListAddressEntryProperty); }
            set { SetValue(AllowListAddressEntryProperty, value); }
        }

        /// <summary>
        /// Gets the presence of an error adding an address to the AllowList
        /// </summary>
        public bool IsAllowListAddressInputError
        {
            get { return (bool)GetValue(IsAllowListAddressInputErrorProperty); }
            private set { SetValue(IsAllowListAddressInputErrorPropertyKey, value); }
        }

        /// <summary>
        /// Gets the command to add to the AllowList
        /// </summary>
        public ICommand AddToAllowListCommand
        {
            get
            {
                // A new command object is built on every read of the property. Bindings normally
                // read it once, so nothing is cached here.
                return CreateCommand(AddToAllowList);
            }
        }

        /// <summary>
        /// Gets the command to remove from the AllowList
        /// </summary>
        public ICommand RemoveFromAllowListCommand
        {
            get
            {
                return CreateCommand(RemoveFromAllowList);
            }
        }

        /// <summary>
        /// Gets the BlockList
        /// </summary>
        public ReadOnlyObservableCollection<PrivacyListItem> BlockList { get; private set; }

        /// <summary>
        /// Gets or sets the SelectedItem of the BlockList
        /// </summary>
        public PrivacyListItem BlockListSelectedItem
        {
            get { return (PrivacyListItem)GetValue(BlockListSelectedItemProperty); }
            set { SetValue(BlockListSelectedItemProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text entered for adding to the BlockList
        /// </summary>
        public string BlockListAddressEntry
        {
            get { return (string)GetValue(BlockListAddressEntryProperty); }
            set { SetValue(BlockListAddressEntryProperty, value); }
        }

        /// <summary>
        /// Gets the presence of an error adding an address to the BlockList
        /// </summary>
        public bool IsBlockListAddressInputError
        {
            get { return (bool)GetValue(IsBlockListAddressInputErrorProperty); }
            private set { SetValue(IsBlockListAddressInputErrorPropertyKey, value); }
        }

        /// <summary>
        /// Gets the command to add to the BlockList
        /// </summary>
        public ICommand AddToBlockListCommand
        {
            get
            {
                return CreateCommand(AddToBlockList);
            }
        }

        /// <summary>
        /// Gets the command to remove from the BlockList
        /// </summary>
        public ICommand RemoveFromBlockListCommand
        {
            get
            {
                return CreateCommand(RemoveFromBlockList);
            }
        }

        /// <summary>
        /// Gets the command to commit the AllowList, BlockList, and DefaultPolicy changes
        /// </summary>
        public ICommand SavePrivacyListsCommand
        {
            get
            {
                return CreateCommand(SavePrivacyLists);
            }
        }

        /// <summary>
        /// Adds to the AllowList
        /// </summary>
        /// <param name="parameter">parameter</param>
        private void AddToAllowList(object parameter)
        {
            // The text box contents are passed unchanged. Validation of the address is left to the
            // helper, which reports InvalidURI for bad input.
            AddToPrivacyList(true, this.AllowListAddressEntry);
        }

        /// <summary>
        /// Adds to the BlockList
        /// </summary>
        /// <param name="parameter">parameter</param>
        private void AddToBlockList(object parameter)
        {
            AddToPrivacyList(false, this.BlockListAddressEntry);
        }

        /// <summary>
        /// Adds to a privacy list
        /// </summary>
        /// <param name="allow">Allow list</param>
        /// <param name="address">address</param>
        private void AddToPrivacyList(bool allow, string address)
        {
            // Both error flags are cleared before every attempt, so a failed add on one list does
            // not leave its error showing after a later add on the other list.
            IsAllowListAddressInputError = false;
            IsBlockListAddressInputError = false;

            // Only Success and InvalidURI change the view. Any other result leaves the entry text
            // and the selection as they were, with both error flags still cleared.
            PrivacyHelper.AddToPrivacyResult retAddToPrivacyList = this.privacyHelper.AddToPrivacyList(allow, address);
            switch (retAddToPrivacyList)
            {
                case PrivacyHelper.AddToPrivacyResult.Success:
                    if (allow)
                    {
                        // On success the entry box is emptied, and the new item is looked up and
                        // selected so the user can see where it landed. The lookup may return null
                        // if the helper stores the address in a different form.
                        this.AllowListAddressEntry = string.Empty;
                        this.AllowListSelectedItem = this.privacyHelper.FindOnPrivacyList(allow, address);
                    }
                    else
                    {
                        this.BlockListAddressEntry = string.Empty;
                        this.BlockListSelectedItem = this.privacyHelper.FindOnPrivacyList(allow, address);
                    }

                    break;

                case PrivacyHelper.AddToPrivacyResult.FailureInvalidInput:
                    // The raw address is wrapped in asterisks in the log so that leading or
                    // trailing spaces in the rejected input are visible.
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("Invalid URI *" + address + "*");
                    }

                    // Only the error flag of the list the user was adding to is raised. The entry
                    // text is kept so the user can correct it.
                    if (allow)
                    {
                        IsAllowListAddressInputError = true;
                    }
                    else
                    {
                        IsBlockListAddressInputError = true;
                    }

                    break;

                default:
                    break;
            }

            return;
        }

        /// <summary>
        /// Asks the user to confirm removing from one list and putting on the alternate list
        /// </summary>
        /// <param name="allow">If true AllowList is the alternate list, else blocklist is the alternate list</param>
        /// <param name="privacyItem">The privacy item</param>
        /// <returns>true to move to the alternate list, false to cancel</returns>
        private bool ConfirmDeletingFromAlternateList(bool allow, PrivacyListItem privacyItem)
        {
            // The same converter the lists use for display turns the item into text, so the prompt
            // shows the address the way the user sees it.
            string address = new PrivacyListItemToTextConverter().Convert(privacyItem, null, null, null) as string;
            // When allow is true the item is moving from the block list to the allow list, so the
            // prompt chosen is the block-to-allow one. The @URI@ placeholder in the localized text
            // is replaced with the address.
            string message =
                allow ? ServiceLocator.Instance.Localization.GetStringWithReplace("Calranex.Uc.Clients.CcClient.Client.UI.Windows.PrivayOptionsExceptions.PromptToMoveFromBlockToAllow", new string[] { "@URI@" }, new string[] { address }) :
                        ServiceLocator.Instance.Localization.GetStringWithReplace("Calranex.Uc.Clients.CcClient.Client.UI.Windows.PrivayOptionsExceptions.PromptToMoveFromAllowToBlock", new string[] { "@URI@" }, new string[] { address });
            // The message box result is returned as is. False cancels the move, and the item stays
            // on its current list.
            return Utilities.PresenterBase.ShowDefaultMessageWindow(ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.AlertBox.Title"), message, null, null, true);
        }

        /// <summary>
        /// Removes the selected item from the Allow list
        /// </summary>
        /// <param name="parameter">parameter</param>
        private void RemoveFromAllowList(object parameter)
        {
            // The current selection is passed as is and may be null when nothing is selected. How
            // a null item is handled is up to the helper.
            this.privacyHelper.RemoveFromPrivacyList(true, this.AllowListSelectedItem);
        }

        /// <summary>
        /// Removes the selected item from the Block list
        /// </summary>
        /// <param name="parameter">parameter</param>
        private void RemoveFromBlockList(object parameter)
        {
            this.privacyHelper.RemoveFromPrivacyList(false, this.BlockListSelectedItem);
        }

        private void SavePrivacyLists(object parameter)
        {
            // Changes are made only in the helper's working lists until this call, so cancelling
            // the window without saving leaves the stored lists as they were.
            this.privacyHelper.SavePrivacyLists();

            // The window closes only after the save call returns. If the save throws, the window
            // stays open.
            if (this.closeParent != null)
            {
                this.closeParent();
            }
        }
    }
}
