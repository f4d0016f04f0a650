/*
 * Builds a font-and-colour picker whose five dependency properties bind two-way by default, so the
 * choices made here flow back to a host's bound properties without the host setting a binding
 * mode. After InitializeComponent, the constructor adds one radio button per entry of
 * ValidTextColourValues to ColourSwatches. Each button's checked state is bound to TextColour
 * through one shared ColourIsSelectedConverter, and the swatch's index is passed as the converter
 * parameter.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Calranex.Uc.Clients.CcClient.Client.UI.Converters;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// Font, style and colour selection of IM text (the IM control's font popup and the chat
    /// options' outgoing and incoming fonts).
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

        /// <summary>
        /// FontFace and TextColour default to null until a host binds or sets them. The three style
        /// flags default to false.
        /// </summary>
        public static readonly DependencyProperty FontFaceProperty = RegisterTwoWay("FontFace", typeof(FontFamily), null);

        public static readonly DependencyProperty IsBoldProperty = RegisterTwoWay("IsBold", typeof(bool), false);

        public static readonly DependencyProperty IsItalicProperty = RegisterTwoWay("IsItalic", typeof(bool), false);

        public static readonly DependencyProperty IsUnderlineProperty = RegisterTwoWay("IsUnderline", typeof(bool), false);

        public static readonly DependencyProperty TextColourProperty = RegisterTwoWay("TextColour", typeof(Brush), null);

        public FontSelectionControl()
        {
            // This must come first, because ColourSwatches is created by InitializeComponent and
            // is null before it runs.
            this.InitializeComponent();

            // A single converter instance serves every swatch. Each swatch is told apart only by
            // its ConverterParameter.
            ColourIsSelectedConverter colourIsSelectedConverter = new ColourIsSelectedConverter();
            for (int index = 0; index < ValidTextColourValues.Length; index++)
            {
                // The swatch shows its colour as its background. For example, index 3 gives
                // Brushes.Red, and its binding parameter is "3".
                RadioButton swatch = new RadioButton { Background = ValidTextColourValues[index] };
                // Source = this binds to the control's own TextColour rather than to whatever
                // DataContext the swatch inherits. The invariant culture keeps the index text free
                // of culture-specific digits.
                swatch.SetBinding(
                    RadioButton.IsCheckedProperty,
                    new Binding("TextColour")
                    {
                        Source = this,
                        Converter = colourIsSelectedConverter,
                        ConverterParameter = index.ToString(CultureInfo.InvariantCulture)
                    });
                this.ColourSwatches.Children.Add(swatch);
            }
        }

        public FontFamily FontFace
        {
            get { return (FontFamily)GetValue(FontFaceProperty); }
            set { SetValue(FontFaceProperty, value); }
        }

        public bool IsBold
        {
            get { return (bool)GetValue(IsBoldProperty); }
            set { SetValue(IsBoldProperty, value); }
        }

        public bool IsItalic
        {
            get { return (bool)GetValue(IsItalicProperty); }
            set { SetValue(IsItalicProperty, value); }
        }

        public bool IsUnderline
        {
            get { return (bool)GetValue(IsUnderlineProperty); }
            set { SetValue(IsUnderlineProperty, value); }
        }

        public Brush TextColour
        {
            get { return (Brush)GetValue(TextColourProperty); }
            set { SetValue(TextColourProperty, value); }
        }

        /// <summary>
        /// Each property is registered on this control, with the given default and two-way binding
        /// as its default mode.
        /// </summary>
        private static DependencyProperty RegisterTwoWay(string name, System.Type type, object defaultValue)
        {
            return DependencyProperty.Register(
                name,
                type,
                typeof(FontSelectionControl),
                new FrameworkPropertyMetadata(defaultValue, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        }
    }
}
