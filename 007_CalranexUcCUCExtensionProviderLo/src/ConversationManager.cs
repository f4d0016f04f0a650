/*
 * Gives each conversation id a small integer handle and maps handles back to ids, through one
 * shared instance created lazily under a lock. Handles come from a counter that only increases, so
 * a removed handle is not issued again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using log4net;

namespace Calranex.Uc.CUCExtensionProvider.LocalServer
{
    /// <summary>
    /// Maintains a map from a generated handle to each conversation id.
    /// </summary>
    public class ConversationManager
    {
        /// <summary>
        /// Starts at 0 and is pre-incremented, so the first handle is 1 and 0 is never issued;
        /// RemoveConversation returns 0 to mean the id was not found.
        /// </summary>
        private int lastHwndUsed;

        private Dictionary<int, string> conversations = new Dictionary<int, string>(); //hwnd/conversationid;

        private static ConversationManager singleton;
        private static readonly object singletonLock = new object();

        public static ConversationManager Instance
        {
            get
            {
                lock (singletonLock)
                {
                    if (singleton == null)
                    {
                        singleton = new ConversationManager();
                    }
                    return singleton;
                }
            }
        }

        /// <summary>
        /// Adding an id already present returns its existing handle: adding "a", then "b", then "a"
        /// gives 1, 2, 1.
        /// </summary>
        public int AddConversation(String conversationId)
        {
            if (!(conversations.ContainsValue(conversationId)))
            {
                conversations.Add(++lastHwndUsed, conversationId);
                return lastHwndUsed;
            }
            else
            {
                return conversations.SingleOrDefault(x => x.Value == conversationId).Key;
            }
        }

        public int RemoveConversation(String conversationId)
        {
            if (conversations.ContainsValue(conversationId))
            {
                int key = conversations.SingleOrDefault(x => x.Value == conversationId).Key;
                conversations.Remove(key);
                return key;
            }
            return 0;
        }

        public String getConversationId(int hwnd)
        {
            String value;
            // An unknown handle leaves value null, and that null is returned.
            conversations.TryGetValue(hwnd, out value);
            return value;
        }
    }
}
