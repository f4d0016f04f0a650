namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// A combo box whose selected item can be set through a bindable property.
    /// </summary>
    public class BoundSelectedItemComboBox : ComboBox
    {
        /// <summary>
        /// Bound Selected Item Changed Event - SelectedItem not providing OneWayTwoWay Binding.
        /// </summary>
        public static readonly DependencyProperty BoundSelectedItemProperty = DependencyProperty.Register("BoundSelectedItem", typeof(object), typeof(BoundSelectedItemComboBox), new PropertyMetadata(OnBoundSelectedItemChanged));

        /// <summary>
        /// Gets or sets Bound selected item.
        /// </summary>
        public object BoundSelectedItem
        {
            get
            {
                return this.GetValue(BoundSelectedItemProperty);
            }

            set
            {
                this.SetValue(BoundSelectedItemProperty, value);
            }
        }

        /// <summary>
        /// Bound Selected Item Changed.
        /// </summary>
        /// <param name="obj">Dependency Object</param>
        /// <param name="args">Event Arguments</param>
        private static void OnBoundSelectedItemChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // A direct cast is safe here because the property is registered only on
            // BoundSelectedItemComboBox.
            BoundSelectedItemComboBox current = (BoundSelectedItemComboBox)obj;

            // A value not in Items, including null, is ignored, so the selection stays as it was
            // rather than being cleared. Setting the property before the items are filled has no
            // effect, and it is not applied later.
            if (current.Items != null && current.Items.Contains(args.NewValue))
            {
                // Only this direction is handled: changing SelectedItem in the UI does not write
                // back to BoundSelectedItem.
                current.SelectedItem = args.NewValue;
            }
        }
    }
}
