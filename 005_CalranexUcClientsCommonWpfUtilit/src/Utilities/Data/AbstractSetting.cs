using System;
using System.Xml.Serialization;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data
{
    /// <summary>
    /// The base class of a setting within the
    /// persistant user storage. The class defines a key
    /// which identifies the particular setting.
    /// </summary>
    public abstract class AbstractSetting
    {
        /// <summary>
        /// The id which identifies the setting within
        /// the storage.
        /// </summary>
        [XmlAttribute("Key")]
        public string Key = String.Empty;

        /// <summary>
        /// Initializes a new instance of the 
        /// <code>AbstractSetting</code> class. Required
        /// by the xml serializer.
        /// </summary>
        protected AbstractSetting()
        {
            // required by the xml serializer
        }

        /// <summary>
        /// Initalizes a new instance of the
        /// <code>AbstractSetting</code> class, using
        /// the given key.
        /// </summary>
        /// <param name="key">
        /// The key to initialize with.
        /// </param>
        protected AbstractSetting(string key)
            : this()
        {
            Key = key;
        }
    }
}
