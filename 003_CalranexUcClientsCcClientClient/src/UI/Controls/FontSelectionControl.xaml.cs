using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Calranex.Uc.Clients.CcClient.Client.UI.Converters;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// Font, style and colour selection of IM text (the IM control's font popup and the chat
    /// options).
    /// </summary>
    public partial class FontSelectionControl : UserControl
    {
        /// <summary>
        /// The colours the text can take; ColourIsSelectedConverter's parameter is an index into it.
        /// </summary>
        public static readonly Brush[] ValidTextColourValues =
        {
            Brushes.Black, Brushes.Gray, Brushes.DarkRed, Brushes.Red,
            Brushes.Orange, Brushes.Green, Brushes.Blue, Brushes.Purple
        };

        public FontSelectionControl()
        {
            this.InitializeComponent();

            ColourIsSelectedConverter colourIsSelectedConverter = new ColourIsSelectedConverter();
            for (int index = 0; index < ValidTextColourValues.Length; index++)
            {
                RadioButton swatch = new RadioButton { Background = ValidTextColourValues[index] };
                swatch.SetBinding(
                    RadioButton.IsCheckedProperty,
                    new Binding("TextColour") { Converter = colourIsSelectedConverter, ConverterParameter = index.ToString(CultureInfo.InvariantCulture) });
                this.ColourSwatches.Children.Add(swatch);
            }
        }
    }
}
