using System.Linq;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// A lightweight class representing a Local Participant
    /// </summary>
    public class LocalParticipant : Participant
    {
        /// <summary>
        /// Builds a local participant from a sub-participant of an existing conversation; all setup
        /// is left to the base constructor.
        /// </summary>
        internal LocalParticipant(SubParticipant subParticipant, Conversation conversation) : base(subParticipant, conversation)
        {
        }

        internal LocalParticipant(Contact contact, Media media)
        {
            Contact = contact;
            AddMedia(media);
        }

        /// <summary>
        /// Infers local participant media states from the rtp event <paramref name="other"/>
        /// </summary>
        /// <remarks>
        /// Local participants do not get Started media events in their participant add
        /// This creates incorrect states. We use the callstate rtpevent to infer media states
        /// </remarks>
        internal void SyncMediaStates(SubParticipant other)
        {
            // Only media already held by this participant are updated; media types the event
            // carries but this participant lacks are not added.
            foreach (var media in Media)
            {
                Media otherMedia = other.GetMedia(media.Type);

                // A media type missing from the event keeps its current state rather than being
                // reset.
                if (otherMedia != null)
                {
                    media.State = otherMedia.State;
                }
            }
            
            // Derived properties and capabilities are recomputed after every state is copied, so
            // they see the whole updated set at once.
            UpdateMediaDerivedProperties();
            UpdateCapabilities();
        }

    }
}
