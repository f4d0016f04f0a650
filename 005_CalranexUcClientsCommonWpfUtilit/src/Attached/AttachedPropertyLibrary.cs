/*
 * Provides two opt-in attached behaviors for WPF elements. Setting the mouse-wheel flag on a
 * UIElement routes its preview wheel events to a handler. That handler finds the nearest ancestor
 * ScrollViewer that does physical scrolling, moves it by the wheel delta and marks the event
 * handled, so inner controls do not also consume it. Setting the menu flag on a MenuItem rebuilds
 * its UI Automation name from header, gesture text, checked state and submenu role whenever the
 * item loads or its check state changes. Both properties default to false, and handlers are
 * attached or detached only in their change callbacks.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Automation;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Attached
{
    /// <summary>
    /// Static holder for the attached properties. It keeps no per-element state, because the
    /// subscribed handlers are static and read everything they need from the sender.
    /// </summary>
    public static class AttachedPropertyLibrary
    {
        #region Enable mouse wheel attached property

        // Using a DependencyProperty as the backing store for EnableMouseWheel.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty EnableMouseWheel =
            DependencyProperty.RegisterAttached("EnableMouseWheel", typeof(bool), typeof(AttachedPropertyLibrary), new PropertyMetadata(false, OnEnableMouseWheelChanged));

        public static void SetEnableMouseWheel(DependencyObject dp, bool value)
        {
            dp.SetValue(EnableMouseWheel, value);
        }

        public static bool GetEnableMouseWheel(DependencyObject dp)
        {
            return (bool)dp.GetValue(EnableMouseWheel);
        }

        /// <summary>
        /// WPF calls this only when the value actually changes. Unsubscribing on an old true before
        /// subscribing on a new true keeps at most one handler per element. Removal with a fresh
        /// delegate works because delegates to the same static method compare equal. Setting the
        /// property on anything that is not a UIElement throws.
        /// </summary>
        private static void OnEnableMouseWheelChanged(DependencyObject dp, DependencyPropertyChangedEventArgs e)
        {
            UIElement element = dp as UIElement;

            if (element != null)
            {
                bool oldValue = (bool)e.OldValue;
                bool newValue = (bool)e.NewValue;
                
                if (oldValue == true)
                {
                    element.PreviewMouseWheel -= new MouseWheelEventHandler(OnMouseWheel);
                }

                if (newValue == true)
                {
                    element.PreviewMouseWheel += new MouseWheelEventHandler(OnMouseWheel);
                }
            }
            else
            {
                throw new NotSupportedException("Can only set the EnableMouseWheel attached behavior on a UIElement.");
            }
        }

        /// <summary>
        /// This handles the tunnelling preview event, so it runs before any bubbling MouseWheel
        /// handler, including that of a nested ScrollViewer.
        /// </summary>
        private static void OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            UIElement element = (UIElement)sender;

            if (element != null)
            {
                ScrollViewer scrollViewer = null;
                // The walk starts at the element itself, so a ScrollViewer that carries the
                // property is its own first candidate.
                UIElement uiElement = element;

                // Walk up the Visual tree looking for the first instance of a ScrollViewer that can scroll its content.
                while (uiElement != null)
                {
                    // Try to determine whether the visual ancestory is a ScrollViewer or inherits from it   
                    if (uiElement.GetType() == typeof(ScrollViewer) || uiElement.GetType().IsSubclassOf(typeof(ScrollViewer)))
                    {
                        ScrollViewer testScrollViewer = uiElement as ScrollViewer;
                        // A ScrollViewer with CanContentScroll true is skipped and the walk
                        // continues to the next ancestor.
                        if (testScrollViewer != null && !testScrollViewer.CanContentScroll)
                        {
                            scrollViewer = testScrollViewer;
                            break;
                        }
                    }

                    // Typecasting to UIElement here stop us from walking past the root visual into the PresentationSource tree.
                    uiElement = VisualTreeHelper.GetParent(uiElement) as System.Windows.UIElement;
                }

                // When no qualifying ScrollViewer is found, the event is left unhandled and normal
                // routing continues.
                if (scrollViewer != null)
                {
                    // If the visual scroll bar is visible then scroll it
                    if (scrollViewer.ComputedVerticalScrollBarVisibility == Visibility.Visible)
                    {
                        // Delta is positive when the wheel turns away from the user, so
                        // subtracting it scrolls up: at VerticalOffset 300 with Delta 120 the
                        // target is 180. Math.Min caps a downward move at ScrollableHeight: offset
                        // 950, Delta -120 and ScrollableHeight 1000 give 1000 rather than 1070.
                        scrollViewer.ScrollToVerticalOffset(Math.Min(scrollViewer.ScrollableHeight, scrollViewer.VerticalOffset - e.Delta));
                        // Marking the event handled stops the tunnelled event from reaching inner
                        // controls and suppresses the matching bubbling MouseWheel event.
                        e.Handled = true;
                    }
                    else if (scrollViewer.ComputedHorizontalScrollBarVisibility == Visibility.Visible)
                    {
                        scrollViewer.ScrollToHorizontalOffset(Math.Min(scrollViewer.ScrollableWidth, scrollViewer.HorizontalOffset - e.Delta));
                        e.Handled = true;
                    }
                }
            }
        }

        #endregion

        #region Enable menu accessibility helper attached property

        // Using a DependencyProperty as the backing store for EnableMenuAccessibilityHelper.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty EnableMenuAccessibilityHelper =
            DependencyProperty.RegisterAttached("EnableMenuAccessibilityHelper", typeof(bool), typeof(AttachedPropertyLibrary), new PropertyMetadata(false, OnEnableMenuAccessibilityHelperChanged));

        public static void SetEnableMenuAccessibilityHelper(DependencyObject dp, bool value)
        {
            dp.SetValue(EnableMenuAccessibilityHelper, value);
        }

        public static bool GetEnableMenuAccessibilityHelper(DependencyObject dp)
        {
            return (bool)dp.GetValue(EnableMenuAccessibilityHelper);
        }

        /// <summary>
        /// Mirrors the wheel callback: an old true removes the three handlers and a new true adds
        /// them, so toggling never stacks duplicates. Any target other than a MenuItem throws.
        /// </summary>
        private static void OnEnableMenuAccessibilityHelperChanged(DependencyObject dp, DependencyPropertyChangedEventArgs e)
        {
            MenuItem element = dp as MenuItem;

            if (element != null)
            {
                bool oldValue = (bool)e.OldValue;
                bool newValue = (bool)e.NewValue;
                
                if (oldValue == true)
                {
                    element.Loaded -= new RoutedEventHandler(OnUpdateMenuItemAccessibilityText);
                    element.Checked -= new RoutedEventHandler(OnUpdateMenuItemAccessibilityText);
                    element.Unchecked -= new RoutedEventHandler(OnUpdateMenuItemAccessibilityText);
                }

                if (newValue == true)
                {
                    // Loaded sets the initial text, and Checked and Unchecked refresh it so the
                    // checked hint follows IsChecked.
                    element.Loaded += new RoutedEventHandler(OnUpdateMenuItemAccessibilityText);
                    element.Checked += new RoutedEventHandler(OnUpdateMenuItemAccessibilityText);
                    element.Unchecked += new RoutedEventHandler(OnUpdateMenuItemAccessibilityText);
                }
            }
            else
            {
                throw new NotSupportedException("Can only set the EnableMenuAccessibilityHelper attached behavior on a MenuItem.");
            }
        }

        /// <summary>
        /// Only items whose role is SubmenuItem or SubmenuHeader and whose trimmed header is
        /// non-empty get a name; top-level items keep whatever Automation name they had. Example:
        /// header "Open", gesture "Ctrl+O", checked, role SubmenuItem gives the name "Open Ctrl+O "
        /// followed by the checked hint resource.
        /// </summary>
        private static void OnUpdateMenuItemAccessibilityText(object sender, RoutedEventArgs e)
        {
            MenuItem item = (MenuItem)sender;

            if (item != null)
            {
                if (item.HasHeader && item.Header != null)
                {
                    MenuItemRole menuItemRole = item.Role;
                    string menuItemHeader = item.Header.ToString().Trim();
                    string menuItemInputGestureKeys = item.InputGestureText.ToString().Trim();
                    bool menuItemChecked = item.IsChecked;

                    if ((menuItemRole == MenuItemRole.SubmenuItem) || (menuItemRole == MenuItemRole.SubmenuHeader))
                    {
                        if (!String.IsNullOrEmpty(menuItemHeader))
                        {
                            StringBuilder menuItemAccessibleText = new StringBuilder();

                            // Add menu item header
                            menuItemAccessibleText.Append(menuItemHeader);

                            // Add whitespace and appand input gesture text if it exists
                            if (!String.IsNullOrEmpty(menuItemInputGestureKeys))
                            {
                                menuItemAccessibleText.Append(" ");
                                menuItemAccessibleText.Append(menuItemInputGestureKeys);
                            }

                            // If the menu option is checked then append "checked" to the accessible text
                            if (menuItemChecked)
                            {
                                menuItemAccessibleText.Append(" ");
                                // The hint text comes from application resources. When the key is
                                // missing, the cast yields null and only the separating space is
                                // added.
                                menuItemAccessibleText.Append(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Accessibility.Hints.MenuItem.Checked") as string);
                            }

                            // If the menu option is has a submenu then append "sub menu" to the accessible text
                            if (menuItemRole == MenuItemRole.SubmenuHeader)
                            {
                                menuItemAccessibleText.Append(" ");
                                menuItemAccessibleText.Append(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Accessibility.Hints.MenuItem.Submenu") as string);
                            }

                            // This overwrites any Name set earlier, including one from XAML, every
                            // time the handler runs.
                            AutomationProperties.SetName(item, menuItemAccessibleText.ToString());
                        }
                    }
                }
            }
        }
        #endregion
    }
}
