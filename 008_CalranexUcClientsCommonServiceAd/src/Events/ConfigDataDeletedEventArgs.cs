using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification when config data has been deleted.
    /// </summary>
    public class ConfigDataDeletedEventArgs : EventArgs
    {
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.ConfigDataType ctype;
        /// <summary>
        /// Delete events carry only the type and key, with no value.
        /// </summary>
        string key;

        /// <param name="ctype">Config data type</param>
        /// <param name="key">Key</param>
        public ConfigDataDeletedEventArgs(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.ConfigDataType ctype, string key)
        {
            this.ctype = ctype;
            // Neither value is validated.
            this.key = key;
        }

        /// <summary>
        /// Config data type
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.ConfigDataType Ctype
        {
            get
            {
                return ctype;
            }
        }

        /// <summary>
        /// Key
        /// </summary>
        public string Key
        {
            get
            {
                // Returns the key exactly as given; it may be null.
                return key;
            }
        }
    }
}
