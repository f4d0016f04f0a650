namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using Utilities = Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

    /// <summary>
    /// Convert a phone presence status to an icon resource
    /// </summary>
    public abstract class BasePhonePresenceIconConverter : IMultiValueConverter
    {
        /// <summary>
        /// Converts a value
        /// </summary>
        /// <param name="values">The values produced by the binding source</param>
        /// <param name="targetType">The type of the binding target property</param>
        /// <param name="parameter">The converter parameter to use</param>
        /// <param name="culture">The culture to use in the converter </param>
        /// <returns>
        /// A converted value
        /// </returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // check for valid values
            Presence presence = values[0] as Presence;
            // Values 0 and 1 are always read, so the binding must supply at least two values;
            // anything of the wrong type leaves the target unchanged.
            Contact contact = values[1] as Contact;

            if (contact == null || presence == null)
            {
                return Binding.DoNothing;
            }

            // default select
            bool isSelected = false;
            // A third value is optional and only a boxed bool is used as the selected flag;
            // anything else means not selected.
            if (values.Length > 2 && values[2] is bool)
            {
                Nullable<bool> select = values[2] as Nullable<bool>;
                if (select.HasValue)
                {
                    isSelected = select.Value;
                }
            }

            PhoneState phoneState = presence.PhoneState;

            // default to display as "no phone configured"
            object styleName = Binding.DoNothing;

            // A contact with numbers shows the on-hook icon even when its presence reports no
            // phone; with no numbers and no phone the target keeps its value.
            if (contact.PhoneNumbers.Count > 0)
            {
                styleName = ServiceLocator.Instance.Localization.GetStyle(this.PhoneOnHookIcon(isSelected));
            }

            // Phone presence overrides the number-based default, and do-not-disturb overrides any
            // phone state.
            if (presence.HasPhone)
            {
                switch (phoneState)
                {
                    case PhoneState.Ringing:
                    // Off-hook (the phone in use) shows the same off-hook icon as ringing.
                    case PhoneState.OffHook:
                        styleName = ServiceLocator.Instance.Localization.GetStyle(this.PhoneOffHookIcon(isSelected));
                        break;
                    case PhoneState.OnHook:
                        styleName = ServiceLocator.Instance.Localization.GetStyle(this.PhoneOnHookIcon(isSelected));
                        break;
                    default:
                        // An unexpected state keeps the earlier choice, the on-hook icon or no
                        // change.
                        Utilities.Assertion.Assert(false, "PhoneState out of range");
                        break;
                }

                if (presence.PhoneDoNotDisturbState == DoNotDisturbState.Enabled)
                {
                    styleName = ServiceLocator.Instance.Localization.GetStyle(this.PhoneDoNotDisturbIcon(isSelected));
                }
            }

            return styleName;
        }

        /// <summary>
        /// Not currently used.
        /// </summary>
        /// <param name="value">The value to return as binding.</param>
        /// <param name="targetTypes">The type of the source property</param>
        /// <param name="parameter">The converter parameter to use</param>
        /// <param name="culture">The culture to use in the converter </param>
        /// <remarks>It must be implemented because it is part of the IMultiValueConverter interface.</remarks>
        /// <exception cref="T:System.NotSupportedException">ConvertBack is not supported.</exception>
        /// <returns>
        /// A converted value
        /// </returns>
        public virtual object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Abstract method for get the style for the Phone OnHook icon
        /// </summary>
        /// <param name="selected">selected flag</param>
        /// <returns>The style name</returns>
        public abstract string PhoneOnHookIcon(bool selected);

        /// <summary>
        /// Abstract method for get the style for the Phone OffHook icon
        /// </summary>
        /// <param name="selected">selected flag</param>
        /// <returns>The style name</returns>
        public abstract string PhoneOffHookIcon(bool selected);

        /// <summary>
        /// Abstract method for get the style for the Phone DoNotDisturb icon
        /// </summary>
        /// <param name="selected">selected flag</param>
        /// <returns>The style name</returns>
        public abstract string PhoneDoNotDisturbIcon(bool selected);
    }
}
