namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    /// <summary>
    /// One number a participant can be called on, as offered when changing the participant's
    /// default number.
    /// </summary>
    public class ParticipantNumberOption
    {
        public string theDialString;
    }
}
