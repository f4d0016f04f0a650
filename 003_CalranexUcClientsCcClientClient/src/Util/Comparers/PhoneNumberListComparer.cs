namespace Calranex.Uc.Clients.CcClient.Client.Util.Comparers
{
    using System.Collections;

    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

    /// <summary>
    /// Comparer implementation which compares the phone type items
    /// </summary>
    internal class PhoneNumberListComparer : IComparer
    {
        /// <summary>
        ///  Returns a value indicating whether two objects are equal
        /// </summary>
        /// <param name="x">first phonenumber</param>
        /// <param name="y">second phonenumber</param>
        /// <returns>result of comparison of contact list items</returns>
        public int Compare(object x, object y)
        {
            PhoneNumber phoneNumber1 = x as PhoneNumber;
            PhoneNumber phoneNumber2 = y as PhoneNumber;

            if (phoneNumber1 != null && phoneNumber2 != null)
            {
                // The order is defined by PhoneNumber.ComparePhoneNumbers; non-PhoneNumber
                // arguments yield 0.
                return PhoneNumber.ComparePhoneNumbers(phoneNumber1, phoneNumber2);
            }

            Assertion.Assert(true, "PhoneNumberListComparer requires two valid phonenumbers");
            return 0;
        }
    }
}
