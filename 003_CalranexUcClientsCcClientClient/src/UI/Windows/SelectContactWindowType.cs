namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    /// <summary>
    /// Kinds of select contact windows
    /// </summary>
    public enum SelectContactWindowType
    {
        /// <summary>
        /// Selection window used to transfer a call.
        /// </summary>
        Transfer,
        /// <summary>
        /// Selection window that picks one participant.
        /// </summary>
        SingleParticipant
    }
}
