using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Selectors
{
    /// <summary>
    /// This class is used by the device selection control to pick the appropriate template for desk phone or soft phone,
    /// based on given contrast settings
    /// </summary>
    public class DeviceSelectionPhoneNumberTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Logger class.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// This function is used by the device selection control to pick the appropriate template for desk phone or soft phone,
        /// based on given contrast settings
        /// </summary>
        /// <param name="item">desk phone:(string)primary line;soft phone:string(line + device)</param>
        /// <param name="container">Control that owns the item</param>
        /// <returns>The appropriate data template</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Walk up from the item to the DeviceSelectionControl that owns the templates.
            while (container != null && !(container is DeviceSelectionControl))
            {
                container = VisualTreeHelper.GetParent(container);
            }

            DeviceSelectionControl parent = container as DeviceSelectionControl;
            if (null != parent)
            {
                // Defaults to soft phone when no conversation manager exists yet.
                PhoneMode mode = PhoneMode.SoftPhone;
                if (null != ServicesClient.Instance.ConversationManager)
                {
                    mode = ServicesClient.Instance.ConversationManager.PhoneMode;
                }
                if (PhoneMode.PhoneControl == mode)
                {
                    return parent.TryFindResource("CellTemplateDeskphoneNumber") as DataTemplate;
                }
                else
                {
                    return parent.TryFindResource("CellTemplateSoftphoneNumber") as DataTemplate; 
                    
                }
            }
            else
            {
                log.Error("Cannot find DeviceSelectionControl.");
                return null;
            }
        } 
    }
}
