/*
 * Decides whether the privacy settings area of a group chat invite is shown, from four bound
 * values: a bool flag at index 0, a GroupChatPrivacyConfig at index 1 and two bools at indices 2
 * and 3. When the flag is false, the config's ExternalDomain and NonBELVIFENConfig decide. When it
 * is true, the two bools decide. In both cases the area shows if either input is true, and the
 * result becomes a Visibility through BooleanToVisibilityConverter.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    public class GroupChatInvitePrivacySettingsVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool shouldShow = false;

            Assertion.Assert(values != null, "Values are null");
            Assertion.Assert(values.Length == 4, "Values length should be equal to 4 : " + values.Length);
            
            // If the flag binding has not resolved, the method returns false at once and never
            // looks at the other three values.
            if (values[0] == DependencyProperty.UnsetValue)
            {
                return shouldShow;
            }

            Assertion.Assert(values[0].GetType() == typeof(bool), "value representing live or historical conversation must be of type bool");
            if (!((bool)values[0]))
            {                
                // A missing or differently typed config gives null here, which leaves shouldShow
                // false and the area hidden.
                var gcConfig = (values[1]) as GroupChatPrivacyConfig;
                if (gcConfig != null)
                {
                    shouldShow = gcConfig.ExternalDomain || gcConfig.NonBELVIFENConfig;
                }                
            }
            else
            {                             
                Assertion.Assert((values[2].GetType() == typeof(bool)), "values passed in must be group chat configuration or booleans representing GroupChatConfiguration");
                Assertion.Assert((values[3].GetType() == typeof(bool)), "values passed in must be group chat configuration or booleans representing GroupChatConfiguration");

                try
                {
                    // Example: values[2] false and values[3] true give true, so the area is shown.
                    shouldShow = (bool)values[2] || (bool)values[3];
                }
                catch (Exception)
                {
                }
            }
            // BooleanToVisibilityConverter maps true to Visible and false to Collapsed.
            return new BooleanToVisibilityConverter().Convert(shouldShow, null, null, null);
        }

        public virtual object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
