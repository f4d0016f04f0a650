/*
 * Holds the photo URI as a string dependency property so markup can bind or style it; the
 * registration has no default value and no change callback, so the value is simply stored and read
 * back.
 */
using System.Windows;
using System.Windows.Controls;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls {
    /// <summary>
    /// Interaction logic for LargeAvatarControl.xaml
    /// </summary>
    public partial class LargeAvatarControl : UserControl {

        public static readonly DependencyProperty PhotoUriProperty = DependencyProperty.Register("PhotoUri",
              typeof(string), typeof(LargeAvatarControl));

        public LargeAvatarControl() {
            this.InitializeComponent ();
        }

        public string PhotoUri {
            get {
                return (string)GetValue (PhotoUriProperty);
            }
            set {
                SetValue (PhotoUriProperty, value);
            }
        }
    }
}
