using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using Calranex.Uc.Clients.CcClient.Client.Services;
using log4net;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    public partial class CustomExtensibilityTabContentControl : UserControl
    {
        #region Fields
        /// <summary>
        /// Once disposed, the browser is never used again, even when the tab becomes visible later.
        /// </summary>
        private bool isBrowserDisposed;
        private bool isContentInitialised;
        private ILog logger = LogManager.GetLogger(typeof(CustomExtensibilityTabContentControl));
        #endregion

        #region Constructors
        public CustomExtensibilityTabContentControl()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Attributes
        /// <summary>
        /// Address of the tab page. It may contain ${UserID}, which is replaced when the page is
        /// loaded.
        /// </summary>
        public static readonly DependencyProperty ContentUrlProperty =
            DependencyProperty.Register("ContentUrl", typeof(string), typeof(CustomExtensibilityTabContentControl));

        public string ContentUrl
        {
            get { return (string)GetValue(ContentUrlProperty); }
            set { SetValue(ContentUrlProperty, value); }
        }

        //Refreshing the Web Browser Depending on the need
        public static readonly DependencyProperty NeedsToRefreshProperty =
            DependencyProperty.Register("NeedsToRefresh", typeof(bool), typeof(CustomExtensibilityTabContentControl));

        public bool NeedsToRefresh
        {
            get { return (bool)GetValue(NeedsToRefreshProperty); }
            set { SetValue(NeedsToRefreshProperty, value); }
        }
        #endregion

        #region Operations
        /// <summary>
        /// Evaluates the custom tab URL by replacing every ${UserID} place holder, ignoring case,
        /// with the last login user name.
        /// </summary>
        private static String EvaluateCustomTabUrl(string ContentUrl)
        {
            // The $ is escaped so it is matched as a literal character. With login name jdoe, a
            // URL such as a page with ?u=${userid} becomes ?u=jdoe.
            Regex regEx = new Regex(@"\${UserID}", RegexOptions.IgnoreCase);

            return regEx.Replace(ContentUrl, ServiceLocator.Instance.SettingsService.LastLoginUsername);
        }

        /// <summary>
        /// Loads the custom extensibility tab content control
        /// </summary>
        /// <param name="sender">Sender that triggered this event.</param>
        /// <param name="e">Event arguments.</param>
        private void CustomExtensibilityTabContentControlLoaded(object sender, RoutedEventArgs e)
        {
            // Loaded runs every time the tab is shown, so the flags keep navigation to the first
            // load and allow only refreshes after that.
            if (!this.isBrowserDisposed)
            {
                if (this.Visibility != Visibility.Visible)
                {
                    //Dispose the browser if the tab is not visible, primaryli the visibility is false only when the tab is being disabled
                    this.Browser.Dispose();
                    this.isBrowserDisposed = true;
                }
                else
                {
                    if (!this.isContentInitialised)
                    {
                        //Set the source of content control
                        this.Browser.Source = new Uri(EvaluateCustomTabUrl(this.ContentUrl));
                        this.isContentInitialised = true;
                    }
                    else
                    {
                        if (this.NeedsToRefresh)
                        {
                            //If required refresh of the content is called 
                            //e.g after Login if there is anyprofile variable dpendency introduced in the content
                            try
                            {
                                this.Browser.Refresh();
                            }
                            catch (Exception)
                            {
                                // A refresh that fails is logged and the control keeps running.
                                logger.Error("Cannot refresh custom tab with URL "+this.ContentUrl);
                            }   
                        }
                    }
                }
            }
        }
        #endregion
    }
}
