using System.Windows;
using System.Windows.Controls;
using Calranex.Uc.Clients.CcClient.Client.UI.Windows;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    using System;

    public partial class AddContactControl
    {
        /// <summary>
        /// Handlers are attached here rather than in the constructor so that the DataContext is
        /// only read once the control is loaded and has inherited it.
        /// </summary>
        public AddContactControl()
        {
            this.InitializeComponent();

            this.Loaded += this.AddContactControl_Loaded;
            this.Unloaded += this.AddContactControl_Unloaded;
        }

        /// <summary>
        /// Gets the add contact control view model.
        /// </summary>
        private AddContactControlViewModel AddContactControlViewModel
        {
            get { return (AddContactControlViewModel)this.DataContext; }
        }

        /// <summary>
        /// This function sets focus on search text box.
        /// </summary>
        /// <param name="sender">this parameter is not used.</param>
        /// <param name="e">this parameter is not used.</param>
        private void SetFocusOnSearchTextBox(object sender, EventArgs e)
        {
            this.SearchDirectoryControl.DirectorySearchField.Focus();
            this.SearchDirectoryControl.DirectorySearchField.SelectAll();
        }

        /// <summary>
        /// Keeps a second reference to the view model, so that Unloaded can still detach from it if
        /// the DataContext has been cleared by then.
        /// </summary>
        private void AddContactControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Over protection for setting and clearing the contact group.
            // However, this is somewhat sensible in the face of potentional
            // collections of this control
            useIf_AddContactControlViewModel_IsNull = AddContactControlViewModel;

            // This throws if the DataContext is null or is not an AddContactControlViewModel,
            // because the cast in the property getter is unchecked.
            AddContactControlViewModel.ChangeFocus += this.SetFocusOnSearchTextBox;
        }

        /// <summary>
        /// Detaches the view model from the contact manager and from this control, so that a view
        /// model outliving the control does not keep calling back into it.
        /// </summary>
        private void AddContactControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (this.AddContactControlViewModel != null)
            {
                this.AddContactControlViewModel.UnregisterContactAddedToGroupEvent();
                this.AddContactControlViewModel.ClearSearchResults();
                // Removing the handler balances the subscription made on Loaded; without this,
                // every reload would add another focus handler.
                this.AddContactControlViewModel.ChangeFocus -= this.SetFocusOnSearchTextBox;
            }
            else if (useIf_AddContactControlViewModel_IsNull != null)
            {
                // We ended up with a null view model. Clean up anyway 
                useIf_AddContactControlViewModel_IsNull.UnregisterContactAddedToGroupEvent();
                useIf_AddContactControlViewModel_IsNull.ClearSearchResults();
                useIf_AddContactControlViewModel_IsNull.ChangeFocus -= this.SetFocusOnSearchTextBox;
            }
        }

        // This version of the AddContactControlViewModel allows us
        // to do cleanup after this control has been unloaded.
        private AddContactControlViewModel useIf_AddContactControlViewModel_IsNull;
    }    
}
