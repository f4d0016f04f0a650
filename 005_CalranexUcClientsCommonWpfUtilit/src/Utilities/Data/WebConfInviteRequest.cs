/*
 * Holds one web conference invite request: the contacts to invite, a participant count, the
 * duration, a preferred meeting ID, a password, a state value and optional caller data. The
 * single-list constructors keep the non-null contacts, count the null entries separately, add one
 * for the host and raise the total to a minimum. The two-list constructor takes contacts already
 * split into inviteable and not inviteable. CollateContactsByInviteability later splits the
 * inviteable list using a check supplied by the caller, and drops the cached read-only views so
 * the properties rebuild them. Clone copies the request field by field, Dispose and the finalizer
 * drop the lists and user data, and PrintWebConfRequest logs a summary.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Windows;

using log4net;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data
{
    public class WebConfInviteRequest : DependencyObject, IDisposable
    {

        #region Constants
        /// <summary>
        /// Duration that every constructor assigns to meetingDuration; callers can overwrite it
        /// through MeetingDuration.
        /// </summary>
        private const int cDefaultMeetingDuration = 60;
        /// <summary>
        /// Floor applied to numberOfParticipants after the host is counted, so a list with no
        /// usable contacts still reports 2 participants.
        /// </summary>
        private const UInt16 cMinNumParticipants = 2;
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region Private Members
        private DateTime webInviteRequestTimestamp;
        /// <summary>
        /// Every constructor sets this to eWebConfRequestDefunct again; only the
        /// CurrentRequestState setter and Clone change it.
        /// </summary>
        private WebConfRequestState currentRequestState = WebConfRequestState.eWebConfRequestDefunct;
        /// <summary>
        /// Backing list for the inviteable contacts; it is null when no usable list was supplied,
        /// and inviteableContacts is a lazily built read-only view over it.
        /// </summary>
        private Collection<Contact> inviteableContactsList = null;
        private ReadOnlyCollection<Contact> inviteableContacts = null;
        /// <summary>
        /// Stays null until the two-list constructor or CollateContactsByInviteability fills it.
        /// </summary>
        private Collection<Contact> notInviteableContactsList = null;
        private ReadOnlyCollection<Contact> notInviteableContacts = null;

        private int meetingDuration;
        /// <summary>
        /// Holds the non-null contacts plus the host, raised to cMinNumParticipants, and is set by
        /// the single-list initializers. The two-list constructor leaves it at zero, so Clone
        /// copies it explicitly.
        /// </summary>
        private UInt16 numberOfParticipants;
        /// <summary>
        /// Counts the null entries that the single-list initializers skipped; the two-list
        /// constructor leaves it at zero.
        /// </summary>
        private UInt16 numberOfParticipantsWithoutContactDetails;
        private string prefMeetingID;
        private string meetingPassword;
        private WebConfInviteUserData requestUserData;



        #endregion

        #region Public Properties

        /// <summary>
        /// Set from local time at construction, or copied from the source by Clone; there is no
        /// setter.
        /// </summary>
        public DateTime WebInviteRequestTimestamp
        {
            get 
            {
                return webInviteRequestTimestamp;
            }
        }

        public WebConfRequestState CurrentRequestState
        {
            get
            {
                return currentRequestState;
            }
            set
            {
                currentRequestState = value;
            }
        }

        public ReadOnlyCollection<Contact> InviteableContacts
        {
            get
            {
                // The read-only wrapper is created once and cached. CollateContactsByInviteability
                // resets this cache when it replaces the list, so a wrapper obtained earlier
                // keeps showing the old list.
                if ((inviteableContacts == null) && (inviteableContactsList != null))
                {
                    inviteableContacts = new ReadOnlyCollection<Contact>(inviteableContactsList);
                }
                return inviteableContacts;
            }
        }

        public ReadOnlyCollection<Contact> NotInviteableContacts
        {
            get
            {
                // Same caching as InviteableContacts: the wrapper is rebuilt after the list is
                // replaced.
                if ((notInviteableContacts == null) && (notInviteableContactsList != null))
                {
                    notInviteableContacts = new ReadOnlyCollection<Contact>(notInviteableContactsList);
                }
                return notInviteableContacts;
            }
        }

        public int MeetingDuration 
        {
            get
            {
                return meetingDuration;
            }
            set
            {
                meetingDuration = value;
            }
        }

        public UInt16 NumberOfParticipants
        {
            get
            {
                return numberOfParticipants;
            }
            set
            {
                numberOfParticipants = value;
            }
        }

        public UInt16 NumberOfParticipantsWithoutContactDetails
        {
            get
            {
                return numberOfParticipantsWithoutContactDetails;
            }
        }

        public string PrefMeetingID
        {
            get
            {
                return prefMeetingID;
            }
            set
            {
                prefMeetingID = value;
            }
        }

        public string MeetingPassword
        {
            get
            {
                return meetingPassword;
            }
            set
            {
                meetingPassword = value;
            }
        }

        /// <summary>
        /// Caller-defined data carried with the request; it may be null, and PrintWebConfRequest
        /// only reports whether it is present.
        /// </summary>
        public WebConfInviteUserData RequestUserData
        {
            get
            {
                return requestUserData;
            }
            set
            {
                requestUserData = value;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Keeps the non-null contacts and counts the nulls, adding to numberOfParticipants from
        /// its current value, which is zero in a new instance. Example: [A, null, B] gives 2
        /// contacts, 1 without details and a count of 2 + 1 host = 3. An empty list gives 0 + 1 =
        /// 1, which is raised to 2. A null list leaves both lists null, leaves the count unchanged
        /// and only logs a warning.
        /// </summary>
        private void InitializeListContactsFromListContacts(IList<Contact> inviteList)
        {
            // Resets both lists so the not-inviteable list stays null until
            // CollateContactsByInviteability runs.
            inviteableContactsList = null;
            notInviteableContactsList = null;
            numberOfParticipantsWithoutContactDetails = 0;

            if (inviteList != null)
            {
                inviteableContactsList = new Collection<Contact>();
                foreach (Contact aContact in inviteList)
                {
                    if (aContact != null)
                    {
                        inviteableContactsList.Add(aContact);

                        numberOfParticipants++;
                    }
                    else
                    {
                        numberOfParticipantsWithoutContactDetails++;
                    }
                }
                // Add one for Host
                numberOfParticipants++;

                // This is done to ensure that in a worst-case scenario we satisfy the requirement for
                // a minimum number of participants; we decouple the 'guaranteed' minimum number of participants
                // from the nunmber of participants we think we will be admitting; in such a case we end up lying
                // about the number of participants, but err on the side of sufficient number.
                if (numberOfParticipants < cMinNumParticipants)
                {
                    numberOfParticipants = cMinNumParticipants;
                }
            }
            else
            {
                log.Warn("Initializing WebConfInivteRequest: No Contacts To Invite were specified");
            }

            return;
        }

        /// <summary>
        /// Array form of the same initializer, with the same results; it walks the array by index
        /// instead of enumerating it.
        /// </summary>
        private void InitializeListContactsFromListContacts(Contact[] inviteList)
        {
            inviteableContactsList = null;
            notInviteableContactsList = null;
            numberOfParticipantsWithoutContactDetails = 0;

            if (inviteList != null)
            {
                inviteableContactsList = new Collection<Contact>();
                for (int i = 0, numContactsInInviteList = inviteList.Length; i < numContactsInInviteList; i++)
                {
                    Contact theContact = inviteList[i];
                    if (theContact != null)
                    {
                        inviteableContactsList.Add(theContact);

                        numberOfParticipants++;
                    }
                    else
                    {
                        numberOfParticipantsWithoutContactDetails++;
                    }
                }
                // Add one for Host
                numberOfParticipants++;

                // This is done to ensure that in a worst-case scenario we satisfy the requirement for
                // a minimum number of participants; we decouple the 'guaranteed' minimum number of participants
                // from the nunmber of participants we think we will be admitting; in such a case we end up lying
                // about the number of participants, but err on the side of sufficient number.
                if (numberOfParticipants < cMinNumParticipants)
                {
                    numberOfParticipants = cMinNumParticipants;
                }
            }
            else
            {
                log.Warn("Initializing WebConfInivteRequest: No Contacts To Invite were specified");
            }

            return;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Every constructor sets the duration to the default and the meeting ID to empty. It sets
        /// the password to empty unless one is passed, stamps the creation time with DateTime.Now
        /// and marks the state defunct.
        /// </summary>
        public WebConfInviteRequest(IList<Contact> inviteList)
        {
            InitializeListContactsFromListContacts(inviteList);

            this.meetingDuration = cDefaultMeetingDuration;
            this.prefMeetingID = String.Empty;
            this.meetingPassword = String.Empty;

            webInviteRequestTimestamp = DateTime.Now;

            currentRequestState = WebConfRequestState.eWebConfRequestDefunct;
        }

        /// <summary>
        /// Same as the list constructor, but it keeps the caller's user data object itself, not a
        /// clone of it.
        /// </summary>
        public WebConfInviteRequest(IList<Contact> inviteList, WebConfInviteUserData userData)
        {
            InitializeListContactsFromListContacts(inviteList);

            this.meetingDuration = cDefaultMeetingDuration;
            this.prefMeetingID = String.Empty;
            this.meetingPassword = String.Empty;

            this.requestUserData = userData;

            webInviteRequestTimestamp = DateTime.Now;

            currentRequestState = WebConfRequestState.eWebConfRequestDefunct;
        }

        public WebConfInviteRequest(Contact[] inviteList, WebConfInviteUserData userData)
        {
            InitializeListContactsFromListContacts(inviteList);

            this.meetingDuration = cDefaultMeetingDuration;
            this.prefMeetingID = String.Empty;
            this.meetingPassword = String.Empty;

            this.requestUserData = userData;

            webInviteRequestTimestamp = DateTime.Now;

            currentRequestState = WebConfRequestState.eWebConfRequestDefunct;
        }

        /// <summary>
        /// The only constructor that takes a password; the value is stored as given, including
        /// null.
        /// </summary>
        public WebConfInviteRequest(IList<Contact> inviteList, string mtgPassword, WebConfInviteUserData userData)
        {
            InitializeListContactsFromListContacts(inviteList);

            this.meetingDuration = cDefaultMeetingDuration;
            this.prefMeetingID = String.Empty;
            this.meetingPassword = mtgPassword;

            this.requestUserData = userData;

            webInviteRequestTimestamp = DateTime.Now;

            currentRequestState = WebConfRequestState.eWebConfRequestDefunct;
        }

        /// <summary>
        /// Copies each list as given, null entries included. A null or empty list leaves its field
        /// null rather than holding an empty collection. Participant counts are not computed here.
        /// </summary>
        public WebConfInviteRequest(IList<Contact> inviteableList, IList<Contact> notInviteableList)
        {
            if ((inviteableList != null) && (inviteableList.Count > 0))
            {
                inviteableContactsList = new Collection<Contact>();
                if (inviteableContactsList != null)
                {
                    foreach (Contact aContact in inviteableList)
                    {
                        inviteableContactsList.Add(aContact);
                    }
                }

            }
            else
            {
                inviteableContactsList = null;
            }

            if ((notInviteableList != null) && (notInviteableList.Count > 0))
            {
                notInviteableContactsList = new Collection<Contact>();
                if (notInviteableContactsList != null)
                {
                    foreach( Contact aContact in notInviteableList)
                    {
                        notInviteableContactsList.Add(aContact);
                    }
                }

            }
            else
            {
                notInviteableContactsList = null;
            }

            this.meetingDuration = cDefaultMeetingDuration;
            this.prefMeetingID = String.Empty;
            this.meetingPassword = String.Empty;

            webInviteRequestTimestamp = DateTime.Now;

            currentRequestState = WebConfRequestState.eWebConfRequestDefunct;
        }
        #endregion
        #region Destructor

        /// <summary>
        /// Runs only when Dispose was not called, because Dispose suppresses finalization; it only
        /// drops references.
        /// </summary>
        ~WebConfInviteRequest()
        {
            Dispose(false);
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Builds the copy through the two-list constructor, so the copy gets new collections
        /// holding the same Contact objects, and an empty list becomes null in the copy. The
        /// remaining fields are copied afterwards to overwrite the constructor's defaults. User
        /// data goes through its virtual Clone, which returns null for the base
        /// WebConfInviteUserData type.
        /// </summary>
        public WebConfInviteRequest Clone()
        {
            WebConfInviteRequest retVal = new WebConfInviteRequest(this.inviteableContactsList, this.notInviteableContactsList);
            if (retVal != null)
            {
                // Overwrites the fresh timestamp so the copy reports when the original request was
                // created.
                retVal.webInviteRequestTimestamp = webInviteRequestTimestamp;
                retVal.meetingDuration = meetingDuration;
                retVal.numberOfParticipants = numberOfParticipants;
                retVal.prefMeetingID = prefMeetingID;
                retVal.MeetingPassword = meetingPassword;
                if (requestUserData != null)
                {
                    retVal.requestUserData = requestUserData.Clone();
                }
                retVal.currentRequestState = currentRequestState;
            }

            return retVal;
        }

        /// <summary>
        /// Builds one multi-line block and logs it with a single Info call. Each inviteable contact
        /// is written as "DisplayName - Uri, ", and the name part is skipped when it is empty.
        /// Not-inviteable contacts also skip an empty Uri. The password is not written.
        /// </summary>
        public void PrintWebConfRequest()
        {
            StringBuilder InviteData = new StringBuilder();

            InviteData.AppendLine("**********************WebConf Request*************************");
            string sInviteableContacts = string.Empty;
            string sNotInviteableContacts = string.Empty;

            if (inviteableContactsList != null)
            {
                foreach (Contact contact in inviteableContactsList)
                {
                    if (contact != null)
                    {
                        if (!string.IsNullOrEmpty(contact.DisplayName))
                        {
                            sInviteableContacts += contact.DisplayName;
                            sInviteableContacts += " - ";
                        }
                        sInviteableContacts += contact.Uri;
                        sInviteableContacts += ", ";
                    }
                }
            }

            if (notInviteableContactsList != null)
            {
                foreach (Contact contact in notInviteableContactsList)
                {
                    if (contact != null)
                    {
                        if (!string.IsNullOrEmpty(contact.DisplayName))
                        {
                            sNotInviteableContacts += contact.DisplayName;
                            sNotInviteableContacts += " - ";
                        }
                        if (!string.IsNullOrEmpty(contact.Uri))
                        {
                            sNotInviteableContacts += contact.Uri;
                            sNotInviteableContacts += ", ";
                        }
                        // True only while nothing has been written for the not-inviteable list. A
                        // first contact with neither a name nor a Uri therefore appears as
                        // "Unknown, ", and later ones with neither add nothing.
                        if (string.IsNullOrEmpty(sNotInviteableContacts))
                        {
                            sNotInviteableContacts = "Unknown, ";
                        }
                    }
                }
            }

            InviteData.AppendLine("Contacts (Inviteable): " + sInviteableContacts);
            InviteData.AppendLine("Contacts (Other): " + sNotInviteableContacts);
            InviteData.AppendLine("Number of Participants: " + this.NumberOfParticipants);
            if (string.IsNullOrEmpty(this.PrefMeetingID))
            {
                InviteData.AppendLine("No Preferred Meeting ID Specified");
            }
            else
            {
                InviteData.AppendLine("Preferred Meeting ID Specified [" + this.PrefMeetingID + "]");
            }

            InviteData.AppendLine("Meeting Duration Specified [" + this.MeetingDuration + "]");

            if (this.RequestUserData == null)
            {
                InviteData.AppendLine("No Request User Data Specified");
            }
            else
            {
                InviteData.AppendLine("Request User Data was Specified");
            }

            InviteData.AppendLine("**********************WebConf Request*************************");

            log.Info(InviteData.ToString());
        }

        /// <summary>
        /// Contacts for which the check returns true stay inviteable; the rest go to a fresh
        /// not-inviteable list that replaces any earlier one. Null entries are dropped. Nothing
        /// happens when the list or the delegate is null. Example: [A, B, null] with a check that
        /// is true only for A gives inviteable [A] and not inviteable [B]. Participant counts are
        /// not recalculated.
        /// </summary>
        public void CollateContactsByInviteability(IsContactInviteableDelegate InviteabilityCheckDelegate)
        {
            if ((inviteableContactsList != null) && (InviteabilityCheckDelegate != null))
            {
                Collection<Contact> newInviteableContactsList = new Collection<Contact>();
                Collection<Contact> newNotInviteableContactsList = new Collection<Contact>();
                foreach (Contact aContact in inviteableContactsList)
                {
                    if (aContact != null)
                    {
                        if (InviteabilityCheckDelegate(aContact))
                        {
                            newInviteableContactsList.Add(aContact);
                        }
                        else
                        {
                            newNotInviteableContactsList.Add(aContact);
                        }
                    }
                }

                inviteableContactsList = newInviteableContactsList;
                notInviteableContactsList = newNotInviteableContactsList;
                // Clearing the cached views makes the next property read wrap the new lists; views
                // handed out earlier still show the old ones.
                inviteableContacts = null;
                notInviteableContacts = null;
            }
        }

        /// <summary>
        /// Suppresses the finalizer after the references are dropped, since it would have nothing
        /// left to do.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Does the same work for both values of disposing. It nulls the contact lists and user
        /// data; the cached read-only views are left untouched.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            inviteableContactsList = null;
            notInviteableContactsList = null;
            requestUserData = null;
        }
        #endregion
    }
}
