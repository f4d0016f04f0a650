using System;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.CcClient.Client.UI.Windows;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// This is a temporary fix for a UI problem. Resizing does not size dynamically with window resizing.
    ///  It will find the width of the block of text specified, and if the block of text is smaller than 
    ///  the width of the control, the button will be sized off of length of text. If the text is larger than
    ///  the control, the width of the button will be the width of the control.
    /// </summary>
    public class GroupSubjectContentButtonWidthConverter : IMultiValueConverter
    {
        /// <summary>
        /// Values are the measuring TextBlock, the available control width and the text, in that
        /// order.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            TextBlock textBlock = values[0] as TextBlock;
            double controlWidth = values[1] is double ? (double)values[1] : 0;
            string text = values[2] as string;

            FormattedText formattedText = null;

            double width = 0;
            if ((text != null) && (textBlock != null))
            {
                Typeface typeface = new Typeface(textBlock.FontFamily, textBlock.FontStyle, textBlock.FontWeight, textBlock.FontStretch);
               
                // Measures the text with the TextBlock's own font settings, so the result matches
                // what that block would render.
                formattedText = new FormattedText(text, Thread.CurrentThread.CurrentCulture, textBlock.FlowDirection, typeface, textBlock.FontSize, textBlock.Foreground);
               
                if (formattedText.Width > controlWidth)
                {
                    width = controlWidth;
                }
                else
                {
                    // Adds 15 pixels of padding to the text width, for example 100 becomes 115,
                    // and the result can then exceed the control width by up to 15.
                    width = formattedText.Width + 15;
                }
            }
            // Stays 0 when either the text or the TextBlock is null.
            return width;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
