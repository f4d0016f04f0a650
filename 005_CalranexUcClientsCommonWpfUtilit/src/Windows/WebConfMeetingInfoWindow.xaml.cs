/*
 * Shows a meeting's details from a cloned MeetingInfo that also serves as the DataContext. On load
 * it focuses the Join button, binds the data and shows only the password fields that have values.
 * Joining relabels the button from a resource string and opens the initiator's attend URL. Both
 * that URL and any clicked hyperlink go to the system's default handler only if they are absolute
 * http or https URIs.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Controls;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Windows
{
    public sealed partial class WebConfMeetingInfoWindow : CustomWindow
    {
        #region Properties

        public MeetingInfo CurrentMeetingInfo
        {
            get
            {
                return (MeetingInfo)GetValue(CurrentMeetingInfoProperty);
            }

            set
            {
                SetValue(CurrentMeetingInfoProperty, value);
            }
        }
        /// <summary>
        /// No change callback is registered, so assigning a new value later does not rerun
        /// ArrangeControlLayout; the layout is applied once, on load.
        /// </summary>
        public static readonly DependencyProperty CurrentMeetingInfoProperty =
            DependencyProperty.Register("CurrentMeetingInfo",
                typeof(MeetingInfo),
                typeof(WebConfMeetingInfoWindow),
                new UIPropertyMetadata(null, null));
        #endregion

        #region Constructor

        public WebConfMeetingInfoWindow(MeetingInfo meetingInfo)
        {
            InitializeComponent();

            if (meetingInfo != null)
            {
                // Stores the result of Clone rather than the argument itself. A null argument
                // leaves CurrentMeetingInfo null, and ArrangeControlLayout then changes nothing.
                CurrentMeetingInfo = meetingInfo.Clone();
            }

            Focus();
        }
        #endregion

        #region Events Handlers

        private void OnLoaded(object sender, RoutedEventArgs e)
        {   
            //set default button into focus.
            if (ButtonJoin != null)
            {
                ButtonJoin.Focus();
                System.Windows.Input.Keyboard.Focus(ButtonJoin);
            }

            // The data context is set after the button is focused and before the layout step.
            // Bindings in the window resolve against the stored clone.
            DataContext = CurrentMeetingInfo;
            
            //To decide when to display the Password label, etc.
            ArrangeControlLayout();

            // Make the title bar not be in the tab order as we don't
            // want the focus set to be there during Initialization.
            var frame = (Control)Template.FindName("PART_CustomFrame", this);
            if (frame != null)
            {
                frame.Focusable = false;
            }

            Focus();
        }

        private void ArrangeControlLayout()
        {
            // Does nothing unless the meeting info and all three password controls exist, so the
            // controls keep their declared visibility otherwise.
            if (CurrentMeetingInfo != null
                && MeetingPasswordLabel != null
                && MeetingPasswordTextBox != null
                && MeetingNumericPasswordTextBox != null)
            {
                //show/hide password label
                if (!string.IsNullOrEmpty(CurrentMeetingInfo.RequestedMeetingPassword) ||
                    !string.IsNullOrEmpty(CurrentMeetingInfo.NumericMeetingPassword))
                {
                    MeetingPasswordLabel.Visibility = Visibility.Visible;
                }
                else
                {
                    MeetingPasswordLabel.Visibility = Visibility.Collapsed;
                }

                //Show one or more Password fields based on values
                if (CurrentMeetingInfo != null)
                {
                    // With both passwords present, the first box shows the requested one. The
                    // numeric box is shown only when it differs: with "A" and "B" both boxes show,
                    // while with "A" and "A" only the first shows and the numeric box keeps its
                    // previous visibility.
                    if (!string.IsNullOrEmpty(CurrentMeetingInfo.RequestedMeetingPassword) &&
                        !string.IsNullOrEmpty(CurrentMeetingInfo.NumericMeetingPassword))
                    {
                        MeetingPasswordTextBox.Visibility = Visibility.Visible;
                        MeetingPasswordTextBox.Text = CurrentMeetingInfo.RequestedMeetingPassword;

                        if (!string.Equals(CurrentMeetingInfo.RequestedMeetingPassword,
                                           CurrentMeetingInfo.NumericMeetingPassword))
                        {
                            MeetingNumericPasswordTextBox.Visibility = Visibility.Visible;
                            MeetingNumericPasswordTextBox.Text = CurrentMeetingInfo.NumericMeetingPassword;
                        }
                    }
                    else if (string.IsNullOrEmpty(CurrentMeetingInfo.RequestedMeetingPassword) && !string.IsNullOrEmpty(CurrentMeetingInfo.NumericMeetingPassword))
                    {
                        MeetingPasswordTextBox.Visibility = Visibility.Visible;
                        MeetingPasswordTextBox.Text = CurrentMeetingInfo.NumericMeetingPassword;
                        MeetingNumericPasswordTextBox.Visibility = Visibility.Collapsed;
                    }
                    else if (!string.IsNullOrEmpty(CurrentMeetingInfo.RequestedMeetingPassword) && string.IsNullOrEmpty(CurrentMeetingInfo.NumericMeetingPassword))
                    {
                        MeetingPasswordTextBox.Visibility = Visibility.Visible;
                        MeetingPasswordTextBox.Text = CurrentMeetingInfo.RequestedMeetingPassword;
                        MeetingNumericPasswordTextBox.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        MeetingPasswordTextBox.Visibility = Visibility.Collapsed;
                        MeetingNumericPasswordTextBox.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }

        private void OnJoinMeetingButtonClicked(object sender, RoutedEventArgs e)
        {
            // If the resource is missing or not a string, the label stays as it is, but the link
            // is still opened.
            var rejoinButtonText = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.WebConfMtgInfo.RejoinMeetingButton") as String;
            if (!string.IsNullOrEmpty(rejoinButtonText) && ButtonJoin != null)
            {
                // Change Join Meeting button label to Rejoin Meeting
                ButtonJoin.Content = rejoinButtonText;
            }
            OpenWebLink(CurrentMeetingInfo.InitiatorAttendURL);
        }

        private static void OpenWebLink(string url)
        {
            Uri uri;
            // Anything other than an absolute http or https URI is ignored without any message,
            // for example a relative path, a mailto or file URI, or a malformed string.
            if (Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                Process.Start(uri.AbsoluteUri);
            }
        }

        private void OnCloseButtonClicked(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            var hyperlink = e.Uri.AbsoluteUri;
            OpenWebLink(hyperlink);
            
            // Marking the event handled keeps the hyperlink from navigating on its own, so
            // OpenWebLink's scheme check is the only route a link can take.
            e.Handled = true;
        }
        #endregion        
    }
}
