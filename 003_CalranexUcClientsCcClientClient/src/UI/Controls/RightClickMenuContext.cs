namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// Places from which a right click menu can be opened
    /// </summary>
    public enum RightClickMenuContext
    {
        /// <summary>
        /// Menu opened from the contact list in the main window.
        /// </summary>
        Hub,
        Search,
        GroupChat,
        History,
        /// <summary>
        /// Menu opened from a saved chat room bookmark.
        /// </summary>
        ChatRoomBookmark
    }
}
