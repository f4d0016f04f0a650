using System;
using System.Windows;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    class CallForwardLabelConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string callForwardSummaryStringPrefix = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Generic.CallForwardLabel.Prefix") as string;

            if (values[0] != null && DependencyProperty.UnsetValue != values[0])
            {
                CallForwardState state = (CallForwardState)values[0];
                if (state == CallForwardState.ForwardToVoiceMail)
                {
                    string myVoiceMail = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Generic.CallForwardLabel.MyVoicemaill") as string;
                    return GetStringWithReplace(callForwardSummaryStringPrefix, new string[] { "@DESTINATION@" }, new string[] { myVoiceMail });
                }
                string vm = values[1] as string;
                Contact c = values[2] as Contact;
                // Proceed only when state is ForwardToNumber or ForwardToContact
                if((state == CallForwardState.ForwardToNumber) || (state == CallForwardState.ForwardToContact))
                {
                    string s = null;
                    // The signed-in user's own contact is skipped, so the number in values[1] is
                    // shown instead of the user's own name.
                    if(c != null && c != ServicesClient.Instance.ClientUser)
                    {
                        s = new ContactDisplayNameConverter().Convert(c, null, null, culture) as string;
                    }
                    if(!String.IsNullOrEmpty(s))
                    {
                        return GetStringWithReplace(callForwardSummaryStringPrefix, new string[] { "@DESTINATION@" }, new string[] { s });
                    }
                    else
                    {
                        if (!String.IsNullOrEmpty(vm))
                        {
                            return GetStringWithReplace(callForwardSummaryStringPrefix, new string[] { "@DESTINATION@" }, new string[] { vm });
                        }
                    }
                }
            }
            return "";
        }
        public object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// The keys are replaced one after another on the running string, so a token that holds a
        /// later key would be replaced again. replaceTokens must be at least as long as
        /// replaceKeys, otherwise IndexOutOfRangeException is thrown.
        /// </summary>
        public string GetStringWithReplace(string key, string[] replaceKeys, string[] replaceTokens)
        {
            /*
             * If Entry 1 and 2 both contains the same specific key, Then whenever the resource is set to TWO or more
             * replaceKeys within a single call, it will be replaced by the values accordingly. Previously what is happening
             * is that the first key will be read and replaced by the value. When moving towards the second key(for TWO values),
             * it fails to do so because the key has been already replaced which previously made it impossible to find the 
             * second key :)
             * */
            string value = key;
            if (replaceKeys != null && replaceTokens != null)
            {
                for (int index = 0; index < replaceKeys.Length; index++)
                {                    
                    // If the prefix resource is missing, value is null and Replace throws
                    // NullReferenceException.
                    value = value.Replace(replaceKeys[index], replaceTokens[index]);
                }
            }
            return value;
        }
    }
}
