using System;
using System.Linq;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// The control displayed within the main window that shows the list of contacts.  Also
    /// includes a text box with auto-completion for searching for contacts to add.
    /// </summary>
    public partial class ContactsScreen
    {
        public ContactsScreen()
        {
            InitializeComponent();
        }

        private void ContactsScreenLoaded(object sender, EventArgs e)
        {
            HubWindow hubWindow = Window.GetWindow(this) as HubWindow;
            if (null != hubWindow)
            {
                // Needs the control to be in the window's tree, so it runs on Loaded, not in the
                // constructor.
                hubWindow.ChangeStyle();
            }
        }

        private ContactsScreenViewModel GetViewModel()
        {
            ContactsScreenViewModel viewModel = DataContext as ContactsScreenViewModel;
            // Every view-model call here depends on this DataContext type.
            Assertion.Assert(null != viewModel, "Must have a ContactsScreenViewModel as the DataContext");
            return viewModel;
        }

        private void setContactListBorder(int size)
        {
            // Thickness is a struct, so a copy is edited and assigned back; only the left edge
            // changes.
            Thickness borderThickness = ContactListBorder.BorderThickness;
            borderThickness.Left = size;
            ContactListBorder.BorderThickness = borderThickness;
        }

        private void ContactTabControlSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TabControl tabControl = sender as TabControl;
            // SelectionChanged bubbles up from selectors inside the tabs; only the tab control's
            // own selection changes should trigger a meetings load.
            if (e.OriginalSource == tabControl)
            {
                if (MeetingsTab.IsSelected)
                {
                    // Meetings are fetched each time the tab becomes selected, not once.
                    GetViewModel().GetPresentMeetings();
                }
            }
        }

        /// <summary>
        /// Listen for children visibility changes and updates Contacts tab and contact list as needed
        /// </summary>
        private void TabItemVisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            int counter = 0;

            // The Contacts tab is counted too, so once it is Visible the count can never fall to
            // zero and the Hidden branch below is reached only while it is not Visible.
            foreach (TabItem tabItem in ContactTabControl.Items)
            {
                if (Visibility.Visible == tabItem.Visibility)
                {
                    counter++;
                }
            }

            if (counter > 0)
            {
                // A Collapsed or Hidden Contacts tab is brought back when other tabs reappear.
                if (ContactsTab.Visibility != Visibility.Visible)
                {
                    ContactsTab.Visibility = Visibility.Visible;
                }

                setContactListBorder(1);
            }
            else
            {
                // Hidden keeps the tab's layout space, unlike Collapsed.
                ContactsTab.Visibility = Visibility.Hidden;
                setContactListBorder(0);
            }
        }

        private void TabItemKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Up || e.Key == Key.Down)
            {
                TabItem tabItem = e.OriginalSource as TabItem;
                if (null != tabItem)
                {
                    // Assumes the tab item sits directly in a TabControl; otherwise the next line
                    // throws.
                    TabControl tabControl = tabItem.Parent as TabControl;
                    // The new index is based on the selected tab, not the tab that raised the key
                    // event.
                    int tabItemIndex = tabControl.SelectedIndex;
                    if (e.Key == Key.Up)
                    {
                        TabKeyUp(tabControl, tabItemIndex - 1);
                    }
                    else if (e.Key == Key.Down)
                    {
                        TabKeyDown(tabControl, tabItemIndex + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Processes down key presses to traverse the tabs thus making it circular
        /// </summary>
        private void TabKeyDown(TabControl tabControl, int selectedIndex)
        {
            if (selectedIndex == tabControl.Items.Count)
            {
                // Wrapping past the last tab restarts at index 0 but searches upward, so a hidden
                // first tab sends focus to the last visible tab rather than the next one down.
                SelectTab(tabControl, 0, Key.Up);
            }
            else
            {
                SelectTab(tabControl, selectedIndex, Key.Down);
            }
        }

        /// <summary>
        /// Processes up key presses to traverse the tabs thus making it circular
        /// </summary>
        private void TabKeyUp(TabControl tabControl, int selectedIndex)
        {
            if (selectedIndex == -1)
            {
                SelectTab(tabControl, tabControl.Items.Count - 1, Key.Up);
            }
            else
            {
                SelectTab(tabControl, selectedIndex, Key.Up);
            }
        }

        /// <summary>
        /// Select the first visible tab, searching from the given index in the direction of the key
        /// </summary>
        private void SelectTab(TabControl tabControl, int selectedIndex, Key key)
        {
            while (true)
            {
                // Loops until it meets a visible tab; if no tab is visible it never ends. Callers
                // rely on the Contacts tab being shown whenever any other tab is visible.
                if (Visibility.Visible == ((TabItem)tabControl.Items.GetItemAt(selectedIndex)).Visibility)
                {
                    ((TabItem)tabControl.Items.GetItemAt(selectedIndex)).IsSelected = true;
                    return;
                }

                if (key == Key.Up)
                {
                    selectedIndex--;
                    if (selectedIndex == -1)
                    {
                        selectedIndex = (tabControl.Items.Count - 1);
                    }
                }
                else if (key == Key.Down)
                {
                    selectedIndex++;
                    if (selectedIndex == tabControl.Items.Count)
                    {
                        selectedIndex = 0;
                    }
                }
            }
        }
    }
}
