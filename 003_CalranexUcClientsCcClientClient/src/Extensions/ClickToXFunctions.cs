using System;
using Calranex.Uc.CUCExtensionProvider.LocalServer;
using Calranex.Uc.Clients.CcClient.Client.Util;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
using ICUCExtensionProviderLib;
using log4net;
using ConversationHelper = Calranex.Uc.Clients.CcClient.Client.Util.ConversationHelper;
using ILog = log4net.ILog;

namespace Calranex.Uc.Clients.CcClient.Client.Extensions
{
  /// <summary>
  /// The CUPC implementation of the CUCLocalServerExtensionProvider interface.
  /// </summary>
  public class ClickToXFunctions : CUCExtensionProviderClientFunctionsImpl
  {
    /// <summary>
    /// The ILog logger.
    /// </summary>
    private ILog logger = LogManager.GetLogger(typeof(ClickToXFunctions));

    /// <summary>
    /// The kind of address used to look up a contact.
    /// </summary>
    private enum ContactAddressType
    {
      EMail = 0,
      IM = 1,
      Unknown = 2,
    }

    #region Overrides and methods implementing the extension interface

    /// <summary>
    /// Override method instructing the local extension server that we will be handling provider management changes.
    /// </summary>
    public override void NotifyProviderManagementChanges()
    {
      // Both handlers are subscribed here and removed in RemoveNotifyProviderManagementChanges;
      // calling this twice without removing first subscribes each handler twice, so sign-in and
      // sign-out would be reported twice.
      ServiceLocator.Instance.SessionService.LoggedOut += LoggedOutHandler;
      ServiceLocator.Instance.SessionService.ReadyForOfficeIntegration += LoggedInHandler;
      logger.Debug("Added appropriate ProviderManagement handlers");
    }

    /// <summary>
    /// Override to remove notification of any provider management changes.
    /// </summary>
    public override void RemoveNotifyProviderManagementChanges()
    {
      // Removes the same handler instances added in NotifyProviderManagementChanges; removing
      // handlers that were never added does nothing.
      ServiceLocator.Instance.SessionService.LoggedOut -= LoggedOutHandler;
      ServiceLocator.Instance.SessionService.ReadyForOfficeIntegration -= LoggedInHandler;
      logger.Debug("Removed ProviderManagement handlers");
    }

    /// <summary>
    /// Override to determine whether or not the provider has been signed in.
    /// </summary>
    /// <returns>true if signed in, false if signed out.</returns>
    public override bool IsSignedIn()
    {
      return ServiceLocator.Instance.SessionService.IsUserLoggedIn();
    }

    /// <summary>
    /// Override to sign out the provider.
    /// </summary>
    public override void Signout()
    {
      logger.Debug("Signing out");

      // Logout runs on the services dispatcher rather than on the calling thread.
      DispatcherExtensions.RunWithAccess(
        ServicesClient.Instance.Dispatcher,
        true,
        new System.Threading.ThreadStart(delegate
        {
          ServiceLocator.Instance.SessionService.Logout();
        }));
    }

    /// <summary>
    /// Override to sign in when the user opts to from Outlook.
    /// </summary>
    public override void Signin()
    {
      // Does nothing if a login is already done or in progress, so repeated sign-in requests do
      // not start a second login.
      if (!ServiceLocator.Instance.SessionService.IsUserLoggedInOrLoginInProgress())
      {
        DispatcherExtensions.RunWithAccess(
          ServicesClient.Instance.Dispatcher,
          true,
          new System.Threading.ThreadStart(delegate
          {
            // The hub window starts the login, so this call returns before the sign-in completes;
            // the result is reported later through LoggedInHandler.
            ServiceLocator.Instance.WindowManager.NotifyHubWindowToBeginLoginProcess(true);
          }));
      }
    }

    /// <summary>
    /// Handler invoked whenever logged out occurs.
    /// </summary>
    private void LoggedOutHandler(bool logoutWasAutomatic)
    {
      logger.Debug("LoggedOutHandler invoked");
      // Any logout, automatic or not, is passed on as signed out; the logoutWasAutomatic flag is
      // not used.
      this.InvokeSignedOut();
    }

    /// <summary>
    /// Handler invoked whenever logged in occurs.
    /// </summary>
    private void LoggedInHandler()
    {
      if (logger.IsDebugEnabled)
        logger.Debug("LoggedInHandler invoked");
      // Raised when the session is ready for office integration, which is the point used here as
      // signed in.
      this.InvokeSignedIn();
    }

