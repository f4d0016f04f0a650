using System;
using System.Windows;
using System.Windows.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Events
{
    /// <summary>
    /// Watches one dependency property of one object through a binding and raises ValueChanged and
    /// DependencyPropertyChanged (with this notifier as sender) whenever its value changes. The
    /// source is held weakly; Dispose stops the watching.
    /// </summary>
    public sealed class PropertyChangeNotifier : DependencyObject, IDisposable
    {
        private readonly WeakReference propertySource;

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(object), typeof(PropertyChangeNotifier),
                                        new FrameworkPropertyMetadata(null, OnValuePropertyChanged));

        public PropertyChangeNotifier(DependencyObject propertySource, DependencyProperty property)
        {
            this.propertySource = new WeakReference(propertySource);
            Binding binding = new Binding();
            binding.Path = new PropertyPath(property);
            binding.Mode = BindingMode.OneWay;
            binding.Source = propertySource;
            BindingOperations.SetBinding(this, ValueProperty, binding);
        }

        /// <summary>
        /// The watched object, or null once it has been collected.
        /// </summary>
        public DependencyObject PropertySource
        {
            get { return this.propertySource.Target as DependencyObject; }
        }

        /// <summary>
        /// The current value of the watched property.
        /// </summary>
        public object Value
        {
            get { return GetValue(ValueProperty); }
        }

        public event EventHandler ValueChanged;

        public event DependencyPropertyChangedEventHandler DependencyPropertyChanged;

        private static void OnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PropertyChangeNotifier notifier = (PropertyChangeNotifier)d;
            EventHandler valueChanged = notifier.ValueChanged;
            if (valueChanged != null)
            {
                valueChanged(notifier, EventArgs.Empty);
            }
            DependencyPropertyChangedEventHandler dependencyPropertyChanged = notifier.DependencyPropertyChanged;
            if (dependencyPropertyChanged != null)
            {
                dependencyPropertyChanged(notifier, e);
            }
        }

        public void Dispose()
        {
            BindingOperations.ClearBinding(this, ValueProperty);
        }
    }
}
