using System;
using System.Linq;

using System.Windows;
using System.Windows.Controls;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    // a special gridviewcolumn which allows for setting a fixed column width, overriding the percentage based approach
    public class FixedWidthGridViewColumn : GridViewColumn
    {
        /// <summary>
        /// NaN is the default and means no fixed width, so the coerced Width falls back to the
        /// requested width.
        /// </summary>
        public static readonly DependencyProperty FixedWidthProperty = DependencyProperty.Register(
            "FixedWidth",
            typeof(double), typeof(FixedWidthGridViewColumn), new FrameworkPropertyMetadata(Double.NaN, OnFixedWidthChanged));

        // new property to store the min width
        public static readonly DependencyProperty MinWidthProperty = DependencyProperty.Register(
            "MinWidth",
            typeof(double), typeof(FixedWidthGridViewColumn), new FrameworkPropertyMetadata(0.0));

        static FixedWidthGridViewColumn()
        {
            // Coercion is hooked on the inherited Width so every width change, including
            // interactive resizing, passes through OnCoerceWidth.
            WidthProperty.OverrideMetadata(typeof(FixedWidthGridViewColumn), new FrameworkPropertyMetadata(null, OnCoerceWidth));
        }

        private static object OnCoerceWidth(DependencyObject o, object baseValue)
        {
            // A NaN width (auto) is replaced by 1.0 before the minimum is applied, so auto-sized
            // columns start at MinWidth or 1 pixel.
            if (Double.IsNaN((double) baseValue))
            {
                baseValue = 1.0;
            }
            FixedWidthGridViewColumn column = o as FixedWidthGridViewColumn;
            // Any non-negative FixedWidth wins over the requested width; e.g. FixedWidth 40 with
            // MinWidth 60 gives 60.
            if (column != null && column.FixedWidth >= 0.0)
            {
                // change this code to include MinWidth, as using NaN for fixedwidth caused resize issues, where
                // the column could only get smaller, never bigger (when it should be able to take up more 
                // space when resized, eg all columns were fixed & listview scrollbar was interactively shrunk
                return Math.Max(column.FixedWidth, column.MinWidth);
            }

            // Without a fixed width the requested width is kept but never below MinWidth; e.g. 20
            // with MinWidth 50 gives 50.
            return Math.Max((double)baseValue, column.MinWidth);
        }

        public double FixedWidth
        {
            get { return (double)GetValue(FixedWidthProperty); }
            set { SetValue(FixedWidthProperty, value); }
        }

        private static void OnFixedWidthChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            FixedWidthGridViewColumn column = o as FixedWidthGridViewColumn;
            if (column != null)
            {
                // Width is only recalculated when coerced, so a new FixedWidth has no effect until
                // CoerceValue runs here.
                column.CoerceValue(WidthProperty);
            }
        }

        // add new property to set the min width
        public double MinWidth
        {
            get { return (double)GetValue(MinWidthProperty); }
            set { SetValue(MinWidthProperty, value); }
        }
    }
}
