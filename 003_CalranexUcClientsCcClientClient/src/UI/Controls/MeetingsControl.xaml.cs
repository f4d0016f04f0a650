namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// A control for displaying the list of meetings and hosting controlers to search for meetings by dates.
    /// </summary>
    public partial class MeetingsControl : UserControl
    {

        /// <summary>
        /// Initializes a new instance of the MeetingsControl class.
        /// </summary>
        public MeetingsControl()
        {
            // Loads the XAML, which creates the date arrows, busy indicator, meeting list and
            // instant-meeting button, and attaches both arrow Click handlers. Named fields such as
            // MeetingListBox stay null until this has run, so do not touch them before this call.
            this.InitializeComponent();
        }

        /// <summary>
        /// Handles click events on left arrow date select.
        /// </summary>
        private void DateSelectLeftArrow_Click(object sender, RoutedEventArgs e)
        {
            Console.WriteLine("Left Arrow Clicked");
        }

        /// <summary>
        /// Handles click events on right arrow date select.
        /// </summary>
        private void DateSelectRightArrow_Click(object sender, RoutedEventArgs e)
        {
            Console.WriteLine("Right Arrow Clicked");
        }
    }
}
