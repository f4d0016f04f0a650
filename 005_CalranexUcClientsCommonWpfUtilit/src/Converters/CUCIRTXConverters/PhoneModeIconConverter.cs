/*
 * Chooses the device icon for a phone-mode list entry from two bound values: a PhoneMode first and
 * a foreground brush second. The entry counts as selected when the brush is the very
 * ActiveForegroundBrush resource object. The mode picks between the business-phone and softphone
 * image families, and selection picks the selected or normal image within that family. Any mode
 * other than PhoneControl or SoftPhone keeps the plain softphone icon loaded at the start.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
using System.Xml.Serialization;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters.CUCIRTXConverters
{
    [XmlRoot(Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.CUCIRTXConverters:PhoneModeIconConverter")]
    [XmlType(Namespace = "Calranex.Uc.Clients.Common.WpfUtilities.Converters.CUCIRTXConverters:PhoneModeIconConverter")]
    public class PhoneModeIconConverter : IMultiValueConverter
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public Object Convert(Object[] values, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            bool isSelected = false;
            // An unknown mode, or no mode bound, matches none of the checks below and keeps the
            // default softphone icon.
            PhoneMode phoneMode = PhoneMode.Unknown;
            // Loaded before any check so it is the result whenever no branch below replaces it.
            ImageSource source = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.DeviceSelectionSoftphone") as ImageSource;

            log.Info("Running Convert for PhoneModeAndForegroundIconConverter");

            // A value that is not a PhoneMode is ignored, leaving the mode Unknown.
            if ((values[0] != DependencyProperty.UnsetValue) && (values[0] != null) && (values[0] is PhoneMode))
                phoneMode = (PhoneMode)values[0];

            if ((values[1] != DependencyProperty.UnsetValue) && (values[1] != null))
            {
                Brush brush = values[1] as Brush;
                // A reference comparison: a brush of the same colour that is a different object
                // leaves the entry unselected.
                if (brush == (Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Brushes.ListBoxItem.ActiveForegroundBrush") as Brush))
                    isSelected = true;
            }

            // The four checks are mutually exclusive, so at most one of them assigns the source;
            // for example PhoneControl with the active brush gives BusinessPhoneSelected.
            if ((phoneMode == PhoneMode.PhoneControl) && isSelected)
            {
                log.Debug("Phone Mode is Deskphone -  selected");
                source = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.BusinessPhoneSelected") as ImageSource;

            }

            if ((phoneMode == PhoneMode.PhoneControl) && !isSelected)
            {
                log.Debug("Phone Mode is Deskphone - Not Selected");
                source = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.BusinessPhoneNormal") as ImageSource;
            }

            if ((phoneMode == PhoneMode.SoftPhone) && isSelected)
            {
                log.Debug("Phone Mode is Softphone - Selected");
                source = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.DeviceSelectionSoftphoneSelected") as ImageSource;
            }

            if ((phoneMode == PhoneMode.SoftPhone) && !isSelected)
            {
                log.Debug("Phone Mode is Softphone - Not Selected");
                // Same resource as the default, so an unselected softphone and an unknown mode
                // show the same icon.
                source = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.DeviceSelectionSoftphone") as ImageSource;
            }

            // The as casts return null if a resource is missing or is not an ImageSource.
            return source;
        }

        public Object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
