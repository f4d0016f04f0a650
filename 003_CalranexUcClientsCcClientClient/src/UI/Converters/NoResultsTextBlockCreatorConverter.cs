using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using Calranex.Uc.Clients.CcClient.Client.Services;
using System.Windows.Documents;
using System.Collections.Generic;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    public class NoResultsTextBlockCreatorConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        /// <summary>
        /// Expects five values in order: search in progress, loading state, display-name match,
        /// multiple-type match and search text.
        /// </summary>
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Sometimes the binding returns a 'DependencyProperty.UnsetValue' instead a bool, which causes failure in cast. 
            if (values[0] == DependencyProperty.UnsetValue)
            {
                return null;
            }

            bool searchInProgress = (bool)values[0];                                            // Search State
            bool loadingState = (bool)values[1];                                                // Code in loaded sistuation
            bool matchesByDisplayName = (bool)values[2];                                        // Found results greded by text in firstName, lastName and displayName
            bool matchesByMultipleTypes = (bool)values[3];                                      // True if found result grouped by same type
            string searchString = values[4] as string;                                          // Search text

            // Only a finished load with no search running produces a message; every other case
            // returns null.
            if (loadingState)                                                                   //Do not look for results if still loading
            {
                // The phone-number message wins when both match flags are set; otherwise the
                // generic empty message is used.
                if (matchesByDisplayName)
                {
                    if (matchesByMultipleTypes)
                    {
                        if (!searchInProgress)
                        {
                            string message = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.SearchResultsEmptyBasedOnPhoneNumberSearch");
                            // The search text replaces the @PHONENUMBER@ token and is then bolded
                            // in the result.
                            return CreatedFormatedTextBlock(message.Replace("@PHONENUMBER@", searchString), searchString);
                        }
                    }
                }
                if (matchesByMultipleTypes)
                {
                    if (!searchInProgress)
                    {
                        var message = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Windows.SearchResultsEmpty");
                        return CreatedFormatedTextBlock(message, null);
                    }
                }
            }
            return null;
        }

        public virtual object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// TextBlock with the search term in bold
        /// </summary>
        private TextBlock CreatedFormatedTextBlock(String text, String boldSearchTerm)
        {
            TextBlock emptyMessage = new TextBlock();
            emptyMessage.TextWrapping = TextWrapping.Wrap;
            emptyMessage.TextAlignment = TextAlignment.Center;
            emptyMessage.Name = "EmptySearchResults";
            emptyMessage.Style = ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.CcClient.Styles.Text.Default");

            if (boldSearchTerm == null)
            {
                emptyMessage.Text = text;
            }
            else
            {
                // break up the string into three portions, leading text, search term, then following text
                // we need to be case insensitive for the search term.
                List<string> splitStringList = GetSplitStringList(text, boldSearchTerm);

                foreach (string splitText in splitStringList)
                {
                    // Compared without case because the split keeps the text's own casing, which
                    // can differ from the search term.
                    if (splitText.ToLower().Equals(boldSearchTerm.ToLower()))
                    {
                        //bold searchTerm
                        emptyMessage.Inlines.Add(new Bold(new Run(splitText)));
                    }
                    else
                    {
                        emptyMessage.Inlines.Add(new Run(splitText));
                    }
                }
            }
            return emptyMessage;
        }

        /// <summary>
        /// Takes a text and creates a list of strings by splitting the string at the point where the
        /// search term appears.
        /// </summary>
        /// <param name="text">the text to search</param>
        /// <param name="searchString">the search string to match</param>
        /// <returns>
        /// a list of at most 
        /// 3 strings - none of these strings are null or empty
        /// 2 strings - either the leading text OR the trailing text is empty
        /// 1 string  - the text is only the search string or has no match
        /// </returns>
        private List<string> GetSplitStringList(string text, string searchString)
        {
            List<string> list = new List<string>();

            // Only the first match is split out, so later repeats of the term stay plain.
            int matchIdx = text.ToLower().IndexOf(searchString.ToLower());

            if (matchIdx == -1)
            {
                // no match, just add the string
                list.Add(text);
            }
            else
            {
                // add the leading text
                if (matchIdx > 0)
                {
                    list.Add(text.Substring(0, matchIdx));
                }

                // add the search term
                list.Add(text.Substring(matchIdx, searchString.Length));


                //add the trailing text
                if (matchIdx + searchString.Length < text.Length)
                {
                    list.Add(text.Substring(matchIdx + searchString.Length));
                }
            }

            return list;
        }
        #endregion
    }
}
