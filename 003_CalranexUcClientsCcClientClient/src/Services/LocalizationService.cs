/*
 * Looks up WPF application resources by key and checks their runtime type, throwing
 * InvalidResourceException when the value has another type or the lookup yields null. Each typed
 * getter goes through GetResource, which searches from Application.Current, and
 * GetStringWithReplace builds on GetString to fill placeholders. The type checks compare exact
 * types, so a value of a derived type is rejected.
 */
using System;
using System.Windows;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.CcClient.Client;

namespace Calranex.Uc.Clients.CcClient.Client.Services
{
    public class InvalidResourceException : Exception
    {
        public InvalidResourceException(string message) : base(message)
        {
        }

        public InvalidResourceException(string message, Exception parent) : base(message, parent)
        {
            
        }
    }
    
    public class LocalizationService : ILocalizationService
    {
        public string GetString(string key)
        {
            Object value = GetResource(key);
            if (value.GetType() != typeof (string))
            {
                throw new InvalidResourceException("value for " + key + " is not of type string");
            }
            
            return (string) value;
        }

        public int GetInt32(string key)
        {
            Object value = GetResource(key);
            // A boxed int passes; a long or double stored under the same key throws.
            if (value.GetType() != typeof(int))
            {
                throw new InvalidResourceException("value for " + key + " is not of type int32");
            }

            return (int)value;
        }

        public Style GetStyle(string key)
        {
            Object value = GetResource(key);
            if (value.GetType() != typeof(Style))
            {
                throw new InvalidResourceException("value for " + key + " is not of type style");
            }

            return (Style) value;
        }

        public string GetStringWithReplace(string key, string[] replaceKeys, string[] replaceTokens)
        {
            string stringTemplate = GetString(key);
            if (replaceKeys != null && replaceTokens != null)
            {
                // Keys and tokens pair by index; if either array is null the template comes back
                // unchanged.
                Assertion.Assert(replaceKeys.Length == replaceTokens.Length, "Keys and tokens must match length");
                for (int i = 0; i < replaceKeys.Length; ++i)
                {
                    // Replacements run in order on the growing result and replace every
                    // occurrence: "Hi {0}" with keys ["{0}"] and tokens ["world"] gives "Hi
                    // world", and a token containing a later key is itself replaced.
                    stringTemplate = stringTemplate.Replace(replaceKeys[i], replaceTokens[i]);
                }
            }
            return stringTemplate;
        }

        public object GetResource(string key)
        {
            // Searches the application's resources, including the dictionaries merged at startup,
            // so it needs Application.Current to exist.
            object resource = Application.Current.FindResource(key);
            if (resource == null)
            {
                throw new InvalidResourceException("key " + key + " not found");
            }
            return resource;
        }
    }
}
