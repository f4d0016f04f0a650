using System.Threading;
using System.Windows.Controls;
using System.Windows.Threading;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Exceptions;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.Util;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;
using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
using Calranex.Uc.Clients.CcClient.Client.Controller;
using System.Windows;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using log4net;
using System;
using System.Globalization;
using System.Linq;
using Utilities = Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.Util
{
    /// <summary>
    /// Class to provide utility functions for interacting with conversations.
    /// </summary>
    internal class ConversationHelper
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Start an IM conversation with the contact if it has a URI, otherwise a call if it has phone numbers.
        /// </summary>
        /// <param name="contact"> This contains the URI or phone number used to start the conversation </param>        
        public static void StartDefaultConversation(Contact contact)
        {
            // The trim check skips URIs made only of whitespace, so a contact with such a URI and
            // phone numbers gets a call instead of an IM.
            if (!string.IsNullOrEmpty(contact.Uri) && contact.Uri.Trim().Length > 0)
            {
                // We prefer IM over Telephony
                StartP2PIMConversation(contact);
            }
            else if(contact.PhoneNumbers.Count > 0)
            {
                MakeCall(contact);
            }
        }

        /// <summary>
        /// Start an asynchronous P2P IM conversation
        /// </summary>
        public static void StartP2PIMConversation(Contact contact)
        {
            StartP2PIMConversation(contact, false);
        }

        /// <summary>
        /// Start a synchronous P2P IM conversation
        /// </summary>
        public static string StartSyncP2PIMConversation(Contact contact)
        {
            return StartP2PIMConversation(contact, true);
        }

        private static string StartP2PIMConversation(Contact contact, bool startSynchronousConversation)
        {
            // The local user cannot start a chat with themselves; they get a warning and the
            // method returns null.
            if (ServicesClient.Instance.ClientUser.ContactId != contact.ContactId)
            {
                // Checking to see if a conversation window is already open for this specific contact
                Conversation existentConversation = GetExistentP2PConversationIfExists(contact);
                // An open point-to-point chat with this contact is reused and brought to front.
                // Its id is returned even in the asynchronous case, where the callers ignore it.
                if (existentConversation == null)
                {
                    Participant[] pp = { new Participant(contact, new Media(MediaType.IM)) };
                    if (startSynchronousConversation)
                    {
                        return ServicesClient.Instance.ConversationManager.StartSyncConversation(pp);
                    }
                    else
                    {
                        // The asynchronous start returns no id, so this falls through to return
                        // null.
                        ServicesClient.Instance.ConversationManager.StartConversation(pp);
                    }                           
                }
                else
                {
                    ServiceLocator.Instance.ConversationWindowManager.BringIMConversationToFront(existentConversation);
                    return existentConversation.ConversationId;
                }
            }
            else
            {
                Utilities.PresenterBase.ShowDefaultMessageWindow(
                    ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.AlertBox.Title"),
                    ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.StartIMWithOneself.WarningMessage"),
                    ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.StartIMWithOneself.Info"),
                    null, false, null);
            }
            return null;
        }

        /// <summary>
        /// Gets Contacts from a list of URIs
        /// </summary>
        /// <param name="URIs"></param>
        /// <returns></returns>
        private static Contact[] GetContacts(string[] URIs)
        {
            List<Contact> contacts = new List<Contact>();

            // Get all the Contact objects from Session for the SIP Uri's/Numbers given
            if ((URIs != null) && (ServicesClient.Instance.ContactManager != null))
            {
                foreach (string str in URIs)
                {
                    Contact contact = ServicesClient.Instance.ContactManager.GetContactByUri(str);
                    if (contact == null)
                    { 
                        log.Error("ConversationHelper:GetContacts: could not resolve contact for uri: " + str);
                    }
                    else
                    {
                        contacts.Add(contact);
                    }
                }
            }

            return contacts.ToArray();
        } 

      
        /// <summary>
        /// Gets Contacts from a list of URIs
        /// </summary>
        /// <param name="URIs"></param>
        /// <param name="bCreateNewContactIfNecessary"></param>
        /// <returns></returns>
        private static Contact[] GetContacts(string[] URIs, bool bCreateNewContactIfNecessary)
        {
            List<Contact> contacts = new List<Contact>();

            // Get all the Contact objects from Session for the SIP Uri's/Numbers given
            if (ServicesClient.Instance.ContactManager != null)
            {
                // Unlike the other overload, this one has no null check on URIs;
                // StartSyncIMConversation checks before calling. Empty entries are skipped.
                foreach (string str in URIs)
                {
                    if (!String.IsNullOrEmpty(str)) 
                    { 
                        bool bIsContactResolved = false;

                        // Try to resolve the contact    
                        Contact contact = ServicesClient.Instance.ContactManager.GetContactByUri(str);
                        // The contact is already existing in the cache
                        if (contact != null)
                        {    
                            bIsContactResolved = true;
                        }
                        else
                        {
                            if (bCreateNewContactIfNecessary)
                            {            
                                log.InfoFormat("No Contact found with URI [{0}] was found in the contact cache... Creating new contact to add to cache", str);
                                NewContact newContact = new NewContact();
                                newContact.Uri = str;
                                // The new contact is added to the cache. If that returns null, the
                                // URI is dropped without a log entry.
                                contact = ServicesClient.Instance.ContactManager.AddContactToCache(newContact, true);
                                if (contact != null)
                                {
                                    bIsContactResolved = true;
                                }
                            }
                            else
                            {
                                log.WarnFormat("ConversationHelper:GetContacts: could not resolve contact for uri: {0}", str);
                            }
                        }

                        if (bIsContactResolved && (contact != null))
                        {    
                            contacts.Add(contact);
                        }
                    }
                }
            }

            return contacts.ToArray();
        } 

        /// <summary>
        /// Start a generic, server determined conversation given a list of participants. 
        /// </summary>
        /// <param name="mediaType">MediaType of the conversation</param>
        /// <param name="URIs">URIs to start conversation</param>
        public static void StartConversation(MediaType[] mediaType, string[] URIs)
        {
            StartConversation(mediaType, GetContacts(URIs));
        }

        /// <summary>
        /// Helper function to get a list of all media of type media, 
        /// assuming each desired contact has that media.
        /// No attempt is made at getting the phoneNumber and directNumbers parallel with each other and the 
        /// actual phonenumbers.
        /// </summary>
        /// <param name="contact"></param>
        /// <param name="mediaType"></param>
        /// <returns>an array of media of the selected type</returns>
        private static Media[] GetMediaArray(Contact contact, MediaType[] mediaType)
        {
            return GetMediaArray(contact, mediaType, null);
        }

        /// <summary>
        /// Helper function to get a list of all media of type media, 
        /// assuming each desired contact has that media.
        /// No attempt is made at getting the phoneNumber and directNumbers parallel with each other and the 
        /// actual phonenumbers.
        /// </summary>
        /// <param name="contact"></param>
        /// <param name="mediaType"></param>
        /// <param name="numberToUse"></param>
        /// <returns>an array of media of the selected type</returns>
        private static Media[] GetMediaArray(Contact contact, MediaType[] mediaType, PhoneNumber numberToUse)
        {
            Media[] phoneMedia = new Media[mediaType.Length];

            for (int i = 0; i < phoneMedia.Length; i++)
            {
                // An explicit number takes priority over the default number. Non-phone media, or a
                // phone medium with no number available, gets a Media with no number.
                if (mediaType[i] == MediaType.Voice && numberToUse != null)
                {
                    phoneMedia[i] = new Media(mediaType[i], numberToUse.Number);
                }
                else if (mediaType[i] == MediaType.Voice && contact.DefaultPhoneNumber != null &&
                    contact.DefaultPhoneNumber.Number != null)
                {
                    phoneMedia[i] = new Media(mediaType[i], contact.DefaultPhoneNumber.Number);
                }
                else
                {
                    phoneMedia[i] = new Media(mediaType[i]);
                }
            }

            return phoneMedia;
        }

        /// <summary>
        /// Start a generic, server determined conversation given a list of participants. 
        /// </summary>
        /// <param name="mediaType">MediaType of the conversation</param>
        /// <param name="contacts">Participants to Uri in the conversation</param>
        public static void StartConversation(MediaType[] mediaType, Contact[] contacts)
        {
            List<Participant> participantList = new List<Participant>();
            // build a media array from the possible media to send
            foreach (Contact contact in contacts)
            {
                Media[] pm = GetMediaArray(contact, mediaType);
                participantList.Add(new Participant(contact, pm));
            }
            
            BeginConversation(mediaType, participantList);
        }

        /// <summary>
        /// Start a generic, server determined conversation given a list of participants. 
        /// </summary>
        /// <param name="mediaType">MediaType of the conversation</param>
        /// <param name="participants">Participants to Uri in the conversation</param>
        public static void StartConversation(MediaType[] mediaType, IList<Participant> participants)
        {
            List<Participant> participantList = new List<Participant>();
            // build a media array from the possible media to send
            foreach (Participant participant in participants)
            {
                if (participant.IsRemoved)
                {
                    continue;
                }
                Media[] pm = GetMediaArray(participant.Contact, mediaType);
                var newParticipant = new Participant(participant.Contact, pm);
                participantList.Add(newParticipant);
            }
            // Removed participants are dropped only in this overload; the Contact[] overload has
            // no such flag to check.
            FilterRemovedParticipants(participantList);
            BeginConversation(mediaType, participantList);
        }

        private static void FilterRemovedParticipants(List<Participant> participants)
        {
            // Remove the participants that are marked as removed.
            participants.RemoveAll(participant => participant.IsRemoved);
        }

        /// <summary>
        /// Handler to mark a conversation as read
        /// </summary>
        public static void MarkConversationAsRead(Conversation conversation)
        {
            // This is queued on the dispatcher of the calling thread at Send priority. A
            // ServicesClientException from MarkAsRead is swallowed, so a failure leaves the
            // conversation unread without any report.
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Send, new ThreadStart(delegate
            {                
                try
                {
                    conversation.MarkAsRead();
                }
                catch (ServicesClientException)
                {
                }
            }));
        }

        /// <summary>
        /// Determine whether or not the conversation tab is active.  Do this by checking whether the tab is selected
        /// and whether the parent window is active.
        /// </summary>
        /// <param name="conversationTab">tab whose active state to check</param>
        /// <returns>true if the conversation tab is active, false otherwise</returns>
        public static bool IsConversationActive(TabItem conversationTab)
        {
            // Window.GetWindow returns null for a tab that is not in a window, so the tab must be
            // hosted before this is called.
            return conversationTab.IsSelected && Window.GetWindow(conversationTab).IsActive;
        }

        /// <summary>
        /// Start a new call. If the user has video capability and calls 
        /// with video are enabled, select both audio and video media.
        /// </summary>
        /// <param name="contact">Contact whose phone number should be called</param>
        public static void MakeCall(Contact contact)
        {
            bool isVideoCapable = ServicesClient.Instance.ConversationManager.Capabilities.StartVideoConversation;
            if (isVideoCapable)
            {
                // Video is included unless the option is missing or exactly "False". Any other
                // value, including "false", enables it.
                string initiateCallWithVideo = ConfigHelper.Instance.GetValue("OPTION_WINDOW_INITIATE_CALL_WITH_VIDEO");
                isVideoCapable = initiateCallWithVideo != null && !initiateCallWithVideo.Equals("False");
            }

            MediaType[] audioVideoMedia = (isVideoCapable) ? 
                new MediaType[]{ MediaType.Voice, MediaType.Video } : new MediaType[]{ MediaType.Voice };

            List<Participant> participantList = new List<Participant>();
            // build a media array from the possible media to send
            Media[] pm = GetMediaArray(contact,audioVideoMedia);
            participantList.Add(new Participant(contact, pm));
            // start a conversation
            BeginConversation(audioVideoMedia, participantList);
        }

        public static void MakeCall(bool withVideo,Contact contact, PhoneNumber number)
        {
            MediaType[] mediaType = (withVideo) ? 
                new MediaType[] { MediaType.Voice, MediaType.Video } : new MediaType[] { MediaType.Voice };

            List<Participant> participantList = new List<Participant>();
            Media[] pm = GetMediaArray(contact, mediaType, number);
            participantList.Add(new Participant(contact, pm));

            BeginConversation(mediaType, participantList);
        }

        /// <summary>
        /// Sends IM invites for the currently hosted web conference
        /// </summary>
        /// <param name="inviteableContactsList">list of contacts to invite</param>
        /// <param name="notInviteableContactsList">list of contacts not to invite</param>
        /// <param name="meeting">meeting reference</param>
        public static void InviteToCurrentHostedMeeting(List<Contact> inviteableContactsList,
            List<Contact> notInviteableContactsList, MeetingInfo meeting, bool isCurrentMeetingInvite)
        {
            WebConfInviteController.Instance.SendIMInviteForCurrentlyHostedMeeting(inviteableContactsList,
                notInviteableContactsList, meeting, isCurrentMeetingInvite);
        }

        /// <summary>
        /// Method to start audio, video and IM conversations
        /// </summary>
        /// <param name="mediaType">media type like phone, video and IM</param>
        /// <param name="participantsWithMedia">list of participants with media</param>
        private static void BeginConversation(MediaType[] mediaType, List<Participant> participantsWithMedia)
        {
            Utilities.Assertion.Assert(mediaType.Length > 0, "Require a media type");

            // filter out local contact before begin the conversation
            if (participantsWithMedia.Count > 1)
            {
                // The local user is removed only when more than one participant exists. A lone
                // participant is kept even if it is the local user, which lets
                // StartP2PIMConversation show its own warning for that case.
                participantsWithMedia.RemoveAll(participant => participant.Contact.Equals(GetLocalUser()));
            }

            Participant[] participantsWithMediaArray = participantsWithMedia.ToArray();

            // Only the first media type chooses the path. IM and web conference win whenever they
            // come first, and any other first type goes down the voice/video path.
            if (mediaType[0] == MediaType.IM)
            {
                StartIMConversation(participantsWithMediaArray);
            }
            else if (mediaType[0] == MediaType.Web)
            {
                BeginWebConversation(participantsWithMediaArray, ServiceLocator.Instance.WindowManager.GetMainWindow(), null);
            }
            else 
            {
                bool video = false;
                foreach (var m in mediaType)
                {
                    if (m == MediaType.Video)
                    {
                        video = true;
                    }
                }

                // Need to prompt for a participant for compatible phone number
                if (participantsWithMediaArray.Count() == 0)
                {
                    ServiceLocator.Instance.WindowManager.ShowSelectParticipantsWindow(video ? MediaType.Video : MediaType.Voice);
                }
                else
                {
                    StartOrAddContactsToVoiceConversation(participantsWithMediaArray, null);
                }
            }
        }

        /// <summary>
        /// Starts or adds contacts to a voice or video conversation
        /// </summary>
        /// <param name="participantArray">array of participants</param>
        /// <param name="conversation">voice or video conversation</param>
        public static void StartOrAddContactsToVoiceConversation(Participant[] participantArray, Conversation conversation)
        {
            bool proceed = true;
            // filter out newly added contacts not eligible to be added
            if (NonPhoneContactAddedToConference(participantArray))
            {
                participantArray = RemoveNonPhoneContacts(participantArray);
                // The warning is shown after filtering. Declining cancels both the new call and
                // adding to the existing conversation.
                proceed = Utilities.PresenterBase.ShowDefaultMessageWindow(
                    ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.AddNonIMParticipants.Title"),
                    ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.AddNonIMParticipants.WarningMessage"),
                    ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.AddNonIMParticipants.Info"),
                    null, true);
            }

            if (proceed)
            {
                if (conversation == null)
                {
                    ServicesClient.Instance.ConversationManager.StartConversation(participantArray);
                }
                else
                {
                    conversation.AddParticipants(participantArray);
                }
            }
        }
        
        /// <summary>
        /// Method to start or add contacts to a web conference
        /// </summary>
        /// <param name="participants">list of Participants</param>
        /// <param name="window">parent window</param>
        /// <param name="conversation">conversation</param>
        public static void StartWebConversation(IList<Participant> participants, Window window, Conversation conversation)
        {
            List<Participant> participantList = new List<Participant>();
            // build a media array from the possible media to send
            foreach (Participant participant in participants)
            {
                Media[] pm = GetMediaArray(participant.Contact, new MediaType[] {MediaType.Web });
                participantList.Add(new Participant(participant.Contact, pm));
            }

            BeginWebConversation(participantList.ToArray(), window, conversation);
        }

        private static void BeginWebConversation(Participant[] participantsWithMediaArray, Window window, Conversation conversation)
        {
            // An empty list opens a participant picker for web conferences rather than creating an
            // empty conference.
            if (participantsWithMediaArray.Count() == 0)
            {
                ServiceLocator.Instance.WindowManager.ShowSelectParticipantsWindow(MediaType.Web);
            }
            else
            {
                // Go into Meeting scheduling to Web Conference controller
                ConversationWebConfInviteUserData userData = new ConversationWebConfInviteUserData(conversation, window);

                WebConfInviteController.CreateWebConference(participantsWithMediaArray, userData);
            }
        }
        public static void BeginWebConversationWithNoRemoteParticipants()
        {
            log.Debug("BeginWebConversationWithNoRemoteParticipants");
            ConversationWebConfInviteUserData userData = new ConversationWebConfInviteUserData(null, ServiceLocator.Instance.WindowManager.GetMainWindow());

            // Go into Meeting scheduling to Web Conference controller
            WebConfInviteController.CreateWebConferenceWithNoRemoteParticipants(userData);
        }
       
        /// <summary>
        /// Start an asynchronous IM conversation.
        /// </summary>
        /// <param name="contacts">array of contacts</param>
        public static void StartIMConversation(Contact[] contacts)
        {
            StartIMConversation(contacts, false);
        }

        /// <summary>
        /// Start a synchronous conversation and return the conversation id.
        /// </summary>
        /// <param name="contacts">array of contacts</param>
        /// <returns>conversation id</returns>
        public static string StartSyncIMConversation(Contact[] contacts)
        {
            return StartIMConversation(contacts, true);
        }

        private static string StartIMConversation(Contact[] contacts, bool startSynchronousConversation)
        {
            Participant[] participants = ServicesClient.Instance.ConversationManager.ContactArrayToParticipantArray(contacts, MediaType.IM);
            return StartIMConversation(participants, startSynchronousConversation);
        }

        /// <summary>
        /// Start an asynchronous IM conversation
        /// </summary>
        /// <param name="participants">list of participants</param>
        public static void StartIMConversation(Participant[] participants)
        {
            StartIMConversation(participants, false);
        }
        
        /// <summary>
        /// Start an IM conversation
        /// </summary>
        /// <param name="participants">list of participants</param>
        private static string StartIMConversation(Participant[] participants, bool startSynchronousConversation)
        {
            // Exactly one participant means a point-to-point chat. Zero or several go to the group
            // chat path.
            if (participants.Length == 1) // P2P IM conversation
            {
                Contact contact = participants[0].Contact;
                return StartP2PIMConversation(contact, startSynchronousConversation);
            }
            else // Group chat conversation
            {
                return StartGroupConversation(participants, startSynchronousConversation);
            }
        }

        /// <summary>
        /// Starts IM conversation in synchronous way with specified URIs and creates a new contact if required.
        /// Currently this method used for E2E automation purpose
        /// </summary>        
        /// <param name="URIs">URIs of participants</param>
        /// <param name="bCreateNewContactIfNecessary">Flag indicating whether need to create new contact if contact not resolved with specified URIs</param>
        public static void StartSyncIMConversation(string[] URIs, bool bCreateNewContactIfNecessary)
        {
            if (URIs != null)
            {
                // Get all the Contact objects from Session for the SIP Uri's/Numbers given
                Contact[] contacts = GetContacts(URIs, bCreateNewContactIfNecessary);
                // Proceed if all the contacts get collected properly.          
                if (contacts != null && contacts.Length > 0)
                {
                    // A single resolved contact becomes a point-to-point chat even if several URIs
                    // were given and the rest failed to resolve.
                    if (contacts.Length == 1) // P2P IM conversation
                    {
                        StartSyncP2PIMConversation(contacts[0]);
                    }
                    else
                    {
                        // Group chat conversation
                        StartSyncIMConversation(contacts);
                    }
                }
            }
        }        

        /// <summary>
        /// look for an existent P2P IM conversation with the specified contact
        /// </summary>
        /// <param name="contact">contact</param>
        private static Conversation GetExistentP2PConversationIfExists(Contact contact)
        {
            foreach (Conversation c in ServicesClient.Instance.ConversationManager.Conversations)
            {
                // The match is by ContactId. Only a non-group IM conversation with exactly one
                // remote participant counts. The first match is returned.
                if (c.IsIMConversation() && !IsGroupChat(c) && c.RemoteParticipants.Count == 1 &&
                    c.RemoteParticipants[0].Contact.ContactId == contact.ContactId)
                {
                    return c;
                }
            }
            return null;
        }

        /// <summary>
        /// start an asynchronous group chat.
        /// </summary>
        /// <param name="participants">list of participants</param>
        public static void StartGroupConversation(Participant[] participants)
        {
            StartGroupConversation(participants, false);
        }

        /// <summary>
        /// start a group chat.
        /// </summary>
        /// <param name="participants">list of participants</param>
        private static string StartGroupConversation(Participant[] participants, bool startSynchronousConversation)
        {
            string text = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.AddParticipantsToGroupChat.MessageToNewParticipants");

            string roomName;
            // A room name is generated only when there are participants. With none, the name is
            // null and the second config flag is false too.
            if (participants.Length > 0)
            {
                roomName = FindUniqueNameBasedOnUserDisplayName();
            }
            else
            {
                roomName = null;
            }

            bool proceed = true;

            // filter non IM contacts  
            if (NonIMContactAddedToGroupConversation(participants))
            {
                // The check above is by capability, but this removal keeps every participant that
                // has a URI. A participant lacking the capability yet having a URI stays in the
                // list.
                participants = RemoveNonIMContacts(participants);
                // The list is filtered before the user is asked. If the user declines, nothing is
                // started and null is returned.
                proceed = Utilities.PresenterBase.ShowDefaultMessageWindow(
                    ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.AddNonIMParticipants.Title"),
                    ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.AddNonIMParticipants.WarningMessage"),
                    ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.AddNonIMParticipants.Info"),
                    null, true);  
            }

            if (proceed)
            {
                ConversationIMConfig imConfig = new ConversationIMConfig(
                    true,
                    participants.Length > 0,
                    true,
                    false,
                    text,
                    roomName,
                    null);

                if (startSynchronousConversation)
                {
                    return ServicesClient.Instance.ConversationManager.StartSyncConversation(new ConversationConfig(imConfig), participants);
                }
                else
                {
                    ServicesClient.Instance.ConversationManager.StartConversation(new ConversationConfig(imConfig), participants);
                }
            }
            return null;
        }

        /// <summary>
        /// Find a unique name for a new group chat based on the users display name and a unique timestamp
        /// this also verifies that this name isnt already used.
        /// </summary>
        /// <returns>a unique group conversation name</returns>
        private static string FindUniqueNameBasedOnUserDisplayName()
        {
            string userDisplayName = ContactDisplayNameSelector.GetDisplayName(ServicesClient.Instance.ClientUser);
            string roomName = AppendUniqueNameAndTimestamp(userDisplayName);

            // This first check should work 95% of the time
            // In the case the roomName is already taken, we need to find a unique name by appending digits starting at 0 till a valid name
            // is found.
            if (!ServicesClient.Instance.ConversationManager.DoesChatRoomExist(roomName))
            {
                return roomName;
            }

            // Start at 0
            bool foundValidName = false;
            int roomNameAppender = 0;
            string tempRoomName = String.Empty;
            while (!foundValidName)
            {
                // The counter is appended directly after the timestamp digits, so "...2024112"
                // followed by 0 gives "...20241120". That can match a name another moment would
                // generate, and the existence check is what prevents reuse. The loop has no upper
                // bound and ends only when a free name is found.
                tempRoomName = roomName + roomNameAppender;
                if (ServicesClient.Instance.ConversationManager.DoesChatRoomExist(tempRoomName))
                {
                    // This roomNameAppened is used, try the next one up.
                    roomNameAppender++;
                }
                else
                {
                    // This is a valid free name for a room.
                    foundValidName = true;
                }
            }

            return tempRoomName;
        }

        /// <summary>
        /// Adds a timestamp and an additional tag _talrerio_gc to distinguish it from other created chat rooms
        /// </summary>
        /// <param name="userDisplayName">user 's display name</param>
        /// <returns>user display name with a group chat and time stamp appended</returns>
        public static string AppendUniqueNameAndTimestamp(string userDisplayName)
        {
            userDisplayName += "_talrerio_gc";
            DateTime localDateTime = DateTime.Now;

            // The timestamp parts are appended without padding or separators, so different moments
            // can produce the same text: 2024-1-12 and 2024-11-2 both give "2024112".
            // FindUniqueNameBasedOnUserDisplayName relies on DoesChatRoomExist to catch such
            // collisions.
            userDisplayName += localDateTime.Year.ToString();
            userDisplayName += localDateTime.Month.ToString();
            userDisplayName += localDateTime.Day.ToString();
            userDisplayName += localDateTime.Hour.ToString();
            userDisplayName += localDateTime.Minute.ToString();
            userDisplayName += localDateTime.Second.ToString();

            return userDisplayName;
        }

        /// <summary>
        /// Add a identifer number to the ending of the conference room name to distinguish
        /// different rooms with same room name.
        /// The identifier number will become part of the new conversations roomName.
        /// </summary>
        /// <param name="conversation">conversation to investigate current rooms.</param>
        public static void AddChatRoomIdentifierNumber(Conversation conversation)
        {
            // This is the current RoomIdentifierNumebr, it will be increased if we find a duplicate room name.
            int currentIdentifierNumber = 1;

            string newRoomName = conversation.Config.IMConfig.RoomName;
            // A null or empty name is passed through untruncated, which keeps TruncateRoomName
            // from being called on null. The loop below is skipped in that case, so the number
            // stays at 1.
            string actualNewRoomName = string.IsNullOrEmpty(newRoomName) ? newRoomName : TruncateRoomName(newRoomName);
            //If new room name is blank , avoid checking since the new default roomname will be blank
            if (!string.IsNullOrEmpty(newRoomName) )
            {
                foreach (Conversation tempConversation in ServicesClient.Instance.ConversationManager.Conversations)
                {
                    if (tempConversation.IsIMConversation() && tempConversation.Config!=null
                        && tempConversation.Config.IMConfig!=null && tempConversation.Config.IMConfig.GroupChat
                        && tempConversation.Config.IMConfig.RoomName!=null )
                    {
                        string tempRoomName = TruncateRoomName(tempConversation.Config.IMConfig.RoomName);

                        // The comparison ignores case under the invariant culture, so "Team" and
                        // "TEAM" count as the same room and share one numbering sequence.
                        if (actualNewRoomName.ToUpper(CultureInfo.InvariantCulture).Equals(tempRoomName.ToUpper(CultureInfo.InvariantCulture)))
                        {
                            // This takes one more than the highest identifier already used by a
                            // same-named group chat, never less than 1. Example: existing rooms
                            // numbered 1 and 3 give 4.
                            currentIdentifierNumber = Math.Max(currentIdentifierNumber, (tempConversation.Config.IMConfig.RoomIdentifierNumber + 1));
                        }
                    }
                }
            }
            // This is always assigned, even when no name was checked, so a conversation with a
            // blank room name gets identifier 1.
            conversation.Config.IMConfig.RoomIdentifierNumber = currentIdentifierNumber;
        }

        /// <summary>
        /// This strips everything from the first "_talrerio_gc" onward, so rooms generated by
        /// AppendUniqueNameAndTimestamp compare by display name alone. Names without the tag are
        /// returned unchanged. The roomName argument must not be null.
        /// </summary>
        private static string TruncateRoomName(string roomName)
        {
            if (roomName.Contains("_talrerio_gc"))
            {
                int indexOfTag = roomName.IndexOf("_talrerio_gc", StringComparison.CurrentCulture);
                return roomName.Substring(0, indexOfTag);
            }
            else
            {
                return roomName;
            }
        }

        /// <summary>
        /// starts a chat room with generated name
        /// </summary>
        /// <param name="contacts">list of contacts</param>
        public static void StartNewChatRoom(List<Contact> contacts)
        {
            bool proceed = true;
            // filter out newly added contacts not eligible to be added
            if (NonIMContactAddedToConversation(contacts, null))
            {
                contacts = RemoveNonIMContacts(contacts);
                proceed = Utilities.PresenterBase.ShowDefaultMessageWindow(
                    ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.AddNonIMParticipants.Title"),
                    ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.AddNonIMParticipants.WarningMessage"),
                    ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.AddNonIMParticipants.Info"),
                    null, true);
            }        

            if (proceed)
            {
                List<Participant> uniqueParticipants = GetUniqueParticipants(contacts, null);

                // Clients should set the GroupChat = true and roomName == null, 
                // so that the backend can generate a unique roomName
                ConversationIMConfig chatRoomConfig = new ConversationIMConfig(
                    true,
                    false,
                    true, 
                    true,
                    null, 
                    null,
                    null);

                // start the conversation using participants and chat room config
                ServicesClient.Instance.ConversationManager.StartConversation(new ConversationConfig(chatRoomConfig), uniqueParticipants.ToArray());
            }
        }

        /// <summary>
        /// joins a chat room
        /// </summary>
        /// <param name="bookmark">bookmark</param>
        public static void JoinChatRoom(ChatRoomBookmark bookmark)
        {
            Utilities.Assertion.Assert(bookmark != null, "Require a valid bookmark");

            // A group chat already open for the bookmark's room URI is brought to front rather
            // than joined again.
            Conversation conversation = GetExistingGroupChatConversationIfExists(bookmark.Uri);
            if (conversation != null)
            {
                ServiceLocator.Instance.ConversationWindowManager.BringIMConversationToFront(conversation);
            }
            else
            {
                bookmark.JoinChatRoom();
            }
                     
        }

        private static Conversation GetExistingGroupChatConversationIfExists(string jid)
        {
            foreach (Conversation conversation in ServicesClient.Instance.ConversationManager.Conversations)
            {
                if (IsGroupChat(conversation))
                {
                    Utilities.Assertion.Assert(conversation.Config.IMConfig != null, "A group chat conversation must have a config");
                    // Room URIs are compared with exact, case-sensitive string equality.
                    if (conversation.Config.IMConfig.RoomUri == jid)
                    {
                        return conversation;
                    }
                }
            }
            return null;
        }

        public static bool CanAddParticipantsToImConversation(Conversation conversation)
        {
            if (IsPointToPointImConversation(conversation))
            {
                // A point-to-point chat grows by being turned into a new group chat, so it depends
                // on the client's ad hoc group chat capability rather than the conversation's own.
                return ServicesClient.Instance.ConversationManager.Capabilities.AdHocGroupChat;
            }
            return conversation.Capabilities.AddParticipants;
        }

        /// <summary>
        /// Check if a conversation is a point to point IM conversation
        /// </summary>
        /// <param name="conversation">IM conversation</param>
        private static bool IsPointToPointImConversation(Conversation conversation)
        {
            return IsImExclusiveConversation(conversation) && !IsGroupChat(conversation);
        }

        /// <summary>
        /// Check if a conversation is a group chat
        /// </summary>
        /// <param name="conversation">IM conversation</param>
        public static bool IsGroupChat(Conversation conversation)
        {
            bool isGroupChat = false;
            ConversationIMConfig conversationIMConfig = conversation.Config.IMConfig;
            if (conversationIMConfig != null && conversationIMConfig.GroupChat == true)
            {
                isGroupChat = true;
            }

            return isGroupChat;
        }

        /// <summary>
        /// Check if a conversation is an IM conversation
        /// </summary>
        /// <param name="conversation">IM conversation</param>
        public static bool IsIMConversation(Conversation conversation)
        {
            Utilities.Assertion.Assert(conversation != null, "Conversation not available");
            return conversation.LocalParticipant.IsIMParticipant();
        }

        /// <summary>
        /// Check if a conversation is only of IM media type
        /// </summary>
        /// <param name="conversation">IM conversation</param>
        public static bool IsImExclusiveConversation(Conversation conversation)
        {
            return IsIMConversation(conversation);
        }

        /// <summary>
        /// Check if a conversation is only of telephony type
        /// </summary>
        /// <param name="conversation">conversation</param>
        public static bool IsTelephonyExclusiveConversation(Conversation conversation)
        {
            // A conversation counts as telephony-exclusive when the local participant is not IM
            // and no web conference medium is currently active.
            return !IsIMConversation(conversation) && !conversation.CurrentMediaTypes.Contains(MediaType.Web);
        }

        /// <summary>
        /// Adds contacts to an existing conversation.
        /// </summary>
        /// <param name="conversation">conversation</param>
        /// <param name="contacts">list of contacts</param>
        /// <param name="inviteMessage">invite message</param>
        public static void AddContactsToImConversation(Conversation conversation, List<Contact> contacts, string inviteMessage)
        {
            Utilities.Assertion.Assert(CanAddParticipantsToImConversation(conversation), "Not permitted to add contacts to this conversation");
            bool proceed = true;
            // filter out newly added contacts not eligible to be added
            if (NonIMContactAddedToConversation(contacts, conversation))
            {
                contacts = RemoveNonIMContacts(contacts);
                proceed = Utilities.PresenterBase.ShowDefaultMessageWindow(
                    ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.AddNonIMParticipants.Title"),
                    ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.AddNonIMParticipants.WarningMessage"),
                    ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.AddNonIMParticipants.Info"),
                    null, true);
            }

            if (proceed)
            {
                string inviteMessageText;
                if (IsGroupChat(conversation))
                {
                    // A null or empty invite message is replaced with the default text for
                    // persistent or ordinary rooms.
                    if (String.IsNullOrEmpty(inviteMessage))
                    {
                        inviteMessageText = DetermineInviteMessage(conversation);
                        conversation.AddParticipants(GetUniqueParticipants(contacts, conversation).ToArray(), inviteMessageText);
                    }
                    else
                    {
                        conversation.AddParticipants(GetUniqueParticipants(contacts, conversation).ToArray(), inviteMessage);
                    }
                }
                else
                {
                    List<Participant> uniqueParticipants = GetUniqueParticipants(contacts, conversation);
                    int duplicateParticipantsCount = 0;
                    // Duplicates are counted only when the new list is no larger than the current
                    // participant list. Otherwise the count stays 0, which equals
                    // uniqueParticipants.Count only when that list is empty.
                    if (uniqueParticipants.Count <= conversation.AllParticipants.Count)
                    {
                        foreach (Participant currentParticipant in conversation.AllParticipants)
                        {
                            Utilities.Assertion.Assert(currentParticipant.Contact != null, "Participants of an IM conversation must have a contact object");
                            foreach (Participant participant in uniqueParticipants)
                            {
                                if (currentParticipant.Contact.ContactId == participant.Contact.ContactId)
                                {
                                    duplicateParticipantsCount++;
                                }
                            }
                        }
                    }

                    // Do not create a new group conversation if all the participants
                    // in the uniqueParticipants list are already in the conversation
                    if (duplicateParticipantsCount == uniqueParticipants.Count)
                    {
                        // GroupConversation already exists with the same participant name
                        Utilities.PresenterBase.ShowDefaultMessageWindow(ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.AddParticipantsToGroupChat.ErrorTitle"),
                    ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.AddParticipantsToGroupChat.ErrorMSG1"),
                    ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.AddParticipantsToGroupChat.ErrorMSG2"),
                    null, false, null);
                        return;
                    }
                    // A point-to-point chat is not extended in place. A new group chat is started
                    // with the old remote participants plus the added ones, which
                    // GetUniqueParticipants merges.
                    StartGroupConversation(uniqueParticipants.ToArray());
                }
            }
        }

        /// <summary>
        /// Figures out the participants that should be part of the conversation, 
        /// the ones to add and the ones currently in the conversation. If the modality is IM, participants is returned, if it 
        /// is video / audio, then the correct media type will be added to each participant
        /// </summary>
        /// <param name="contactsToAdd">list of contacts to add.</param>
        /// <param name="conversation">the current conversation, can be null</param>
        /// <returns>the participants that should be part of the conversation</returns>
        public static List<Participant> GetUniqueParticipants(List<Contact> contactsToAdd, Conversation conversation)
        {
            // Use a dictionary, because the Contains method below is more efficient
            Dictionary<string, Participant> uniqueParticpantsDictionary = new Dictionary<string, Participant>();
            
            // GetMediaArray calls the contact object, so only do this once
            Media[] phoneMedia = null;

            // Add the participants to the conversation
            foreach (Contact contact in contactsToAdd)
            {
                // Only add the contact if the dictionary doesnt already have a participant with that contact.
                if (!uniqueParticpantsDictionary.Keys.Contains(contact.ContactId))
                {
                    if (conversation == null)
                    {
                        uniqueParticpantsDictionary.Add(contact.ContactId, new Participant(contact, new Media[] { new Media(MediaType.IM) }));
                    }
                    else if (IsImExclusiveConversation(conversation))
                    {
                        phoneMedia = GetMediaArray(contact, new MediaType[] { MediaType.IM });
                        uniqueParticpantsDictionary.Add(contact.ContactId, new Participant(contact, phoneMedia));
                    }
                    else if (IsTelephonyExclusiveConversation(conversation))
                    {
                        // This branch asserts as soon as it is entered. If execution continues,
                        // phoneMedia may still hold the array from an earlier contact, or be null,
                        // when neither voice condition matches.
                        Utilities.Assertion.Assert(false,"This code path is erronous and deprecated. If you reach this message, incorrect media types will be applied to your conversation");
                        // determine whether to add audio only, or audio and video to an existing conversation

                        if (conversation.IsVideoConversation() && conversation.IsVoiceConversation())
                        {
                            phoneMedia = GetMediaArray(contact, new MediaType[] { MediaType.Voice, MediaType.Video });
                        }
                        else if (!conversation.IsVideoConversation() && conversation.IsVoiceConversation())
                        {
                            phoneMedia = GetMediaArray(contact, new MediaType[] { MediaType.Voice });
                        }
                        else
                        {
                            Utilities.Assertion.Assert(phoneMedia != null, "No media type added to the conversation");
                        }

                        uniqueParticpantsDictionary.Add(contact.ContactId, new Participant(contact, phoneMedia));
                    }
                }
            }

            // if the conversation is not null, we need to add the existing participants.
            if (conversation != null)
            {
                // Gather the remote participants of a point to point IM conversation.
                if (IsIMConversation(conversation) && !IsGroupChat(conversation))
                {
                    // IM's need to have all participants to keep all but the local participant.
                    foreach (Participant participant in conversation.RemoteParticipants)
                    {                                                
                        if (participant.Contact != null && !uniqueParticpantsDictionary.Keys.Contains(participant.Contact.ContactId))
                        {
                            uniqueParticpantsDictionary.Add(participant.Contact.ContactId, participant);
                        }
                    }
                }
            }

            // remove the local contact
            uniqueParticpantsDictionary.Remove(GetLocalUser().ContactId);
            return uniqueParticpantsDictionary.Values.ToList();
        }

        /// <summary>
        /// Get local user.
        /// </summary>
        /// <returns>local user</returns>
        private static Contact GetLocalUser()
        {
            return ServicesClient.Instance.ClientUser;
        }

        /// <summary>
        /// Determines the inviteMessage based on the conversation type
        /// </summary>
        /// <param name="conversation">conversation</param>
        /// <returns>invite message</returns>
        private static string DetermineInviteMessage(Conversation conversation)
        {
            string inviteMessage = String.Empty;
            if (IsGroupChat(conversation))
            {
                if (conversation.Config.IMConfig.PersistRoom)
                {
                    inviteMessage = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.AddParticipantsToPersistentRoom.MessageToNewParticipants");
                }
                else
                {
                    inviteMessage = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.AddParticipantsToGroupChat.MessageToNewParticipants");
                }
            }

            return inviteMessage;
        }

        /// <summary>
        /// Evaluates if an item being dragged can be dropped on the Conversation. This method will 
        /// check if the contact can be added to a conversation. 
        /// </summary>
        /// <param name="data">the data that is being dragged and saved</param>
        /// <returns>true if the data can be dropped, false otherwise.</returns>
        public static bool CanDragItemsToConversation(ContactDragDropData data)
        {
            bool inviteableContact = false;
            // This returns true if any single item, or any member of a dropped group, has a URI.
            // Items of other types are ignored.
            foreach (object item in data.Items)                
            {
                if (item is ContactListItem)
                {
                    ContactListItem contactDetailsItem = item as ContactListItem;
                    Contact contactItem = contactDetailsItem.Contact;
                    if (!string.IsNullOrEmpty(contactItem.Uri))                   
                    {
                        inviteableContact = true;
                    }                                                               
                }
                else if (item is ContactGroup)
                {
                    ContactGroup contactGroupItem = item as ContactGroup;
                    ReadOnlyObservableCollection<Contact> contactGroupMembers = contactGroupItem.Contacts;
                                        
                    foreach (Contact contact in contactGroupMembers)
                    {
                        if (!string.IsNullOrEmpty(contact.Uri))
                        {                           
                            inviteableContact = true;
                        }
                    }
                }
                else if (item is Contact)
                {
                    Contact contactItem = (Contact)item;
                    if (!string.IsNullOrEmpty(contactItem.Uri))                   
                    {
                        inviteableContact = true;
                    }
                }
            }
            return inviteableContact;
        }

        /// <summary>
        /// Checks whether non IM contact is added to an existing conversation.
        /// </summary>
        /// <param name="contacts">list of added contacts</param>
        /// <param name="conversation">IM conversation</param>
        /// <returns>true if contact is non IM</returns>
        public static bool NonIMContactAddedToConversation(List<Contact> contacts, Conversation conversation)
        {
            bool nonIMContactAdded = false;
            // check if the newly added contacts have the capability.
            foreach (Contact addedContact in contacts)
            {
                if (NoRequiredCapabilities(addedContact, conversation))
                {
                    nonIMContactAdded = true;
                }

            }
            return nonIMContactAdded;
        }

        /// <summary>
        /// Checks whether non IM contact is added to a group conversation.
        /// </summary>
        /// <param name="participants">list of added contacts</param>
        /// <returns>true if contact is non IM</returns>
        private static bool NonIMContactAddedToGroupConversation(Participant[] participants)
        {
            bool nonIMContactAdded = false;
            // check if the newly added contacts have the capability.
            foreach (Participant participant in participants)
            {
                if (NoRequiredCapabilities(participant.Contact, null))
                {
                    nonIMContactAdded = true;
                }
            }

            return nonIMContactAdded;
        }

        /// <summary>
        /// Checks whether the contact lacks the required capabilities.
        /// </summary>
        /// <param name="contact">contact</param>
        /// <param name="conversation">IM conversation</param>
        /// <returns>true if there is no access to the required capabilities</returns>
        private static bool NoRequiredCapabilities(Contact contact, Conversation conversation)
        {
            if (conversation == null)
            {
                // With no conversation, both basic IM and multi-party IM are required, because
                // this path creates a new group chat. With an existing conversation, only group
                // chats require multi-party IM; for anything else this returns false.
                return (!contact.Capabilities.InstantMessaging || !contact.Capabilities.MultiPartyInstantMessaging);
            }
            else
            {
                return (IsGroupChat(conversation) && !contact.Capabilities.MultiPartyInstantMessaging);
            }
        }

        /// <summary>
        /// Remove contacts without IM capabilities.
        /// </summary>
        /// <param name="participants">list of added contacts</param>
        private static Participant[] RemoveNonIMContacts(Participant[] participants)
        {
            List<Participant> newParticipants = new List<Participant>();
            int nonIMParticipants = 0;
            foreach (Participant participant in participants)
            {
                // Contacts are kept or removed by whether they have a URI, not by their IM
                // capability flags.
                if (!String.IsNullOrEmpty(participant.Contact.Uri))
                {
                    newParticipants.Add(participant);
                    ++nonIMParticipants;
                }
            }
            return newParticipants.ToArray();
        }

        /// <summary>
        /// Remove contacts without IM capabilities.
        /// </summary>
        /// <param name="contacts">list of added contacts</param>
        /// <returns>list of IM contacts</returns>
        public static List<Contact> RemoveNonIMContacts(List<Contact> contacts)
        {
            List<Contact> newContacts = new List<Contact>();
            foreach (Contact contact in contacts)
            {
                if (!String.IsNullOrEmpty(contact.Uri))
                {
                     newContacts.Add(contact);
                }
            }
            // This empties the caller's list in place before returning the new one. A caller that
            // keeps the original reference will see it empty.
            contacts.Clear();
            contacts = newContacts;
            return contacts;
        }

        /// <summary>
        /// Checks whether non phone contact is added to a conference.
        /// </summary>
        /// <param name="participants">list of added contacts</param>
        /// <returns>true if contact is non phone</returns>
        public static bool NonPhoneContactAddedToConference(Participant[] participants)
        {
            bool nonPhoneContactAdded = false;            
            foreach (Participant participant in participants)
            {
                if (!participant.Contact.Capabilities.Voice || participant.Contact.PhoneNumbers.Count == 0)
                {
                    nonPhoneContactAdded = true;
                }
            }
            return nonPhoneContactAdded;
        }

        /// <summary>
        /// Remove contacts without phone capabilities.
        /// </summary>
        /// <param name="participantArray">list of participants</param>
        /// <returns>participant array containing only phone participants</returns>
        public static Participant[] RemoveNonPhoneContacts(Participant[] participantArray)
        {
            List<Participant> newParticipants = new List<Participant>();
            foreach (Participant participant in participantArray)
            {
                // This keeps every participant with a phone number, even one whose contact lacks
                // the Voice capability that NonPhoneContactAddedToConference checked.
                if (participant.Contact.PhoneNumbers.Count > 0)
                {
                    newParticipants.Add(participant);
                }
            }
            participantArray = null;
            participantArray = newParticipants.ToArray();
            return participantArray;
        }

        /// <summary>
        /// The cached flag is written only when the capability changes: true when it first appears,
        /// false when it is lost. When the capability is unchanged, nothing is saved.
        /// </summary>
        public static void SaveMeetingListSettings(bool meetingCapabilities, bool cachedMeetingCapabilities)
        {
            if (meetingCapabilities && !cachedMeetingCapabilities)
            {
                //first time save of the cached meeting capability
                ServiceLocator.Instance.SettingsService.SaveCachedMeetingList(true); 
            }

            if (!meetingCapabilities)
            {
                if(cachedMeetingCapabilities) //Meeting capability changed from true to false
                {
                    ServiceLocator.Instance.SettingsService.SaveCachedMeetingList(false);
                }   
            }
        }
    }
}
