using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using log4net;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Exceptions;
using Calranex.Uc.Clients.Common.WpfUtilities.Exceptions;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    /// <summary>
    /// Dial pad: the keys are appended to the dialed number and their tones played; with a
    /// conversation each key's tone is also sent to the call. Without a conversation the Call key
    /// (or Return) places a call to the dialed number.
    /// </summary>
    public partial class DialpadControl : UserControl
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(DialpadControl));

        public static readonly DependencyProperty ConversationProperty =
            DependencyProperty.Register("Conversation", typeof(Conversation), typeof(DialpadControl),
            new UIPropertyMetadata(null, OnConversationChanged));

        public DialpadControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the conversation the dial pad is used in; null for placing a new call.
        /// </summary>
        public Conversation Conversation
        {
            get { return (Conversation)GetValue(ConversationProperty); }
            set { SetValue(ConversationProperty, value); }
        }

        /// <summary>
        /// Gets the number dialed so far.
        /// </summary>
        public string DialedNumber
        {
            get { return this.TextBoxDialedNumber.Text; }
        }

        /// <summary>
        /// Clears the dialed number.
        /// </summary>
        public void ClearText()
        {
            this.TextBoxDialedNumber.Clear();
        }

        /// <summary>
        /// Starts the dialed-number box afresh for the current conversation.
        /// </summary>
        public void SetConversationText()
        {
            this.ClearText();
            this.TextBoxDialedNumber.Focus();
        }

        /// <summary>
        /// Appends keys typed elsewhere (e.g. in the conversation window) to the dialed number, plays their tones
        /// and sends them to the conversation.
        /// </summary>
        /// <param name="keys">The typed digits, '*' or '#'</param>
        public void AppendToPassword(string keys)
        {
            foreach (char key in keys)
            {
                this.PressKey(key.ToString());
            }
        }

        /// <summary>
        /// Plays the tone of a DTMF character, through the search box's tone player.
        /// </summary>
        /// <param name="dtmfCharacter">The character</param>
        public static void PlayDtmfWavFile(DtmfCharacter dtmfCharacter)
        {
            // Zero to Nine give their digit; A to D give no key the player has a tone for.
            SearchBox.PlayDtmfWavFileOnClient(dtmfCharacter == DtmfCharacter.Star ? "*"
                : dtmfCharacter == DtmfCharacter.Pound ? "#"
                : (dtmfCharacter - DtmfCharacter.Zero).ToString());
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == Key.Return && this.Conversation == null && !string.IsNullOrEmpty(this.DialedNumber))
            {
                this.PlaceCall();
            }
        }

        private static void OnConversationChanged(DependencyObject obj, DependencyPropertyChangedEventArgs eventArgs)
        {
            // Calls are placed only from the dial pad of no conversation.
            DialpadControl control = (DialpadControl)obj;
            control.CallButton.Visibility = eventArgs.NewValue == null ? Visibility.Visible : Visibility.Collapsed;
        }

        private void OnDialerButtonClick(object sender, RoutedEventArgs e)
        {
            DialerButton button = e.OriginalSource as DialerButton;
            if (button == null)
            {
                return;
            }

            if (button.ButtonNumber.Equals("B"))
            {
                string text = this.TextBoxDialedNumber.Text;
                if (text.Length > 0)
                {
                    this.TextBoxDialedNumber.Text = text.Remove(text.Length - 1, 1);
                }
            }
            else if (button.ButtonNumber.Equals("Call"))
            {
                this.PlaceCall();
            }
            else
            {
                this.PressKey(button.ButtonNumber);
            }
        }

        private void PressKey(string key)
        {
            try
            {
                DtmfCharacter dtmfCharacter = DialNumberFormatter.ConvertCharToDtmfCharacter(key[0]);
                PlayDtmfWavFile(dtmfCharacter);
                if (this.Conversation != null)
                {
                    this.Conversation.SendDtmfTone(dtmfCharacter);
                }
            }
            catch (ArgumentException ex)
            {
                log.Debug("Not a dtmf key [" + key + "]", ex);
            }
            catch (ServicesClientException ex)
            {
                log.Error("Unable to send the tone of [" + key + "] to the conversation", ex);
            }

            this.TextBoxDialedNumber.AppendText(key);
        }

        private void PlaceCall()
        {
            string number = DialNumberFormatter.FormatToValidString(this.DialedNumber);
            if (string.IsNullOrEmpty(number))
            {
                return;
            }

            try
            {
                ConversationHelper.MakeCall(new PhoneNumber(PhoneType.UNKNOWN, number));
            }
            catch (MakeCallException ex)
            {
                log.Error("Unable to call " + number, ex);
            }
        }
    }
}
