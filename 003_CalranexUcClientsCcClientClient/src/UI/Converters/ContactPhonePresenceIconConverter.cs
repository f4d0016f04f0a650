namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Convert phone presence status to an icon resource for the selected contact.
    /// </summary>
    public class ContactPhonePresenceIconConverter : BasePhonePresenceIconConverter
    {
        /// <summary>
        /// The contactPhoneDnd icon
        /// </summary>
        private string contactPhoneDndIcon = @"Calranex.Uc.Clients.Common.WpfResourceLibrary.Styles.SelnetiaStyles.Buttons.KubrickPhoneControlUnavailableIconStyle";

        /// <summary>
        /// The contactPhoneOffHook icon
        /// </summary>
        private string contactPhoneOffHookIcon = @"Calranex.Uc.Clients.Common.WpfResourceLibrary.Styles.SelnetiaStyles.Buttons.KubrickPhoneControlRingingIconStyle";

        /// <summary>
        /// The contactPhoneOnHook icon
        /// </summary>
        private string contactPhoneOnHookIcon = @"Calranex.Uc.Clients.Common.WpfResourceLibrary.Styles.SelnetiaStyles.Buttons.KubrickPhoneControlIconStyle";

        /// <summary>
        /// The contactPhoneDnd icon - selected
        /// </summary>
        private string contactPhoneDndIconSelected =
            @"Calranex.Uc.Clients.Common.WpfResourceLibrary.Styles.SelnetiaStyles.Buttons.KubrickPhoneControlUnavailableIconSelectedStyle";

        /// <summary>
        /// The contactPhoneOffHook icon - selected
        /// </summary>
        private string contactPhoneOffHookIconSelected =
            @"Calranex.Uc.Clients.Common.WpfResourceLibrary.Styles.SelnetiaStyles.Buttons.KubrickPhoneControlRingingIconSelectedStyle";

        /// <summary>
        /// The contactPhoneOnHook icon - selected
        /// </summary>
        private string contactPhoneOnHookIconSelected =
            @"Calranex.Uc.Clients.Common.WpfResourceLibrary.Styles.SelnetiaStyles.Buttons.KubrickPhoneControlIconSelectedStyle";

        /// <summary>
        /// Gets the name of a contact PhoneDoNotDisturb icon resource.
        /// </summary>
        /// <param name="selected">Is selected?</param>
        /// <returns>The name of the icon resource</returns>
        public override string PhoneDoNotDisturbIcon(bool selected)
        {
            if (!selected)
            {
                // Each of the three icons has an unselected and a selected style name, chosen by
                // the flag the base converter passes in.
                return this.contactPhoneDndIcon;
            }

            return this.contactPhoneDndIconSelected;
        }

        /// <summary>
        /// Gets the name of a contact PhoneOffhook icon resource.
        /// </summary>
        /// <param name="selected">Is selected?</param>
        /// <returns>The name of the icon resource</returns>
        public override string PhoneOffHookIcon(bool selected)
        {
            if (!selected)
            {
                return this.contactPhoneOffHookIcon;
            }

            return this.contactPhoneOffHookIconSelected;
        }

        /// <summary>
        /// Gets the name of a contact PhoneOnhook icon resource.
        /// </summary>
        /// <param name="selected">Is selected?</param>
        /// <returns>The name of the icon resource</returns>
        public override string PhoneOnHookIcon(bool selected)
        {
            if (!selected)
            {
                return this.contactPhoneOnHookIcon;
            }

            return this.contactPhoneOnHookIconSelected;
        }
    }
}
