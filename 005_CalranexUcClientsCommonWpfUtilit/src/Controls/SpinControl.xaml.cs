/*
 * An integer up/down control. Value is held within MinValue..MaxValue, and accepted changes are
 * announced through the bubbling ValueChanged routed event. The IncreaseCommand and
 * DecreaseCommand routed commands, bound to the Up and Down keys through class-level bindings set
 * up in the constructor, step Value by one. Out-of-range assignments are pulled back into range by
 * the change callback, which raises the event only for the in-range result. Changing MinValue or
 * MaxValue does not re-clamp a Value already set.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    public partial class SpinControl
    {
        /// <summary>
        /// Makes the control look up its default style by its own type rather than its base type's.
        /// </summary>
        static SpinControl()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SpinControl), 
                new FrameworkPropertyMetadata(typeof(SpinControl)));
        }

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(int), typeof(SpinControl),
            new FrameworkPropertyMetadata { DefaultValue = 1, PropertyChangedCallback = OnValueChanged });

        /// <summary>
        /// Gets or sets the current value of the control.
        /// </summary>
        public int Value
        {
            get { return (int)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Clamping is done with Math.Max over Math.Min, so if MinValue exceeds MaxValue the
        /// minimum wins. For example, with Min 10 and Max 5, a value of 7 becomes 10.
        /// </summary>
        private static void OnValueChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var spin = (SpinControl)obj;
            var val = spin.Value;
            var clamped = Math.Max(spin.MinValue, Math.Min(spin.MaxValue, val));
            // Writing an out-of-range value back re-enters this callback with the clamped value.
            // An in-range value is unchanged, so it triggers no second callback.
            spin.Value = clamped;
            // The event fires only in the pass that sees an in-range value. For example, setting
            // 100 with MaxValue 90 clamps to 90 in a nested pass, and that pass reports OldValue
            // 100 and NewValue 90.
            if (clamped == val)
            {
                spin.OnValueChanged(new RoutedPropertyChangedEventArgs<int>((int)args.OldValue, val, ValueChangedEvent));
            }
        }

        /// <summary>
        /// Raised through the protected OnValueChanged overload whenever Value changes to an
        /// in-range value.
        /// </summary>
        public static readonly RoutedEvent ValueChangedEvent = 
            EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble,
            typeof(RoutedPropertyChangedEventHandler<int>), typeof(SpinControl));

        public event RoutedPropertyChangedEventHandler<int> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        protected virtual void OnValueChanged(RoutedPropertyChangedEventArgs<int> args)
        {
            RaiseEvent(args);
        }
        private static RoutedCommand _increaseCommand;

        public static RoutedCommand IncreaseCommand
        {
            get { return _increaseCommand; }
        }

        private static RoutedCommand _decreaseCommand;

        public static RoutedCommand DecreaseCommand
        {
            get { return _decreaseCommand; }
        }

        /// <summary>
        /// Runs from every instance constructor, so each new SpinControl replaces the static
        /// command objects. IncreaseCommand and DecreaseCommand return null until the first
        /// instance is constructed.
        /// </summary>
        private static void InitializeCommands()
        {
            _increaseCommand = new RoutedCommand("IncreaseCommand", typeof(SpinControl));
            CommandManager.RegisterClassCommandBinding(typeof(SpinControl), new CommandBinding(_increaseCommand, OnIncreaseCommand));
            CommandManager.RegisterClassInputBinding(typeof(SpinControl), new InputBinding(_increaseCommand, new KeyGesture(Key.Up)));

            _decreaseCommand = new RoutedCommand("DecreaseCommand", typeof(SpinControl));
            CommandManager.RegisterClassCommandBinding(typeof(SpinControl), new CommandBinding(_decreaseCommand, OnDecreaseCommand));
            CommandManager.RegisterClassInputBinding(typeof(SpinControl), new InputBinding(_decreaseCommand, new KeyGesture(Key.Down)));
        }

        /// <summary>
        /// The class binding passes the control the command reached; any sender that is not a
        /// SpinControl is ignored.
        /// </summary>
        private static void OnIncreaseCommand(object sender, ExecutedRoutedEventArgs e)
        {
            var ctl = sender as SpinControl;
            if (ctl != null)
            {
                ctl.OnIncrease();
            }
        }

        private static void OnDecreaseCommand(object sender, ExecutedRoutedEventArgs e)
        {
            var ctl = sender as SpinControl;
            if (ctl != null)
            {
                ctl.OnDecrease();
            }
        }        

        public SpinControl()
        {
            InitializeCommands();
            InitializeComponent();
        }

        /// <summary>
        /// Called to increment value.
        /// </summary>
        protected virtual void OnIncrease()
        {
            // At the upper bound the step is undone by the change callback. At MaxValue 90, Value
            // briefly becomes 91, is clamped back to 90, and ValueChanged reports 91 to 90.
            Value++;
        }

        /// <summary>
        /// Called to decrement value.
        /// </summary>
        protected virtual void OnDecrease()
        {
            Value--;
        }

        public static readonly DependencyProperty MinValueProperty =
            DependencyProperty.Register("MinValue", typeof(int), typeof(SpinControl),
            new FrameworkPropertyMetadata { DefaultValue = 1 });

        /// <summary>
        /// Defaults give a range of 1 to 90; nothing here enforces MinValue &lt;= MaxValue.
        /// </summary>
        public static readonly DependencyProperty MaxValueProperty =
            DependencyProperty.Register("MaxValue", typeof(int), typeof(SpinControl),
            new FrameworkPropertyMetadata { DefaultValue = 90 });

        /// <summary>
        /// Indicates a minimum value of the control.
        /// </summary>
        public int MinValue
        {
            get { return (int)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }

        /// <summary>
        /// Indicates a maximum value of the control.
        /// </summary>
        public int MaxValue
        {
            get { return (int)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }
    }
}
