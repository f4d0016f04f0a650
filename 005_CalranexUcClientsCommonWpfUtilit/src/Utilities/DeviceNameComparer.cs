using System;
using System.Collections.Generic;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities
{
    //
    // Summary:
    //     Comparer for sorting the Device based on the Name
    public class DeviceNameComparer : IComparer<object>, ITypedComparer
    {
        //
        // Summary:
        //     Defines the sort type for this comparer
        //
        // Returns:
        //     The System.Windows.Controls.SortType
        public SortType GetComparerSortType()
        {
            return SortType.SortByDeviceName;
        }

        //
        // Summary:
        //     Used to compare 2 Devices based on the device name
        //
        // Parameters:
        //   x:
        //     Device as object
        //
        //   y:
        //     Device as object
        //
        // Returns:
        //     Comparison result as int: "<0", "0", ">0"
        public int Compare(object x, object y)
        {
            // Both items must be devices with a non-null Name; comparison follows
            // String.CompareTo.
            Device device = x as Device;
            Device device2 = y as Device;
            Assertion.Assert(device != null, "Device object is null");
            Assertion.Assert(device2 != null, "Device object is null");
            return device.Name.CompareTo(device2.Name);
        }
    }

}
