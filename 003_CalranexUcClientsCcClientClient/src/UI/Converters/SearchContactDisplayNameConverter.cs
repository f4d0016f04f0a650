using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.Util.Comparers;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Takes the contact, then a phone search term, then a name search term; the converter
    /// parameter is a bool-convertible flag choosing phone number text over the name.
    /// </summary>
    public class SearchContactDisplayNameConverter : IMultiValueConverter
    {
        /// <summary>
        /// Formats the display name of the search result contact based on whether it is blocked and a phone number
        /// </summary>
        /// <param name="values">The contact whose name is being displayed, followed by the search terms</param>
        /// <param name="targetType">The target type that the data should be converted to</param>
        /// <param name="parameter">Any parameter</param>
        /// <param name="culture">The culture information</param>
        /// <returns>either a string that represents the contact or a grid containing the contact name and appropriate label/icon</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            Assertion.Assert(values != null, "Values are null");
            Assertion.Assert(parameter != null, "parameter UsePhoneNumberAsText is empty");

            var contact = values[0] as Contact;

            if (contact == null)
            {
                return null;
            }

            var isFromPhone = false;
            var searchTerm = string.Empty;

            // if we are in the voicemail window then search for the phone; otherwise search for the name
            if (values[1] != null && !string.IsNullOrEmpty(values[1].ToString()))
            {
                searchTerm = values[1].ToString();
                isFromPhone = true;
            }
            else if (values[2] != null && !string.IsNullOrEmpty(values[2].ToString()))
            {
                searchTerm = values[2].ToString();
                isFromPhone = false;
            }
            
            // Convert.ToBoolean accepts "True"/"False" strings, so the XAML parameter can be a
            // plain string.
            var usePhoneNumberAsText = System.Convert.ToBoolean(parameter);

            var finalName = usePhoneNumberAsText
                                ? GetPhoneNumberToDisplay(contact, searchTerm) 
                                : ContactDisplayNameSelector.GetSearchResultsDisplayName(contact, searchTerm, isFromPhone);

            return FormatDisplayName(finalName, searchTerm, contact.Blocked, usePhoneNumberAsText, isFromPhone);
        }

        public virtual object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the phone number field to display in the event there is no name associated with the contact in the search result
        /// This should only ever get called if the UsePhoneNumberAsText flag is true
        /// It will return the first phone number that matches the search criteria.  If none match the search criteria, it returns an empty string
        /// </summary>
        /// <param name="contact">the contact for which we want to retrieve their phone number format</param>
        /// <param name="searchTerm">the term that is being searched for</param>
        private static string GetPhoneNumberToDisplay(Contact contact, string searchTerm)
        {
            var finalName = string.Empty;

            // Numbers are walked in the order PhoneNumberListComparer gives, so the first match
            // follows that order, not storage order.
            var listView = new ListCollectionView(contact.PhoneNumbers) {CustomSort = new PhoneNumberListComparer()};

            foreach (var item in listView)
            {
                var number = item as PhoneNumber;

                // Plain substring match with no digit normalization; an empty search term matches
                // the first number in sorted order.
                if (number.Number.IndexOf(searchTerm, StringComparison.CurrentCulture) != -1)
                {
                    finalName = number.Number;
                    break;
                }
            }

            return finalName;
        }
        
        /// <summary>
        /// Highlights the text in the displayname based on the searchterm
        /// </summary>
        /// <param name="formattedDisplayName">text block to add search highlight text effect to</param>
        /// <param name="searchTerm">search term to highlight</param>
        /// <param name="text">display name to format for</param>
        private static void HighLightSearchTerm(TextBlock formattedDisplayName, string searchTerm, string text)
        {
            if (searchTerm == null)
            {
                return;
            }

            // Splitting on commas, hyphens and spaces highlights each word separately. Example:
            // "smith, jo" highlights "smith" and "jo" wherever they occur.
            var searchWords = searchTerm.Split(new[] { ',', '-', ' ' }, StringSplitOptions.RemoveEmptyEntries);

            formattedDisplayName.Text = text;
            formattedDisplayName.TextEffects = new TextEffectCollection();

            foreach (var word in searchWords)
            {
                if (word.Length <= 0)
                {
                    continue;
                }

                // Both sides are lowercased with the current culture so matching ignores case;
                // positions assume lowercasing keeps the text length.
                var indexOfFoundWord = formattedDisplayName.Text.ToLower(CultureInfo.CurrentCulture).IndexOf(
                    word.ToLower(CultureInfo.CurrentCulture), StringComparison.CurrentCulture);

                while (indexOfFoundWord != -1)
                {
                    var textEffect = new TextEffect
                                         {
                                             Foreground = (SolidColorBrush)ServiceLocator.Instance.Localization.GetResource("Calranex.Uc.Clients.CcClient.Sytles.ConversationWindow.SearchHighlightTextColour"),
                                             PositionStart = indexOfFoundWord,
                                             PositionCount = word.Length
                                         };

                    formattedDisplayName.TextEffects.Add(textEffect);
                    // Searching again from one past the last hit also finds overlapping matches,
                    // so "aa" in "aaa" gives two effects.
                    indexOfFoundWord = formattedDisplayName.Text.ToLower(CultureInfo.CurrentCulture).IndexOf(word.ToLower(CultureInfo.CurrentCulture), indexOfFoundWord + 1, StringComparison.CurrentCulture);
                }
            }
        }

        /// <summary>
        /// Takes a display name and sets it up with the appropriate styling, with the blocked icon
        /// if necessary.  Returns a grid and puts the display name in a text block with the appropriate
        /// styling
        /// </summary>
        /// <param name="text">displayname to format</param>
        /// <param name="searchTerm">searchterm to format for</param>
        /// <param name="isBlocked">true, if the contact is blocked</param>
        /// <param name="usePhoneNumberAsText">true, if displayname is for phone number</param>
        /// <param name="isPredictive">true, if predictive item</param>
        /// <returns>returns a grid with display name in it</returns>
        private static Grid FormatDisplayName(string text, string searchTerm, bool isBlocked, bool usePhoneNumberAsText, bool isPredictive)
        {
            //Create a column for the DisplayName
            var displayNameColumn = new ColumnDefinition();
            // Star width lets the name take the remaining space so the ellipsis trimming applies
            // when the name is too long.
            displayNameColumn.Width = new GridLength(1, GridUnitType.Star);

            // Create a grid, don't set its height, it needs to have the height of its parent
            // listviewitem, otherwise its height is 0 since there are no other controls like
            // other text-boxes whose height this grid can match
            var grid = new Grid();

            grid.HorizontalAlignment = HorizontalAlignment.Left;

            // Inside the grid only insert a column for the displayname
            grid.ColumnDefinitions.Add(displayNameColumn);

            // Create a block containing displayname, add it to the grid
            var textBlock = new TextBlock();

            textBlock.TextTrimming = TextTrimming.CharacterEllipsis;

            textBlock.Style = ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.CcClient.Styles.ContactList.ContactName");

            if (!isPredictive)
            {
                textBlock.Text = text;
            }
            else
            {
                HighLightSearchTerm(textBlock, searchTerm, text);
            }

            textBlock.SetValue(Grid.ColumnProperty, 0);

            grid.Children.Add(textBlock);

            // The blocked icon is only shown in name mode; phone number rows never show it.
            if (!usePhoneNumberAsText)
            {
                if (isBlocked)
                {
                    // Create a new column, with width set to 19 (the size of icon + margin), to host the blocked icon
                    var blockedIconColumn = new ColumnDefinition();
                    // Icon width 13 plus left and right margins of 3 gives the 19-pixel column.
                    blockedIconColumn.Width = new GridLength(19);

                    // Add the column to the grid, which now has 2 columns
                    grid.ColumnDefinitions.Add(blockedIconColumn);

                    // Create blocked icon and put it on the column, set grid's attached properties for the icon
                    var blockedIcon = new Image();

                    // Show the icon only if the user is blocked
                    blockedIcon.Width = 13;
                    blockedIcon.Height = 13;
                    blockedIcon.SetValue(Grid.ColumnProperty, 1);
                    blockedIcon.HorizontalAlignment = HorizontalAlignment.Left;
                    blockedIcon.Margin = new Thickness(3, 0, 3, 0);
                    blockedIcon.Source = ServiceLocator.Instance.Localization.GetResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Resources.Images.SelnetiaImages.BlockedContact") as ImageSource;

                    // Add blocked icon to the grid
                    grid.Children.Add(blockedIcon);
                }
            }

            // return the grid (containing the blocked icon and displayname) as the
            // content of the SearchResults list item
            return grid;
        }
    }
}
