using System;
using System.Globalization;
using System.IO;

namespace Calranex.Uc.Clients.CcClient.Client.Util
{
    /// <summary>
    /// Finds the user help in the language of the user interface. The help is installed as
    /// Help\&lt;culture name&gt;\index.html beside the program, English being always there.
    /// </summary>
    public static class HelpFileLocalizationHelper
    {
        private const string HELP_FOLDER = "Help";
        private const string HELP_INDEX_FILE = "index.html";
        private const string DEFAULT_CULTURE = "en-US";

        /// <summary>
        /// Gets the path of the help index for the current UI culture, or of the English one if the
        /// culture (and its neutral parent, e.g. "fr" for "fr-CA") has none.
        /// </summary>
        public static string UserHelpIndex
        {
            get
            {
                CultureInfo culture = CultureInfo.CurrentUICulture;
                string[] cultureNames = { culture.Name, culture.Parent.Name };
                foreach (string cultureName in cultureNames)
                {
                    string index = GetHelpIndexPath(cultureName);
                    if (cultureName.Length > 0 && File.Exists(index))
                    {
                        return index;
                    }
                }

                return GetHelpIndexPath(DEFAULT_CULTURE);
            }
        }

        private static string GetHelpIndexPath(string cultureName)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, HELP_FOLDER, cultureName, HELP_INDEX_FILE);
        }
    }
}
