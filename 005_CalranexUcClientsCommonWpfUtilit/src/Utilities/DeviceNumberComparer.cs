using System;
using System.Collections.Generic;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities
{
    //
    // Summary:
    //     Comparer for sorting the Device based on the DefaultLine.DirectoryNumber
    public class DeviceNumberComparer : IComparer<object>, ITypedComparer
    {
        //
        // Summary:
        //     Defines the sort type for this comparer
        //
        // Returns:
        //     The System.Windows.Controls.SortType
        public SortType GetComparerSortType()
        {
            return SortType.SortByDeviceNumber;
        }

        //
        // Summary:
        //     Used to compare 2 Devices based on the DefaultLine.DirectoryNumber (first Line)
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
            // Both devices need a default line; comparison is on its directory number with that
            // type's CompareTo.
            Device device = x as Device;
            Device device2 = y as Device;
            Assertion.Assert(device != null, "Device object is null");
            Assertion.Assert(device2 != null, "Device object is null");
            return device.DefaultLine.DirectoryNumber.CompareTo(device2.DefaultLine.DirectoryNumber);
        }
    }

}
