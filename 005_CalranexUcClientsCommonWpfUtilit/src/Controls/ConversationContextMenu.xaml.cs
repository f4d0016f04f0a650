/*
 * A conversation context menu that brings its two local-video items into line with a stored
 * setting each time it opens. Opening runs UpdateConversationMenuItems, which shows exactly one of
 * the show-local-video and no-local-video items based on the LOCAL_VIDEO_DISPLAY_SETTING
 * configuration value. In a virtualized environment it leaves both items as they are.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfUtilities.Events;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Windows;
using log4net;
using System.Reflection;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    /// <summary>
    /// Interaction logic for ConversationContextMenu.xaml
    /// </summary>
    public partial class ConversationContextMenu : ContextMenu
    {
        #region Public Constructor Methods
        public ConversationContextMenu()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// The items are recomputed on every opening rather than once at construction, so a setting
        /// changed elsewhere shows up the next time the menu appears.
        /// </summary>
        private void ConferenceMenu_Opened(object sender, RoutedEventArgs e)
        {
            this.UpdateConversationMenuItems();
        }

        #endregion

        #region Private Methods
        private void UpdateConversationMenuItems()
        {
            // When ServicesClient.Instance.Virtualized is true, the early return skips both
            // visibility assignments, so the items keep whatever visibility the markup or an
            // earlier opening gave them.
            log.Info("entering UpdateConversationMenuItems");
            // Show or hide local preview and hide preview menu options
            // if we are in a virtualized environment.
            if (ServicesClient.Instance.Virtualized)
            {
                log.Info("we are in a virtualized environment local/no local menu items are not visible");
                return;
            }

            // The setting is compared as a string with the enum name of NotShowing. On a match the
            // item offering to show local video is made visible. Any other value, including null,
            // shows the item offering to hide it instead.
            if (LocalVideoWindow.LocalPreviewState.NotShowing.ToString().Equals(ConfigHelper.Instance.GetValue("LOCAL_VIDEO_DISPLAY_SETTING")))
            {
                log.Info("show local video menuitem visible");
                log.Info("show No local video menuitem collapsed");
                this.ShowLocalVideoMenuItem.Visibility = Visibility.Visible;
                this.ShowNoLocalVideoMenuItem.Visibility = Visibility.Collapsed;
            }
            else
            {
                log.Info("show local video menuitem collapsed");
                log.Info("show No local video menuitem visible");
                this.ShowLocalVideoMenuItem.Visibility = Visibility.Collapsed;
                this.ShowNoLocalVideoMenuItem.Visibility = Visibility.Visible;
            }

            log.Info("exiting UpdateConversationMenuItems");
        }

        #endregion

        private static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

    }
}
