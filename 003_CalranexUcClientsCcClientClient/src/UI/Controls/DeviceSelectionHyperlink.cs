/*
 * Builds a text block that shows the localized use-my-phone-for-audio sentence, with its
 * @PHONELABEL@ placeholder filled by a clickable button that carries the device name and number.
 * Clicking the button asks the window manager to show the device selection window.
 */
namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.CcClient.Client.Util;

    /// <summary>
    /// This class contains the DeviceSelectionHyperlink control
    /// </summary>
    public class DeviceSelectionHyperlink : TextBlock
    {
        /// <summary>
        /// Initializes a new instance of the DeviceSelectionHyperlink class.
        /// </summary>
        /// <param name="deviceNameAndNumber">Name and number of the hyperlink text</param>
        public DeviceSelectionHyperlink(string deviceNameAndNumber)
        {
            this.Style = ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.Common.WpfResourceLibrary.Styles.SelnetiaStyles.TextBlocks.KubrickDefaultTextBlockStyle");

            // The button is the only element put into the sentence, so its content is the visible
            // device label.
            Button button = new Button();
            button.Style = ServiceLocator.Instance.Localization.GetStyle("Calranex.Uc.Clients.Common.WpfResourceLibrary.Styles.SelnetiaStyles.Buttons.Common.DeviceHyperlinkButton");
            button.Content = deviceNameAndNumber;

            button.Click += this.OnDeviceNameClick;

            // A one-way binding makes the button follow this text block's IsEnabled, so disabling
            // the whole control also disables the clickable label; nothing on the button flows
            // back.
            Binding binding = new Binding();
            binding.Mode = BindingMode.OneWay;
            binding.Source = this;
            binding.Path = new PropertyPath("IsEnabled");
            BindingOperations.SetBinding(button, UIElement.IsEnabledProperty, binding);

            string parsableString = ServiceLocator.Instance.Localization.GetString("Calranex.Uc.Clients.CcClient.Client.Strings.DeviceSelection.UseMyPhoneForAudio");
            string[] keysToReplace = { "@PHONELABEL@" };
            // One placeholder key is passed with one element, the button, so the button stands
            // where @PHONELABEL@ appears in the localized sentence.
            object[] arrayOfElementsToInlines = ResourceStringInLinesExtracter.DeriveInLines(parsableString, keysToReplace, new FrameworkElement[] { button });
            foreach (object element in arrayOfElementsToInlines)
            {
                // Each derived piece is appended to this text block in turn, so the loop order
                // sets the display order.
                ResourceStringInLinesExtracter.Add(this, element);
            }
        }

        /// <summary>
        /// Event handler for hyperlink was clicked.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The arguments</param>
        private void OnDeviceNameClick(object sender, RoutedEventArgs e)
        {
            ServiceLocator.Instance.WindowManager.ShowDeviceSelectionWindow(true, null);
        }
    }
}
