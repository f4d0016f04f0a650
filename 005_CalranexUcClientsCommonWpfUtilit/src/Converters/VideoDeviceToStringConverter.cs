/*
 * Turns a read-only observable collection of VideoDevice items into a string array of their names
 * for display, one entry per device in the collection's order. Conversion back is not available.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// Converts the VideoDevice to the right string
    /// </summary>
    [ValueConversion(typeof(ReadOnlyObservableCollection<VideoDevice>), typeof(string[]))]
    [SuppressMessage("Microsoft.Naming", "CA1710:RenameTypesThatDontEndWithTheCorrectBaseType", Justification = "It converts value type among strings")]
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    internal class VideoDeviceToStringConverter : IValueConverter
    {
        #region Public Methods

        /// <summary>Converts the <see cref="VideoDevice"/> to a string
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Assertion is invoked with the type check before the unchecked cast below, so its
            // behavior decides what a wrong input does first.
            Assertion.Assert(value is ReadOnlyObservableCollection<VideoDevice>
                , "ReadOnlyObservableCollection<VideoDevice> expected");
            // A value of another type throws InvalidCastException here; a null value passes the
            // cast and then throws on Count.
            ReadOnlyObservableCollection<VideoDevice> arrayLine =
                (ReadOnlyObservableCollection<VideoDevice>)value;
            // The array length equals the device count, so an empty collection gives an empty
            // array.
            string[] resultLine = new string[arrayLine.Count];
            for (int i = 0; i < arrayLine.Count; i++)
            {
                // A device whose Name is null leaves a null entry in the array.
                resultLine[i] = arrayLine[i].Name;
            }

            return resultLine;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Throws on every call, so the binding must be one-way.
            throw new System.NotSupportedException();
        }
        #endregion
    }
}
