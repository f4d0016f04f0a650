/*
 * Turns one participant of a communication-history record, in either its service-client or
 * callback-listener form, into a Freezable holding a resolved Contact, a participant id and a list
 * of HistoricalMedia. Both constructors fill the media collection first and then call
 * UpdateChatFlags, which derives the IM group-chat flags from it. The lookup methods and the
 * Is...Participant checks scan that same collection in order and act on the first media of the
 * wanted type. Values sit in read-only dependency properties, so WPF can bind to them while only
 * code holding the keys can write them.
 */
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Text;
using System.Windows;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService;
using HistParticipant = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.Participant;
using CallbackParticipant = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.Participant;
using CallbackMedia = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.Media;
using HistMedia = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService.Media;
using log4net;


namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// A participant of a historical communication.
    /// </summary>
    public class HistoricalParticipant : Freezable
    {

        /// <summary>
        /// The log4net based logger.
        /// </summary>
        protected static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Each property pairs a DependencyPropertyKey, which is needed to write the value, with a
        /// public DependencyProperty that exposes it read-only for binding; this one defaults to
        /// null.
        /// </summary>
        private static readonly DependencyPropertyKey ParticipantIdPropertyKey = DependencyProperty.RegisterReadOnly("ParticipantId", typeof(string), typeof(HistoricalParticipant), new UIPropertyMetadata(null));

        /// <summary>
        /// The ParticipantId DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty ParticipantIdProperty = ParticipantIdPropertyKey.DependencyProperty;



        private static readonly DependencyPropertyKey ContactPropertyKey = DependencyProperty.RegisterReadOnly("Contact", typeof(Contact), typeof(HistoricalParticipant), new UIPropertyMetadata(null));

        /// <summary>
        /// The Contact DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty ContactProperty = ContactPropertyKey.DependencyProperty;



        /// <summary>
        /// The ParticipantId property.
        /// </summary>
        public string ParticipantId
        {
            get { return (string)GetValue(ParticipantIdProperty); }
            protected set { SetValue(ParticipantIdPropertyKey, value); }
        }

        /// <summary>
        /// The Contact property.
        /// </summary>
        public Contact Contact
        {
            get { return (Contact)GetValue(ContactProperty); }
            internal set { SetValue(ContactPropertyKey, value); }
        }

        /// <summary>
        /// Created on the first read of Media and then kept, so it wraps whichever collection the
        /// media field refers to at that moment.
        /// </summary>
        private ReadOnlyObservableCollection<HistoricalMedia> readOnlyMedia;

        /// <summary>
        /// Read only access to Media.
        /// </summary>
        public ReadOnlyObservableCollection<HistoricalMedia> Media
        {
            get
            {
                if (readOnlyMedia == null)
                {
                    readOnlyMedia = new ReadOnlyObservableCollection<HistoricalMedia>(media);
                }

                return readOnlyMedia;
            }
        }

        /// <summary>
        /// Backing list for Media. The constructors replace this initial instance, so the read-only
        /// wrapper must not be created before that happens or it would keep pointing at the
        /// discarded list.
        /// </summary>
        internal ObservableCollection<HistoricalMedia> media = new ObservableCollection<HistoricalMedia>();


        private static readonly DependencyPropertyKey IsInitiatorPropertyKey = DependencyProperty.RegisterReadOnly("IsInitiator", typeof(bool), typeof(HistoricalParticipant), new UIPropertyMetadata(false));

        /// <summary>
        /// The IsInitiator DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty IsInitiatorProperty = IsInitiatorPropertyKey.DependencyProperty;


        /// <summary>
        /// The IsInitiator property.
        /// </summary>
        public bool IsInitiator
        {
            get { return (bool)GetValue(IsInitiatorProperty); }
            internal set { SetValue(IsInitiatorPropertyKey, value); }
        }


        private static readonly DependencyPropertyKey IsJoinedToIMGroupChatPropertyKey = DependencyProperty.RegisterReadOnly("IsJoinedToIMGroupChat", typeof(bool), typeof(HistoricalParticipant), new UIPropertyMetadata(false));

        /// <summary>
        /// The IsJoinedToIMGroupChat DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty IsJoinedToIMGroupChatProperty = IsJoinedToIMGroupChatPropertyKey.DependencyProperty;


        /// <summary>
        /// The IsJoinedToIMGroupChat property.
        /// </summary>
        public bool IsJoinedToIMGroupChat
        {
            get { return (bool)GetValue(IsJoinedToIMGroupChatProperty); }
            protected set { SetValue(IsJoinedToIMGroupChatPropertyKey, value); }
        }


        private static readonly DependencyPropertyKey IsDeclinedIMGroupChatPropertyKey = DependencyProperty.RegisterReadOnly("IsDeclinedIMGroupChat", typeof(bool), typeof(HistoricalParticipant), new UIPropertyMetadata(false));

        /// <summary>
        /// The IsDeclinedIMGroupChat DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty IsDeclinedIMGroupChatProperty = IsDeclinedIMGroupChatPropertyKey.DependencyProperty;

        /// <summary>
        /// The IsDeclinedIMGroupChat property.
        /// </summary>
        public bool IsDeclinedIMGroupChat
        {
            get { return (bool)GetValue(IsDeclinedIMGroupChatProperty); }
            protected set { SetValue(IsDeclinedIMGroupChatPropertyKey, value); }
        }


        private static readonly DependencyPropertyKey IsRemovedPropertyKey = DependencyProperty.RegisterReadOnly("IsRemoved", typeof(bool), typeof(HistoricalParticipant), new UIPropertyMetadata(false));

        /// <summary>
        /// The IsRemoved DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty IsRemovedProperty = IsRemovedPropertyKey.DependencyProperty;

        /// <summary>
        /// The IsRemoved property.
        /// </summary>
        public bool IsRemoved
        {
            get { return (bool)GetValue(IsRemovedProperty); }
            protected set { SetValue(IsRemovedPropertyKey, value); }
        }



        /// <summary>
        /// Used only by CreateInstanceCore, which Freezable calls when it needs a fresh instance,
        /// for example while cloning; it leaves Contact and ParticipantId at their null defaults.
        /// </summary>
        private HistoricalParticipant()
        {
        }

        /// <summary>
        /// Builds the participant from the service-client record. The contact is resolved through
        /// the client's ContactManager before media are copied, because the voice fallback below
        /// needs it.
        /// </summary>
        internal HistoricalParticipant(HistParticipant participant, ServicesClient client)
        {
            // An id with no "@" is looked up as a contact id; an id containing "@", and a null id,
            // go to the URI lookup instead. For example "1234" uses GetContactByContactId, while
            // "a@b" uses GetContactByUri.
            if (participant.contactId != null && !participant.contactId.Contains("@"))
            {
                Contact = client.ContactManager.GetContactByContactId(participant.contactId);
            }
            else
            {
                Contact = client.ContactManager.GetContactByUri(participant.contactId);
            }

            // Replaces the field's initial list before anything reads Media, so the lazily built
            // read-only wrapper ends up over this list.
            media = new ObservableCollection<HistoricalMedia>();
            ParticipantId = participant.participantId;

            // Each adaptor media becomes one HistoricalMedia, in the same order. A non-null but
            // empty array leaves the list empty and also skips the fallback below.
            if (participant.mediaData != null)
            {
                foreach (HistMedia adaptorMedia in participant.mediaData)
                {
                    HistoricalMedia historicalMedia = new HistoricalMedia(adaptorMedia);
                    media.Add(historicalMedia);
                }
            }
            else if (Contact != null)
            {
                // When no media data came with the participant but the contact was found, a single
                // voice media built from the contact's business phone is added instead.
                HistoricalMedia voiceMedia = new HistoricalMedia(MediaType.Voice, Contact.BusinessPhone);
                this.media.Add(voiceMedia);
            }

            // Must run after the media list is complete, since the flags are read from it.
            UpdateChatFlags();
        }

        /// <summary>
        /// Same as the constructor above but for the callback-listener record; here the id is
        /// always resolved as a contact id, with no "@" check.
        /// </summary>
        internal HistoricalParticipant(CallbackParticipant participant, ServicesClient client)
        {
            Contact = client.ContactManager.GetContactByContactId(participant.contactId);

            media = new ObservableCollection<HistoricalMedia>();
            ParticipantId = participant.participantId;

            if (participant.mediaData != null)
            {
                foreach (CallbackMedia adaptorMedia in participant.mediaData)
                {
                    HistoricalMedia historicalMedia = new HistoricalMedia(adaptorMedia);
                    media.Add(historicalMedia);
                }
            }
            else if (Contact != null)
            {
                // Same fallback as in the other constructor: one voice media from the contact's
                // business phone when no media data arrived.
                HistoricalMedia voiceMedia = new HistoricalMedia(MediaType.Voice, Contact.BusinessPhone);
                this.media.Add(voiceMedia);
            }

            UpdateChatFlags();
        }


        /// <summary>
        /// Produces multi-line debug text: a header, the media count, each media's own text, then
        /// IsInitiator and the contact.
        /// </summary>
        public override string ToString()
        {

            StringBuilder sb = new StringBuilder();

            sb.AppendLine("-- HistoricalParticipant --");

            sb.AppendLine("Num Media: " + Media.Count);
            foreach (HistoricalMedia media in Media)
            {
                sb.AppendLine(media.ToString());
            }

            sb.AppendLine("IsInitiator: " + IsInitiator);
            sb.AppendLine("Contact: " + Contact);

            return sb.ToString();
        }

        /// <summary>
        /// Returns voice media address
        /// </summary>
        /// <returns></returns>
        public string GetVoiceMediaAddress()
        {
            // Returns the address of the first voice media in list order, or null when there is
            // none; any later voice media are ignored.
            foreach (HistoricalMedia media in this.media)
            {
                if (media.Type == MediaType.Voice)
                {
                    return media.Address;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns voice media.
        /// </summary>
        /// <returns></returns>
        public HistoricalMedia GetVoiceMedia()
        {
            // Like GetVoiceMediaAddress but returns the media object itself; reading the field or
            // the Media wrapper yields the same items.
            foreach (HistoricalMedia media in this.media)
            {
                if (media.Type == MediaType.Voice)
                {
                    return media;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets video media.
        /// </summary>
        /// <returns></returns>
        public HistoricalMedia GetVideoMedia()
        {
            // First video media in list order, or null.
            foreach (HistoricalMedia media in Media)
            {
                if (media.Type == MediaType.Video)
                {
                    return media;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets IM media.
        /// </summary>
        /// <returns></returns>
        public HistoricalMedia GetIMMedia()
        {
            foreach (HistoricalMedia media in Media)
            {
                if (media.Type == MediaType.IM)
                {
                    return media;
                }
            }

            return null;
        }

        /// <summary>
        /// Determines whether the participant has voice media.
        /// </summary>
        /// <returns></returns>
        public bool IsVoiceParticipant()
        {
            // True as soon as one voice media is found; an empty list gives false. The video and
            // IM checks below follow the same pattern.
            foreach (HistoricalMedia media in Media)
            {
                if (media.Type == MediaType.Voice)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether the participant has video media.
        /// </summary>
        /// <returns></returns>
        public bool IsVideoParticipant()
        {
            foreach (HistoricalMedia media in Media)
            {
                if (media.Type == MediaType.Video)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether the participant has IM media.
        /// </summary>
        /// <returns></returns>
        public bool IsIMParticipant()
        {
            foreach (HistoricalMedia media in Media)
            {
                if (media.Type == MediaType.IM)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Derives the group-chat flags from the IM media that carry IMMediaInfo; media of other
        /// types and IM media without that info are skipped.
        /// </summary>
        private void UpdateChatFlags()
        {
            foreach (HistoricalMedia adaptorMedia in this.Media)
            {
                if ((adaptorMedia.Type == MediaType.IM) && (adaptorMedia.IMMediaInfo != null))
                {
                    if (adaptorMedia.IMMediaInfo.InviteState == InvitationStatus.Accepted)
                    {
                        // Joined and declined are only ever set to true here, never cleared, so if
                        // one IM media is Accepted and another Rejected, both flags end up true.
                        IsJoinedToIMGroupChat = true;
                    }
                    else if (adaptorMedia.IMMediaInfo.InviteState == InvitationStatus.Rejected)
                    {
                        IsDeclinedIMGroupChat = true;
                    }

                    // Unlike the other two flags, IsRemoved is overwritten by every qualifying IM
                    // media, so the last one wins: Removed true then false leaves IsRemoved false.
                    // With no qualifying media it keeps its default of false.
                    if (adaptorMedia.IMMediaInfo.Removed == true)
                    {
                        this.IsRemoved = true;
                    }
                    else
                    {
                        this.IsRemoved = false;
                    }
                }
            }
        }

        /// <summary>
        /// Freezable requires this factory; it returns an empty instance through the private
        /// constructor.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new HistoricalParticipant();
        }
    }
}
