/*
 * Returns the 16x16 icon for one contact method named by the converter parameter (Work, Mobile,
 * Home, Other, WebShare, IM or Email). The bound value only gates the result: it must be present,
 * but its content does not change which icon is returned.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Xml.Serialization;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters
{
    [XmlRoot(Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters:PhoneSelectIconConverter")]
    [XmlType(Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters:PhoneSelectIconConverter")]
    public class PhoneSelectIconConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // Without a parameter, or with a null or unset bound value, no icon is shown.
            if (parameter == null || value == null || value == DependencyProperty.UnsetValue)
                return null;

            // A string parameter matches by exact, case-sensitive text; for example "Home" gives
            // the Home.16x16 image and "home" gives null.
            if (parameter.Equals("Work"))
                return Application.Current.TryFindResource(@"Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.Business.16x16");
            else if (parameter.Equals("Mobile"))
                return Application.Current.TryFindResource(@"Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.Mobile.16x16");
            else if (parameter.Equals("Home"))
                return Application.Current.TryFindResource(@"Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.Home.16x16");
            else if (parameter.Equals("Other"))
                return Application.Current.TryFindResource(@"Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.Call.Black.16x16");
            else if (parameter.Equals("WebShare"))
                return Application.Current.TryFindResource(@"Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.WebShare.16x16");
            else if (parameter.Equals("IM"))
                return Application.Current.TryFindResource(@"Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.IM.Purple.16x16");
            else if (parameter.Equals("Email"))
                return Application.Current.TryFindResource(@"Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.Email.16x16");

            // An unrecognised parameter ends here with null; a recognised one whose resource is
            // missing also yields null, through TryFindResource.
            return null;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
