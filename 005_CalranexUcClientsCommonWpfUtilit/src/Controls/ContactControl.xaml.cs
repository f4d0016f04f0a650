/*
 * Displays a Contact held in a dependency property, so the value can be set by a binding in the
 * XAML as well as from code. The property's registration attaches OnContactChanged as its change
 * callback, and the constructor builds the markup with InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Events;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    /// <summary>
    /// Interaction logic for ContactControl.xaml
    /// </summary>
    public partial class ContactControl : UserControl
    {
        #region Public Dependency Properties
        #region ContactProperty
        /// <summary>
        /// Unlike the Contact property on the card control, this registration passes
        /// OnContactChanged, so WPF invokes it each time the value changes. The default value is
        /// null.
        /// </summary>
        public static readonly DependencyProperty ContactProperty =
            DependencyProperty.Register("Contact", typeof(Contact), typeof(ContactControl), new UIPropertyMetadata(OnContactChanged));
        #endregion ContactProperty

        #endregion

        #region Public Properties
        /// <summary>
        /// The getter and setter go through GetValue and SetValue, so assignments from code and
        /// values supplied by bindings share one store and both trigger the change callback.
        /// </summary>
        public Contact Contact
        {
            get
            {
                return (Contact)GetValue(ContactProperty);
            }
            set
            {
                SetValue(ContactProperty, value);
            }
        }

        #endregion

        #region Constructor Methods
        public ContactControl()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Event Handlers
        protected void ContactControl_Unloaded(object sender, RoutedEventArgs eventArgs)
        {
        }

        #endregion

        #region Private Methods

        private static void OnContactChanged(DependencyObject obj, DependencyPropertyChangedEventArgs eventArgs)
        {
        }
        #endregion

        #region private fields
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(ContactControl));
        #endregion
    }
}
