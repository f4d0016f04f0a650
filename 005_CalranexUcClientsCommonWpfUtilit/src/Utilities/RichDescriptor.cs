using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities
{
    /// <summary>
    /// Used to read and record dependency property values.
    /// </summary>
    class RichDescriptor
    {
        public PropertyPath PropertyPath { get; private set; }
        private ItemDepencyPropertyChanged handler;

        /// <summary>
        /// Holds one callback object per watched element. A strong reference keeps every registered
        /// element alive until it is unregistered.
        /// </summary>
        private Dictionary<DependencyObject, RichDescriptorCallback> callbackObjects
            = new Dictionary<DependencyObject, RichDescriptorCallback>();

        /// <summary>
        /// Creates a RichDescriptor for the property with name given by propertyPath. 
        /// Events are raised via the specified delegate.
        /// </summary>
        /// <param name="propertyPath">
        ///   The name of the property, for which we want to 
        ///   receive updates on changes.
        /// </param>
        /// <param name="handler">
        ///   Update events will be raised via this handler.
        /// </param>
        public RichDescriptor(
            PropertyPath propertyPath,
            ItemDepencyPropertyChanged handler
            )
        {
            PropertyPath = propertyPath;
            this.handler = handler;
        }

        /// <summary>
        /// Subscribes for updated events for dependencyObject.
        /// </summary>
        /// <param name="dependencyObject">
        ///   The dependency object for which we want to receive updates.
        /// </param>
        public void Register(
            DependencyObject dependencyObject
            )
        {
            var callbackDescriptor = new RichDescriptorCallback(
                dependencyObject,
                handler,
                PropertyPath
                );

            // The indexer replaces any earlier entry for the same object, but it does not clear
            // that entry's binding, so the replaced callback keeps firing.
            callbackObjects[dependencyObject] = callbackDescriptor;
        }

        /// <summary>
        /// Unsubscribes from updated events for dependencyObject.
        /// </summary>
        /// <param name="dependencyObject">
        ///   The dependency object for which we want to stop receiving updates.
        /// </param>
        public void UnRegister(DependencyObject dependencyObject)
        {
            // The indexer throws KeyNotFoundException for an object that was never registered.
            var callbackDescriptor = callbackObjects[dependencyObject];
            callbackObjects.Remove(dependencyObject);
            callbackDescriptor.ClearAllBindings();
        }

        /// <summary>
        /// Unsubscribes from updated events for all dependencyObjects.
        /// </summary>
        public void UnRegisterAll()
        {
            foreach (var dependencyObject in callbackObjects.Keys)
            {
               // Only bindings are cleared inside the loop. Removing entries during the
               // enumeration would throw, so the dictionary is cleared after it.
               callbackObjects[dependencyObject].ClearAllBindings();
            }
            callbackObjects.Clear();
        }
    }

    /// <summary>
    /// A DepdencyObject that is used to receive modification events on a given
    /// property of another dependency element.
    /// </summary>
    class RichDescriptorCallback : DependencyObject
    {
        /// <summary>
        /// Dependency property Value is bound to another property. 
        /// OnValueChanged is called whenever the other dependency
        /// property changes.
        /// </summary>
        public static readonly DependencyProperty ValueProperty
            = DependencyProperty.Register(
                "Value",
                typeof(object),
                typeof(RichDescriptorCallback),
                new PropertyMetadata(OnValueChanged)
                );

        /// <summary>
        /// Called when the value changes. Passes this information on
        /// by calling the handler delegate.
        /// </summary>
        /// <param name="sender">
        ///   The bound object.
        /// </param>
        /// <param name="args">
        ///   Event parameters. args.OldValue holds the old value. args.NewValue 
        ///   holds the new value.
        /// </param>
        private static void OnValueChanged(
            DependencyObject sender,
            DependencyPropertyChangedEventArgs args
            )
        {
            // The metadata is registered on this type alone, so sender is always a
            // RichDescriptorCallback here.
            var callback = sender as RichDescriptorCallback;
            callback.DoCallback();
        }

        private ItemDepencyPropertyChanged handler;
        private DependencyObject dependencyObject;
        private PropertyPath path;
        private bool active;

        public RichDescriptorCallback(
            DependencyObject dependencyObject, 
            ItemDepencyPropertyChanged handler,
            PropertyPath path
            )
        {
            this.handler = handler;
            this.path = path;
            this.dependencyObject = dependencyObject;

            // Bind Value to the bounds value of dependencyObject via path. 
            var binding = new Binding();
            // Binding Value to the source property makes WPF call OnValueChanged on each source
            // change. The first change is the initial transfer when the binding attaches.
            binding.Source = dependencyObject;
            binding.Path = path;
            BindingOperations.SetBinding(this, RichDescriptorCallback.ValueProperty, binding);
            // Set after SetBinding, so the value change caused by the binding's initial transfer
            // does not reach the handler.
            active = true;
        }

        /// <summary>
        /// Update callback is raised if the value of Value changes.
        /// </summary>
        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Raise update event.
        /// </summary>
        private void DoCallback()
        {
            // Guards against callbacks that run while bindings are being cleared. ClearAllBindings
            // resets Value, which raises OnValueChanged again.
            if (active)
                handler(dependencyObject, path);
        }

        /// <summary>
        /// Unsubscribe from updated events.
        /// </summary>
        public void ClearAllBindings()
        {
            // Cleared before the bindings are removed, so the value reset caused by the removal
            // does not invoke the handler.
            active = false;
            BindingOperations.ClearAllBindings(this);
        }
    }
}