    /// <summary>
    /// Override to start an IM conversation with the default gateway using the specified contact.
    /// </summary>
    /// <param name="contact">The contact for which the instant message will be created.</param>
    /// <returns>A string containing information about the created conversation.</returns>
    public override object StartInstantMessageWithContact(object contact)
    {
      logger.Debug("Starting Instant Message with Contact");
      if (contact != null)
      {
        // A contact's sign-in name is treated as an address of unknown type, so it is looked up
        // through ContactResolutionManager and not by email.
        return StartInstantMessage(((IContact)contact).SigninName, ContactAddressType.Unknown);
      }

      // A null contact is rejected with an exception rather than a failure dialog.
      throw new ArgumentException("Cannot start IM conversation with null contact");
    }

    /// <summary>
    /// Override to start an IM conversation using the default gateway.
    /// </summary>
    /// <param name="address">The address for which the instant message will be created.</param>
    /// <returns>A string containing information about the created conversation.</returns>
    public override object StartInstantMessage(string address)
    {
      logger.Debug("Starting Instant Message with Address");
      return StartInstantMessage(address, ContactAddressType.Unknown);
    }

    /// <summary>
    /// Starts an IM conversation using the specified address.
    /// </summary>
    /// <param name="contactAddress">The contact's address.</param>
    /// <param name="addressType">The type of contact address</param>
    /// <returns>A string containing information about the created conversation.</returns>
    private object StartInstantMessage(string contactAddress, ContactAddressType addressType)
    {
      // One lookup path per ContactAddressType. The public entry points here only pass Unknown.
      logger.Debug("Starting Instant Message with " + contactAddress);

      // Both values are set inside the dispatcher delegate and read after it. This relies on
      // RunWithAccess running the delegate before it returns.
      string errorMessage = null;
      string conversationId = null;

      // Calling the StartIMAggregation method has to be run on the dispatcher.
      DispatcherExtensions.RunWithAccess(
        ServicesClient.Instance.Dispatcher,
        true,
        new System.Threading.ThreadStart(delegate
        {
          // The address is copied before it is used on the dispatcher.
          string sourceContact = string.Copy(contactAddress);
          Contact[] destinationContacts = null;

          // Find the contact by the specified contactAddress parameter.
          if (addressType.Equals(ContactAddressType.EMail))
          {
            Contact[] contacts = ServicesClient.Instance.ContactManager.GetContactsByEmailAddress(sourceContact, false);
            //we only care about one contact
            if (contacts != null && contacts.Length > 0)
            {
              // If several contacts share the email address, only the first one returned is used.
              destinationContacts = new Contact[] { contacts[0] };
            }
            else
            {
              errorMessage = "Could not find contact for email address " + sourceContact + ", cannot start IM conversation";
              logger.Warn(errorMessage);
              // The failure dialog is shown and the delegate returns early; the caller then sees
              // errorMessage set and throws.
              ShowStartConversationFailureDialog();
              return;
            }
          }
          else if (addressType.Equals(ContactAddressType.IM))
          {
            //only one contact could map to this address
            Contact contact = ContactResolutionManager.ResolveContact(sourceContact, false);
            if (contact == null)
            {
              errorMessage = "Could not find contact for IM address " + sourceContact + ", cannot start IM conversation";
              logger.Warn(errorMessage);
              ShowStartConversationFailureDialog();
              return;
            }
            destinationContacts = new Contact[] { contact };
          }
          else if (addressType.Equals(ContactAddressType.Unknown))
          {
            // Fallback for the unknown type.
            Contact contact = ContactResolutionManager.ResolveContact(sourceContact, false);
            if (contact == null)
            {
              errorMessage = "Could not find contact for Unknown address " + sourceContact + ", cannot start IM conversation";
              logger.Warn(errorMessage);
              ShowStartConversationFailureDialog();
              return;
            }
            destinationContacts = new Contact[] { contact };
          }
          else
          {
            errorMessage = "Unknown ContactAddressType " + addressType;
            logger.Warn(errorMessage);
            ShowStartConversationFailureDialog();
            return;
          }

          // conversationId is only assigned here, so it is still null on every early return above.
          conversationId = ConversationHelper.StartSyncIMConversation(destinationContacts);          
        }));

      // A contact cannot be found so throw the appropriate exception.
      if (errorMessage != null)
      {
        // The user has already seen the failure dialog, and the caller also receives an
        // ArgumentException.
        throw new ArgumentException(errorMessage);
      }

      // Only reached when no error was recorded, which means StartSyncIMConversation was called
      // and conversationId was assigned.
      string conversationIdCopy = string.Copy(conversationId);

      return AddConversation(conversationIdCopy);
    }

