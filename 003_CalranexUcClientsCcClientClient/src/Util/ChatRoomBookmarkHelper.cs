namespace Calranex.Uc.Clients.CcClient.Client.Util
{
    using System.Threading;
    using System.Windows;
    using System.Windows.Threading;
    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

    /// <summary>
    /// A class to encapsulate the operations that involve a chatRoomBookmark
    /// </summary>
    internal static class ChatRoomBookmarkHelper
    {
        /// <summary>
        /// This method joins the chat room associated with the ChatRoomBookmark instance
        /// </summary>
        /// <param name="chatRoomBookmark">chatroom bookmark</param>
        internal static void JoinChatRoom(ChatRoomBookmark chatRoomBookmark)
        {
            // A null bookmark is ignored.
            if (chatRoomBookmark != null)
            {
                // This is deferred through the dispatcher to ensure that any changes within it that are made to the UI,
                // do not cause our Dispatcher's timer tick to stop, which then disables timer based actions like our presence
                // busy time tracking
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Normal, new ThreadStart(() => ConversationHelper.JoinChatRoom(chatRoomBookmark)));                    
            }
        }

        /// <summary>
        /// This method sends a request to remove the chat room from persistent storage by
        /// contacting the server
        /// </summary>
        /// <param name="chatRoomBookmark">chatroom bookmark</param>
        internal static void RemoveChatRoom(ChatRoomBookmark chatRoomBookmark)
        {
            if (chatRoomBookmark != null)
            {
                // Check if the room is one that CUPC can destroy
                if (chatRoomBookmark.RoomDestroyable)
                {                    
                    ServiceLocator.Instance.WindowManager.ShowDeleteChatRoomWindow(chatRoomBookmark);
                }
                else
                {
                    // Delete bookmark
                    chatRoomBookmark.Remove();                    
                }
            }
        }

        /// <summary>
        /// This method checks if the chat room associated can be removed from persistent storage
        /// </summary>
        /// <param name="chatRoomBookmark">chatroom bookmark</param>
        /// <returns>True if the room can be removed</returns>
        internal static bool CanRemoveChatRoom(ChatRoomBookmark chatRoomBookmark)
        {
            // Non-destroyable rooms can always be removed; destroyable ones need the conversation
            // manager, its capabilities, and PersistentGroupChat to all be present. The
            // chatRoomBookmark argument is not null-checked here.
            return (!chatRoomBookmark.RoomDestroyable) || ((ServicesClient.Instance.ConversationManager != null)
                && (ServicesClient.Instance.ConversationManager.Capabilities != null) 
                && ServicesClient.Instance.ConversationManager.Capabilities.PersistentGroupChat);            
        }

        /// <summary>
        /// Saves the bookmark settings for group chat.
        /// </summary>
        /// <param name="bookmarkCapabilities">Group chat bookmark capabilities.</param>
        /// <param name="cachedBookmarks">Is any bookmarks stored in settings.</param>
        /// <param name="bookmarks">Number of group chat bookmarks in client.</param>
        internal static void SaveChatRoomBookmarkSettings(bool bookmarkCapabilities, bool cachedBookmarks, int bookmarks)
        {
            // The cached flag is written only when it changes. With capability or at least one
            // bookmark it becomes true; with neither it becomes false. For example, capability
            // false, 2 bookmarks and no cached flag saves true.
            bool persistentChatRoomExists = (bookmarks > 0) ? true : false;
            if (bookmarkCapabilities || persistentChatRoomExists)
            {
                if (!cachedBookmarks)
                {                   
                    ServiceLocator.Instance.SettingsService.SaveCachedPersistentGroupChat(true);                                        
                }
            }
            if (!bookmarkCapabilities && !persistentChatRoomExists)
            {
                if (cachedBookmarks)
                {                    
                    ServiceLocator.Instance.SettingsService.SaveCachedPersistentGroupChat(false);                
                }
            }
        }
    }
}
