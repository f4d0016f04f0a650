/*
 * A separator that, once placed inside a MenuItem, fills that parent's submenu with one generated
 * entry per contact group each time the submenu opens. On Loaded it attaches to the parent's
 * SubmenuOpened. Each opening removes the entries inserted last time, rebuilds a numbered list
 * from GroupItemsSource (optionally sorted by name) and inserts new MenuItems directly after this
 * control, with an optional trailing separator. The control's own line shows only when groups
 * exist and ShowSeparatorBefore is set. A generated entry executes SelectionCommand with its
 * ContactGroup as parameter, and its click also raises MenuClick carrying the same group.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    public class GroupListMenuControl : Separator
    {

        /// <summary>
        /// SelectionCommand Dependency Property
        /// </summary>
        public static readonly DependencyProperty SelectionCommandProperty =
            DependencyProperty.Register("SelectionCommand", typeof(ICommand), typeof(GroupListMenuControl),
                new UIPropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// Gets or sets the Command to execute on selection.
        /// </summary>
        public ICommand SelectionCommand
        {
            get { return (ICommand)GetValue(SelectionCommandProperty); }
            set { SetValue(SelectionCommandProperty, value); }
        }

        /// <summary>
        /// ShowSeparatorBefore Dependency Property
        /// </summary>
        public static readonly DependencyProperty ShowSeparatorBeforeProperty =
            DependencyProperty.Register("ShowSeparatorBefore", typeof(bool), typeof(GroupListMenuControl),
                new UIPropertyMetadata((bool)false));

        /// <summary>
        /// Gets or sets if a separator will display before composed menu items
        /// </summary>
        public bool ShowSeparatorBefore
        {
            get { return (bool)GetValue(ShowSeparatorBeforeProperty); }
            set { SetValue(ShowSeparatorBeforeProperty, value); }
        }

        /// <summary>
        /// ShowSeparatorAfter Dependency Property
        /// </summary>
        public static readonly DependencyProperty ShowSeparatorAfterProperty =
            DependencyProperty.Register("ShowSeparatorAfter", typeof(bool), typeof(GroupListMenuControl),
                new UIPropertyMetadata((bool)false));

        /// <summary>
        /// Gets or sets if a separator will display after composed menu items
        /// </summary>
        public bool ShowSeparatorAfter
        {
            get { return (bool)GetValue(ShowSeparatorAfterProperty); }
            set { SetValue(ShowSeparatorAfterProperty, value); }
        }

        /// <summary>
        /// GroupItemsSource Dependency Property
        /// </summary>
        public static readonly DependencyProperty GroupItemsSourceProperty =
            DependencyProperty.Register("GroupItemsSource", typeof(ReadOnlyObservableCollection<ContactGroup>), typeof(GroupListMenuControl),
                new UIPropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// Gets or sets the collection of candidate groups.
        /// </summary>
        public ReadOnlyObservableCollection<ContactGroup> GroupItemsSource
        {
            get { return (ReadOnlyObservableCollection<ContactGroup>)GetValue(GroupItemsSourceProperty); }
            set { SetValue(GroupItemsSourceProperty, value); }
        }

        /// <summary>
        /// SortGroups Dependency Property
        /// </summary>
        public static readonly DependencyProperty SortGroupsProperty =
            DependencyProperty.Register("SortGroups", typeof(bool), typeof(GroupListMenuControl),
                new UIPropertyMetadata((bool)true));

        /// <summary>
        /// Gets or sets if the destination group list should be sorted.
        /// </summary>
        public bool SortGroups
        {
            get { return (bool)GetValue(SortGroupsProperty); }
            set { SetValue(SortGroupsProperty, value); }
        }
        public int MaxNumberOfGroups { get; set; }

        /// <summary>
        /// The parent MenuItem this control attached to when loaded; generated entries are inserted
        /// into and removed from its Items. It stays null while the control sits in anything other
        /// than a MenuItem.
        /// </summary>
        public MenuItem GroupListMenu { get; private set; }

        /// <summary>
        /// SortDirection Dependency Property
        /// </summary>
        public static readonly DependencyProperty SortDirectionProperty =
            DependencyProperty.Register("SortDirection", typeof(ListSortDirection), typeof(GroupListMenuControl),
                new UIPropertyMetadata(ListSortDirection.Ascending));

        /// <summary>
        /// Gets or sets the list sort direction.
        /// </summary>
        /// <value>
        /// SortDirection.
        /// </value>
        public ListSortDirection SortDirection
        {
            get { return (ListSortDirection)GetValue(SortDirectionProperty); }
            set { SetValue(SortDirectionProperty, value); }
        }


        /// <summary>
        /// Used for numbers below 10, where {0} is the number and {1} the group name. The leading
        /// underscore turns the digit into the access key; for example, 3 and "Sales" give "_3
        /// Sales".
        /// </summary>
        public string MenuItemFormatOneToNine { get; set; }

        /// <summary>
        /// Used for numbers 10 and up, with no access key; for example, 12 and "Sales" give "12
        /// Sales".
        /// </summary>
        public string MenuItemFormatTenPlus { get; set; }

        /// <summary>
        /// When non-null, this style is applied to every generated MenuItem; otherwise the items
        /// keep their default style.
        /// </summary>
        public Style MenuStyle { get; set; }

        public event EventHandler<GroupListMenuClickEventArgs> MenuClick;
        
        private Separator _Separator;
        /// <summary>
        /// Groups currently shown, each holding its generated MenuItem. The next rebuild uses this
        /// list to remove old entries, and clicks use it to map an item back to its group. It is
        /// null when nothing is inserted.
        /// </summary>
        private List<DestinationGroup> _listOfDestinationGroups;
        private delegate string GetMenuItemTextDelegate(int index, string filepath);
        /// <summary>
        /// When non-null, this formatter takes precedence over both format strings in
        /// GetMenuItemText.
        /// </summary>
        private GetMenuItemTextDelegate GetMenuItemTextHandler { get; set; }

        /// <summary>
        /// GroupListMenuControl Constructor
        /// </summary>
        public GroupListMenuControl()
        {
            MaxNumberOfGroups = 9;
            MenuItemFormatOneToNine = "_{0}  {1}";
            MenuItemFormatTenPlus = "{0}  {1}";
            // Attaching to the parent menu is done on Loaded rather than in the constructor.
            Loaded += (s, e) => { HookGroupListMenu(); };
            // Starts collapsed, so the separator line stays hidden until a rebuild finds groups
            // while ShowSeparatorBefore is true.
            Visibility = Visibility.Collapsed;
        }

        private void HookGroupListMenu()
        {
            // Only a MenuItem parent is supported; in any other container the control never
            // generates entries.
            var menu = this.Parent as MenuItem;
            if (menu != null)
            {
                // If the control has moved to a different parent menu, the old menu is unhooked so
                // it stops rebuilding entries.
                if (GroupListMenu != null && GroupListMenu != menu)
                {
                    GroupListMenu.SubmenuOpened -= MoveToGroupSubMenuOpened;
                }
                GroupListMenu = menu;
                GroupListMenu.SubmenuOpened += MoveToGroupSubMenuOpened;
                // The first opening raises SubmenuOpened before this control is loaded.
                if (GroupListMenu.IsSubmenuOpen)
                {
                    SetMenuItems();
                }
            }
        }
        private void MoveToGroupSubMenuOpened(object sender, RoutedEventArgs e)
        {
            SetMenuItems();
        }
        /// <summary>
        /// The order matters. RemoveMenuItems needs the previous list to find stale entries before
        /// LoadDestinationGroups replaces that list.
        /// </summary>
        private void SetMenuItems()
        {
            RemoveMenuItems();
            LoadDestinationGroups();
            InsertMenuItems();
        }
        private void RemoveMenuItems()
        {
            if (_Separator != null)
            {
                GroupListMenu.Items.Remove(_Separator);
            }
            if (_listOfDestinationGroups != null)
            {
                foreach (var group in _listOfDestinationGroups)
                {
                    if (group.MenuItem != null)
                    {
                        GroupListMenu.Items.Remove(group.MenuItem);
                    }
                }
            }
            _Separator = null;
            _listOfDestinationGroups = null;
        }
        /// <summary>
        /// Entries go right after this control's current position, in list order. For example, with
        /// the control at index 2 and three groups, the items land at 3, 4 and 5 and the trailing
        /// separator at 6. Nothing is inserted when the list is null or empty.
        /// </summary>
        private void InsertMenuItems()
        {
            if (_listOfDestinationGroups != null && _listOfDestinationGroups.Count > 0)
            {
                var index = GroupListMenu.Items.IndexOf(this);
                foreach (var group in _listOfDestinationGroups)
                {
                    var menuText = GetMenuItemText(group.Number, group.DestinationGroupMenuText);
                    group.MenuItem = new MenuItem { Header = menuText };
                    // Each entry reaches callers two ways: SelectionCommand runs with the
                    // ContactGroup as parameter, and the Click handler raises MenuClick.
                    group.MenuItem.Command = SelectionCommand;
                    group.MenuItem.CommandParameter = group.DestGroup;
                    group.MenuItem.Click += MenuItem_Click;
                    if (MenuStyle != null)
                    {
                        group.MenuItem.Style = MenuStyle;
                    }

                    GroupListMenu.Items.Insert(++index, group.MenuItem);
                }
                if (ShowSeparatorAfter)
                {
                    _Separator = new Separator();
                    GroupListMenu.Items.Insert(++index, _Separator);
                }
            }
        }
        private void LoadDestinationGroups()
        {
            _listOfDestinationGroups = null;
            _listOfDestinationGroups = ConstructGroupList();
        }
        /// <summary>
        /// Besides building the list, this sets the control's Visibility. A null source returns
        /// null and leaves Visibility unchanged. An empty source returns null and collapses the
        /// control. Null entries in the source are skipped.
        /// </summary>
        private List<DestinationGroup> ConstructGroupList()
        {
            List<DestinationGroup> destGroups = null;
            if (GroupItemsSource != null)
            {
                if (GroupItemsSource.Count > 0)
                {
                    // The separator line before the entries is shown only when there is something
                    // to separate and ShowSeparatorBefore is true.
                    Visibility = ShowSeparatorBefore ? Visibility.Visible : Visibility.Collapsed;
                    destGroups = new List<DestinationGroup>(GroupItemsSource.Count);
                    if (destGroups != null)
                    {
                        foreach (var group in GroupItemsSource)
                        {
                            if (group != null)
                            {
                                destGroups.Add(new DestinationGroup(group));
                            }
                        }
                        if (SortGroups)
                        {
                            // The direction is a static shared by every DestinationGroup, so it
                            // must be set just before Sort for this control's setting to apply.
                            DestinationGroup.SortDirection = SortDirection;
                            destGroups.Sort();
                        }
                        // Numbers are assigned after sorting, so they follow display order
                        // starting at 1. For example, "Zeta", "Alpha" and "Mid" sorted ascending
                        // become Alpha 1, Mid 2 and Zeta 3.
                        var index = 1;
                        foreach (var group in destGroups)
                        {
                            if (group != null)
                            {
                                group.Number = index++;
                            }
                        }
                    }
                }
                else
                {
                    Visibility = Visibility.Collapsed;
                }
            }
            return destGroups;
        }
        /// <summary>
        /// A non-null custom handler wins. Otherwise the number picks the format string, and the
        /// number and name are formatted with the invariant culture.
        /// </summary>
        private string GetMenuItemText(int index, string displayMenuText)
        {
            var handler = GetMenuItemTextHandler;
            if (handler != null)
            {
                return handler(index, displayMenuText);
            }
            // For example, 9 and "Ops" give "_9  Ops", while 10 and "Ops" give "10  Ops". Only
            // single-digit numbers get an access key.
            var menuItemFormat = (index < 10) ? MenuItemFormatOneToNine : MenuItemFormatTenPlus;
            return string.Format(CultureInfo.InvariantCulture, menuItemFormat, index, displayMenuText);
        }
        private void MenuItem_Click(object sender, EventArgs e)
        {
            var menuItem = sender as MenuItem;
            OnMenuClick(menuItem);
        }
        /// <summary>
        /// MenuClick is raised only when the clicked item is found among the current generated
        /// entries. Subscribers receive the MenuItem as sender and the ContactGroup in the event
        /// args.
        /// </summary>
        protected virtual void OnMenuClick(MenuItem menuItem)
        {
            var group = GetTargetGroup(menuItem);
            if (group != null)
            {
                var handler = MenuClick;
                if (handler != null)
                {
                    handler(menuItem, new GroupListMenuClickEventArgs(group));
                }
            }
        }
        private ContactGroup GetTargetGroup(MenuItem menuItem)
        {
            // The match is by reference to the generated MenuItem; null is returned when no
            // current entry owns the item.
            foreach (var target in _listOfDestinationGroups)
            {
                if (target.MenuItem == menuItem)
                {
                    return target.DestGroup;
                }
            }
            return null;
        }
        /// <summary>
        /// Pairs a ContactGroup with its display number and its generated MenuItem. Sorting
        /// compares group names in the direction held by the shared static.
        /// </summary>
        class DestinationGroup : IComparable
        {
            public ContactGroup DestGroup;
            public MenuItem MenuItem;
            public string DestinationGroupMenuText {
                get => DestGroup != null ? DestGroup.Name : "";
            }
            /// <summary>
            /// -1 marks an entry not yet numbered; ConstructGroupList assigns 1-based numbers after
            /// sorting.
            /// </summary>
            public int Number = -1;
            public DestinationGroup(ContactGroup theGroup)
            {
                Number = -1;
                DestGroup = theGroup;
            }
            public DestinationGroup(int number, ContactGroup theGroup)
            {
                Number = number;
                DestGroup = theGroup;
            }
            private static ListSortDirection sortDirection;
            public static ListSortDirection SortDirection {
                get => sortDirection;
                set { sortDirection = value; }
            }
            /// <summary>
            /// For descending order the operands are swapped. For example, "Alpha" against "Beta"
            /// is negative when ascending, so Alpha comes first, and positive when descending. A
            /// null argument compares as equal (0).
            /// </summary>
            public int CompareTo(object obj)
            {
                var sortResult = 0;
                var compareObject = (DestinationGroup)obj;
                if (compareObject != null)
                {
                    sortResult = (SortDirection == ListSortDirection.Ascending) ?
                                    DestGroup.Name.CompareTo(compareObject.DestGroup.Name) :
                                    compareObject.DestGroup.Name.CompareTo(DestGroup.Name);

                }
                return sortResult;
            }
        }
        //=====================================================================
        //  Handlers
        //---------------------------------------------------------------------

        private void HookGroupListMenu(object s, RoutedEventArgs e)
        {
            HookGroupListMenu();
        }
    }
}
