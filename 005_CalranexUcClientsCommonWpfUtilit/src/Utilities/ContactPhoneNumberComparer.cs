/*
 * Orders phone numbers by kind so that preferred numbers sort first: business, then mobile, other,
 * home, and unknown last. Compare takes each number's kind from its localized label when one is
 * set, and from Type otherwise, then passes both kinds to CompareTypes. A kind read from a label
 * counts as weak, so when kinds are equal the number with an explicit Type sorts first. Label
 * matching needs a running WPF Application, because the four label strings are looked up in its
 * resources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using log4net;
using System.Windows;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities
{
    public class ContactPhoneNumberComparer : IComparer<PhoneNumber>
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public int Compare(PhoneNumber num1, PhoneNumber num2)
        {
            // A null on either side compares equal to everything, including non-null numbers, so
            // nulls keep no fixed place in a sort.
            if (num1 == null || num2 == null)
            {
                return 0;
            }
            bool num1Weak = false;
            bool num2Weak = false;
            PhoneType type1 = num1.Type;
            PhoneType type2 = num2.Type;
            // A non-empty label replaces Type entirely. A label matching no resource string turns
            // even a known Type into UNKNOWN, which sorts last.
            if (!string.IsNullOrEmpty(num1.Label))
            {
                num1Weak = true;
                type1 = this.GetTypeByLabel(num1.Label);
            }
            if (!string.IsNullOrEmpty(num2.Label))
            {
                num2Weak = true;
                type2 = this.GetTypeByLabel(num2.Label);
            }
            return this.CompareTypes(type1, num1Weak, type2, num2Weak);
        }

        /// <summary>
        /// Matches the label exactly (ordinal, case-sensitive) against the four localized strings
        /// in turn. A resource that is missing or not a string becomes null, and Equals with null
        /// is false, so that kind cannot match.
        /// </summary>
        private PhoneType GetTypeByLabel(string label)
        {
            if (string.IsNullOrEmpty(label))
            {
                log.Error("Cannot process an empty label. Returning unknown!");
                return PhoneType.UNKNOWN;
            }
            //resolve the label from strings
            if (label.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.PhoneType.Business") as string)) return PhoneType.BUSINESS;
            else if (label.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.PhoneType.Mobile") as string)) return PhoneType.MOBILE;
            else if (label.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.PhoneType.Other") as string)) return PhoneType.OTHER;
            else if (label.Equals(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.PhoneType.Home") as string)) return PhoneType.HOME;

            log.Error("Unrecognized label. Returning unknown!");
            return PhoneType.UNKNOWN;
        }

        /// <summary>
        /// Compares two types.
        /// </summary>
        /// <param name="type1">First type.</param>
        /// <param name="weak1">First type comes from a weak source.</param>
        /// <param name="type2">Second type.</param>
        /// <param name="weak2">Second type comes from a weak source.</param>
        /// <returns>Returns 0 if equal, 1 if type1 is worse, -1 if type1 is better</returns>
        private int CompareTypes(PhoneType type1, bool weak1, PhoneType type2, bool weak2)
        {
            // Kind decides first and weakness only breaks ties. Example: Type MOBILE with no label
            // against a label resolving to BUSINESS gives 1 from the inner compare, so the labeled
            // business number still sorts first.
            int result = this.CompareTypes(type1, type2);
            
            // With equal kinds, strong sorts before weak: BUSINESS from Type against BUSINESS from
            // a label returns -1, while two strong or two weak kinds stay 0.
            if (result == 0)
            {
                if (weak1 && weak2)
                {
                    return 0;
                }
                else if (!weak1 && weak2)
                {
                    return -1;
                }
                else if (weak1 && !weak2)
                {
                    return 1;
                }
            }

            return result;
        }
        
        /// <summary>
        /// Ranks BUSINESS &lt; MOBILE &lt; OTHER &lt; HOME &lt; UNKNOWN, returning -1 when type1
        /// ranks earlier, 1 when later and 0 when equal.
        /// </summary>
        private int CompareTypes(PhoneType type1, PhoneType type2)
        {
            if (type1 == PhoneType.UNKNOWN && type2 != PhoneType.UNKNOWN)
            {
                return 1;
            }
            else if (type1 != PhoneType.UNKNOWN && type2 == PhoneType.UNKNOWN)
            {
                return -1;
            }
            else if (type1 == PhoneType.UNKNOWN && type2 == PhoneType.UNKNOWN)
            {
                return 0;
            }

            switch (type1)
            {
                case PhoneType.BUSINESS:
                    if (type2 != PhoneType.BUSINESS)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                case PhoneType.MOBILE:
                    if (type2 == PhoneType.BUSINESS)
                    {
                        return 1;
                    }
                    else if (type2 == PhoneType.MOBILE)
                    {
                        return 0;
                    }
                    else
                    {
                        return -1;
                    }
                case PhoneType.OTHER:
                    if (type2 == PhoneType.BUSINESS || type2 == PhoneType.MOBILE)
                    {
                        return 1;
                    }
                    else if (type2 == PhoneType.OTHER)
                    {
                        return 0;
                    }
                    else
                    {
                        return -1;
                    }
                case PhoneType.HOME:
                    if (type2 != PhoneType.HOME)
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
            }

            // A type1 that is neither UNKNOWN nor one of the four named cases compares equal to
            // any type2.
            return 0;
        }
    }
}
