using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    /// <summary>
    /// Interaction logic for GroupTitleSubjectTab.xaml
    /// </summary>
    public partial class GroupTitleSubjectTab : UserControl
    {
        public GroupTitleSubjectTab()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the saved subject into the view model before showing the box, so edits always
        /// start from the stored value rather than a stale or half-typed one.
        /// </summary>
        private void SelectGroupSubjectContentBox(object sender, RoutedEventArgs e)
        {
            // update the subject content on demand
            ((GroupChatControlViewModel)DataContext).RoomSubject = ((GroupChatControlViewModel)DataContext).Conversation.Config.IMConfig.Subject;
            SetSubjectTextBoxVisibility(true);
            SubjectTextBox.SelectAll();
            SubjectTextBox.Focus();
        }

        private void OnTextBoxSubjectKeyUp(object sender, KeyEventArgs e)
        {
            // Acts on KeyUp, so the key has already been handled by the text box; Return commits
            // and Escape restores the saved subject before hiding.
            if (e.Key == Key.Return)
            {
                ((GroupChatControlViewModel)DataContext).SetRoomSubject();
                SetSubjectTextBoxVisibility(false);
            }
            else if (e.Key == Key.Escape)
            {
                ((GroupChatControlViewModel)DataContext).RoomSubject = ((GroupChatControlViewModel)DataContext).Conversation.Config.IMConfig.Subject;
                SetSubjectTextBoxVisibility(false);
            }
        }

        /// <summary>
        /// Hiding the box on Return or Escape can also take its focus away, so this may run right
        /// after a commit or cancel; after Escape it commits the already restored subject.
        /// </summary>
        private void SubjectTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            ((GroupChatControlViewModel)DataContext).SetRoomSubject();
            SetSubjectTextBoxVisibility(false);
        }

        /// <summary>
        /// The button and the text box share one grid cell, so exactly one of them is visible at a
        /// time.
        /// </summary>
        internal void SetSubjectTextBoxVisibility(bool visible)
        {
            // visible = true  :   display the Subject text box, hide the Subject button
            // visible = false :   display the Subject button,   hide the Subject text box
            if (visible == true)
            {
                GroupSubjectContentButton.Visibility = Visibility.Hidden;
                SubjectTextBox.Visibility = Visibility.Visible;
            }
            else
            {
                GroupSubjectContentButton.Visibility = Visibility.Visible;
                SubjectTextBox.Visibility = Visibility.Hidden;
            }
        }
        #region variable size support

        const int PADDING_FOR_IMAGE = 30;
        const int PADDING_FOR_RIGHT_COL = 6;
        const int PADDING_FOR_LEFT_COL = 10;
        /// <summary>
        /// 30 + 6 + 10 = 46 units are taken off the border width, e.g. a 300-wide border leaves 254
        /// for the text.
        /// </summary>
        const int TOTAL_PADDING = PADDING_FOR_IMAGE + PADDING_FOR_RIGHT_COL + PADDING_FOR_LEFT_COL;

        /// <summary>
        /// ActualWidth is 0 before the first layout pass; skipping then avoids a negative width,
        /// which WPF rejects.
        /// </summary>
        private void GroupNameText_Loaded(object sender, RoutedEventArgs e)
        {
            // Tile Dialog subject text doesn't fit in its space. So we have to make width of GroupNameText same as ContentBorder
            if (ContentBorder.ActualWidth != 0)
            {
                GroupNameText.Width = System.Math.Max(0, ContentBorder.ActualWidth - TOTAL_PADDING);
            }
        }

        /// <summary>
        /// Only this handler resizes both elements; the Loaded handlers each set just their own
        /// width once.
        /// </summary>
        private void ContentBorder_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Tile Dialog subject text doesn't fit in its space. So we have to make width of GroupNameText same as ContentBorder
            if (ContentBorder.ActualWidth != 0)
            {
                GroupNameText.Width = System.Math.Max(0, ContentBorder.ActualWidth - TOTAL_PADDING);
                SubjectTextBox.Width = System.Math.Max(0, ContentBorder.ActualWidth - TOTAL_PADDING);
            }
        }

        private void SubjectTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            if (ContentBorder.ActualWidth != 0)
            {
                SubjectTextBox.Width = System.Math.Max(0, ContentBorder.ActualWidth - TOTAL_PADDING);
            }
        }
        #endregion
    }
}
