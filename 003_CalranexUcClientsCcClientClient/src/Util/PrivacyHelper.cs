using System;
using System.Collections.Generic;

using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using System.Collections.ObjectModel;

namespace Calranex.Uc.Clients.CcClient.Client.Util
{
    /// <summary>
    /// Logic for determining whether or not a user may add someone
    /// to a privacy list. Maintains a pair of read-only lists intended
    /// for binding to visible lists; all calls to modify the lists
    /// should be routed via this class.
    /// </summary>
    internal class PrivacyHelper
    {
        #region Constructors

        /// <summary>
        /// Constructs a privacy helper
        /// </summary>
        /// <param name="confirmDelegate">Method to call if we need to confirm
        /// a move between lists with the user</param>
        internal PrivacyHelper(ConfirmDeleteFromAlternateListDelegate confirmDelegate)
        {
            this.confirmDelegate = confirmDelegate;
            allowList = new ObservableCollection<PrivacyListItem>();
            blockList = new ObservableCollection<PrivacyListItem>();

            // The original list is kept separately so SavePrivacyLists can diff the server's
            // current list against what was loaded here.
            originalPrivacyList = new List<PrivacyListItem>();
            queuedChanges = new List<PrivacyListItem>();

            // If we have a Contact Manager populate lists from the contact manager.
            if (ServicesClient.Instance.ContactManager != null)
            {
                //Retreive the privacy list set at the server
                foreach (PrivacyListItem privacyItem in ServicesClient.Instance.ContactManager.PrivacyList)
                {
                    // Add privacy items to all lists
                    originalPrivacyList.Add(privacyItem);
                    // Each server item lands on exactly one visible list, chosen by its Allow
                    // flag.
                    if (privacyItem.Allow)
                    {
                        allowList.Add(privacyItem);
                    }
                    else
                    {
                        blockList.Add(privacyItem);
                    }
                }
            }

            // The read-only wrappers share the private collections, so every change made through
            // this class is seen by bound views without re-wrapping.
            AllowList = new ReadOnlyObservableCollection<PrivacyListItem>(allowList);
            BlockList = new ReadOnlyObservableCollection<PrivacyListItem>(blockList);
        }

        #endregion Constructors

        #region Internal Methods

        /// <summary>
        /// Given the user's entered data, determines the correct action and adds to a list if appropriate
        /// </summary>
        /// <param name="allow">Add to the allow list if true, otherwise the block list</param>
        /// <param name="address">URI or domain</param>
        /// <returns>Limited result method giving success or fail</returns>
        internal AddToPrivacyResult AddToPrivacyList(bool allow, string address)
        {
            // Invalid input returns before any item is created, so neither list nor the queue
            // changes.
            if (IsValidUserInput(address))
            {
                ObservableCollection<PrivacyListItem> targetList = allow ? allowList : blockList;
                ObservableCollection<PrivacyListItem> alternateList = allow ? blockList : allowList;
                PrivacyListItem privacyItem = CreatePrivacyListItem(allow, address);

                // This may ask the user and, on confirmation, has already removed the clashing
                // item from the other list before we add here.
                if (CanAddToPrivacyList(allow, alternateList, privacyItem))
                {
                    // A duplicate on the target list is not added again, yet the call still
                    // reports Success.
                    if (FindOnPrivacyList(targetList, privacyItem) == null)
                    {
                        targetList.Add(privacyItem);
                        // Queued so SavePrivacyLists treats this entry as a local change and does
                        // not overwrite it with the server's view.
                        queuedChanges.Add(privacyItem);
                    }
                    return AddToPrivacyResult.Success;
                }
                else
                {
                    return AddToPrivacyResult.FailureCancelled;
                }
            }
            else
            {
                return AddToPrivacyResult.FailureInvalidInput;
            }
        }

        /// <summary>
        /// Given a privacy item, determines whether or not we are able to add to this particular list based
        /// on the rules around allow and deny lists. If the same SIP URI or domain already exists on the
        /// alternate list, the user is asked to confirm its removal from that list.
        /// </summary>
        /// <param name="allow">Flag indicating whether we're trying to add this to the allow list</param>
        /// <param name="altPrivacyList">Alternate list of privacy items to examine (ie allows if we're blocking)</param>
        /// <param name="privacyItem">The candidate item for addition</param>
        /// <returns>True if the item may be added without creating duplicates or violating allow/block rules,
        /// otherwise false</returns>
        private bool CanAddToPrivacyList(bool allow, IList<PrivacyListItem> altPrivacyList, PrivacyListItem privacyItem)
        {
            PrivacyListItem existingPrivacyItem = FindOnPrivacyList(altPrivacyList, privacyItem);

            if (existingPrivacyItem != null)
            {
                // The delegate receives the target side and the item on the other side; returning
                // false cancels the whole add.
                if (confirmDelegate(allow, existingPrivacyItem))
                {
                    // The removal is queued as well, so a move between lists is recorded as two
                    // queued changes.
                    RemoveFromPrivacyList(!allow, existingPrivacyItem);
                }
                else
                {
                    return false;
                }
            }

            // Return true as we are free to also add this to the list
            return true;
        }

