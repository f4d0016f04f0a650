namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

    #region Class ContextMenuControl

    /// <summary>
    /// Context menu control.
    /// </summary>
    public sealed partial class ContextMenuControl : ContextMenu
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the ContextMenuControl class.
        /// </summary>
        public ContextMenuControl()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Events

        /// <summary>
        /// Called when [context menu control closed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void OnContextMenuControlClosed(object sender, RoutedEventArgs e)
        {
            // Runs on every Closed event that the XAML wires to this handler.
            ContextMenuControlViewModel viewModel = this.DataContext as ContextMenuControlViewModel;
            if (viewModel.CurrentHostedMeetingView != null)
            {
                // The explicit cast throws InvalidCastException if the view model holds any other
                // view type.
                MappedCustomListCollectionView<MeetingInfo, MeetingInfo> currentVideoView = (MappedCustomListCollectionView<MeetingInfo, MeetingInfo>)viewModel.CurrentHostedMeetingView;
                // Stop tracking changes first: once the reference below is cleared, nothing here
                // can reach this view to stop it.
                currentVideoView.StopListeningForChanges();
                // Clearing the reference makes a later close skip this block, so the view is never
                // stopped twice.
                viewModel.CurrentHostedMeetingView = null;
            }
        }

        #endregion
    }
    #endregion Class ContextMenuControl
}
