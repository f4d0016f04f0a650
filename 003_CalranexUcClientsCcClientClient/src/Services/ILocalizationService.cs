using System;

namespace Calranex.Uc.Clients.CcClient.Client.Services
{
    using System.Windows;

    /// <summary>
	/// Interface for localizing strings
	/// </summary>
	public interface ILocalizationService
	{
		/// <summary>
		/// Gets the localized text
		/// </summary>
		/// <param name="key">Key to look-up</param>
		/// <returns>Localized text</returns>
		String GetString(String key);

        /// <summary>
        /// Looks up a localized integer resource by key.
        /// </summary>
        int GetInt32(string key);

	    /// <summary>
	    /// Looks up a localized style resource by key.
	    /// </summary>
	    Style GetStyle(string key);
        /// <summary>
        /// Gets a localized string, and replaces variables in that string
        /// </summary>
        /// <param name="key">Key to look-up</param>
        /// <param name="replaceKeys">Array containing keys to replace</param>
        /// <param name="replaceTokens">Array containing values to replace the keys with</param>
        /// <returns>Localized formatted string</returns>
        String GetStringWithReplace(String key, String[] replaceKeys, String[] replaceTokens);

        /// <summary>
        /// Gets a generic resource (ie: any resource other than strings and styles)
        /// </summary>
        /// <param name="key">Key to look-up</param>
        /// <returns>Object representing the resource</returns>
        Object GetResource(String key);
	}
}
