namespace Calranex.Uc.Clients.CcClient.Client.Util.Comparers
{
    using System.Collections;
    using System.Globalization;
    using Calranex.Uc.Clients.CcClient.Client.UI.Converters;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

    /// <summary>
    /// Comparer implementation which compares privacy list items by the
    /// name shown for them (the domain, or the contact's display name)
    /// </summary>
    public class PrivacyListItemComparer : IComparer
    {
        private static readonly PrivacyListItemToTextConverter textConverter = new PrivacyListItemToTextConverter();

        /// <summary>
        /// Compares the shown names of the privacy list items.
        /// </summary>
        /// <param name="x">first item</param>
        /// <param name="y">second item</param>
        /// <returns>result of comparison based on the shown names</returns>
        public int Compare(object x, object y)
        {
            var item1 = x as PrivacyListItem;
            var item2 = y as PrivacyListItem;

            Assertion.Assert(item1 != null, "PrivacyListItem object is null");
            Assertion.Assert(item2 != null, "PrivacyListItem object is null");

            string name1 = textConverter.Convert(item1, typeof(string), null, CultureInfo.CurrentCulture) as string;
            string name2 = textConverter.Convert(item2, typeof(string), null, CultureInfo.CurrentCulture) as string;

            return string.Compare(name1, name2, true, CultureInfo.CurrentCulture);
        }
    }
}
