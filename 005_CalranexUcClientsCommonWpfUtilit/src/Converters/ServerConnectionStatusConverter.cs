/*
 * Turns two bound values, an integer error code and a ServerConnectionStatus, into a display
 * string whose text is read from the application's resources by key. A positive error code takes
 * priority: GetErrorCodeString builds a key from a fixed prefix plus the ErrorCode name and falls
 * back to a generic "Unknown" text tagged with the number. Otherwise the status value picks a
 * resource key through a switch. The result stays the Unknown status text whenever neither input
 * gives a usable value, and conversion runs one way only.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    public class ServerConnectionStatusConverter : IMultiValueConverter
    {
       #region IMultiValueConverter Members

        /// <summary>
        /// Indexes values[0] on every call, and values[1] only when the error code is not positive,
        /// so a binding supplying a positive code works even if the second value is absent.
        /// Example: values {0, ConnectedPrimary} skips the error branch and returns the
        /// ConnectedPrimary text.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Default result, kept when the code is zero or negative and the status is unset,
            // null, not a ServerConnectionStatus, or a value the switch has no case for;
            // TryFindResource yields null for a missing key, so the result can be null too.
            string status = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConnectionStatus.Unknown") as string;


            int errorCode = 0;
            // Unset, null or non-int entries leave errorCode at 0, which routes to the status
            // branch.
            if ((values[0] != null) && (values[0] != DependencyProperty.UnsetValue) && (values[0] is int))
            {
                errorCode = (int)values[0];
            }
            // Zero and negative codes both count as "no error", so only values of 1 and above
            // replace the status text.
            if (errorCode > 0)
            {
                // The int is cast to ErrorCode even when no named member has that value;
                // GetErrorCodeString then sees the number's digits as the enum's text.
                status = GetErrorCodeString((ErrorCode)errorCode);
            }
            else
            {

                if ((values[1] != DependencyProperty.UnsetValue) && (values[1] != null) && (values[1] is ServerConnectionStatus))
                {
                    ServerConnectionStatus serverStatus = (ServerConnectionStatus)values[1];

                    switch (serverStatus)
                    {
                        case ServerConnectionStatus.ConnectedBackup:
                            {
                                status = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConnectionStatus.ConnectedBackup") as string;
                                break;
                            }

                        case ServerConnectionStatus.ConnectedPrimary:
                            {
                                status = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConnectionStatus.ConnectedPrimary") as string;
                                break;
                            }

                        case ServerConnectionStatus.Connecting:
                            {
                                status = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConnectionStatus.Connecting") as string;
                                break;
                            }

                        case ServerConnectionStatus.ConnectingBackup:
                            {
                                status = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConnectionStatus.ConnectingBackup") as string;
                                break;
                            }

                        case ServerConnectionStatus.ConnectingPrimary:
                            {
                                status = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConnectionStatus.ConnectingPrimary") as string;
                                break;
                            }
                        case ServerConnectionStatus.Connnected:
                            {
                                status = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConnectionStatus.Connnected") as string;
                                break;
                            }

                        case ServerConnectionStatus.Disconnected:
                            {
                                status = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConnectionStatus.Disconnected") as string;
                                break;
                            }

                        case ServerConnectionStatus.DisconnectedWaitingToRetry:
                            {
                                status = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConnectionStatus.DisconnectedWaitingToRetry") as string;
                                break;
                            }

                        case ServerConnectionStatus.Disconnecting:
                            {
                                status = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConnectionStatus.Disconnecting") as string;
                                break;
                            }

                        case ServerConnectionStatus.DisconnectingBackup:
                            {
                                status = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConnectionStatus.Disconnecting") as string;
                                break;
                            }

                        case ServerConnectionStatus.LastConnectSucceeded:
                            {
                                status = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConnectionStatus.LastConnectSucceeded") as string;
                                break;
                            }

                        case ServerConnectionStatus.NotConfigured:
                            {
                                status = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConnectionStatus.NotConfigured") as string;
                                break;
                            }

                        case ServerConnectionStatus.Started:
                            {
                                status = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConnectionStatus.Started") as string;
                                break;
                            }

                        case ServerConnectionStatus.Stopped:
                            {
                                status = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConnectionStatus.Stopped") as string;
                                break;
                            }

                        case ServerConnectionStatus.Unknown:
                            {
                                status = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConnectionStatus.Unknown") as string;
                                break;
                            }
                        case ServerConnectionStatus.ConnectedVideoDisabled:
                            {
                                status = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.ConnectionStatus.ConnectedVideoDisabled") as string;
                                break;
                            }
                    }
                }
            }

            // Returned as-is, so callers can receive null when the chosen key has no string
            // resource.
            return status;
        }

        /// <summary>
        /// Throws on every call, so any binding using this converter must not write values back to
        /// its sources.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        
        #endregion
        /// <summary>
        /// Concatenating ec into the key uses the enum's text: a named member gives its name and an
        /// unnamed value gives its digits. When nothing non-empty is found, the result is the
        /// Unknown text plus the code in brackets, e.g. code 42 with no entry gives "&lt;Unknown
        /// text&gt; [42]"; if the Unknown resource is missing too, null concatenates as empty and
        /// the result is " [42]".
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private static string GetErrorCodeString(ErrorCode ec)
        {
            Application curApplication = Application.Current;
            const string NotificationIDPrefix = "Calranex.Uc.Clients.Common.WpfUtilities.Notifications.ErrorCodes.";
            string resourceReference = curApplication.TryFindResource(NotificationIDPrefix + ec) as string;
            if (string.IsNullOrEmpty(resourceReference))
            {
                return (curApplication.TryFindResource(NotificationIDPrefix + "Unknown") as string) + " [" + ((int)ec) + "]";
            }
            // Surrounding whitespace in the resource text is removed before display; the fallback
            // text above is not trimmed.
            return resourceReference.Trim();
        }
    }
}
