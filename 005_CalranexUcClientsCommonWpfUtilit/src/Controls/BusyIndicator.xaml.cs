namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Interaction logic for BusyIndicator.xaml
    /// </summary>
    public partial class BusyIndicator : UserControl
    {
        #region Private Members

        /// <summary>
        /// Set on the first Loaded event only, so OnBusyLoad is raised once even if the control is
        /// unloaded and loaded again.
        /// </summary>
        bool initialised;

        #endregion

        /// <summary>
        /// Instantiates a new instance of the BusyIndicator Control.
        /// </summary>
        public BusyIndicator()
        {
            InitializeComponent();
        }

        #region Busy Indicator Properties. 

        /// <summary>
        /// Identified the BusyIndicator IsBusy DependecyProperty
        /// </summary>
        public static readonly DependencyProperty IsBusyProperty =
              DependencyProperty.Register("IsBusy", typeof(bool), typeof(BusyIndicator), new PropertyMetadata(false, OnIsBusyChanged));

        /// <summary>
        /// Gets or sets a value indicating whether the indicator is busy.
        /// </summary>
        [Description("Provides an indication of Busy.")]
        [DefaultValue(true)]
        [Category("Busy Indicator")]
        public bool IsBusy
        {
            get { return (bool)GetValue(IsBusyProperty); }
            set { SetValue(IsBusyProperty, value); }
        }

        /// <summary>
        /// Identifies the IsAlwaysVisibleProperty DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty IsAlwaysVisibleProperty =
            DependencyProperty.Register("IsAlwaysVisible", typeof(bool), typeof(BusyIndicator), 
              new PropertyMetadata(false, OnIsAlwaysVisibleChanged));

        /// <summary>
        /// Is the busy indicator always visible.
        /// </summary>
        [Category("Busy Indicator")]
        [DefaultValue(false)]
        [Description("Allows the busy indicator to always be visible")]
        public bool IsAlwaysVisible
        {
            get { return (bool)GetValue(IsAlwaysVisibleProperty); }
            set { SetValue(IsAlwaysVisibleProperty, value); }
        }

        /// <summary>
        /// Identified the Indicator Color Dependency Property.
        /// </summary>
        public static readonly DependencyProperty IndicatorBrushProperty =
            DependencyProperty.Register("IndicatorBrush", typeof(Brush), typeof(BusyIndicator),
              new PropertyMetadata(SystemColors.WindowTextBrush));

        /// <summary>
        /// Gets and Sets the IndicatorBrush Property (No Need to use the Dependency Property getter and setter for user controls)
        /// </summary>
        [Category("Busy Indicator")]
        [DefaultValue(null)]
        [Description("Brush Used to Paint the Indicator")]
        public Brush IndicatorBrush
        {
            get { return (Brush)GetValue(IndicatorBrushProperty); }
            set { SetValue(IndicatorBrushProperty, value); }
        }
       
        /// <summary>
        /// Identified the OnBusyEnter Routed Event.
        /// </summary>
        public static readonly RoutedEvent OnBusyEnterEvent = EventManager.RegisterRoutedEvent("OnBusyEnter", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(BusyIndicator));

        /// <summary>
        /// Occurs when the Busy Indicator goes into BusyMode
        /// </summary>
        public event RoutedEventHandler OnBusyEnter
        {
            add { AddHandler(OnBusyEnterEvent, value); }
            remove { RemoveHandler(OnBusyEnterEvent, value); }
        }

        /// <summary>
        /// Identified the OnBusyLeave Routed Event.
        /// </summary>
        public static readonly RoutedEvent OnBusyLeaveEvent = EventManager.RegisterRoutedEvent("OnBusyLeave", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(BusyIndicator));

        /// <summary>
        /// Occurs when the busy indicator goes into NonBusyMode.
        /// </summary>
        public event RoutedEventHandler OnBusyLeave
        {
            add { AddHandler(OnBusyLeaveEvent, value); }
            remove { RemoveHandler(OnBusyLeaveEvent, value); }
        }

        /// <summary>
        /// Identified the OnBusyLoaded Routed Event
        /// </summary>
        public static readonly RoutedEvent OnBusyLoadEvent = EventManager.RegisterRoutedEvent("OnBusyLoad", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(BusyIndicator));

        /// <summary>
        /// Occurs when the BusyIndicator is loaded for the first time.
        /// </summary>
        public event RoutedEventHandler OnBusyLoad
        {
            add { AddHandler(OnBusyLoadEvent, value); }
            remove { RemoveHandler(OnBusyLoadEvent, value); }
        }

        #endregion

        #region Event Helper methods

        /// <summary>
        /// Handles the changes to the IsBusy DependencyProperty, so it can raise all relevant events.
        /// </summary>
        /// <param name="sender">the BusyIndicator Control.</param>
        /// <param name="e">The Event Data</param>
        private static void OnIsBusyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            bool newValue = (bool)e.NewValue;
            BusyIndicator indicator = (BusyIndicator)sender;
            // Event raising and visibility are kept in one helper so that Loaded can replay them.
            HandleOnIsBusyChanged(newValue, indicator);
        }

      
        #endregion

        #region Helper Methods

        /// <summary>
        /// Does the actual work for handling the changes to the IsBusy Dependency Property.
        /// </summary>
        /// <param name="busy">bool value</param>
        /// <param name="indicator">BusyIndicator object</param>
        private static void HandleOnIsBusyChanged(bool busy, BusyIndicator indicator)
        {
            if (indicator != null)
            {
                // The root is looked up by name in the visual tree on every change; before the
                // template is loaded it is null, and the events are still raised without any
                // visibility change.
                FrameworkElement indRoot = FindVisualChildByName(indicator, "PART_INDICATOR_ROOT") as FrameworkElement;
                if (busy)
                {
                    RoutedEventArgs roBusyEnter = new RoutedEventArgs(OnBusyEnterEvent, indicator);
                    // The enter event is raised before the root becomes visible, so handlers run
                    // while the indicator is still hidden.
                    indicator.RaiseEvent(roBusyEnter);
                    if (indRoot != null)
                    {
                        indRoot.Visibility = Visibility.Visible;
                    }
                }
                else
                {
                    RoutedEventArgs roBusyLeave = new RoutedEventArgs(OnBusyLeaveEvent, indicator);
                    indicator.RaiseEvent(roBusyLeave);
                    // Leaving busy mode does not hide the root while IsAlwaysVisible is true.
                    if (indRoot != null && !indicator.IsAlwaysVisible)
                    {
                        // Hidden rather than Collapsed, so the control keeps its layout space
                        // whether busy or not.
                        indRoot.Visibility = Visibility.Hidden;
                    }
                }
            }
        }

        /// <summary>
        /// Called when IsAlwaysVisibleProperty is Changed.
        /// </summary>
        /// <param name="sender">the Busy Indicator</param>
        /// <param name="e">Event data.</param>
        private static void OnIsAlwaysVisibleChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            bool newValue = (bool)e.NewValue;
            BusyIndicator indicator = (BusyIndicator)sender;
            if (indicator != null)
            {
                // Turning IsAlwaysVisible off hides the root only if the control is not busy;
                // turning it on shows the root at once.
                FrameworkElement indRoot = FindVisualChildByName(sender, "PART_INDICATOR_ROOT") as FrameworkElement;
                if (indRoot != null)
                {
                    if (newValue)
                    {
                        indRoot.Visibility = Visibility.Visible;
                    }
                    else if (!newValue && !indicator.IsBusy)
                    {
                        indRoot.Visibility = Visibility.Hidden;
                    }
                }
            }
        }

        /// <summary>
        /// Find the Specified Child Visual Element with the specfied Name.
        /// </summary>
        /// <param name="rootObject">The parent element of the control to search</param>
        /// <param name="name">The name of the control to find</param>
        /// <returns>The Dependency Object if found</returns>
        private static DependencyObject FindVisualChildByName(DependencyObject rootObject, string name)
        {
            DependencyObject returnObjeto = null;
            try
            {
                // Depth-first search that stops at the first match; the root itself is never
                // compared, only its descendants.
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(rootObject); i++)
                {
                    DependencyObject depObj = VisualTreeHelper.GetChild(rootObject, i);
                    FrameworkElement element = depObj as FrameworkElement;
                    if (element != null)
                    {
                        // Elements that are not FrameworkElements are skipped together with their
                        // whole subtree.
                        if (element.Name.Equals(name))
                        {
                            returnObjeto = depObj;
                        }
                        else if (VisualTreeHelper.GetChildrenCount(depObj) > 0)
                        {
                            // A recursive miss returns null, and the loop then moves on to the
                            // next sibling.
                            returnObjeto = FindVisualChildByName(depObj, name);
                        }
                    }

                    if (returnObjeto != null)
                        break;
                }
                return returnObjeto;
            }
            catch (System.ArgumentOutOfRangeException)
            {
                // If the child count changes during the walk, the search returns whatever was
                // found so far, possibly null, instead of throwing.
                return returnObjeto;
            }
        }

        #endregion

        /// <summary>
        /// Called when the BusyIndicator is Loaded.
        /// </summary>
        /// <param name="sender">The Control</param>
        /// <param name="e">Event Data.</param>
        private void BusyIndicatorControlLoaded(object sender, RoutedEventArgs e)
        {
            // On each load the visibility is reapplied from IsBusy, because changes made while
            // unloaded could not find the root.
            if (!initialised)
            {
                initialised = true;
                FrameworkElement indRoot = FindVisualChildByName(this, "PART_INDICATOR_ROOT") as FrameworkElement;
                if (indRoot != null)
                {
                    indRoot.Visibility = (IsBusy || IsAlwaysVisible) ? Visibility.Visible : Visibility.Hidden;
                }
                RoutedEventArgs roBusyEnter = new RoutedEventArgs(OnBusyLoadEvent, this);
                RaiseEvent(roBusyEnter);
            }
            else
            {
                //Re-set busy mode.
                HandleOnIsBusyChanged(IsBusy, this);
            }
        }
    }
}
