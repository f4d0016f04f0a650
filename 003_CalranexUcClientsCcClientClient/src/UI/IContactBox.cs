namespace Calranex.Uc.Clients.CcClient.Client.UI
{
    /// <summary>
    /// Marks the controls that show a contact or contact group (the ContactBoxBase derivatives).
    /// </summary>
    public interface IContactBox
    {
    }
}
