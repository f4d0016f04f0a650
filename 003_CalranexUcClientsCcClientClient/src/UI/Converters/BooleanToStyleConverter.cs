using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Converts a boolean to a specified style.
    /// </summary>
    /// <example>
    /// <code lang="XML">
    /// &lt;Style TargetType="FrameworkElement" x:Key="Styles.VolumeSlider.IncomingCall"&gt;
    /// &lt;Setter Property="Style"&gt;
    /// &lt;Setter.Value&gt;
    /// &lt;Binding Path="Model.IsRingingOnDefaultDevice" Converter="{StaticResource booleanToStyleConverter}" Mode="OneWay"&gt;
    /// &lt;Binding.ConverterParameter&gt;
    /// &lt;x:Array Type="{x:Type Style}"&gt;
    /// &lt;StaticResource ResourceKey="Styles.VolumeSlider.DefaultOn" /&gt;
    /// &lt;StaticResource ResourceKey="Styles.VolumeSlider.IncomingCallVolumeControl" /&gt;
    /// &lt;/x:Array&gt;
    /// &lt;/Binding.ConverterParameter&gt;
    /// &lt;/Binding&gt;
    /// &lt;/Setter.Value&gt;&lt;/Setter&gt;&lt;/Style&gt;
    /// </code>
    /// </example>
    public class BooleanToStyleConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts a boolean value to one of two specified styles.
        /// </summary>
        /// <param name="value">The boolean to convert.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">A two-item array containing the two styles, in order.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>One of the two styles.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Both the xaml parser producing either a style[] or an arrayextension that need to be handled
            if (parameter is Style[])
            {
                // Index 0 is the style for false, index 1 the style for true.
                Style[] styles = (Style[])parameter;
                // A null or non-bool value makes the unboxing throw.
                return (bool)value ? styles[1] : styles[0];
            }
            else if (parameter is ArrayExtension)
            {
                ArrayExtension styles = (ArrayExtension)parameter;
                // An ArrayExtension parameter is read through its Items list; each item must be a
                // Style, or the cast throws.
                return (bool)value ? (Style)styles.Items[1] : (Style)styles.Items[0];
            }
            else
            {
                // Any other parameter type, including null, is rejected.
                throw new System.IO.InvalidDataException();
            }
        }

        /// <summary>
        /// Not implemented, not needed.
        /// </summary>
        /// <param name="value">Unused.</param>
        /// <param name="targetType">Unused.</param>
        /// <param name="parameter">Unused.</param>
        /// <param name="culture">Unused.</param>
        /// <returns>Nothing.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
