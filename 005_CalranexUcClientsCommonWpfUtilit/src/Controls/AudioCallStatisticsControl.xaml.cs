/*
 * Code-behind for a WPF user control. The constructor only loads the compiled XAML markup, and the
 * class adds no handlers, properties or state beyond a static log4net logger.
 */
using log4net;
using System.Windows.Controls;
using System.Windows.Threading;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using System.Windows;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    /// <summary>
    /// Interaction logic for AudioCallStatisticsControl.xaml
    /// </summary>
    public partial class AudioCallStatisticsControl : UserControl
    {
        /// <summary>
        /// Logger
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(AudioCallStatisticsControl));

        /// <summary>
        /// Constructor
        /// </summary>
        public AudioCallStatisticsControl()
        {
            InitializeComponent();
        }
    }
}
