/*
 * Tab header control that exposes its label text and brush as dependency properties, so its XAML
 * and any host can bind or style them.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// Interaction logic for HubWindowTabHeader.xaml
    /// </summary>
    public partial class HubWindowTabHeader : UserControl
    {
        /// <summary>
        /// Registered under the name LabelText, which must match the wrapper property for bindings
        /// by name to resolve.
        /// </summary>
        public static readonly DependencyProperty LabelTextProperty =
            DependencyProperty.Register("LabelText", typeof(String), typeof(HubWindowTabHeader));

        /// <summary>
        /// No metadata is given, so the brush stays null until a caller or binding sets it.
        /// </summary>
        public static readonly DependencyProperty BrushProperty =
            DependencyProperty.Register("Brush", typeof(System.Windows.Media.Brush), typeof(HubWindowTabHeader));

        public HubWindowTabHeader()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The wrappers only call GetValue and SetValue, because WPF bindings set the dependency
        /// property directly and skip them.
        /// </summary>
        public String LabelText
        {
            get { return (String)GetValue(LabelTextProperty); }
            set { SetValue(LabelTextProperty, value); }
        }

        public System.Windows.Media.Brush Brush
        {
            get { return (System.Windows.Media.Brush)this.GetValue(BrushProperty); }
            set { this.SetValue(BrushProperty, value); }
        }
    }
}
