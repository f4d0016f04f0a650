using System;

namespace Calranex.Uc.Clients.CcClient.Client.Data
{
    /// <summary>
    /// Ways of notifying the user about chat messages
    /// </summary>
    [Flags]
    public enum ChatNotification
    {
        /// <summary>
        /// Flags: members are powers of two so they combine, e.g. 3 plays a sound and flashes the
        /// taskbar.
        /// </summary>
        None = 0,
        /// <summary>
        /// Plays a sound when a chat message is received.
        /// </summary>
        PlaySound = 1,
        /// <summary>
        /// Flashes the taskbar button to draw attention.
        /// </summary>
        FlashTaskBar = 2
    }
}
