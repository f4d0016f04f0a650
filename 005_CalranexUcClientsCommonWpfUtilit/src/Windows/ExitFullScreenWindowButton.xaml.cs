/*
 * A small window whose single button closes it; pressing Escape while the window receives key
 * input closes it as well. Each handler and the constructor write info-level entry and exit log
 * lines, guarded by IsInfoEnabled.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

using log4net;

using Calranex.Uc.Clients.Common.WpfUtilities.Controls;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Windows
{
    /// <summary>
    /// Interaction logic for ExitFullScreenWindowButton.xaml
    /// </summary>
    public partial class ExitFullScreenWindowButton : Window
    {
        static readonly ILog log = LogManager.GetLogger(typeof(ExitFullScreenWindowButton));

        public ExitFullScreenWindowButton()
        {
            if (log.IsInfoEnabled)
                log.Info("Entering ExitFullScreenWindowButton Constructor");
            InitializeComponent();
            if (log.IsInfoEnabled)
                log.Info("Exiting ExitFullScreenWindowButton Constructor");
        }

        private void ExitFullScreen_Click(object sender, RoutedEventArgs e)
        {
            if (log.IsInfoEnabled)
                log.Info("Entering ExitFullScreen_Click");
            Close();
            if (log.IsInfoEnabled)
                log.Info("Exiting ExitFullScreen_Click ");
        }

        private void OnFullScreenKeyDown(object sender, KeyEventArgs e)
        {
            if (log.IsInfoEnabled)
                log.Info("Entering OnFullScreenKeyDown");
            
            if (e.Key == Key.Escape)
            {
                // Other keys leave the window open, and the event is not marked handled in either
                // case.
                Close();
            }
            
            if (log.IsInfoEnabled)
                log.Info("Exiting OnFullScreenKeyDown ");
        }
    }
}
