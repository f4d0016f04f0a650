/*
 * Code-behind for a directory search control that types dialpad button presses into
 * DirectorySearchField, playing a DTMF tone for each one, and gives that field keyboard focus once
 * the control loads. HasDialPad is a bool dependency property that defaults to false.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    public partial class SearchDirectory
    {
        public SearchDirectory()
        {
            InitializeComponent();
        }

        private void DialpadPopup_Click(object sender, RoutedEventArgs e)
        {
            // The cast throws InvalidCastException if the click came from an element that is not a
            // DialerButton.
            var dialerButton = (DialerButton)e.OriginalSource;

            // only used for 1-9
            var buttonNumber = dialerButton.ButtonNumber;
            // Only the first character picks the tone, while the full button text is appended to
            // the end of the field below.
            DialpadControl.PlayDtmfWavFile(DialNumberFormatter.ConvertCharToDtmfCharacter(buttonNumber[0]));

            DirectorySearchField.AppendText(buttonNumber);
        }

        public bool HasDialPad
        {
            get { return (bool)GetValue(HasDialPadProperty); }
            set { SetValue(HasDialPadProperty, value); }
        }

        public static readonly DependencyProperty HasDialPadProperty =
            DependencyProperty.Register("HasDialPad", typeof(bool), typeof(SearchDirectory), new PropertyMetadata(false));

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Set the keyboard focus
            Keyboard.Focus(DirectorySearchField);
        }
    }
}
