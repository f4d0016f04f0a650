/*
 * A view model behind the create-group and rename-group dialogs holds the chosen group, the name
 * being typed, an error text and the error visibility. Each command property wraps a handler
 * through CreateCommand. Both creating and renaming check the typed name against the contact
 * manager's current groups. If the name is taken, the handler only shows the error; otherwise it
 * adds or renames the group and closes its window through the window manager. Both constructors
 * start with the error hidden.
 */
using System;
using System.Windows;

using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using System.Windows.Input;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
   public class GroupManagerWindowViewModel : ViewModel
   {
      public static readonly DependencyProperty SelectedGroupProperty =
        DependencyProperty.Register("SelectedGroup", typeof(ContactGroup), typeof(GroupManagerWindowViewModel));

      public static readonly DependencyProperty NewGroupNameProperty =
        DependencyProperty.Register("NewGroupName", typeof(string), typeof(GroupManagerWindowViewModel), new UIPropertyMetadata(String.Empty));

      public static readonly DependencyProperty NewGroupNameErrorMessageProperty =
        DependencyProperty.Register("NewGroupNameErrorMessage", typeof(string), typeof(GroupManagerWindowViewModel));

      public static readonly DependencyProperty ErrorMessageVisibilityProperty =
        DependencyProperty.Register("ErrorMessageVisibility", typeof(Visibility), typeof(GroupManagerWindowViewModel));

      #region Properties

      public ContactGroup SelectedGroup
      {
         get { return (ContactGroup)GetValue(SelectedGroupProperty); }
         set { SetValue(SelectedGroupProperty, value); }
      }

      public string NewGroupName
      {
         get { return (string)GetValue(NewGroupNameProperty); }
         set { SetValue(NewGroupNameProperty, value); }
      }

      public string NewGroupNameErrorMessage
      {
         get { return (string)GetValue(NewGroupNameErrorMessageProperty); }
         set { SetValue(NewGroupNameErrorMessageProperty, value); }
      }

      public Visibility ErrorMessageVisibility
      {
         get { return (Visibility)GetValue(ErrorMessageVisibilityProperty); }
         set { SetValue(ErrorMessageVisibilityProperty, value); }
      }

      #endregion Properties

      #region Constructors

      public GroupManagerWindowViewModel(ContactGroup selectedGroup)
      {
         // The group must not be null, because its Name is read right away to prefill the text
         // box.
         SelectedGroup = selectedGroup;
         NewGroupName = SelectedGroup.Name;
         HideErrorMessage();
      }

      /// <summary>
      /// Leaves SelectedGroup null, so this constructor suits group creation only. The rename path
      /// reads SelectedGroup.Name.
      /// </summary>
      public GroupManagerWindowViewModel()
      {
         HideErrorMessage();
      }
      #endregion Constructors

      #region CommandProperties

      public ICommand RenameGroupCommand
      {
         // Each get calls CreateCommand again with the handler method.
         get { return CreateCommand(RenameGroup); }
      }

      public ICommand CancelRenameGroupCommand
      {
         get { return CreateCommand(CancelRenameGroup); }
      }
      #endregion CommandProperties

      #region Command handlers
      private void RenameGroup(object parameter)
      {
         if (GroupWithNewNameAlreadyExists())
         {
            ErrorMessageVisibility = Visibility.Visible;
         }
         else
         {
            // Renaming sets Name directly on the selected group object; no separate contact
            // manager call is made here.
            SelectedGroup.Name = this.NewGroupName;
            ServiceLocator.Instance.WindowManager.CloseRenameGroupWindow();
         }
      }

      /// <summary>
      /// A group counts as a clash only if it has the new name and is not named like the selected
      /// group. For example, with groups Work and Home, renaming Work to Home returns true, while
      /// keeping the name Work returns false and the rename goes ahead.
      /// </summary>
      private bool GroupWithNewNameAlreadyExists()
      {
         foreach (ContactGroup group in ServicesClient.Instance.ContactManager.ContactGroups)
         {
            if ((group.Name.Equals(NewGroupName)) && (!group.Name.Equals(SelectedGroup.Name)))
            {
               return true;
            }
         }
         return false;
      }

      /// <summary>
      /// Uses string.Equals, which compares ordinally, so with a group named Work the name work is
      /// not treated as taken.
      /// </summary>
      private static bool GroupAlreadyExists(string newGroupName)
      {
         foreach (ContactGroup group in ServicesClient.Instance.ContactManager.ContactGroups)
         {
            if (group.Name.Equals(newGroupName))
            {
               return true;
            }
         }
         return false;
      }
      private void CancelRenameGroup(object parameter)
      {
         ServiceLocator.Instance.WindowManager.CloseRenameGroupWindow();
      }

      public ICommand CreateGroupCommand
      {
         get { return CreateCommand(CreateGroup); }
      }

      public ICommand CancelCreateGroupCommand
      {
         get { return CreateCommand(CancelCreateGroup); }
      }

      private void CreateGroup(object parameter)
      {
         // Unlike rename, this check has no exception for the current name; any group with the
         // same name blocks creation.
         if (GroupAlreadyExists(this.NewGroupName))
         {
            ErrorMessageVisibility = Visibility.Visible;
         }
         else
         {
            ServicesClient.Instance.ContactManager.AddGroup(NewGroupName);
            ServiceLocator.Instance.WindowManager.CloseCreateGroupWindow();
         }
      }

      private void CancelCreateGroup(object parameter)
      {
         ServiceLocator.Instance.WindowManager.CloseCreateGroupWindow();
      }

      #endregion Command handlers

      #region Utilities
      /// <summary>
      /// Return false if the new group name entered is not valid (too short)
      /// </summary>
      /// <returns></returns>
      public bool IsGroupNameValid(string newGroupName)
      {
         // A name made only of spaces counts as empty after Trim. For example, "  " gets the
         // create-group message, and an existing name gets the rename-group message.
         bool emptyGroupname = string.IsNullOrEmpty(newGroupName) || newGroupName.Trim().Length < 1;
         // On failure both the message text and its visibility are set before false is returned;
         // on success neither one is touched.
         if (emptyGroupname || GroupAlreadyExists(newGroupName))
         {
            NewGroupNameErrorMessage = emptyGroupname ? ServiceLocator.Instance.Localization.
               GetString("Calranex.Uc.Clients.CcClient.Contacts.UI.Controls.CreateGroup.ErrorMessage") : ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Contacts.UI.Controls.RenameGroup.ErrorMessage");
            ErrorMessageVisibility = Visibility.Visible;
            return false;
         }
         return true;
      }

      internal void HideErrorMessage()
      {
         ErrorMessageVisibility = Visibility.Collapsed;
      }

      #endregion Utilities
   }

}
