using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Imaging;

using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
using Calranex.Uc.Clients.CcClient.Client.Util;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
using InlineHelper = Calranex.Uc.Clients.CcClient.Client.Util.ResourceStringInLinesExtracter;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// Implements the StatusOptionsControl.
    /// </summary>
    public partial class StatusOptionsControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the StatusOptionsControl class.
        /// </summary>
        public StatusOptionsControl()
        {
            this.InitializeComponent();

            // Content is built on DataContext change because CreateNumericSpinner binds to the
            // DataContext, which the constructor does not have yet.
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(StatusOptionsControl_DataContextChanged);
        }

        void StatusOptionsControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Each DataContext change appends inlines again without clearing the text blocks
            // first.
            this.SetInactivityStatusComboBoxContent();

            this.SetDoNotDisturbContent();
        }

        /// <summary>
        /// Sets the DoNotdisturb text
        /// </summary>
        private void SetDoNotDisturbContent()
        {
            // The title string carries the @DONOTDISTURBICON@ token, which DeriveInLines replaces
            // with an inline presence image.
            var ss = new LocalizationService();

            string text = ss.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.StatusOptionsControl.DoNotDisturbTitle");
            string[] formats = { "@DONOTDISTURBICON@" };
            object[] content = InlineHelper.DeriveInLines(text, formats, new FrameworkElement[] { this.CreatePresenceImage(PresenceState.DoNotDisturb) });

            // A leading space separates the title text from the preceding content.
            DoNotDisturbTitle.Inlines.Add(" ");
            foreach (var inline in content)
            {
                InlineHelper.Add(this.DoNotDisturbTitle, inline);
            }
        }

        /// <summary>
        /// Helper method to set content of Inactivity Combo Box.
        /// </summary>
        private void SetInactivityStatusComboBoxContent()
        {
            //// Presence image and TimeChooser does not load on this combo when used set template {}. To alleviate this loading issue, setting up string in code
            var ss = new LocalizationService();

            string text = ss.GetString("Calranex.Uc.Clients.CcClient.Client.UI.Controls.StatusOptionsControl.InactivityStatusCheckBox");
            // Token order must match the element array order: the idle icon for @AWAYICON@, then
            // the spinner for @MINUTE_CONTROL@.
            string[] formats = { "@AWAYICON@", "@MINUTE_CONTROL@" };
            object[] content = InlineHelper.DeriveInLines(text, formats, new FrameworkElement[] { this.CreatePresenceImage(PresenceState.Away), this.CreateNumericSpinner() });

            foreach (var inline in content)
            {
                InlineHelper.Add(this.InactivityStatusTextBlock, inline);
            }
        }

        /// <summary>
        /// Helper method to convert the icon for presence.
        /// </summary>
        /// <param name="state">presehce state</param>
        /// <returns>presence image</returns>
        private Image CreatePresenceImage(PresenceState state)
        {
            BitmapImage iconForContactPresence = PresenceStateToIcon.Convert(state);
            // Icon style comes from the localization service so the icon lines up inline with the
            // surrounding text.
            Image img = new Image { Source = iconForContactPresence, Style = ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.CcClient.Styles.Presence.IconInlineWithText") };
            return img;
        }

        /// <summary>
        /// Helper method to set up a Spinner
        /// </summary>
        /// <returns>Spinner control created</returns>
        private SpinControl CreateNumericSpinner()
        {
            SpinControl spinner = new SpinControl();
            // The top margin of 8 and bottom margin of -8 shift the spinner down without changing
            // the line height.
            spinner.Margin = new Thickness(0.0, 8.0, 0, -8);
            // Throws if the DataContext is not an OptionsWindowViewModel; a null DataContext gives
            // a binding with a null source.
            OptionsWindowViewModel ov = (OptionsWindowViewModel)this.DataContext;
            Binding bd = new Binding();
            // TwoWay writes the spinner value back to IdlePresenceInactivityMinutes.
            bd.Mode = BindingMode.TwoWay;
            bd.Source = ov;
            //// set the binding path from the source object
            bd.Path = new PropertyPath("IdlePresenceInactivityMinutes");
            BindingOperations.SetBinding(spinner, SpinControl.ValueProperty, bd);
            return spinner;
        }
    }
}
