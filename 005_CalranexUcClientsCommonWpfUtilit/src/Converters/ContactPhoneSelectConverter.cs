/*
 * Produces text for phone number selection items from three bound values: a phone type
 * (values[0]), a number (values[1]) and a display name (values[2]). The string converter parameter
 * picks the output. "PhoneTypeLabel" returns a localised type label, and "PhoneTypeToolTip"
 * returns an accessibility hint built from a format resource. Any other parameter, null included,
 * returns null. All text comes from application resources looked up with TryFindResource, so a
 * missing key gives a null label or an empty hint rather than an exception.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// Converts a phone type, number and display name into the label or
    /// the tooltip text used by the phone number selection items.
    /// </summary>
    public class ContactPhoneSelectConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string converterType = parameter as string;

            // Phone type of the items in the PhoneNumberSelectionControl
            PhoneType? items = values[0] as PhoneType?;

            // If values[0] is not a PhoneType, for example UnsetValue, the as-cast gives a null
            // items value. Null lands in the default cases below: an empty label, or no hint.
            switch (converterType)
            {
                case "PhoneTypeLabel":

                    // Conversion for the items in the PhoneNumberSelectionControl
                    switch (items)
                    {
                        // Each label is looked up by key. If the resource is missing or is not a
                        // string, the as-cast makes the label null.
                        case (PhoneType.BUSINESS):
                            return Application.Current.TryFindResource("Calranex.Uc.Clients.Moc.UCClient.PhoneNumberSelection.PhoneType.Work") as String;
                        case (PhoneType.HOME):
                            return Application.Current.TryFindResource("Calranex.Uc.Clients.Moc.UCClient.PhoneNumberSelection.PhoneType.Home") as String;
                        case (PhoneType.MOBILE):
                            return Application.Current.TryFindResource("Calranex.Uc.Clients.Moc.UCClient.PhoneNumberSelection.PhoneType.Mobile") as String;
                        case (PhoneType.OTHER):
                            return Application.Current.TryFindResource("Calranex.Uc.Clients.Moc.UCClient.PhoneNumberSelection.PhoneType.Other") as String;
                        case (PhoneType.UNKNOWN):
                            return Application.Current.TryFindResource("Calranex.Uc.Clients.Moc.UCClient.PhoneNumberSelection.PhoneType.Unknown") as String;
                        default:
                            return String.Empty;
                    }

                case "PhoneTypeToolTip":

                    // Conversion for the items in the PhoneNumberSelectionControl
                    string controlHint = String.Empty;

                    // Both the number and the display name must be real values. If either is null
                    // or still unset, the hint stays empty and an empty string is returned.
                    if ((values[1] != null) && (values[1] != DependencyProperty.UnsetValue)
                        && (values[2] != null) && (values[2] != DependencyProperty.UnsetValue))
                    {
                        string telephoneNumber = values[1] as string;
                        string telephoneNumberDisplayName = values[2] as string;

                        // An empty number returns DependencyProperty.UnsetValue instead of a hint,
                        // so the target uses the binding's fallback value or its default rather
                        // than a blank tooltip.
                        if (!String.IsNullOrEmpty(telephoneNumber))
                        {
                            string controlHintFormat = String.Empty;
                            switch (items)
                            {
                                case (PhoneType.BUSINESS):
                                    controlHintFormat = Application.Current.TryFindResource("Calranex.Uc.Clients.Moc.UCClient.PhoneNumberSelection.Accessibility.ControlHint.WorkNumber") as String;
                                    break;
                                case (PhoneType.HOME):
                                    controlHintFormat = Application.Current.TryFindResource("Calranex.Uc.Clients.Moc.UCClient.PhoneNumberSelection.Accessibility.ControlHint.HomeNumber") as String;
                                    break;
                                case (PhoneType.MOBILE):
                                    controlHintFormat = Application.Current.TryFindResource("Calranex.Uc.Clients.Moc.UCClient.PhoneNumberSelection.Accessibility.ControlHint.MobileNumber") as String;
                                    break;
                                case (PhoneType.OTHER):
                                    controlHintFormat = Application.Current.TryFindResource("Calranex.Uc.Clients.Moc.UCClient.PhoneNumberSelection.Accessibility.ControlHint.OtherNumber") as String;
                                    break;
                                case (PhoneType.UNKNOWN):
                                    controlHintFormat = Application.Current.TryFindResource("Calranex.Uc.Clients.Moc.UCClient.PhoneNumberSelection.Accessibility.ControlHint.UnknownNumber") as String;
                                    break;
                                default:
                                    break;
                            }

                            // An unknown type, or a missing format resource, leaves the format
                            // empty, so no String.Format is attempted and the hint stays empty.
                            if (!String.IsNullOrEmpty(controlHintFormat))
                            {
                                // The display name and number are joined with no separator and
                                // passed as the single {0} argument. For example, "Desk" and
                                // "1234" are substituted as "Desk1234".
                                controlHint = String.Format(controlHintFormat, telephoneNumberDisplayName + telephoneNumber);
                            }
                        }
                        else
                        {
                            // Even if the only value is null, the binding still occurs
                            return DependencyProperty.UnsetValue;
                        }
                    }

                    return controlHint;
            }

            // Reached only when the parameter is neither "PhoneTypeLabel" nor "PhoneTypeToolTip".
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
