/*
 * Code-behind for a user control whose content is defined entirely in its XAML; the constructor
 * only loads that markup, and a per-class log4net logger is declared.
 */
using System.Windows;
using System.Windows.Controls;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    /// <summary>
    /// Interaction logic for VideoCallStatisticsControl.xaml
    /// </summary>
    public partial class VideoCallStatisticsControl : UserControl
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(VideoCallStatisticsControl));
        public VideoCallStatisticsControl()
        {
            InitializeComponent();
        }
    }
}
