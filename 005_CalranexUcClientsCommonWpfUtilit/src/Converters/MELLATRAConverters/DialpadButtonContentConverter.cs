using System;
using System.Windows.Data;
using System.Reflection;
using log4net;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters.MELLATRAConverters
{
    /// <summary>
    /// Maps a dialpad key label to a DrawingImage resource, choosing the dark or white variant by
    /// call state.
    /// </summary>
    [XmlRoot(Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.MELLATRAConverters:DialpadButtonContentConverter")]
    [XmlType(Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.MELLATRAConverters:DialpadButtonContentConverter")]
    public class DialpadButtonContentConverter : IMultiValueConverter
    {
        /// <summary>
        /// This method converts the value of the Content attribute of dilapd buttons to set the actual content of those buttons.
        /// </summary>
        /// <param name="values">
        /// Contains the values used to generate the Content. Values[0] is the value of the Content attribute.
        /// Values[1] is the value of the DarkButtontContent, Values[2] is the value of whether a call or a subset call is active.
        /// </param>
        /// <param name="targetType">The binding target type.</param>
        /// <param name="parameter">Value of the converter parameter.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>An object, depending upon whether or not a call or a subset call is active.</returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            //Checking if the dialpad button passed is null or empty.
            if ((values[0] == null) || (values[0] == DependencyProperty.UnsetValue))
            {
                // Returning UnsetValue lets the binding use its FallbackValue instead of a null
                // image.
                log.Error("No Button Number set.");
                return DependencyProperty.UnsetValue;
            }

            else
            {
                string val = values[0] as String;
                // A non-string Content turns into null here and is treated like an empty label.
                if (val == null || val.Trim().Length == 0)
                {
                    log.Error("Button Number is empty.");
                    return DependencyProperty.UnsetValue;
                }

                //For the 12 default buttons on the Dialpad.
                switch (val)
                {
                    // Each key name is joined to a prefix to form the resource key. For example,
                    // "5" becomes the White prefix plus "Five".
                    case "0":
                        val = "Zero";
                        break;
                    case "1":
                        val = "One";
                        break;
                    case "2":
                        val = "Two";
                        break;
                    case "3":
                        val = "Three";
                        break;
                    case "4":
                        val = "Four";
                        break;
                    case "5":
                        val = "Five";
                        break;
                    case "6":
                        val = "Six";
                        break;
                    case "7":
                        val = "Seven";
                        break;
                    case "8":
                        val = "Eight";
                        break;
                    case "9":
                        val = "Nine";
                        break;
                    case "*":
                        val = "Star";
                        break;
                    case "#":
                        val = "Hash";
                        break;

                    //For the "+" sign, which can be assigned to the 19th keypress.
                    case "+":
                        val = "Plus";
                        break;

                    //When the keypress on keypad button is "B". Signifies the back space button.
                    case "B":
                        val = "BackSpace";
                        break;

                    //Call button.
                    case "Call":
                        val = "Call";
                        break;

                    // Unknown labels return null rather than UnsetValue, so the button shows no
                    // content.
                    default:
                        return null;
                }

                // A value in values[1] or values[2] that is not a bool, such as null or UnsetValue,
                // counts as false.
                bool activeState = ((values[1] is bool && (bool)values[1]) || (values[2] is bool && (bool)values[2]));

                //If the call is still active or subset call is still active
                if (activeState)
                {
                    // The mapped names have no spaces, so Trim leaves them unchanged. The as-cast
                    // yields null when the resource is missing or is not a DrawingImage.
                    return Application.Current.TryFindResource(this.darkImagePrefix + val.Trim()) as DrawingImage;
                }
                else
                {
                    return Application.Current.TryFindResource(this.whiteImagePrefix + val.Trim()) as DrawingImage;
                }
            }
        }

        /// <summary>
        /// Method not Supported
        /// </summary>
        /// <param name="value">The target object</param>
        /// <param name="targetTypes">Not Supported</param>
        /// <param name="parameter">Not Supported</param>
        /// <param name="culture">Not Supported</param>
        /// <returns>Returns  NotImplementedException</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Stores the path for the first set of images for dialpad keypress buttons and call buttons.
        /// </summary>
        private string whiteImagePrefix = "Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Images.Image.Dialpad.White";

        /// <summary>
        /// Stores the path for the second set of images for for dialpad keypress buttons.
        /// </summary>
        private string darkImagePrefix = "Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Images.Image.Dialpad.Dark";

        /// <summary>
        /// For logging. 
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
