using System;
using System.Windows;
using System.Windows.Media;

namespace Calranex.Uc.Clients.CcClient.Client.Util
{
    /// <summary>
    /// Static helpers that walk the WPF visual tree up or down from an element.
    /// </summary>
    public class VisualTreeNavigator
    {
        /// <summary>
        /// Finds the visual ancestor corresponding to the given type.
        /// </summary>
        /// <param name="type">The type that the visual ancestor should match.</param>
        /// <param name="origin">The visual to start with.</param>
        /// <returns>The first ancestor matching the given type or null if not found.</returns>
        public static object FindVisualAncestor(Type type, DependencyObject origin)
        {
            DependencyObject visual = origin;

            // Compares exact types, so a subclass of the requested type is not matched; the origin
            // itself can be returned.
            while (visual != null && visual.GetType() != type)
            {
                visual = VisualTreeHelper.GetParent(visual);
            }

            // Null when the root is reached without a match.
            return visual;
        }

        /// <summary>
        /// Sets the tag on visual tree decendent of the given type.
        /// </summary>
        /// <param name="type">The type of element to search for.</param>
        /// <param name="visual">The visual root to start searching in.</param>
        /// <param name="tag">The tag value.</param>
        public static void SetTagOnVisualTreeDecendentOfType(Type type, FrameworkElement visual, object tag)
        {
            // Only the first match in depth-first order gets the tag; with no match nothing is
            // set.
            FrameworkElement element = FindVisualTreeDecendentOfType(type, visual);

            if (element != null)
            {
                element.Tag = tag;
            }
        }

        /// <summary>
        /// Finds the visual tree decendent of the given type. Note that this call is recursive in nature.
        /// </summary>
        /// <param name="type">Type to search for.</param>
        /// <param name="visual">The visual to start searching from.</param>
        /// <returns>The element that matches that type given or null if no element found.</returns>
        public static FrameworkElement FindVisualTreeDecendentOfType(Type type, FrameworkElement visual)
        {
            // Depth-first, pre-order search: each child is tested before its own children, and
            // earlier siblings win.
            try
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(visual); i++)
                {
                    // iterate all children and check their types recursively for the type we are looking for
                    var child = VisualTreeHelper.GetChild(visual, i) as FrameworkElement;

                    // A child that is not a FrameworkElement ends the whole search at this level
                    // with null, so later siblings are not examined.
                    if (child == null)
                    {
                        return null;
                    }

                    if (child.GetType() == type)
                    {
                        return child;
                    }

                    // Subclasses also match here, unlike FindVisualAncestor.
                    if (child.GetType().IsSubclassOf(type))
                    {
                        return child;
                    }

                    FrameworkElement foundChild = FindVisualTreeDecendentOfType(type, child);

                    if (foundChild != null)
                    {
                        return foundChild;
                    }
                }

                return null;
            }
            catch (ArgumentOutOfRangeException)
            {
                // the only way that we can get out of range in elements is
                // if there is a weird wpf viewer that we don't support
                return null;
            }
        }

        /// <summary>
        /// Matches the exact type and the element Name; subclasses of the type are not matched.
        /// </summary>
        public static FrameworkElement FindVisualTreeDecendent(Type type, string name, FrameworkElement visual)
        {
            try
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(visual); i++)
                {
                    // iterate all children and check their types recursively for the type we are looking for
                    var child = VisualTreeHelper.GetChild(visual, i) as FrameworkElement;

                    // As above, a non-FrameworkElement child ends the search at this level.
                    if (child == null)
                    {
                        return null;
                    }

                    if (child.GetType() == type)
                    {
                        // Equals is case-sensitive; an unnamed element has an empty Name and
                        // matches only an empty name.
                        if (child.Name.Equals(name)) return child;
                    }

                    FrameworkElement foundChild = FindVisualTreeDecendent(type, name, child);

                    if (foundChild != null)
                    {
                        return foundChild;
                    }
                }

                return null;
            }
            catch (ArgumentOutOfRangeException)
            {
                // the only way that we can get out of range in elements is
                // if there is a weird wpf viewer that we don't support
                return null;
            }
        }
    }
}
