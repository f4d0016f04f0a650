using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// Notification error text value converter.
    /// </summary>
    public class NotificationErrorDescriptionTextConverter : IMultiValueConverter
    {
        /// <summary>
        /// Converts ErrorType and ErrorCode to a locale-specific string eg. for UI text or popup.
        /// 
        /// ErrorType and the ErrorCode strings are found as application resources.
        /// If no locale specific string is found an 'Unknown error' string is returned with the ErrorType or the ErrorCode.
        /// </summary>
        /// <param name="values">ErrorType and ErrorCode</param>
        /// <param name="targetType">Data type of the convert result. Actually not used.</param>
        /// <param name="parameter">Additional parameter for the convert algorithm. Actually not used.</param>
        /// <param name="culture">Actually not used, uses current culture.</param>
        /// <returns>Retured value to target.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            Application app = Application.Current;
            // The Unknown text is the fallback when no error type is bound; ToString throws if
            // that resource is missing.
            string presTextStr = (app.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Notifications.ErrorTypes.Unknown")).ToString();
            string presTextStrValue = null;
            
            ErrorType errorType = ErrorType.Unknown;
            ErrorCode errorCode = ErrorCode.Unknown;

            if (values[0] != DependencyProperty.UnsetValue && values[0] != null)
            {
                errorType = (ErrorType)values[0];
                presTextStr = GetErrorTypeString(errorType);
            }

            if (values[1] != DependencyProperty.UnsetValue && values[1] != null)
            {
                errorCode = (ErrorCode)values[1];
                // The code text is built without the popup flag, so it carries the numeric code in
                // brackets.
                presTextStrValue = GetErrorCodeString(errorCode, false);
            }

            // Unknown, whether bound or defaulted, shows only the type text, with no code
            // appended.
            if (errorCode == ErrorCode.Unknown)
            {
                return presTextStr;
            }
            // Example: a type text "Network error" and a code text "Timeout [5]" join with one
            // space into "Network error Timeout [5]".
            return presTextStr + " " + presTextStrValue;
        }

        /// <summary>
        /// Not implemented because it's not necessary for this binding.
        /// </summary>
        /// <param name="value">Not implemented.</param>
        /// <param name="targetTypes">Not implemented.</param>
        /// <param name="parameter">Not implemented.</param>
        /// <param name="culture">Not implemented.</param>
        /// <returns>Not implemented.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns a locale specific string of the <c>ErrorType</c>. This string can be e. g. notification pane
        /// description. If the locale-specific string cannot be found the error code is returned.
        /// </summary>
        /// <param name="et">ErrorType code.</param>
        /// <returns>Locale specific string associated with error lookup.</returns>
        public static string GetErrorTypeString(ErrorType et)
        {
            Application app = Application.Current;
            string id = "Calranex.Uc.Clients.Common.WpfUtilities.Notifications.ErrorTypes.";
            // The resource key is the enum member name appended to the prefix, so renaming an
            // ErrorType member breaks its lookup.
            string res = app.TryFindResource(id + et.ToString()) as string;

            if (string.IsNullOrEmpty(res))
            {
                // Unknown types show the enum name, for example "Unknown [SomeType]", while
                // unknown codes show the numeric value.
                return (app.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Notifications.ErrorTypes.Unknown") as string) + " [" + et.ToString() + "]";
            }

            return res.Trim();
        }

        /// <summary>
        /// Returns a locale specific string of the <c>ErrorCode</c>. This string can be e. g. message box
        /// text. If the locale-specific string cannot be found the error code is returned.
        /// </summary>
        /// <param name="ec">ErrorCode code.</param>
        /// <param name="isPopup">True if string is requested for popup, false if string is requested for notification list.</param>
        /// <returns>Locale specific string associated with error lookup.</returns>
        public static string GetErrorCodeString(ErrorCode ec, bool isPopup)
        {
            // Try to find a locale : overlay specific string for the ErrorCode
            Application app = Application.Current;
            string id = "Calranex.Uc.Clients.Common.WpfUtilities.Notifications.ErrorCodes.";
            // The key uses the enum name, but the bracketed suffix uses the integer value.
            string res = app.TryFindResource(id + ec.ToString()) as string;

            // There is no locale specific string: try to find the common string
            if (string.IsNullOrEmpty(res))
            {
                // The fallback always includes the number, even when isPopup is true.
                return (app.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Notifications.ErrorCodes.Unknown") as string) + " [" + (int)ec + "]";
            }

            if (isPopup)
            {
                return res.Trim();
            }
            // Notification list entries append the code, for example "Busy [17]", while popups
            // show the text alone.
            return res.Trim() + " [" + (int)ec + "]";
        }

        /// <summary>
        /// Returns a locale specific string of the <c>ErrorCode</c>. This string can be e. g. message box
        /// text. If the locale-specific string cannot be found the error code is returned.
        /// </summary>
        /// <param name="ec">ErrorCode code.</param>
        /// <param name="additional">Additional parameter.</param>
        /// <param name="isPopup">True if string is requested for popup, false if string is requested for notification list.</param>
        /// <returns>Locale specific string associated with error lookup.</returns>
        public static string GetErrorCodeString(ErrorCode ec, string additional, bool isPopup)
        {
            // Try to find a locale : overlay specific string for the ErrorCode
            Application app = Application.Current;
            string id = "Calranex.Uc.Clients.Common.WpfUtilities.Notifications.ErrorCodes.";
            // The lookup uses the key ErrorCodes.<code>.<additional>; it does not fall back to the
            // plain code key before falling back to Unknown.
            string res = app.TryFindResource(id + ec.ToString() +"."+ additional) as string;

            // There is no locale specific string: try to find the common string
            if (string.IsNullOrEmpty(res))
            {
                return (app.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Notifications.ErrorCodes.Unknown") as string) + " [" + (int)ec + "]";
            }

            if (isPopup)
            {
                return res.Trim();
            }
            return res.Trim() + " [" + (int)ec + "]";
        }

        /// <summary>
        /// Returns a locale specific string of the <c>ErrorDetail</c>.
        /// </summary>
        /// <param name="detailKey">ErrorDetail container which stores the value to be shown.</param>
        /// <param name="isPopup">True if string is requested for popup, false if string is requested for notification list.</param>
        /// <returns>Locale specific string associated with error lookup.</returns>
        public static string GetErrorDetailString(ErrorDetail detailKey, bool isPopup)
        {
            // Try to find a locale : overlay specific string for the ErrorCode
            Application app = Application.Current;
            string id = "Calranex.Uc.Clients.Common.WpfUtilities.Notifications.ErrorDetail.";
            // The detail key combines the error code name and the detail Key, for example
            // ErrorDetail.<code>.<key>.
            string res = app.TryFindResource(id + detailKey.ErrorCode.ToString() + "." + detailKey.Key) as string;

            // There is no locale specific string: try to find the common string
            if (string.IsNullOrEmpty(res))
            {
                // Unlike the other lookups, this fallback adds no code suffix and may return null
                // if that resource is absent.
                return app.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Notifications.ErrorDetail.UnknownDetail") as string;
            }

            if (isPopup)
            {
                return res.Trim();
            }
            // List entries show both the numeric code and the key, for example "[17 - reason]".
            return res.Trim() + " [" + (int)detailKey.ErrorCode + " - " + detailKey.Key + "]";
        }

        /// <summary>
        /// Check if errorType is generic.
        /// </summary>
        /// <param name="et">ErrorType code.</param>
        /// <returns>True if errorType is generic.</returns>
        public static bool IsGenericError(ErrorType et)
        {
            // ErrorType members not listed here, including any added later, are treated as
            // non-generic.
            switch (et)
            {
                case ErrorType.AccessForbiddenError:
                case ErrorType.ConflictError:
                case ErrorType.InternalServerError:
                case ErrorType.ServiceUnavailableError:
                case ErrorType.UserNotAuthorizedError:
                case ErrorType.RequestTimeoutError:
                case ErrorType.BadRequestError:
                case ErrorType.NotFoundError:               
                case ErrorType.InvalidArgumentError:   
                case ErrorType.Unknown:
                case ErrorType.NetworkError:
                    {
                        return true;
                    }

                default:
                    {
                        return false;
                    }
            }
        }
        
    }
}
