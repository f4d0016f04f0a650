/*
 * Carries a single chat room bookmark to handlers of a removal notification, unlike the
 * added-event args, which carry an array; the value is fixed at construction and read-only
 * afterwards.
 */
using System;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Information about if a ChatRoom Was Removed
    /// </summary>
    public class InstantMessageOnChatRoomBookmarkRemovedEventArgs : EventArgs
    {
        /// <summary>
        /// No null check is made, so a null bookmark passes straight through to handlers.
        /// </summary>
        ChatRoomBookmark chatRoomBookmark;

        /// <param name="chatRoomBookmark">ChatRoomBookmark</param>
        public InstantMessageOnChatRoomBookmarkRemovedEventArgs(ChatRoomBookmark chatRoomBookmark)
        {
            this.chatRoomBookmark = chatRoomBookmark;
        }

        /// <summary>
        /// ChatRoom Bookmark
        /// </summary>
        public ChatRoomBookmark ChatRoomBookmark
        {
            get
            {
                return chatRoomBookmark;
            }
        }
    }
}
