namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Markup;
    using System.Windows.Media;
    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using log4net;

    /// <summary>
    /// This converter is used to convert a pair of fonts to a string representation - font name and size.
    /// </summary>
    public class FontToStringConverter : IMultiValueConverter
    {
        #region logger
        private ILog logger = LogManager.GetLogger(typeof(FontToStringConverter));
        #endregion

        #region IMultiValueConverter Members

        /// <summary>
        /// Converts a pair of font values to a single string representation - font name and font size.
        /// Values are: FontFamily, System.Nullable int for normal and system font sizes
        /// </summary>
        /// <param name="values">FontFamily and FontSize as (FontFamily, int) pair</param>
        /// <param name="targetType">always string</param>
        /// <param name="parameter">null</param>
        /// <param name="culture">culture</param>
        /// <returns>single string represent of the pair of FontFamily and FontSize,
        /// e.g. “Palatino Linotype 8 pt” for normal font and “Tahoma Bold 18 pt” for system font.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Two bound values are expected in order: the FontFamily, then the size as a boxed
            // int.
            Assertion.Assert(values != null && values.Length == 2, "FontToStringConverter requires two parameters");

            FontFamily fontFamily = values[0] as FontFamily;
            Assertion.Assert(fontFamily != null, "Invalid FontFamily in FontToStringConverter");

            // A size bound as double or any non-int type gives null here and fails the assertion.
            int? fontSize = values[1] as int?;
            Assertion.Assert(fontSize.HasValue && fontSize != null, "Invalid Font size in FontToStringConverter");
            int size = (int)fontSize;

            // The local language font name - initialization to empty
            string fontName = string.Empty;

            // search locale font name
            bool isLocalisedNameFound = fontFamily.FamilyNames.TryGetValue(XmlLanguage.GetLanguage(culture.IetfLanguageTag), out fontName);

            // When no name exists for that language the family's Source is used, e.g. a composite
            // source string rather than a single name.
            if (!isLocalisedNameFound)
            {
                logger.Error("Unable to find localised name for font " + fontFamily.Source +  " using source");

                // Use the default font name - source
                // Based on experience the localised name should be always available for those desktop fonts
                fontName = fontFamily.Source;
            }

            string value = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.ChatsOptionsControl.FontNameAndSize");
            // The localized template holds @FONTNAME@ and @FONTSIZE@ placeholders, so word order
            // can differ by language.
            value = value.Replace("@FONTNAME@", fontName);
            // The size is formatted with the current culture, not the binding culture used for the
            // name.
            value = value.Replace("@FONTSIZE@", size.ToString(CultureInfo.CurrentCulture));

            return value;
        }

        /// <summary>
        /// Not supported, will throw NotSupportedException
        /// </summary>
        /// <param name="value">result</param>
        /// <param name="targetTypes">always (FontFamily, int) pair</param>
        /// <param name="parameter">null</param>
        /// <param name="culture">culture</param>
        /// <returns>throws not supported exception</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }

        #endregion
    }
}
