/*
 * Shows a message dialog with an alert icon, a title, up to three message rows, optional details
 * text and either an OK button or a Yes/No pair. Every constructor chains into the widest one,
 * which fills the named elements from the markup and leaves any element whose argument is null as
 * the markup defines it. Once the window has loaded, focus moves to the button that matches the
 * chosen layout and the window is brought to the foreground. Yes and No set DialogResult to true
 * or false before closing, while OK closes without setting it.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Input;
using System.Windows.Controls;

using log4net;

using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
using Calranex.Uc.Clients.Common.WpfUtilities.Commands;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.NativeUtils;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Windows
{
    /// <summary>
    /// Interaction logic for DefaultMessageWindow.xaml
    /// </summary>
    public partial class DefaultMessageWindow : CustomWindow
    {
        #region Private Data Members

        static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Set once in the constructor and read again after loading to decide which button gets
        /// focus.
        /// </summary>
        bool showYesNoButton;
        /// <summary>
        /// The Warning default never survives construction, because every constructor overload
        /// reaches the widest one, which overwrites it with its argument.
        /// </summary>
        AlertLevel alertLevel = AlertLevel.Warning;

        #endregion

        #region Constructors

        /// <summary>
        /// Passes null details text and null captions, so the details area is collapsed and Yes and
        /// No keep their markup captions.
        /// </summary>
        public DefaultMessageWindow(AlertLevel alertLevel, string messageTitle, string messageRowOne, string messageRowTwo, string messageRowThree, bool showYesNoButton)
            : this(alertLevel, messageTitle, messageRowOne, messageRowTwo, messageRowThree, null, showYesNoButton)
        {
        }

        public DefaultMessageWindow(AlertLevel alertLevel, string messageTitle, string messageRowOne, string messageRowTwo, string messageRowThree, string detailsText, bool showYesNoButton)
            : this(alertLevel, messageTitle, messageRowOne, messageRowTwo, messageRowThree, detailsText, showYesNoButton, null, null)
        {
        }

        public DefaultMessageWindow(AlertLevel alertLevel, string messageTitle, string messageRowOne, string messageRowTwo, string messageRowThree, string detailsText, bool showYesNoButton, string YesButtonContent, string NoButtonContent)
        {
            // Must run first, because the named elements used below only exist after it.
            InitializeComponent();

            this.alertLevel = alertLevel;

            Application app = Application.Current;

            // An alert level outside these three cases leaves the image source as the markup sets
            // it. A resource that is missing or not an ImageSource yields null through the as
            // cast.
            switch(this.alertLevel)
            {
                case AlertLevel.Informational:
                    this.MessageImage.Source = app.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.PNGs.Informational") as System.Windows.Media.ImageSource;

                    break;

                case AlertLevel.Warning:
                    this.MessageImage.Source = app.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.Caution") as System.Windows.Media.ImageSource;
                    break;

                case AlertLevel.Critical:
                    this.MessageImage.Source = app.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.PNGs.Critical") as System.Windows.Media.ImageSource;
                    break;
            }

            if (messageTitle != null)
            {
                Title = messageTitle;
            }

            if (messageRowOne != null)
            {
                MessageTextBlockRowOne.Text = messageRowOne;
            }

            if (messageRowTwo != null)
            {
                MessageTextBlockRowTwo.Text = messageRowTwo;
            }

            if (messageRowThree != null)
            {
                MessageTextBlockRowThree.Text = messageRowThree;
            }

            // Show details text
            if (detailsText != null)
            {
                // The details header and the details text are shown together and collapsed
                // together, so neither appears alone.
                this.Details.Visibility = Visibility.Visible;
                this.DetailsText.Visibility = Visibility.Visible;
                this.DetailsText.Text = detailsText;
            }
            else
            {
                this.Details.Visibility = Visibility.Collapsed;
                this.DetailsText.Visibility = Visibility.Collapsed;
            }

            this.showYesNoButton = showYesNoButton;

            // There is no else branch, so with false the three buttons keep the visibility that
            // the markup gives them.
            if (this.showYesNoButton)
            {
                this.ButtonYes.Visibility = Visibility.Visible;
                this.ButtonNo.Visibility = Visibility.Visible;
                this.ButtonOk.Visibility = Visibility.Collapsed;
            }

            // custom dialog button content.
            if ( YesButtonContent != null )
            {
                // Captions are replaced only when given, and this happens even when the Yes/No
                // pair stays hidden.
                this.ButtonYes.Content = YesButtonContent;
            }
            if (NoButtonContent != null)
            {
                this.ButtonNo.Content = NoButtonContent;
            }
        } 
        #endregion

        void OnLoaded(object sender, RoutedEventArgs e) 
        {
            // Looks the frame up in the applied template and makes it non-focusable, so keyboard
            // focus cannot land on the frame instead of a button.
            Control control = (Control)this.Template.FindName("PART_CustomFrame", this);
            if (control != null) 
                control.Focusable = false; 
            
            // Focus the default control
            Dispatcher.BeginInvoke( DispatcherPriority.ContextIdle, 
                                    new DispatcherOperationCallback( delegate 
                                    {
                                        // The callback is queued at ContextIdle, so it runs after
                                        // layout and rendering rather than while the window is
                                        // still being shown. With the Yes/No layout focus starts
                                        // on No, otherwise it starts on OK.
                                        if(showYesNoButton)
                                        {
                                            ButtonNo.Focus();
                                            Keyboard.Focus(ButtonNo);
                                        }
                                        else
                                        {
                                            ButtonOk.Focus();
                                            Keyboard.Focus(ButtonOk);
                                        }
                                        // DispatcherOperationCallback must return a value, and
                                        // nothing reads it.
                                        return null; 
                                    } ),null);

            // Set foreground
            WindowMethods.SetForegroundWindow(this);
        }

        void ButtonYes_Click(object sender, RoutedEventArgs e)
        {
            // When the window was opened with ShowDialog, assigning DialogResult ends the dialog
            // and becomes ShowDialog's return value.
            this.DialogResult = true;
            log.Debug("User clicked YES in DefaultMessageWindow ");
            Close();
        }

        void ButtonNo_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            log.Debug("User clicked NO in DefaultMessageWindow ");
            Close();
        }

        void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            // DialogResult stays unset here, unlike in the Yes and No handlers.
            log.Debug("User clicked OK in DefaultMessageWindow ");
            Close();
        }
    }
}
