/*
 * Starts calls and conferences through the ServicesClient conversation manager, with a shared
 * two-second guard against repeated starts. The public MakeCall overloads read the
 * OPTION_WINDOW_INITIATE_CALL_WITH_VIDEO setting to choose video or voice. The voice and video
 * wrappers then lead into one private MakeCall for each input form, a bare number or a contact
 * plus a number, which builds a single participant. Those private methods and MakeConferenceCall
 * all check and set the static isStartConversationBlocked flag, then start a DispatcherTimer whose
 * tick handler clears it. CallVoicemail reuses the contact path with the voicemail pilot number.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfUtilities.Exceptions;
using Line = Calranex.Uc.Clients.Common.WpfServicesClient.Data.Line;
using Participant = Calranex.Uc.Clients.Common.WpfServicesClient.Data.Participant;
using Media = Calranex.Uc.Clients.Common.WpfServicesClient.Data.Media;
using MediaType = Calranex.Uc.Clients.Common.WpfServicesClient.Data.MediaType;
using Contact = Calranex.Uc.Clients.Common.WpfServicesClient.Data.Contact;
using System.Windows.Threading;
using System.Text.RegularExpressions;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using System.Windows.Controls;
using PhoneType = Calranex.Uc.Clients.Common.WpfServicesClient.Data.PhoneType;
using PhoneNumber = Calranex.Uc.Clients.Common.WpfServicesClient.Data.PhoneNumber;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities
{
    public class ConversationHelper
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ConversationHelper));
        /// <summary>
        /// Shared by every call path. It is true from a completed StartConversation until the guard
        /// timer ticks, and while it is true each new call request returns without doing anything.
        /// </summary>
        private static bool isStartConversationBlocked = false;
        /// <summary>
        /// Holds only the most recently created guard timer; the tick handler stops it and sets the
        /// field back to null.
        /// </summary>
        private static DispatcherTimer timer;

        /// <summary>
        /// Any value other than "True" for the option leads to a voice call. A video request can
        /// still be reduced to voice later by the capability check in the private MakeCall.
        /// </summary>
        public static void MakeCall(PhoneNumber phoneNumber)
        {
            log.Info("Entering MakeCall");
            if (ConfigHelper.Instance.ValueEquals("OPTION_WINDOW_INITIATE_CALL_WITH_VIDEO", "True"))
            {
                MakeVideoCall(phoneNumber);
            }
            else
            {
                MakeVoiceCall(phoneNumber);
            }
            log.Info("Exiting MakeCall");
        }

        public static void MakeVoiceCall(PhoneNumber phoneNumber)
        {
            log.Info("Entering MakeVoiceCall");
            MakeCall(phoneNumber, MediaType.Voice);
            log.Info("Exiting MakeVoiceCall");
        }

        public static void MakeVideoCall(Calranex.Uc.Clients.Common.WpfServicesClient.Data.PhoneNumber phoneNumber)
        {
            log.Info("Entering MakeVideoCall");
            MakeCall(phoneNumber, MediaType.Video);
            log.Info("Exiting MakeVideoCall");
        }

        private static void MakeCall(PhoneNumber phoneNumber, MediaType useMediaType)
        {
            // This is checked before validation, so a request inside the two-second window ends
            // here: even an invalid number neither throws nor logs.
            if (isStartConversationBlocked == true)
            {
                log.Debug("Ignoring duplicate call as a Conversation has just been started.");
                return;
            }

            bool hasVideo = useMediaType == MediaType.Video;

            // The capability check only runs when the client is Started, and in any other state a
            // video request keeps hasVideo true. Example: a Started client whose capabilities lack
            // StartVideoConversation turns a video request into voice-only media.
            if (ServicesClient.Instance.State == ServicesClientState.Started)
            {
                if (hasVideo)
                {
                    hasVideo = ServicesClient.Instance.ConversationManager.Capabilities.StartVideoConversation;
                }
            }

			// An empty number throws MakeCallException, and the message includes the string form
			// of phoneNumber.
			if (phoneNumber == null || phoneNumber.Number.Length <= 0)
			{
                throw new MakeCallException("Unable to Call: Invalid Number - " + phoneNumber);
			}			

			Participant[] p = new Participant[1];
            // A number containing '@' is treated as a contact URI, and the participant then dials
            // that contact's BusinessPhone rather than the URI itself.
            if (phoneNumber.Number.Contains("@"))
            {
                log.Debug("Phone number in MakeCall function has @ , Getting contact by URI");
                Contact c = ServicesClient.Instance.ContactManager.GetContactByUri(phoneNumber.Number);
                if (c != null)
                {
                    log.Debug("MakeCall function - adding contact as participant 0 in the conversation");
                    if (hasVideo == false)
                    {
                        p[0] = new Participant(c, new Media(MediaType.Voice, c.BusinessPhone));
                    }
                    else
                    {
                        // A video participant carries two media, voice and video, both on the same
                        // business number.
                        p[0] = new Participant(c, new Media[2] { new Media(MediaType.Voice, c.BusinessPhone), new Media(MediaType.Video, c.BusinessPhone) });
                    }
                }
            }
            else
            {
                // A number without '@' must pass isPhoneNumber before a participant with no
                // contact is built from the raw number.
                if (isPhoneNumber(phoneNumber.Number))
                {
                    log.Debug("MakeCall function - Phone number is valid - create the remote participant");
                    if (hasVideo == false)
                    {
                        Media mPhone = new Media(MediaType.Voice, phoneNumber.Number);
                        p[0] = new Participant(null, mPhone);
                    }
                    else
                    {
                        Media mPhone = new Media(MediaType.Voice, phoneNumber.Number);
                        Media mPhoneV = new Media(MediaType.Video, phoneNumber.Number);
                        p[0] = new Participant(null, new Media[2] { mPhone, mPhoneV });
                    }
                }
            }

            if (isStartConversationBlocked == false)
            {
                log.Debug("MakeCall function - start the conversation");
                // The flag is set only after StartConversation returns. If that call throws,
                // nothing is blocked and the timer is not created.
                ServicesClient.Instance.ConversationManager.StartConversation(p);
                isStartConversationBlocked = true;
                // The new DispatcherTimer is bound to the calling thread's dispatcher. The next
                // line lowers the priority of that dispatcher's whole thread, not only the timer.
                timer = new DispatcherTimer();
                timer.Dispatcher.Thread.Priority = System.Threading.ThreadPriority.Lowest;
                timer.Interval = TimeSpan.FromSeconds(2);
                // The tick handler clears the block and stops the timer, so the guard lasts about
                // one two-second interval.
                timer.Tick += new EventHandler(ResetVoiceMailCallInProgress);
                timer.Start();
            }
            else
            {
                log.Debug("MakeCall function - Start conversation is currently blocked");
            }
            log.Info("MakeCall function - completed");
        }

        #region using contacts
        public static void MakeCall(Contact contact, PhoneNumber phoneNumber)
        {
            log.Info("Entering MakeCall");
            if (ConfigHelper.Instance.ValueEquals("OPTION_WINDOW_INITIATE_CALL_WITH_VIDEO", "True"))
            {
                MakeVideoCall(contact, phoneNumber);
            }
            else
            {
                MakeVoiceCall(contact, phoneNumber);
            }
            log.Info("Exiting MakeCall");
        }

        public static void MakeVideoCall(Contact contact, PhoneNumber phoneNumber)
        {
            log.Info("Entering MakeVideoCall");
            MakeCall(contact, phoneNumber, MediaType.Video);
            log.Info("Exiting MakeVideoCall");
        }

        public static void MakeVoiceCall(Contact contact, PhoneNumber phoneNumber)
        {
            log.Info("Entering MakeVideoCall");
            MakeCall(contact, phoneNumber, MediaType.Voice);
            log.Info("Exiting MakeVideoCall");
        }

        private static void MakeCall(Contact contact, PhoneNumber phoneNumber, MediaType useMediaType)
        {
            log.Info("Starting MakeCall with a contact and phone number - creating the remote participant");
            if (isStartConversationBlocked == true)
            {
                log.Debug("Ignoring duplicate call as a Conversation has just been started.");
                return;
            }

            bool hasVideo = useMediaType == MediaType.Video;
            
            if (ServicesClient.Instance.State == ServicesClientState.Started)
            {
                if (hasVideo)
                {
                    hasVideo = ServicesClient.Instance.ConversationManager.Capabilities.StartVideoConversation;
                }
            }

          // A null contact is accepted when a non-empty number is given. The participant is then
          // built with a null contact and that number, which is how CallVoicemail dials.
          if (contact == null)
          {
            log.Debug("Null contact passed into the MakeCall function ");
            if (phoneNumber == null || phoneNumber.Number.Length <= 0)
            {
              throw new MakeCallException("Null contact and invalid phone number passed into the MakeCall function");
            }
            else
            {
              log.Debug("Phone number passed into the MakeCall function with a null contact - trying phone number");
            }
          }

		        log.Debug("MakeCall constructing media and participant 0");
			    Participant[] p = new Participant[1];
                // Unlike the number-only path, the number is used as given here, with no '@'
                // lookup and no isPhoneNumber check.
                if (hasVideo == false)
                {
                    Media mPhone = new Media(MediaType.Voice, phoneNumber.Number);
                    p[0] = new Participant(contact, mPhone);
                }
                else
                {
                    Media mPhone = new Media(MediaType.Voice, phoneNumber.Number);
                    Media mPhoneV = new Media(MediaType.Video, phoneNumber.Number);
                    p[0] = new Participant(contact, new Media[2] { mPhone, mPhoneV });
                }

			    if (isStartConversationBlocked == false)
			    {
		        log.Debug("Make call starting the conversation");
			      ServicesClient.Instance.ConversationManager.StartConversation(p);
			      isStartConversationBlocked = true;
			      timer = new DispatcherTimer();
			      timer.Dispatcher.Thread.Priority = System.Threading.ThreadPriority.Lowest;
			      timer.Interval = TimeSpan.FromSeconds(2);
			      timer.Tick += new EventHandler(ResetVoiceMailCallInProgress);
			      timer.Start();
			    }
			    else
			    {
						log.Debug("MakeCall function with contact & phone number - Start conversation is currently blocked");
			    }
			   log.Debug("Finished MakeCall");
			}

        internal static void MakeConferenceCall(Contact[] selectedContacts)
        {
            log.Debug("Starting MakeConferenceCall");
            if (isStartConversationBlocked == true)
            {
                log.Debug("Ignoring duplicate call as a Conversation has just been started.");
                return;
            }

            log.Debug("MakeConferenceCall - creating list of participants");
            List<Participant> ps = new List<Participant>();

            // Each non-null contact is dialled on its first non-empty number, in the order
            // business, mobile, home, other, and always voice-only. Null entries are skipped
            // silently, and contacts with no number are logged and left out.
            foreach (Contact c in selectedContacts)
            {
                if (c != null)
                {
                    if (c.BusinessPhone != null && c.BusinessPhone.Length > 0)
                    {
                        ps.Add(new Participant(c, new Media(MediaType.Voice, c.BusinessPhone)));
                    }
                    else if (c.MobilePhone != null && c.MobilePhone.Length > 0)
                    {
                        ps.Add(new Participant(c, new Media(MediaType.Voice, c.MobilePhone)));
                    }
                    else if (c.HomePhone != null && c.HomePhone.Length > 0)
                    {
                        ps.Add(new Participant(c, new Media(MediaType.Voice, c.HomePhone)));
                    }
                    else if (c.OtherPhone != null && c.OtherPhone.Length > 0)
                    {
                        ps.Add(new Participant(c, new Media(MediaType.Voice, c.OtherPhone)));
                    }
                    else
                    {
                        log.Error("Cannot add participant - no number assigned [" +c.DisplayName+ "]");
                    }
                }
            }

            log.Debug("Participants list constructed with [" + ps.Count + "] participants");

            Participant[] ps_array = ps.ToArray<Participant>();

            // At least two participants are required. Example: three contacts where one has no
            // number give two participants, so the conference starts. Two contacts where one has
            // no number give only one, and MakeCallException is thrown.
            if (ps_array.Length <= 1)
            {
                throw new MakeCallException("Zero participants passed into MakeConferenceCall function");
            }

            try
            {
                if (isStartConversationBlocked == false)
                {
                    log.Debug("Starting Conference in MakeConferenceCall ");
                    ServicesClient.Instance.ConversationManager.StartConversation(ps_array);
                    isStartConversationBlocked = true;
                    timer = new DispatcherTimer();
                    timer.Dispatcher.Thread.Priority = System.Threading.ThreadPriority.Lowest;
                    timer.Interval = TimeSpan.FromSeconds(2);
                    timer.Tick += new EventHandler(ResetVoiceMailCallInProgress);
                    timer.Start();
                    log.Debug("Initialized the timer to prevent further calls for 2 seconds");
                }
                else
                {
                    log.Debug("MakeConferenceCall cannot start conference - currently blocked due to a call in progress");
                }
            }
            catch (Calranex.Uc.Clients.Common.WpfServicesClient.Exceptions.ConferenceException ex)
            {
                log.Error("Unable to create conference", ex);
            }
        }
        #endregion
        public static void CallVoicemail()
        {
            log.Info("Calling Voicemail pilot");
            // The pilot number comes from the conversation manager. A null or empty pilot logs an
            // error and places no call.
            string cPilot = ServicesClient.Instance.ConversationManager.GetVoicemailPilot();
            log.Debug("VVM is not present. Call Pilot number: " + cPilot);
            if (cPilot != null && cPilot.Length > 0)
            {
                PhoneNumber p = new PhoneNumber(PhoneType.BUSINESS, cPilot);
                log.Info("Calling Voicemail pilot on [" + cPilot + "]");
                // Goes through the public contact overload, so the video option applies here too,
                // with a null contact and a BUSINESS-type number.
                MakeCall(null, p);
            }
            else
            {
                log.Error("Failed to call the voice mail pilot number - pilot number not set");
            }
        }

        /// <summary>
        /// Tick handler for every guard timer. It clears the block first, then stops and drops the
        /// timer only if the field still holds a running one.
        /// </summary>
        private static void ResetVoiceMailCallInProgress(Object sender, EventArgs e)
        {
            log.Debug("Starting ResetVoiceMailCallInProgress");
            isStartConversationBlocked = false;
            if (timer != null && timer.IsEnabled)
            {
                log.Debug("Stopping VoiceMail enabled timer");
                timer.Stop();
                timer = null;
            }
            log.Debug("Finished ResetVoiceMailCallInProgress");
        }

        /// <summary>
        /// Used by the number-only MakeCall to accept a number without '@'. It is a single
        /// regular-expression test on the string, separate from IsPhoneNumber below, and a null
        /// number makes Regex.IsMatch throw.
        /// </summary>
        public static bool isPhoneNumber(string number)
        {
            bool ret = Regex.IsMatch(number, "\\+*[0-9]*$");
            return ret;
        }

        /// <summary>
        /// Accepts a string only if every character is a digit, a parenthesis, a plus, a hyphen or
        /// a space, and null or empty gives false. Example: "(01) 234-567" passes, while "555-CALL"
        /// fails at 'C' and returns at once.
        /// </summary>
        public static bool IsPhoneNumber(string number)
        {
            if (number != null && number.Length > 0)
            {
                char[] valid = new[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9','0', '(', ')', '+', '-', ' ' };
                char[] numbers = number.ToCharArray();
                for (int i = 0; i < numbers.Length; i++)
                {
                    bool validFound = false;
                    for (int j = 0; j < valid.Length; j++)
                    {
                        if (numbers[i].Equals(valid[j]))
                        {
                            validFound = true;
                        }
                    }
                    if (validFound == false)
                    {
                        // it cannot be a number - if it contains letters, etc
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
    }
}
