using System.Windows;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// Description of a line of a telephony device.
    /// </summary>
    public class LineDescription : DependencyObject
    {
        /// <summary>
        /// Keys are internal so only this assembly can write the values; bindings outside see the
        /// properties as read-only.
        /// </summary>
        internal static readonly DependencyPropertyKey LineIdPropertyKey =
            DependencyProperty.RegisterReadOnly("LineId", typeof(string), typeof(LineDescription),
            new UIPropertyMetadata(null));
        /// <summary>
        /// Identifier of the line
        /// </summary>
        public static readonly DependencyProperty LineIdProperty = LineIdPropertyKey.DependencyProperty;

        internal static readonly DependencyPropertyKey PartitionPropertyKey =
            DependencyProperty.RegisterReadOnly("Partition", typeof(string), typeof(LineDescription),
            new UIPropertyMetadata(null));
        /// <summary>
        /// Partition of the line
        /// </summary>
        public static readonly DependencyProperty PartitionProperty = PartitionPropertyKey.DependencyProperty;

        internal static readonly DependencyPropertyKey LineLabelPropertyKey =
            DependencyProperty.RegisterReadOnly("LineLabel", typeof(string), typeof(LineDescription),
            new UIPropertyMetadata(null));
        /// <summary>
        /// Label of the line
        /// </summary>
        public static readonly DependencyProperty LineLabelProperty = LineLabelPropertyKey.DependencyProperty;

        /// <summary>
        /// The default metadata value is 0.
        /// </summary>
        internal static readonly DependencyPropertyKey ButtonIndexPropertyKey =
            DependencyProperty.RegisterReadOnly("ButtonIndex", typeof(int), typeof(LineDescription),
            new UIPropertyMetadata(0));
        /// <summary>
        /// Button index of the line on the device
        /// </summary>
        public static readonly DependencyProperty ButtonIndexProperty = ButtonIndexPropertyKey.DependencyProperty;

        internal static readonly DependencyPropertyKey DirectoryNumberPropertyKey =
            DependencyProperty.RegisterReadOnly("DirectoryNumber", typeof(string), typeof(LineDescription),
            new UIPropertyMetadata(null));
        /// <summary>
        /// Directory number of the line
        /// </summary>
        public static readonly DependencyProperty DirectoryNumberProperty = DirectoryNumberPropertyKey.DependencyProperty;

        internal static readonly DependencyPropertyKey DefaultPropertyKey =
            DependencyProperty.RegisterReadOnly("Default", typeof(bool), typeof(LineDescription),
            new UIPropertyMetadata(false));
        /// <summary>
        /// Whether the line is the default line of the device
        /// </summary>
        public static readonly DependencyProperty DefaultProperty = DefaultPropertyKey.DependencyProperty;

        /// <summary>
        /// New lines start as LineLabel; Device.Update overwrites this after conversion depending
        /// on whether a label is present.
        /// </summary>
        internal static readonly DependencyPropertyKey DisplayLabelSourcePropertyKey =
            DependencyProperty.RegisterReadOnly("DisplayLabelSource", typeof(DisplayLabelSource), typeof(LineDescription),
            new UIPropertyMetadata(Data.DisplayLabelSource.LineLabel));
        /// <summary>
        /// Source of the label displayed for the line
        /// </summary>
        public static readonly DependencyProperty DisplayLabelSourceProperty = DisplayLabelSourcePropertyKey.DependencyProperty;

        internal static readonly DependencyPropertyKey AliasPropertyKey =
            DependencyProperty.RegisterReadOnly("Alias", typeof(string), typeof(LineDescription),
            new UIPropertyMetadata(null));
        /// <summary>
        /// Alias of the line
        /// </summary>
        public static readonly DependencyProperty AliasProperty = AliasPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the identifier of the line.
        /// </summary>
        public string LineId
        {
            get { return (string)GetValue(LineIdProperty); }
            internal set { SetValue(LineIdPropertyKey, value); }
        }

        /// <summary>
        /// Gets the partition of the line.
        /// </summary>
        public string Partition
        {
            get { return (string)GetValue(PartitionProperty); }
            internal set { SetValue(PartitionPropertyKey, value); }
        }

        /// <summary>
        /// Gets the label of the line.
        /// </summary>
        public string LineLabel
        {
            get { return (string)GetValue(LineLabelProperty); }
            internal set { SetValue(LineLabelPropertyKey, value); }
        }

        /// <summary>
        /// Gets the button index of the line.
        /// </summary>
        public int ButtonIndex
        {
            get { return (int)GetValue(ButtonIndexProperty); }
            internal set { SetValue(ButtonIndexPropertyKey, value); }
        }

        /// <summary>
        /// Gets the directory number of the line.
        /// </summary>
        public string DirectoryNumber
        {
            get { return (string)GetValue(DirectoryNumberProperty); }
            // DirectoryNumber and Default have private setters and are only filled by Convert,
            // unlike the internal setters of the other properties.
            private set { SetValue(DirectoryNumberPropertyKey, value); }
        }

        /// <summary>
        /// Gets a value indicating whether the line is the default line.
        /// </summary>
        public bool Default
        {
            get { return (bool)GetValue(DefaultProperty); }
            private set { SetValue(DefaultPropertyKey, value); }
        }

        /// <summary>
        /// Gets the source of the label displayed for the line.
        /// </summary>
        public DisplayLabelSource DisplayLabelSource
        {
            get { return (DisplayLabelSource)GetValue(DisplayLabelSourceProperty); }
            internal set { SetValue(DisplayLabelSourcePropertyKey, value); }
        }

        /// <summary>
        /// Gets the alias of the line.
        /// </summary>
        public string Alias
        {
            get { return (string)GetValue(AliasProperty); }
            internal set { SetValue(AliasPropertyKey, value); }
        }

        /// <summary>
        /// Required for binding
        /// </summary>
        public LineDescription()
        { }

        /// <summary>
        /// Creates a line description from the adaptor line description.
        /// </summary>
        public static LineDescription Convert(ServiceAdaptors.CallbackListeners.DeviceService.LineDescription adaptorLineDescription)
        {
            // DisplayLabelSource is not set here and keeps its default; Device.Update decides it
            // afterwards. A null adaptorLineDescription throws NullReferenceException.
            return new LineDescription
            {
                DirectoryNumber = adaptorLineDescription.directoryNumber,
                Default = adaptorLineDescription.@default,
                LineId = adaptorLineDescription.lineId,
                Partition = adaptorLineDescription.partition,
                LineLabel = adaptorLineDescription.lineLabel,
                ButtonIndex = adaptorLineDescription.buttonIndex,
                Alias = adaptorLineDescription.alias
            };
        }
    }
}
