using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.CcClient.Client.UI.Controls;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Takes the current colour, index of the colour the converter belongs to and returns a boolean that states whether the current colour is the same as the converter's.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(SolidColorBrush))]
    public class ColourIsSelectedConverter : IValueConverter
    {
        /// <summary>
        /// Converts the supplied message colour to a true or false.
        /// </summary>
        /// <param name="value">The current message colour of the UserSettings.MessageColour type.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The index of the colour that this converter corresponds to.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>Whether the colour is the dame as the colour represented by the converter.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // handle the databinding failing by returning a false
            if (value == null || value == DependencyProperty.UnsetValue)
            {
                // Returning false on a failed or unset binding shows the swatch as not selected
                // instead of throwing.
                return false;
            }

            Brush brush = value as Brush;
            Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Assertion.Assert(brush != null, "Invalid binding for colour");

            // The ConverterParameter must be a string holding a valid index into
            // ValidTextColourValues, or this throws.
            int index = int.Parse((string)parameter);

            // Compares colour values, not brush instances, so an equal colour in a different brush
            // still matches.
            return ColoursEqual(brush, FontSelectionControl.ValidTextColourValues[index]);
        }

        /// <summary>
        /// Converts a selection back to the colour represented by the converter.
        /// </summary>
        /// <param name="value">The boolean to convert.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The index of the colour that this converter corresponds to.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>The colour when selected; otherwise Binding.DoNothing.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int index = int.Parse((string)parameter);

            // Only the checked swatch writes back a colour; unchecking leaves the source
            // unchanged.
            bool select = (bool) value;

            if (select)
            {
                return FontSelectionControl.ValidTextColourValues[index];
            }
            else
            {
                // DoNothing stops the binding from overwriting the colour when another swatch
                // becomes deselected.
                return Binding.DoNothing;
            }
        }

        /// <summary>
        /// Whether two brushes are of the same colour. For this converter, both parameters have to be SolidColorBrush.
        /// </summary>
        /// <param name="brushOne">The first colour.</param>
        /// <param name="brushTwo">The second colour.</param>
        /// <returns>true if the colours are equal.</returns>
        private static bool ColoursEqual(Brush brushOne, Brush brushTwo)
        {
            // return false if either brush is NOT a SolidColorBrush
            if (!(brushOne is SolidColorBrush) || !(brushTwo is SolidColorBrush))
            {
                // Non-solid brushes, such as gradients, never count as a match.
                return false;
            }

            SolidColorBrush colourOne = brushOne as SolidColorBrush;
            SolidColorBrush colourTwo = brushTwo as SolidColorBrush;

            return colourOne.Color.Equals(colourTwo.Color);
        }
    }
}
