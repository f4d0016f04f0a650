/*
 * Returns the icon for one contact method named by the converter parameter (Work, Mobile, Home,
 * Other, WebShare, IM or Email), in its selected or normal form according to a bound Boolean. The
 * same names map to different resource keys in the two branches: Work, Mobile and Home use a
 * Selected and Normal pair, while Other, WebShare, IM and Email use dark images when selected. Any
 * other parameter gives null.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Xml.Serialization;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters.MELLATRAConverters
{
    [XmlRoot(Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.MELLATRAConverters:PhoneSelectIconConverter")]
    [XmlType(Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.MELLATRAConverters:PhoneSelectIconConverter")]
    public class PhoneSelectIconConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is unboxed directly, so a null, unset or non-Boolean binding value throws
            // here.
            Boolean isSelected = (Boolean)value;
            if (isSelected)
            {
                // A null parameter throws NullReferenceException, and a string parameter matches
                // by exact, case-sensitive text, so "work" falls through to null.
                if (parameter.Equals("Work"))
                    return Application.Current.TryFindResource(@"Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.BusinessPhoneSelected");
                else if (parameter.Equals("Mobile"))
                    return Application.Current.TryFindResource(@"Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.MobilePhoneSelected");
                else if (parameter.Equals("Home"))
                    return Application.Current.TryFindResource(@"Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.HomePhoneSelected");
                else if (parameter.Equals("Other"))
                    return Application.Current.TryFindResource(@"Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.CallDark");
                else if (parameter.Equals("WebShare"))
                    return Application.Current.TryFindResource(@"Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.WebShareDark");
                else if (parameter.Equals("IM"))
                    return Application.Current.TryFindResource(@"Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.IMDark");
                else if (parameter.Equals("Email"))
                    return Application.Current.TryFindResource(@"Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.EmailDark");
            }
            else
            {
                // Unselected entries use the normal-state images; for example Email with false
                // gives EmailLight and Other gives EscalationCallEnabled.
                if (parameter.Equals("Work"))
                    return Application.Current.TryFindResource(@"Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.BusinessPhoneNormal");
                else if (parameter.Equals("Mobile"))
                    return Application.Current.TryFindResource(@"Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.MobilePhoneNormal");
                else if (parameter.Equals("Home"))
                    return Application.Current.TryFindResource(@"Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.HomePhoneNormal");
                else if (parameter.Equals("Other"))
                    return Application.Current.TryFindResource(@"Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.EscalationCallEnabled");
                else if (parameter.Equals("WebShare"))
                    return Application.Current.TryFindResource(@"Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.WebShare");
                else if (parameter.Equals("IM"))
                    return Application.Current.TryFindResource(@"Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.IM");
                else if (parameter.Equals("Email"))
                    return Application.Current.TryFindResource(@"Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.EmailLight");
            }
			// Reached when the parameter names none of the seven methods; a recognised name whose
			// resource is missing also yields null, through TryFindResource.
			return null;
		}

        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
