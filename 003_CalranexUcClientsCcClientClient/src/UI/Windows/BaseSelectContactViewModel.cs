namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
    using System.Windows;

    /// <summary>
    /// Base view model of the select contact window (forward call, transfer call, add a participant
    /// to a call): a directory search with one action button.
    /// </summary>
    internal class BaseSelectContactViewModel : SearchViewModel
    {
        public static readonly DependencyProperty WindowTitleProperty =
            DependencyProperty.Register("WindowTitle", typeof(string), typeof(BaseSelectContactViewModel));

        public static readonly DependencyProperty ActionButtonNameProperty =
            DependencyProperty.Register("ActionButtonName", typeof(string), typeof(BaseSelectContactViewModel));

        /// <summary>
        /// Title of the window.
        /// </summary>
        public string WindowTitle
        {
            get { return (string)GetValue(WindowTitleProperty); }
            set { SetValue(WindowTitleProperty, value); }
        }

        /// <summary>
        /// Text of the action button.
        /// </summary>
        public string ActionButtonName
        {
            get { return (string)GetValue(ActionButtonNameProperty); }
            set { SetValue(ActionButtonNameProperty, value); }
        }
    }
}