    /// <summary>
    /// Override to start an IM conference with one or more participants.
    /// </summary>
    /// <param name="contacts">An Object pointer to an array of strings containing the signin address of each conference participant.</param>
    /// <returns>A string containing information about the created conversation.</returns>
    public override object StartInstantMessageConference(ref object contacts)
    {
      logger.Debug("Starting instant message conference");

      string conversationId = null;
      string errorMessage = null;
      // The caller must pass an object array; any other type throws InvalidCastException here,
      // before any dispatcher work starts.
      object[] castContacts = (object[])contacts;

      // Calling the StartIMAggregation method has to be run on the dispatcher.
      DispatcherExtensions.RunWithAccess(
        ServicesClient.Instance.Dispatcher,
        true,
        new System.Threading.ThreadStart(delegate
        {
          // Entries that are not strings, or that resolve to no contact, are skipped with a
          // warning rather than failing the whole conference.
          System.Collections.ArrayList resolvedContacts = new System.Collections.ArrayList(castContacts.Length);
          int resolveCount = 0;
          // Check that there is at least one valid contact addresses...
          for (int index = 0; index < castContacts.Length; index++)
          {
            string contactAddress = castContacts[index] as string;
            if (contactAddress != null)
            {
              //only one contact could map to this address
              Contact contact = ContactResolutionManager.ResolveContact(contactAddress, false);

              if (contact != null)
              {
                resolvedContacts.Add(contact);
                resolveCount++;
              }
              else
              {
                logger.Warn("Cannot find contact for " + contactAddress + ", this address will not be added to the IM conversation");
              }
            }
            else
            {
              logger.Warn("Null Contact Address at position " + index + ", skipping");
            }
          }

          // The conference starts if at least one address resolves. For example, with 3 addresses
          // of which 1 resolves, the conversation has 1 participant.
          if (resolveCount > 0)
          {
            // ArrayList.ToArray with a type argument returns a typed array, which the cast turns
            // into Contact[].
            conversationId = ConversationHelper.StartSyncIMConversation((Contact[])resolvedContacts.ToArray(typeof(Contact)));
          }
          else
          {
            errorMessage = "No contacts can be found for any of the addresses, cannot start IM conversation";
            logger.Warn(errorMessage);
            ShowStartConversationFailureDialog();
          }
        }));

      // No contacts are found so throw the appropriate exception.
      if (errorMessage != null)
      {
        throw new ArgumentException(errorMessage);
      }

      // Unlike the single-contact path, conversationId is passed on without being copied.
      return AddConversation(conversationId);
    }

    /// <summary>
    /// Override to add the specified contact to the appropriate contact list.
    /// </summary>
    /// <param name="contact">The contact that will be added to a contact list.</param>
    public override void AddContact(string contact)
    {
      DispatcherExtensions.RunWithAccess(
        ServicesClient.Instance.Dispatcher,
        true,
        new System.Threading.ThreadStart(delegate
        {
          // Find exact contact.
          Calranex.Uc.Clients.Common.WpfServicesClient.Data.Contact[] contacts = 
            ServicesClient.Instance.ContactManager.GetContactsByEmailAddress(contact, false);

          // If no contact matches the email address, nothing is added and the caller is not told.
          Calranex.Uc.Clients.Common.WpfServicesClient.Data.Contact contactToAdd = null;

          if (contacts != null && contacts.Length > 0)
          {
            contactToAdd = contacts[0];

            // First try to get the default contact group.
            Calranex.Uc.Clients.Common.WpfServicesClient.Data.ContactGroup contactGroup = 
              ServicesClient.Instance.ContactManager.DefaultContactGroup;

            // If that fails, get the initial contact group (first contact group found or Unfiled).
            if (contactGroup != null)
            {  
              // The default contact group is used when there is one; otherwise the initial group
              // is used.
              ContactUtils.AddToContactList(contactGroup, contactToAdd);
            }
            else
            {
              ContactUtils.AddToContactList(
                ContactUtils.GetInitialContactGroup(), 
                contactToAdd);
            }
          }
        }));
    }

    /// <summary>
    /// Shows the dialpad window
    /// </summary>
    public override void ShowDialpad()
    {
      DispatcherExtensions.RunWithAccess(
        ServicesClient.Instance.Dispatcher,
        true,
        new System.Threading.ThreadStart(delegate
        {
          ServiceLocator.Instance.WindowManager.ShowDialPadWindow();
        }
        ));
    }

    /// <summary>
    /// Method used to display a warning notification when IM initiation fails.
    /// </summary>
    public override void ShowStartConversationFailureDialog()
    {
      // The dialog is always shown on the services dispatcher, so it can be called from inside or
      // outside a dispatcher delegate.
      DispatcherExtensions.RunWithAccess(
        ServicesClient.Instance.Dispatcher,
        true,
        new System.Threading.ThreadStart(delegate
        {
          // The windows Title and Message properties are retrieved from the resource files.
          Calranex.Uc.Clients.Common.WpfUtilities.Utilities.PresenterBase.ShowDefaultMessageWindow(
                    (string)System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.CcClient.Client.UI.Windows.FailedToStartConversation.Title"),
                    (string)System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.CcClient.Client.UI.Windows.FailedToStartConversation.Message1"),
                    null,
                    null,
                    false);
        }));
    }

    #endregion
  }
}
