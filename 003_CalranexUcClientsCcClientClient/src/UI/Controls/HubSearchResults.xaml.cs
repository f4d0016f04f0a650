namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;

    /// <summary>
    /// A user control for displaying and editing search results from the hub.
    /// </summary>
    public partial class HubSearchResults : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the HubSearchResults class.
        /// </summary>
        public HubSearchResults()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Handles the change of the DataContext property
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">Event Arguments</param>
        private void HubSearchResults_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A null old value means this is the first context, so the listener is added to the
            // new one; otherwise it is removed from the old one and added to any new one.
            if (e.OldValue == null)
            {
                // Watching the SearchComplete property through its descriptor gives change
                // notification without the view model raising an event.
                DependencyPropertyDescriptor dpd = DependencyPropertyDescriptor.FromProperty(SearchViewModel.SearchCompleteProperty, typeof(SearchViewModel));
                dpd.AddValueChanged(this.DataContext, this.PredictiveSearchCompleteValueChanged);
            }
            else
            {
                DependencyPropertyDescriptor dpd = DependencyPropertyDescriptor.FromProperty(SearchViewModel.SearchCompleteProperty, typeof(SearchViewModel));
                dpd.RemoveValueChanged(e.OldValue, this.PredictiveSearchCompleteValueChanged);
                if (e.NewValue != null)
                {
                    dpd.AddValueChanged(e.NewValue, this.PredictiveSearchCompleteValueChanged);
                }
            }
        }

        /// <summary>
        /// Hanldes the value of the SearchComplete property
        /// </summary>
        /// <param name="sender">the sender of this event</param>
        /// <param name="e">Event args</param>
        private void PredictiveSearchCompleteValueChanged(object sender, System.EventArgs e)
        {
            // The context is cast to ContactsScreenViewModel here, though the listener was
            // registered against SearchViewModel.
            if (((ContactsScreenViewModel)this.DataContext).SearchComplete)
            {
                ResultsBox.DisplaySearchResults();
            }
        }
    }
}
