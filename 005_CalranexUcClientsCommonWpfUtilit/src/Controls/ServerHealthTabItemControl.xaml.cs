/*
 * Shows server-health entries in a list box inside a tab item and lets the user expand or collapse
 * the selected entry by clicking its header or pressing Space. On load it selects the first entry,
 * expands it and scrolls it into view. Every path finds the selected entry's expander through
 * FindSelectedServerHealthExpander and then scrolls the selection back into view.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    public partial class ServerHealthTabItemControl : TabItem
    {
        public ServerHealthTabItemControl()
        {
            InitializeComponent();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Deferring to ContextIdle lets the list box generate its item containers first; run
            // earlier, ContainerFromItem would find no container and nothing would expand.
            this.Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new DispatcherOperationCallback(a =>
                {
                    // Selecting the first entry makes it the target of the expander lookup below.
                    ServerHealthListBox.SelectedIndex = 0;
                    Expander selectedExpander = FindSelectedServerHealthExpander();
                    if (selectedExpander != null)
                    {
                        selectedExpander.IsExpanded = true;
                        ServerHealthListBox.ScrollIntoView(ServerHealthListBox.SelectedItem);
                    }
                    return null;
                }), null);
        }

        private void OnExpanderHeaderMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // this is to be able to expand/collapse the ServerHealth control using left mouse click
            DependencyObject parent = sender as DependencyObject;
            // Climbs visual parents from the clicked header element until it reaches the enclosing
            // Expander.
            while (!(parent is Expander))
            {
                if (parent != null)
                {
                    parent = VisualTreeHelper.GetParent(parent);
                }
            }
            Expander expander = parent as Expander;
            if (expander != null)
            {
                expander.IsExpanded = !expander.IsExpanded;
                // Scrolling again keeps the selected entry visible after its height changes.
                ServerHealthListBox.ScrollIntoView(ServerHealthListBox.SelectedItem);
            }
        }

        private void OnServerHealthListBoxPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // this is to be able to expand/collapse the ServerHealth control using space keyboard key
            if (e.Key == Key.Space)
            {
                Expander selectedExpander = FindSelectedServerHealthExpander();
                if (selectedExpander != null)
                {
                    selectedExpander.IsExpanded = !selectedExpander.IsExpanded;
                    ServerHealthListBox.ScrollIntoView(ServerHealthListBox.SelectedItem);
                }
            }
        }

        private Expander FindSelectedServerHealthExpander()
        {
            // Yields null when nothing is selected or no container exists for the item.
            ListBoxItem selectedServerHealthControlTemplateItem = ServerHealthListBox.ItemContainerGenerator.ContainerFromItem(ServerHealthListBox.SelectedItem) as ListBoxItem;
            if (selectedServerHealthControlTemplateItem != null)
            {
                ControlTemplate controlTemplateItemTemplate = selectedServerHealthControlTemplateItem.Template;
                if (controlTemplateItemTemplate != null)
                {
                    // Relies on a part named "Content" in the item's control template and
                    // "ServerHealthExpander" in its content template; renaming either in XAML
                    // makes the lookup return null.
                    ContentPresenter contentPresenter = controlTemplateItemTemplate.FindName("Content", selectedServerHealthControlTemplateItem) as ContentPresenter;
                    if (contentPresenter != null)
                    {
                        return contentPresenter.ContentTemplate.FindName("ServerHealthExpander", contentPresenter) as Expander;
                    }
                }
            }
            // Callers treat null as nothing to toggle.
            return null;
        }
    }
}
