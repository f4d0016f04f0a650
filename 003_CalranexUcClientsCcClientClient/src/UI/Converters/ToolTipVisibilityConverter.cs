/*
 * Decides whether a tooltip is needed by measuring a TextBlock's text, without trimming, at the
 * block's current width. The value may be the TextBlock itself, or a ComboBox whose visual tree
 * holds a TextBlock named "PresenceText". The tooltip shows only when the wrapped text is taller
 * than the block's actual height.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Converter to show a tooltip only when the text of a text block does not fit in its bounds.
    /// </summary>
    public class ToolTipVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            TextBlock textBlock = null;

            // Null input, an unsupported type, or a ComboBox without the named descendant all give
            // Collapsed.
            if (value == null)
            {
                return Visibility.Collapsed;
            }

            if (value is ComboBox)
            {
                ComboBox comboBox = value as ComboBox;
                textBlock = Util.VisualTreeNavigator.FindVisualTreeDecendent(typeof(TextBlock), "PresenceText", comboBox) as TextBlock;
            }
            else if (value is TextBlock)
            {
                textBlock = value as TextBlock;
            }

            // No text block found means no tooltip.
            if (textBlock == null)
            {
                return Visibility.Collapsed;
            }

            // measure the text as it would render without trimming
            Typeface typeface = new Typeface(textBlock.FontFamily, textBlock.FontStyle, textBlock.FontWeight, textBlock.FontStretch);
            FormattedText formattedText = new FormattedText(textBlock.Text, Thread.CurrentThread.CurrentCulture, textBlock.FlowDirection, typeface, textBlock.FontSize, textBlock.Foreground);
            formattedText.Trimming = TextTrimming.None;
            // Limiting the width to ActualWidth makes overflowing text wrap into extra lines. For
            // example, text that wraps to two 16-pixel lines measures 32 against an ActualHeight
            // of 16 and shows the tooltip.
            formattedText.MaxTextWidth = textBlock.ActualWidth;

            if (formattedText.Height > textBlock.ActualHeight)
            {
                return Visibility.Visible;
            }

            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