        /// <summary>
        /// Creates a privacy list item based on the supplied data
        /// </summary>
        /// <param name="allow">Allow (or block)</param>
        /// <param name="address">SIP URI or domain</param>
        /// <returns>New privacy list item</returns>
        private static PrivacyListItem CreatePrivacyListItem(bool allow, string address)
        {
            PrivacyListItem.PrivacyItemType itemType;
            // Any address containing "@" is a subscriber; everything else, including an empty
            // string, is treated as a domain.
            if (address.IndexOf("@", StringComparison.OrdinalIgnoreCase) != -1)
            {
                itemType = PrivacyListItem.PrivacyItemType.Contact;
            }
            else
            {
                itemType = PrivacyListItem.PrivacyItemType.Domain;
            }

            PrivacyListItem privacyItem = new PrivacyListItem(allow, address, itemType,
                ServicesClient.Instance);

            return privacyItem;
        }

        /// <summary>
        /// Finds an existing item on the privacy list - useful for confirming if we should either update a 
        /// subscriptions or add it to a list.
        /// </summary>
        /// <param name="allow">Flag indicating whether we're trying to add this to the allow list</param>
        /// <param name="address">URI or domain</param>
        /// <returns>Returns the PrivacyListItem if found, otherwise null</returns>
        internal PrivacyListItem FindOnPrivacyList(bool allow, string address)
        {
            PrivacyListItem privacyItem = CreatePrivacyListItem(allow, address);

            // Determine the correct list to search which would be either allowed or blocked items.
            ObservableCollection<PrivacyListItem> list = allow ? allowList : blockList;

            return FindOnPrivacyList(list, privacyItem);
        }

        /// <summary>
        /// Finds an existing item on the privacy list - useful for confirming if we should either update a 
        /// subscriptions or add it to a list.
        /// </summary>
        /// <param name="privacyList">Privacy list to search</param>
        /// <param name="privacyItem">URI or domain item to find</param>
        /// <returns>Returns the PrivacyListItem if found, otherwise null</returns>
        private static PrivacyListItem FindOnPrivacyList(IList<PrivacyListItem> privacyList, PrivacyListItem privacyItem)
        {
            // Items only match when both have the same type, so a domain never matches a
            // subscriber with the same text.
            foreach (PrivacyListItem itemOnList in privacyList)
            {
                // Types of privacy list items deal differntly with the entries. There are represented in
                // the data by a string which effectively identifies it. In the case of domains there is
                // a field called Domain that defines the domain. In the case of a SIP URI we have a contact
                // object with a Uri field. To generalize we chose to check both of these cases with the correct
                // type so we always get a good match with the correct field.
                if (itemOnList.Type == PrivacyListItem.PrivacyItemType.Domain &&
                    itemOnList.Type == privacyItem.Type)
                {
                    // Comparison ignores case, so "Example.com" and "example.com" count as one
                    // entry.
                    if (itemOnList.Domain.Equals(privacyItem.Domain, StringComparison.OrdinalIgnoreCase))
                    {
                        return itemOnList;
                    }
                }
                else if (itemOnList.Type == PrivacyListItem.PrivacyItemType.Contact &&
                    itemOnList.Type == privacyItem.Type)
                {
                    // Subscriber items are expected to carry a Contact; without it the Uri access
                    // below would throw.
                    Assertion.Assert(itemOnList.Contact != null &&
                        privacyItem.Contact != null, "Privacy item of type Contact must have a Contact object");

                    if (itemOnList.Contact.Uri.Equals(privacyItem.Contact.Uri, StringComparison.OrdinalIgnoreCase))
                    {
                        return itemOnList;
                    }
                }
            }

            return null;
        }

        private static bool IsValidUserInput(string address)
        {
            // Decent way to validatethis is to see if there is a match either for domain or Jid
            return JidVerifier.check(address) || DomainVerifier.IsExactMatch(address);
        }

        /// <summary>
        /// Removes an item from the privacy list - this is helpful for list management when the user wants
        /// to remove an entry from either the allow or block list.
        /// </summary>
        /// <param name="allow">Flag indicating whether we're removing this from the allow list</param>
        /// <param name="privacyItem">URI or domain item to remove</param>
        internal void RemoveFromPrivacyList(bool allow, PrivacyListItem privacyItem)
        {
            // Determine the correct list to search which would be either allowed or blocked items.
            ObservableCollection<PrivacyListItem> list = allow ? allowList : blockList;

            // Remove relies on the collection's equality, unlike the lookups here which compare by
            // domain or URI.
            list.Remove(privacyItem);

            queuedChanges.Add(privacyItem);
        }

