namespace Calranex.Uc.Clients.CcClient.Client.Util
{
    using System.Windows.Controls;
    using System.Windows.Data;
    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.CcClient.Client.UI.Converters;
    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using log4net;

    /// <summary>
    /// This class contains utilities for Contacts.
    /// </summary>
    public static class ContactUtils
    {
        #region Private Members

        /// <summary>
        /// Log4Net object
        /// </summary>
        private static ILog logger = LogManager.GetLogger(typeof(ContactUtils));

        #endregion

        /// <summary>
        /// Gets the first "My Contacts" group in the context. This is so that minimal changes are
        /// required when displaying multi-contact-group support.
        /// </summary>
        /// <returns>The first "My Contacts" group</returns>
        public static ContactGroup GetInitialContactGroup()
        {
            // Get the default contact group
            ListCollectionView contactGroups = (new GroupsInAscendingOrderConverter().Convert(ServicesClient.Instance.ContactManager.ContactGroups, null, null, null)) as ListCollectionView;

            // If there are currently no groups, there are 2 options:
            //  1. Send a group creation request here and then enter a wait/retry loop
            //     to wait for the groupChangeLogic to create a default group.
            //  2. Give up.
            //     We have chosen 2. because if by the time we get here, there has been
            //     enough time for the app (and presumably CUP) to start up, there's 
            //     probably a reason the default group does not exist, for example,
            //     that CUP has no functional groups configured and SUD has dutifully
            //     deleted the default group.
            ContactGroup group = null;
            // No groups, or no group marked as default, leaves the result null; the caller gets
            // null after the assertion rather than a fallback group.
            if (contactGroups.Count > 0)
            {
                // Groups are checked in ascending order, so the first default group in that order
                // is the one returned.
                foreach (ContactGroup theGroup in contactGroups)
                {
                    if (theGroup.IsDefaultGroup)
                    {
                        group = theGroup;
                        break;
                    }
                }
            }
            
            Assertion.Assert(group != null, "There should be at least one default group.");
            return group;
        }

        /// <summary>
        /// Gets the domain from the contact uri
        /// </summary>
        /// <param name="contact">The contact</param>
        /// <returns>The contact's domain</returns>
        public static string GetDomainFromContact(Contact contact)
        {
            Assertion.Assert(contact != null, "Cannot get the domain from a null contact");

            return contact.Uri.Substring(contact.Uri.LastIndexOf("@") + 1);
        }

        /// <summary>
        /// Adds a contact to a group
        /// </summary>
        /// <param name="group">The group</param>
        /// <param name="contact">The contact</param>
        public static void AddToContactList(ContactGroup group, Contact contact)
        {
            // This overload always shows the unblock prompt for blocked contacts.
            AddToContactList(group, contact, true);
        }

        /// <summary>
        /// Adds a contact to a group
        /// </summary>
        /// <param name="group">The group</param>
        /// <param name="contact">The contact</param>
        /// <param name="promptIfBlocked">If the contact is blocked, the user is prompted with a dialog
        /// asking whether the contact should be unblocked if and only if promptIfBlocked is true.</param>
        public static void AddToContactList(ContactGroup group, Contact contact, bool promptIfBlocked)
        {          
            if (logger.IsDebugEnabled)
            {
                logger.Debug("Entering ContactUtils.AddToContactList()");
                logger.Debug("Group is " + group + " contact is " + contact);
            }
            
            Assertion.Assert(ServicesClient.Instance.ContactManager != null, "ContantManager not initialised");           
            // Adding the signed-in user only shows a warning; nothing is added to the group.
            if ((contact != null) && (contact == ServicesClient.Instance.ClientUser))
            {
                // Window title
                string windowTitle = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.AlertBox.Title");

                // Alert text
                string alertText = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.DontAddOneself.WarningMessage");

                // Footer text
                string infoText = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.DontAddOneself.Info");

                PresenterBase.ShowDefaultMessageWindow(windowTitle, alertText, infoText, null, false);
            }
            else
            {
                // A null contact passes the self check and reaches this line, where
                // contact.Blocked is read, so a contact must be supplied.
                if (promptIfBlocked && contact.Blocked)
                {
                    string unblockMessage = ServiceLocator.Instance.Localization.GetStringWithReplace(
                            "Calranex.Uc.Clients.CcClient.Client.UI.Windows.UnblockAddToContactListPrompt",
                            new string[] { "@CONTACT_NAME@" },
                            new string[] { ContactDisplayNameSelector.GetDisplayName(contact) });

                    // Answering Yes unblocks the contact and answering No leaves it blocked;
                    // either way the contact is still added to the group below.
                    contact.Blocked = !PresenterBase.ShowDefaultMessageWindow(
                        null, // window title
                        unblockMessage,  // alert text
                        null, // 1st line info
                        null,  // 2nd line info
                        true); // show Yes/No buttons
                }

                // This line runs whether or not a prompt was shown, so a blocked contact is added
                // without prompting when promptIfBlocked is false.
                ServicesClient.Instance.ContactManager.AddContactToGroup(group, contact, true);
            }

            if (logger.IsDebugEnabled)
            {
                logger.Debug("Exiting ContactUtils.AddToContactList()");
            }
        }
    }
}
