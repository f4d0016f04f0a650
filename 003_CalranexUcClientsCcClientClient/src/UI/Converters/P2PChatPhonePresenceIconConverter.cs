namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Converts <see cref="Calranex.Uc.Clients.Common.WpfServicesClient.Data.Presence"/> with a device state of on hook, off hook or incoming call,
    /// do not disturb
    /// to the appropriate icon for the particular state.
    /// </summary>
    public class P2PChatPhonePresenceIconConverter : BasePhonePresenceIconConverter
    {
        /// <summary>
        /// Do not disturb icon string to return
        /// </summary>
        private string presenceOptionPhoneDndIcon = "Calranex.Uc.Clients.Common.WpfResourceLibrary.Styles.SelnetiaStyles.Images.KubrickPhoneUnavailableIconGradient";

        /// <summary>
        /// Off hook icon string to return.
        /// </summary>
        private string presenceOptionPhoneOffHookIcon = "Calranex.Uc.Clients.Common.WpfResourceLibrary.Styles.SelnetiaStyles.Images.KubrickPhoneRingingIconGradient";

        /// <summary>
        /// On hook icon string to return.
        /// </summary>
        private string presenceOptionPhoneOnHookIcon = "Calranex.Uc.Clients.Common.WpfResourceLibrary.Styles.SelnetiaStyles.Images.KubrickPhoneIconGradient";

        /// <summary>
        /// The selected flag is ignored, so this converter returns the same icon whether or not the
        /// item is selected.
        /// </summary>
        public override string PhoneDoNotDisturbIcon(bool selected)
        {
            return presenceOptionPhoneDndIcon;
        }

        public override string PhoneOffHookIcon(bool selected)
        {
            return presenceOptionPhoneOffHookIcon;
        }

        public override string PhoneOnHookIcon(bool selected)
        {
            return presenceOptionPhoneOnHookIcon;
        }
    }
}
