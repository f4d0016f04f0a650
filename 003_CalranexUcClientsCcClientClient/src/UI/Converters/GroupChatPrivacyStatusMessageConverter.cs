/*
 * Turns a group chat privacy update message into transcript text, with one localized line for each
 * recognized setting change. The value must be a PrivacyUpdateMessage. Its updates are walked in
 * order, and each anonymous-users or invitation-required change appends the string for its new on
 * or off state, with newlines between them. A party join-or-leave change adds an informational
 * line only when the converter parameter is the text LiveGroupChat and the setting is switched on.
 * Reverse conversion is not supported.
 */
namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    /// <summary>
    /// GroupChat Privacy Status Message Converter
    /// </summary>
    public class GroupChatPrivacyStatusMessageConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Converts the specified object.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>Converted string</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            PrivacyUpdateMessage privacyUpdate = value as PrivacyUpdateMessage;
            string returnString = string.Empty;

            foreach (PrivacyUpdate update in privacyUpdate.PrivacyUpdates)
            {
                if (update != null)
                {
                    if (update.Setting.Equals(PrivacySetting.ANONYMOUS_USERS_ALLOWED))
                    {
                        // A newline goes in only when text already exists. For example,
                        // anonymous-allowed followed by invitation-required gives exactly one line
                        // break between the two strings.
                        if (!returnString.Equals(string.Empty))
                        {
                            returnString += "\n";
                        }

                        // NewSetting is the switched-on state: true picks the allowed wording and
                        // false picks the not-allowed wording.
                        if (update.NewSetting)
                        {
                            returnString += ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.GroupChatTranscript.Message.PrivacyUpdateAnonymousUsers");
                        }
                        else
                        {
                            returnString += ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.GroupChatTranscript.Message.PrivacyUpdateNoAnonymousUsers");
                        }
                    }
                    else if (update.Setting.Equals(PrivacySetting.INVITATION_REQUIRED))
                    {
                        if (!returnString.Equals(string.Empty))
                        {
                            returnString += "\n";
                        }

                        if (update.NewSetting)
                        {
                            returnString += ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.GroupChatTranscript.Message.PrivacyUpdateInvitationRequired");
                        }
                        else
                        {
                            returnString += ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.GroupChatTranscript.Message.PrivacyUpdateInvitationNotRequired");
                        }
                    }
                    else
                    {
                        // Three conditions must all hold: the setting is join-or-leave, the
                        // parameter's text is exactly LiveGroupChat (case-sensitive), and the
                        // setting was turned on. In any other case, including unrecognized
                        // settings, the update adds nothing.
                        if (update.Setting.Equals(PrivacySetting.PartyJoinOrLeave) && parameter.ToString().Equals("LiveGroupChat") && update.NewSetting)
                        {
                            returnString += "\n";
                            returnString += ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.GroupChatTranscript.Message.PrivacyUpdateInfoMessage");
                        }
                    }
                }
            }

            // An empty string comes back when no update matched, for instance when the list is
            // empty or holds only null entries.
            return returnString;
        }

        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">Type of the target field.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>Never returns: method throws an <see cref="System.NotSupportedException" /> exception instead!</returns>
        /// <exception cref="System.NotSupportedException">A hard-coded exception to indicate this method shouldn't be called.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings are supported, and any attempt to write back throws.
            throw new NotSupportedException();
        }
    }
}
