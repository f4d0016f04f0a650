namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    using System.Windows;

    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

    /// <summary>
    /// Class to handle modals that are displayed when client is setting/limitig length of the input text box.
    /// </summary>
    public class InputTextWindowViewModel : ViewModel
    {
        /// <summary>
        /// Gets the title for the input text window.
        /// </summary>
        public string Title
        {
            // Title and both labels are fixed at construction; only DefaultText is a dependency
            // property, because the text box binds to it two ways.
            get;
            private set;
        }

        /// <summary>
        /// Gets the upper label text for the input text window.
        /// </summary>
        public string UpperLabel
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the default text for the input text window.
        /// </summary>
        public string DefaultText
        {
            get { return (string)GetValue(DefaultTextProperty); }
            set { this.SetValue(DefaultTextProperty, value); }
        }

        /// <summary>
        /// Gets the lower label text for the input text window.
        /// </summary>
        public string LowerLabel
        {
            get;
            private set;
        }

        public static readonly DependencyProperty DefaultTextProperty =
            DependencyProperty.Register("DefaultText", typeof(string), typeof(InputTextWindowViewModel));

        /// <summary>
        /// DefaultText is the starting text, and it also receives the user's edits through the
        /// binding.
        /// </summary>
        public InputTextWindowViewModel(string title, string upperLabel, string defaultText, string lowerLabel)
        {
            Title = title;
            UpperLabel = upperLabel;
            DefaultText = defaultText;
            LowerLabel = lowerLabel;
        }

    }
}
