/*
 * Carries the bookmarks reported as added to handlers; the array is set once in the constructor
 * and exposed through a getter with no setter.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Information about ChatRooms added
    /// </summary>
    public class InstantMessageOnChatRoomBookmarksAddedEventArgs : EventArgs
    {
        ChatRoomBookmark[] chatRoomBookmarks;

        /// <param name="chatRoomBookmarks">ChatRoomBookmarks</param>
        public InstantMessageOnChatRoomBookmarksAddedEventArgs(ChatRoomBookmark[] chatRoomBookmarks)
        {
            // The array reference is kept, not copied, so later changes the sender makes to its
            // elements show up in what handlers read; null passes through unchanged.
            this.chatRoomBookmarks = chatRoomBookmarks;
        }

        /// <summary>
        /// ChatRoom Bookmarks
        /// </summary>
        public ChatRoomBookmark[] ChatRoomBookmarks
        {
            get
            {
                return chatRoomBookmarks;
            }
        }
    }
}
