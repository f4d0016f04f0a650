namespace Calranex.Uc.Clients.Common.ServiceAdaptors
{
    /// <summary>
    /// The start-up state an adaptor holds; the adaptors declare a field of this type and read no member of it.
    /// </summary>
    public class Startup
    {
    }
}
