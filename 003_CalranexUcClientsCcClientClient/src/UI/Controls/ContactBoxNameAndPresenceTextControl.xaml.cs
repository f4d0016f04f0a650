/*
 * Declares three style properties for the name and presence text part of a contact box. Each
 * default Style is looked up once from Localization when the type initializes, and that single
 * object is shared by every instance until a box sets or binds its own value. ContactBox's styles
 * can use these properties to restyle the text.
 */
namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using Calranex.Uc.Clients.CcClient.Client.Services;

    public partial class ContactBoxNameAndPresenceTextControl : UserControl
    {
        /// <summary>
        /// The metadata default applies to all instances; a local value or binding on one box
        /// overrides it for that box only.
        /// </summary>
        public static DependencyProperty DisplayNameStyleProperty = DependencyProperty.Register("DisplayNameStyle", typeof(Style), typeof(ContactBoxNameAndPresenceTextControl), new UIPropertyMetadata(ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.CcClient.Client.UI.Controls.ContactBoxNameAndPresenceTextControl.DisplayNameStyle.Default")));
        public static DependencyProperty DisplayNameAuxilaryTextStyleProperty = DependencyProperty.Register("DisplayNameAuxilaryTextStyle", typeof(Style), typeof(ContactBoxNameAndPresenceTextControl), new UIPropertyMetadata(ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.CcClient.Client.UI.Controls.ContactBoxNameAndPresenceTextControl.PresenceTextStyle.Default")));
        /// <summary>
        /// The registered name is "ControlLeanStyle", so XAML and bindings use that name, while
        /// code reaches the property through TextLeanStyleProperty.
        /// </summary>
        public static DependencyProperty TextLeanStyleProperty = DependencyProperty.Register("ControlLeanStyle", typeof(Style), typeof(ContactBoxNameAndPresenceTextControl), new UIPropertyMetadata(ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.CcClient.Client.UI.Controls.ContactBoxNameAndPresenceTextControl.LeanStyleDefault")));

        /// <summary>
        /// Initializes a new instance of the ContactBoxNameAndPresenceTextControl class.
        /// </summary>
        public ContactBoxNameAndPresenceTextControl()
        {
            // The XAML part is expected to read the three style properties, so changing one
            // restyles the text.
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the DisplayNameStyle.
        /// </summary>
        public Style DisplayNameStyle
        {
            get { return (Style)this.GetValue(DisplayNameStyleProperty); }
            set { this.SetValue(DisplayNameStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the DisplayNameAuxilaryTextStyle.
        /// </summary>
        public Style DisplayNameAuxilaryTextStyle
        {
            get { return (Style)this.GetValue(DisplayNameAuxilaryTextStyleProperty); }
            set { this.SetValue(DisplayNameAuxilaryTextStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the ControlLeanStyle.
        /// </summary>
        public Style ControlLeanStyle
        {
            // Wraps TextLeanStyleProperty under its registered name ControlLeanStyle.
            get { return (Style)this.GetValue(TextLeanStyleProperty); }
            set { this.SetValue(TextLeanStyleProperty, value); }
        }
    }
}
