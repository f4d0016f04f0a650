using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// A pass-through converter intended for debugging XAML bindings
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Converter for XAML helps to customizing output")]
    public class DebugConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converter for Bindability Debugging
        /// </summary>
        /// <param name="value">input value</param>
        /// <param name="targetType">target type</param>
        /// <param name="parameter">converter parameter</param>
        /// <param name="culture">current culture</param>
        /// <returns>the input value unchanged</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns the value unchanged; a breakpoint here shows what the binding passes
            // through.
            return value;
        }

        /// <summary>
        /// Converts value back into binding source
        /// </summary>
        /// <param name="value">value</param>
        /// <param name="targetType">target type</param>
        /// <param name="parameter">converter parameter</param>
        /// <param name="culture">current culture</param>
        /// <returns>never returns; not supported</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way bindings can use this converter; a two-way binding throws when it
            // writes back.
            throw new NotSupportedException();
        }

        #endregion
    }
}
