/*
 * WPF application class whose only added member reports the default text flow direction, taken
 * from the localised resource loader.
 */
using System.Windows;

using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.Common.WpfResourceUtilities.ResourceLoader;

namespace Calranex.Uc.Clients.CcClient.Client.Main
{
    /// <summary>
    /// The application entry point.
    /// </summary>
    public class CcClientApp : Application
    {
        /// <summary>
        /// Read from the loader on every access; nothing is cached here.
        /// </summary>
        public static FlowDirection DefaultFlowDirection
        {
            get
            {
                return CcClientLocalisedResourceLoader.DefaultFlowDirection;
            }
        }
    }
}
