/*
 * Builds the information text for a group chat's privacy state from four bound values: a bool
 * flag, a GroupChatPrivacyConfig and two bools. When the flag is false, the config's
 * NonBELVIFENConfig and ExternalDomain give the two inputs. When it is true, values[2] and
 * values[3] give them. The pair then picks one of three localized strings, or an empty string when
 * both are false. ConvertBack is not supported.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    public class PrivacySettingsInformationConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Both flags start false, so any path that does not set them ends with empty text.
            bool isNonConformingRoom = false;
            bool isExternalDomain = false;
            
            Assertion.Assert(values != null, "Values are null");
            Assertion.Assert(values.Length == 4, "Values length should be equal to 4 : " + values.Length);
            
            // An unresolved first binding ends the conversion early with the bool false rather
            // than a string.
            if (values[0] == DependencyProperty.UnsetValue)
            {
                return false;
            }

            Assertion.Assert(values[0].GetType() == typeof(bool), "value representing live or historical conversation must be of type bool");
            if (!((bool)values[0]))
            {
                // if it's historical conversation, only external domain and nonBELVIFEN are returned
                var gcConfig = (values[1]) as GroupChatPrivacyConfig;
                // A null or differently typed config leaves both flags false, which yields empty
                // text.
                if (gcConfig != null)
                {
                    isExternalDomain = gcConfig.ExternalDomain;
                    isNonConformingRoom = gcConfig.NonBELVIFENConfig;
                }
            }
            else
            {                
                Assertion.Assert((values[2].GetType() == typeof(bool)), "values passed in must be group chat configuration or booleans representing GroupChatConfiguration");
                Assertion.Assert((values[3].GetType() == typeof(bool)), "values passed in must be group chat configuration or booleans representing GroupChatConfiguration");

                try
                {
                    // values[2] feeds the non-conforming flag and values[3] the external domain
                    // flag. Swapping the bindings would swap the messages.
                    isNonConformingRoom = (bool)values[2];
                    isExternalDomain = (bool)values[3];
                }
                catch
                {
                }
            }

            string infoText = string.Empty;

            // Example: external and non-conforming gives the federated non-conforming text. Only
            // non-conforming gives the plain non-conforming text. Only external gives the
            // conforming federated text.
            if (isExternalDomain && isNonConformingRoom != false)
            {
                // non-conforming room with an external domain
                infoText = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.GC.GroupChatNonConformingRoomInfoFederated");
            }
            else if (!isExternalDomain && isNonConformingRoom != false)
            {
                infoText = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.GC.Invite.NonConformingRoomInfo");
            }
            else if (isExternalDomain && isNonConformingRoom == false)
            {
                infoText = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.GC.GroupChatConformingFederated");
            }

            // When neither flag is set, no branch matches and the empty string is returned.
            return infoText;
        }

        /// <summary>
        /// This is not supported so will always throw a NotImplementedException.
        /// </summary>
        public virtual object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
