using System.Collections.Generic;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    /// <summary>
    /// Process-wide record of who originated each conversation, keyed by conversation id.
    /// Conversations are added from background threads, so every access takes the lock.
    /// </summary>
    public class ConversationOriginatorManager
    {
        /// <summary>
        /// Who originated a conversation.
        /// </summary>
        public enum OriginatorType
        {
            USER_CREATED
        }

        private static readonly ConversationOriginatorManager instance = new ConversationOriginatorManager();
        private readonly Dictionary<string, OriginatorType> conversations = new Dictionary<string, OriginatorType>();

        private ConversationOriginatorManager()
        {
        }

        public static ConversationOriginatorManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Records the originator of a conversation. A null id, as from a failed start, is ignored.
        /// </summary>
        public void addConversation(string conversationId, OriginatorType originator)
        {
            if (conversationId == null)
            {
                return;
            }
            lock (conversations)
            {
                conversations[conversationId] = originator;
            }
        }
    }
}
