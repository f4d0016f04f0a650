using System;
using System.Collections.Generic;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities
{
    /// <summary>
    /// Used to compare devices by their names.
    /// </summary>
    public class SortDevicesByName : IComparer<Device>
    {
        public int Compare(Device x, Device y)
        {
            return String.Compare(x.Name, y.Name, StringComparison.CurrentCulture);
        }
    }
}
