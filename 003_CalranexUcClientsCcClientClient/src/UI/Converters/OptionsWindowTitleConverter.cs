/*
 * Maps the selected ListBoxItem of the options window to a localized window title. The item's Name
 * is matched against nine fixed names, each selecting its own localization key through
 * ServiceLocator.Instance.Localization. Any other name, including an empty one, falls back to a
 * general options title. The match is exact and case-sensitive, so renaming an item in markup
 * without updating the switch shows the fallback title and raises no error. ConvertBack is not
 * supported.
 */
using System;
using System.Windows.Data;
using System.Windows.Controls;
using System.Globalization;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    public class OptionsWindowTitleConverter : IValueConverter
    {
        /// <summary>
        /// Gets the title of options widow according to the selected options
        /// </summary>
        /// <param name="value">ListBoxItem of the selected ListBoxItem</param>
        /// <param name="targetType">not used</param>
        /// <param name="parameter">not used</param>
        /// <param name="culture">not used</param>
        /// <returns>A localized window title string</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only the item's Name drives the result. Its content, position and selection state
            // play no part.
            string selectedItemIdentifier;
            // The empty default never reaches the caller, because every switch branch, including
            // default, assigns a title.
            string title = string.Empty;

            // The check compares exact types, so a class derived from ListBoxItem would not
            // satisfy it. GetType is called on value before any null test.
            Assertion.Assert(value.GetType() == typeof(ListBoxItem), "Value passed in must be a ListBoxItem");
            var selectedListBoxItem = value as ListBoxItem;
            // Name is the element's Name property, so it is empty for items declared without one,
            // and those items take the default branch.
            selectedItemIdentifier = selectedListBoxItem.Name;

            // these strings should be different than certain window titles      
            switch (selectedItemIdentifier)
            {
                // Each case label must equal an item's Name character for character. For example,
                // "generalListBoxItem" would not match and would fall through to default.
                case "GeneralListBoxItem":
                    title = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.OptionsWindow.GeneralOptions");
                    break;

                case "AccountsListBoxItem":
                    title = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.OptionsWindow.AccountsOptions");
                    break;

                case "PrivacyListBoxItem":
                    title = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.OptionsWindow.PrivacyOptions");
                    break;

                case "StatusListBoxItem":
                    title = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.OptionsWindow.StatusOptions");
                    break;

                case "AlertsListBoxItem":
                    title = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.OptionsWindow.AlertsOptions");
                    break;

                case "ChatsListBoxItem":
                    title = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.OptionsWindow.ChatsOptions");
                    break;

                case "CallsListBoxItem":
                    title = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.OptionsWindow.CallsOptions");
                    break;

                case "AudioListBoxItem":
                    title = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.OptionsWindow.AudioOptions");
                    break;

                case "VideoListBoxItem":
                    title = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.OptionsWindow.VideoOptions");
                    break;

                // The fallback uses the key under the system tray icon strings rather than an
                // OptionsWindow key, giving a generic options title.
                default:
                    title = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.SystemTrayIcon.OptionsWindowMenuOption");
                    break;
            }

            // The returned value is always a string, possibly whatever the localization service
            // yields for a key it cannot find.
            return title;
        }

        /// <summary>
        /// This is not supported so will always throw a NotImplementedException;
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // not supported
            throw new NotImplementedException();
        }
    }
}
