using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Sends the notification when config data has been updated.
    /// </summary>
    public class ConfigDataUpdatedEventArgs : EventArgs
    {
        Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.ConfigDataType ctype;
        string key;
        /// <summary>
        /// Same shape as the created event, but this one reports a change to an existing entry.
        /// </summary>
        string value;

        /// <param name="ctype">Config data type</param>
        /// <param name="key">Key</param>
        /// <param name="value">Value</param>
        public ConfigDataUpdatedEventArgs(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConfigService.ConfigDataType ctype, string key, string value)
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
                // Returns the new value as supplied, with no checks.
                return value;
            }
        }
    }
}
