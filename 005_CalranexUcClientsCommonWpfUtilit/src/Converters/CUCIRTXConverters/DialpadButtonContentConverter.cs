/*
 * Turns a dialpad button's key text, bound as the first value, into the vector image shown on that
 * button. The key is mapped to a word, so "5" becomes "Five" and "#" becomes "Hash", which is
 * appended to a fixed prefix and looked up in the application resources as a DrawingImage. A
 * missing or blank key yields DependencyProperty.UnsetValue, while a key outside the known set
 * yields null.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows;
using System.Xml.Serialization;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters.CUCIRTXConverters
{
    [XmlRoot(Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.CUCIRTXConverters:DialpadButtonContentConverter")]
    [XmlType(Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.CUCIRTXConverters:DialpadButtonContentConverter")]
    public class DialpadButtonContentConverter : IMultiValueConverter
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Every image key is this prefix plus the word chosen in Convert, for example the prefix
        /// followed by "Star" for the "*" button.
        /// </summary>
        private string imagePrefix = @"Calranex.Uc.Clients.Common.WpfResourceLibrary.CUCIRTX.Images.Image.Dialpad.";

        
        public Object Convert(Object[] values, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            if (values[0] == null || values[0] == DependencyProperty.UnsetValue)
            {
                log.Error("No Button Number set.");
                // UnsetValue tells WPF the converter produced no value, so the binding uses its
                // FallbackValue rather than showing null.
                return DependencyProperty.UnsetValue;
            }

            log.Debug("Start to change the button image.");
            // A value that is not a string becomes null here and is rejected by the check below
            // like a blank one.
            string buttonNum = values[0] as string;
            if (buttonNum == null || buttonNum.Trim().Length == 0)
            {
                log.Error("Button Number is empty.");
                return DependencyProperty.UnsetValue;
            }

            // The match is on the untrimmed text, so " 5" passes the blank check but hits the
            // default case.
            switch (buttonNum)
            {
                case "0":
                    buttonNum = "Zero";
                    break;
                case "1":
                    buttonNum = "One";
                    break;
                case "2":
                    buttonNum = "Two";
                    break;
                case "3":
                    buttonNum = "Three";
                    break;
                case "4":
                    buttonNum = "Four";
                    break;
                case "5":
                    buttonNum = "Five";
                    break;
                case "6":
                    buttonNum = "Six";
                    break;
                case "7":
                    buttonNum = "Seven";
                    break;
                case "8":
                    buttonNum = "Eight";
                    break;
                case "9":
                    buttonNum = "Nine";
                    break;
                case "*":
                    buttonNum = "Star";
                    break;
                case "#":
                    buttonNum = "Hash";
                    break;
                case "+":
                    buttonNum = "Plus";
                    break;
                case "B":
                    buttonNum = "BackSpace";
                    break;
                case "Call":
                    buttonNum = "Call";
                    break;
                // Unknown keys return null instead of UnsetValue, so the button shows no image and
                // nothing is logged.
                default:
                    return null;
            }

            log.Debug("Button Number is " + buttonNum + ". ");
            // The as cast gives null when the key has no resource or the resource is not a
            // DrawingImage.
            return Application.Current.TryFindResource(imagePrefix + buttonNum.Trim()) as DrawingImage;
        }

        public Object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
