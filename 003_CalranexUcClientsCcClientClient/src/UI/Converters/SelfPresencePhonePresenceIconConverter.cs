namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Converter class used to map a user's phone presence to a UI element.
    /// </summary>
    public class SelfPresencePhonePresenceIconConverter : BasePhonePresenceIconConverter
    {
        /// <summary>
        /// String (Selnetia resource definition) to represent with the DND (Do Not Disturb) phone icon
        /// </summary>
        private string presenceOptionPhoneDndIcon = "Calranex.Uc.Clients.Common.WpfResourceLibrary.Styles.SelnetiaStyles.Buttons.PhoneControlUnavailableIconStyle";

        /// <summary>
        /// String (Selnetia resource definition) to represent with the off hook phone icon
        /// </summary>
        private string presenceOptionPhoneOffHookIcon = "Calranex.Uc.Clients.Common.WpfResourceLibrary.Styles.SelnetiaStyles.Buttons.PhoneControlRingingIconStyle";

        /// <summary>
        /// String (Selnetia resource definition) to represent with the on hook phone icon
        /// </summary>
        private string presenceOptionPhoneOnHookIcon = "Calranex.Uc.Clients.Common.WpfResourceLibrary.Styles.SelnetiaStyles.Buttons.PhoneControlIconStyle";

        /// <summary>
        /// Gets the DND (do not disturb) phone icon.
        /// </summary>
        /// <param name="selected">If set to <c>true</c> [selected].</param>
        /// <returns>The icon to use to represent a DND phone</returns>
        public override string PhoneDoNotDisturbIcon(bool selected)
        {
            // The selected flag is ignored; self presence always uses the same icon whether or not
            // it is selected.
            return this.presenceOptionPhoneDndIcon;
        }

        /// <summary>
        /// Gets the off hook phone icon.
        /// </summary>
        /// <param name="selected">If set to <c>true</c> [selected].</param>
        /// <returns>The icon to use to represent an off hook phone</returns>
        public override string PhoneOffHookIcon(bool selected)
        {
            // Same style key regardless of selection.
            return this.presenceOptionPhoneOffHookIcon;
        }

        /// <summary>
        /// Gets the on hook phone icon.
        /// </summary>
        /// <param name="selected">If set to <c>true</c> [selected].</param>
        /// <returns>The icon to use to represent an on hook phone</returns>
        public override string PhoneOnHookIcon(bool selected)
        {
            // Same style key regardless of selection.
            return this.presenceOptionPhoneOnHookIcon;
        }
    }
}