        /// <summary>
        /// Gets privacy items newly added to the privacy list
        /// </summary>
        private static List<PrivacyListItem> GetAdditions(IList<PrivacyListItem> originalList, IList<PrivacyListItem> newList)
        {
            List<PrivacyListItem> additions = new List<PrivacyListItem>();

            // Matching is by type plus domain or URI, not by reference, so re-created items still
            // count as present.
            foreach (PrivacyListItem privacyItem in newList)
            {
                if (FindOnPrivacyList(originalList, privacyItem) == null)
                {
                    additions.Add(privacyItem);
                }
            }
            return additions;
        }

        /// <summary>
        /// Gets removals from the privacy items in the original list
        /// </summary>
        private static List<PrivacyListItem> GetRemovals(IList<PrivacyListItem> originalList, IList<PrivacyListItem> newList)
        {
            List<PrivacyListItem> removals = new List<PrivacyListItem>();

            // Items on the original list that the new list no longer contains are reported as
            // removals.
            foreach (PrivacyListItem privacyItem in originalList)
            {
                if (FindOnPrivacyList(newList, privacyItem) == null)
                {
                    removals.Add(privacyItem);
                }
            }
            return removals;
        }

        /// <summary>
        /// Perform the SetPrivacyList request on the current user
        /// </summary>
        internal void SavePrivacyLists()
        {
            // The ordering here is important - there are cases of sequentially
            // applying the changes which don't work delete & re-add to modify.

            List<PrivacyListItem> additions = GetAdditions(originalPrivacyList,
                ServicesClient.Instance.ContactManager.PrivacyList);

            // Excluding modifications already applied, apply remaining additions
            foreach (PrivacyListItem privacyItem in additions)
            {
                // Select the list based on whether the item is allow or not
                ObservableCollection<PrivacyListItem> list = privacyItem.Allow ? allowList : blockList;

                // If this item already exists in the queued changes then it's a modification rather
                // than an actual addition, and we shouldn't reprocess it.
                if (FindOnPrivacyList(queuedChanges, privacyItem) == null)
                {
                    // Server-side additions are merged into the local lists unless the user has
                    // queued a change for the same address.
                    list.Add(privacyItem);
                }
            }

            // Now process all the removals
            List<PrivacyListItem> removals = GetRemovals(originalPrivacyList, ServicesClient.Instance.ContactManager.PrivacyList);

            // Excluding modifications already applied, remove items which should no longer exist
            foreach (PrivacyListItem privacyItem in removals)
            {
                // Select the list based on whether the item is allow or not
                ObservableCollection<PrivacyListItem> list = privacyItem.Allow ? allowList : blockList;

                // If this item already exists in the queued changes then it's a modification rather
                // than an actual removal, and we shouldn't reprocess it.
                if (FindOnPrivacyList(queuedChanges, privacyItem) == null)
                {
                    list.Remove(privacyItem);
                }
            }

            // We now have a definitive list, broken into allow and block, of privacy items
            List<PrivacyListItem> privacyList = new List<PrivacyListItem>();
            // Allow items come before block items in the list sent to the server.
            privacyList.AddRange(allowList);
            privacyList.AddRange(blockList);

            // Update the privact list with this definitive list
            ServicesClient.Instance.ContactManager.SetPrivacyList(privacyList);
        }

        #endregion Internal Methods

        #region Private Members

        /// <summary>
        /// Definitions of possible results for the call to AddToPrivacyList
        /// </summary>
        internal enum AddToPrivacyResult
        {
            /// <summary>
            /// Order of values is preserved as declared; code comparing by numeric value depends on
            /// it.
            /// </summary>
            FailureInvalidInput,
            FailureCancelled,
            Success
        }
        /// <summary>
        /// Allow list
        /// </summary>
        private ObservableCollection<PrivacyListItem> allowList;

        /// <summary>
        /// Block list
        /// </summary>
        private ObservableCollection<PrivacyListItem> blockList;

        /// <summary>
        /// Original privacy list - read on load
        /// </summary>
        private List<PrivacyListItem> originalPrivacyList;

        /// <summary>
        /// Queued changes prior to save, which may include modifications and not just additions
        /// </summary>
        private List<PrivacyListItem> queuedChanges;

        #endregion Private Members

        /// <summary>
        /// Readonly allow list
        /// </summary>
        internal ReadOnlyObservableCollection<PrivacyListItem> AllowList { get; private set; }

        /// <summary>
        /// Readonly block list
        /// </summary>
        internal ReadOnlyObservableCollection<PrivacyListItem> BlockList { get; private set; }

        /// <summary>
        /// Prototypes the method to confirm with the user their intention to delete a privacy item
        /// from an alternate list in order to complete the add operation on the target
        /// </summary>
        internal delegate bool ConfirmDeleteFromAlternateListDelegate(bool allow, PrivacyListItem privacyItem);

        private ConfirmDeleteFromAlternateListDelegate confirmDelegate;
    }
}
