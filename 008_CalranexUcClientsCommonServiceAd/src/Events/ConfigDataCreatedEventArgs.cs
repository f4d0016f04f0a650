using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification when config data has been created.
    /// </summary>
    public class ConfigDataCreatedEventArgs : EventArgs
    {
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.ConfigDataType ctype;
        string key;
        /// <summary>
        /// The key and value are plain strings, stored with no validation, so null or empty values
        /// pass through.
        /// </summary>
        string value;

        /// <param name="ctype">Config data type</param>
        /// <param name="key">Key</param>
        /// <param name="value">Value</param>
        public ConfigDataCreatedEventArgs(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.ConfigDataType ctype, string key, string value)
        {
            this.ctype = ctype;
            this.key = key;
            // The assignment needs this, because the value parameter shadows the value field.
            this.value = value;
        }

        /// <summary>
        /// Config data type
        /// </summary>
        public Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.ConfigDataType Ctype
        {
            get
            {
                // The property is named Ctype; callers must use this exact name.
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
                return key;
            }
        }

        /// <summary>
        /// Value
        /// </summary>
        public string Value
        {
            get
            {
                return value;
            }
        }
    }
}
