namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for the Badge control
    /// </summary>
    public partial class Badge : UserControl
    {
        /// <summary>
        /// The Counter Dependency Property.
        /// </summary>
        public static readonly DependencyProperty CounterProperty = DependencyProperty.Register("Counter", typeof(string), typeof(Badge), new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// Initializes a new instance of the Badge class.
        /// </summary>
        public Badge()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the counter text shown in the badge.
        /// </summary>
        public string Counter
        {
            get
            {
                // Uses "as", so a value that is not a string reads back as null rather than
                // throwing; the default is an empty string.
                return this.GetValue(CounterProperty) as string;
            }

            set
            {
                // Setting the property updates the bound TextBlock in the badge; the text is shown
                // as given, with no formatting or limit.
                this.SetValue(CounterProperty, value);
            }
        }
    }
}
