/*
 * Maps a phone or contact channel name, passed as the binding's converter parameter, to a 16x16
 * image resource looked up on the running application. The bound value only gates the lookup: a
 * null or unset value yields null, and otherwise its content is ignored. The parameter is tested
 * against a fixed chain of names, and the first match wins.
 */
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters.CUCIRTXConverters
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace =
    "Calranex.Uc.Clients.Common.WpfUtilities.Converters.CUCIRTXConverters:PhoneSelectIconConverter")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace =
    "Calranex.Uc.Clients.Common.WpfUtilities.Converters.CUCIRTXConverters:PhoneSelectIconConverter")]
    public class PhoneSelectIconConverter : IValueConverter
    {
        /// <summary>
        /// When the parameter is a string, parameter.Equals compares ordinally and
        /// case-sensitively, so "work" or " Work" match nothing and fall through to the final null.
        /// TryFindResource also yields null when the key is not in the application's resources.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (parameter == null || value == null || value == DependencyProperty.UnsetValue)
            {
                return null;
            }

            if (parameter.Equals("Work"))
            {
                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.Business.16x16");
            }
            else if (parameter.Equals("Mobile"))
            {
                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.Mobile.16x16");
            }
            else if (parameter.Equals("Home"))
            {
                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.Home.16x16");
            }
            else if (parameter.Equals("Other"))
            {
                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.Call.Black.16x16");
            }
            else if (parameter.Equals("WebShare"))
            {
                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.WebShare.16x16");
            }
            else if (parameter.Equals("IM"))
            {
                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.IM.Purple.16x16");
            }
            else if (parameter.Equals("Email"))
            {
                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.Email.16x16");
            }
            return null;
        }

        /// <summary>
        /// Conversion is one-way; a two-way binding that pushes a value back raises
        /// NotImplementedException.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
