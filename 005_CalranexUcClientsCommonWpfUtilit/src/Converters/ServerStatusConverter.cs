/*
 * Maps a ServerType value to the header text shown on the server status page, reading each text
 * from the application's resources by key. Text is produced only when the value is non-null and
 * the converter parameter is exactly "ServerTypeHeader"; every other combination returns null, so
 * the same converter instance yields nothing for other parameters. Each enum member with a case
 * has its own key, and NotSet shares the UnknownServer key with any value that has no case.
 * Conversion back is not available.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// Stateless one-way converter; its only input besides the value is the parameter string that
    /// selects the header mapping.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    internal class ServerStatusConverter : IValueConverter
    {

        #region Public Methods

        /// <summary>
        /// Converts the server type that is passed in into it's respective 
        /// text that needs to be shown on the server status page
        /// </summary>
        /// <param name="value">It would be of type <see cref="ServerType"/></param>
        /// <param name="targetType"></param>
        /// <param name="parameter">This would be ServerTypeHeader for the Expander header</param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // if the value is not null, then we can evaluate
            if (value != null)
            {
                // A non-string parameter becomes null here and ends in the null return below.
                string parameterAsString = parameter as string;
                if (!(string.IsNullOrEmpty(parameterAsString)))
                {
                    // string.Equals is an ordinal, case-sensitive comparison, so
                    // "serverTypeHeader" or a padded string falls through to null.
                    if (parameterAsString.Equals("ServerTypeHeader"))
                    {
                        // Every branch of the switch, the default included, overwrites this, so
                        // the returned value is empty only if a resource holds an empty string,
                        // and null when a lookup fails.
                        string resourceString = "";

                        // The value is unboxed directly, so a value of an unrelated type such as a
                        // string throws InvalidCastException rather than returning null.
                        switch ((ServerType)value)
                        {
                            // Resource key names do not follow the enum names (CtiManager reads
                            // the DeskPhoneCTI key, Cucm reads SoftPhone), so renaming either side
                            // needs the other checked.
                            case ServerType.CtiManager:
                                resourceString = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ServerStatusWindow.DeskPhoneCTI") as string;
                                break;

                            case ServerType.Cucm:
                                resourceString = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ServerStatusWindow.SoftPhone") as string;
                                break;

                            case ServerType.Ldap:
                                resourceString = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ServerStatusWindow.LDAP") as string;
                                break;
                            case ServerType.Cup:
                                resourceString = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ServerStatusWindow.Cup") as string;
                                break;

                            case ServerType.Vvm_MailStore:
                                resourceString = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ServerStatusWindow.VvmMailStore") as string;
                                break;

                            case ServerType.Vvm_System:
                                resourceString = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ServerStatusWindow.VvmSystem") as string;
                                break;

                            case ServerType.Cast:
                                resourceString = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ServerStatusWindow.Cast") as string;
                                break;

                            case ServerType.Srst:
                                resourceString = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ServerStatusWindow.Srst") as string;
                                break;
                            case ServerType.MeetingPlace:
                                resourceString = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ServerStatusWindow.MeetingPlace") as string;
                                break;
                            case ServerType.NotSet:
                                resourceString = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ServerStatusWindow.UnknownServer") as string;
                                break;

                            // Values with no named case share the UnknownServer text with
                            // ServerType.NotSet.
                            default:
                                resourceString = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ServerStatusWindow.UnknownServer") as string;
                                break;
                        }
                        return resourceString;
                    }
                }
            }
            // Reached for a null value and for any missing or different parameter.
            return null;
        }

        /// <summary>
        /// This method has not been implemented and should not be used
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Throws on every call, so bindings using this converter must be one-way.
            throw new NotImplementedException();
        }

        #endregion
    }
}
