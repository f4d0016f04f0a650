/*
 * Chooses the drawing image for a dial pad button from a multi-binding of the button's key text
 * and a pressed flag at index 2. The key text is mapped to a spelled-out name, appended to a white
 * or dark image key prefix, and looked up as a DrawingImage resource on the running application.
 * Missing or empty key text returns UnsetValue, so the binding falls back, while an unrecognised
 * key returns null.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using log4net;
using System.Globalization;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace =
    "Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters:DialpadButtonCon" +
    "tentConverter")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace =
    "Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters:DialpadButtonCon" +
    "tentConverter")]
    public class DialpadButtonContentConverter : IMultiValueConverter
    {
        /// <summary>
        /// Key prefixes carry no separator: a pressed 5 key is looked up under this white prefix
        /// followed directly by Five.
        /// </summary>
        string whiteImagePrefix = "Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Images.Image.Dialpad.White";
        string darkImagePrefix = "Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Images.Image.Dialpad.Dark";
        /// <summary>
        /// One logger shared by all instances, named after this class.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or unset key is logged as an error and returns UnsetValue rather than null.
            if (values[0] == null
                || values[0] == DependencyProperty.UnsetValue)
            {
                log.Error("No Button Number set.");
                return DependencyProperty.UnsetValue;
            }
            log.Debug("Start to change the button image.");
            string number = values[0] as string;

            // A non-string first value also lands here, since the as cast yields null.
            if (number == null
                || number.Trim().Length == 0)
            {
                log.Error("Button Number is empty.");
                return DependencyProperty.UnsetValue;
            }

            // Matching is exact and case-sensitive on the untrimmed text, so " 5" passes the empty
            // check above yet falls to the default and returns null. "B" maps to BackSpace, and
            // "Call" keeps its own name.
            switch (number)
            {
                case "0":
                    number = "Zero";
                    break;
                case "1":
                    number = "One";
                    break;
                case "2":
                    number = "Two";
                    break;
                case "3":
                    number = "Three";
                    break;
                case "4":
                    number = "Four";
                    break;
                case "5":
                    number = "Five";
                    break;
                case "6":
                    number = "Six";
                    break;
                case "7":
                    number = "Seven";
                    break;
                case "8":
                    number = "Eight";
                    break;
                case "9":
                    number = "Nine";
                    break;
                case "*":
                    number = "Star";
                    break;
                case "#":
                    number = "Hash";
                    break;
                case "+":
                    number = "Plus";
                    break;
                case "B":
                    number = "BackSpace";
                    break;
                case "Call":
                    number = "Call";
                    break;
                default:
                    return null;
            }
            log.Debug("Button Number is " + number + ". ");
            // A value at index 2 that is not a bool, such as null or UnsetValue, counts as not pressed.
            bool isPress = values[2] is bool && (bool)values[2];

            if (isPress)
            {
                log.Debug("The Button is pressed.");
                // By this point the switch has replaced number with one of its fixed names. The as
                // cast gives null if the resource is missing or is not a DrawingImage.
                return Application.Current.TryFindResource(whiteImagePrefix + number.Trim()) as DrawingImage;
            }
            else
            {
                log.Debug("The Button is in the normal state or hover.");
                return Application.Current.TryFindResource(darkImagePrefix + number.Trim()) as DrawingImage;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
