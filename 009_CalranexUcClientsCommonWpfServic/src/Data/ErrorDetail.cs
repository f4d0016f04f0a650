namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// Names one entry of an error's details: the error code and the key of the detail. The known
    /// details are listed per error code as static fields, named after the key.
    /// </summary>
    public class ErrorDetail
    {
        /// <summary>
        /// Details of <see cref="Data.ErrorCode.WebConferenceNoResources"/>.
        /// </summary>
        public static class WebConferenceNoResources
        {
            public static readonly ErrorDetail WebConfPortsAvail = new ErrorDetail(Data.ErrorCode.WebConferenceNoResources, "WebConfPortsAvail");
        }

        public ErrorDetail(ErrorCode errorCode, string key)
        {
            ErrorCode = errorCode;
            Key = key;
        }

        public ErrorCode ErrorCode { get; private set; }

        public string Key { get; private set; }
    }
}
