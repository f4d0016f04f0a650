/*
 * Shows a modal password prompt for a web conference invite and declares the enums, delegates,
 * interfaces and interop structs that other parts of the client share. The window's constructor
 * fills in the title and up to two message rows, and keeps the request it was given. When the
 * window loads, it moves keyboard focus to the password box. Proceed writes the trimmed password
 * into that request and closes with a true result, while Cancel closes with false. The caller then
 * reads ShowDialog's result and the updated request.
 */
namespace Calranex.Uc.Clients.Common.WpfUtilities.Windows
{
    using Calranex.Uc.Clients.Common.WpfUtilities.Controls;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.NativeUtils;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for WebConfPasswordPromptWindow.xaml
    /// </summary>
    public sealed partial class WebConfPasswordPromptWindow : CustomWindow
    {
        /// <summary>
        /// Holds the request that Proceed updates with the entered password; it is set by the
        /// constructor and can be replaced through InviteRequest.
        /// </summary>
        private WebConfInviteRequest inviteRequest;

        /// <summary>
        /// Plain read/write access to the stored request, so a request assigned after construction
        /// is the one Proceed writes to.
        /// </summary>
        public WebConfInviteRequest InviteRequest
        {
            set
            {
                this.inviteRequest = value;
            }
            get
            {
                return this.inviteRequest;
            }
        }

        public WebConfPasswordPromptWindow(string messageTitle, string messageRowOne, string messageRowTwo, WebConfInviteRequest request)
        {
            this.InitializeComponent();

            // A null title keeps whatever title the XAML declares.
            if (null != messageTitle)
            {
                Title = messageTitle;
            }
            if (null != messageRowOne)
            {
                this.MessageTextBlockRowOne.Text = messageRowOne;
            }
            else
            {
                // Collapsed rather than Hidden, so a missing row takes no layout space. Only null
                // collapses a row, so an empty string still leaves an empty visible row.
                this.MessageTextBlockRowOne.Visibility = Visibility.Collapsed;
            }

            if (null != messageRowTwo)
            {
                this.MessageTextBlockRowTwo.Text = messageRowTwo;
            }
            else
            {
                this.MessageTextBlockRowTwo.Visibility = Visibility.Collapsed;
            }

            this.inviteRequest = request;
        }

        /// <summary>
        /// Set custom window's focusable property to false to avoid blue frame highlight when button click
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Runs at Loaded, when the template has been applied and named template parts can be
            // found. FindName returns null if the template has no part with this name, so the
            // check below skips the change.
            Control frame = (Control)Template.FindName("PART_CustomFrame", this);
            if (null != frame)
            {
                frame.Focusable = false;
            }

            // Set focus on password text box
            Keyboard.Focus(this.PasswordTextBox);

            // Bring the dialog window to the foreground
            WindowMethods.SetForegroundWindow(this);
        }

        /// <summary>
        /// Stores the password and closes with a true result when the text box exists. In every
        /// case the window is closed.
        /// </summary>
        private void OnProceedButtonClicked(object sender, RoutedEventArgs e)
        {
            if (null != this.PasswordTextBox)
            {
                // Surrounding whitespace is removed before storing, so "  abc  " becomes "abc" and
                // input of only spaces becomes an empty password.
                this.inviteRequest.MeetingPassword = this.PasswordTextBox.Text.Trim();
                this.DialogResult = true;
            }

            Close();
        }

        private void OnCancelButtonClicked(object sender, RoutedEventArgs e)
        {
            // ShowDialog returns false to the caller, and the request keeps whatever password it
            // already had.
            this.DialogResult = false;
            Close();
        }
    }
}

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    /// <summary>
    /// Members come in ascending/descending pairs starting at 0, so each ascending member is even
    /// and its descending partner is the next odd value. For example, NameAscending is 4 and
    /// NameDescending is 5, with Unknown last at 12.
    /// </summary>
    public enum HistorySortCriteria
    {
        PriorityAscending = 0,
        PriorityDescending,
        TypeAscending,
        TypeDescending,
        NameAscending,
        NameDescending,
        SubjectAscending,
        SubjectDescending,
        DateAscending,
        DateDescending,
        DurationAscending,
        DurationDescending,
        Unknown,
    }

    public enum OptionsAccountsType
    {
        Voicemail,
        LDAP,
        MeetingPlace,
        All,
    }

    public enum CommunicationHistoryType
    {
        Conversation,
        Voicemail,
        Eim,
    }
}

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    using System.ComponentModel;

    public enum ContactInformationType
    {
        /// <summary>
        /// The Description text can be read through reflection, for example with TypeDescriptor or
        /// GetCustomAttribute, to get a display string that differs from the member name.
        /// </summary>
        [Description("Phone(Home)")]
        PhoneHome = 0,
        [Description("Phone(Business)")]
        PhoneBusiness,
        [Description("Phone(Mobile)")]
        PhoneMobile,
        [Description("Email(Personal)")]
        EmailPersonal,
        [Description("Email(Business)")]
        EmailWork,
        [Description("IM(Personal)")]
        IMPersonal,
        [Description("IM(Business)")]
        IMWork,
    }
}

namespace Calranex.Uc.Clients.Common.WpfUtilities.Errors
{
    public enum ClientErrorType
    {
        WARNING,
        ERROR,
        FATAL,
    }
}

namespace Calranex.Uc.Clients.Common.WpfUtilities.Events
{
    public enum EditContactAction
    {
        AddContact,
        EditContact,
    }

    /// <summary>
    /// Callback signature for handlers that receive a WebConfInputRequestedEventArgs.
    /// </summary>
    public delegate void WebConfInputRequestedEventHandler(object sender, WebConfInputRequestedEventArgs e);

    public enum LocalVideoDisplayType
    {
        DefaultSize,
        NotShowing,
    }
}

namespace Calranex.Uc.Clients.Common.WpfUtilities.Interfaces
{
    using Calranex.Uc.Clients.Common.WpfUtilities.Events;
    using System.Windows;

    public interface IContactCardHelper
    {
        void ConversationRequested(object sender, ConversationRequestedEventArgs e);

        void EditContactRequested(object sender, EditContactRequestedEventArgs e);
    }

    public interface IPositionHelper
    {
        Point GetPosition();
    }
}

namespace Calranex.Uc.Clients.Common.WpfUtilities.Notifications.Effects
{
    using System.Windows;
    using System.Windows.Media.Animation;

    public interface INotificationEffect
    {
        Duration Duration { get; set; }

        /// <summary>
        /// Builds a storyboard that animates the given notification window over the effect's
        /// Duration.
        /// </summary>
        Storyboard GetStoryboard(Window notification);
    }

    /// <summary>
    /// Adds the target Top and Left coordinates that a moving effect animates the window to.
    /// </summary>
    public interface INotificationMovingEffect : INotificationEffect
    {
        double Top { get; set; }

        double Left { get; set; }
    }
}

namespace Calranex.Uc.Clients.Common.WpfUtilities.Notifications.LayoutMethods
{
    using Calranex.Uc.Clients.Common.WpfUtilities.Notifications.Effects;
    using System.Collections.Generic;
    using System.Windows;

    /// <summary>
    /// The overloads go from plain placement, to placement animated with one effect, to also
    /// placing a newly added notification with its own effect.
    /// </summary>
    public interface INotificationLayoutMethod
    {
        void Layout(List<Window> notifications);

        void Layout(List<Window> notifications, INotificationEffect layoutEffect);

        void Layout(List<Window> notifications, INotificationEffect layoutEffect, Window newNotification, INotificationEffect newNotificationLayoutEffect);
    }    
}

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities
{
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;
    using System.Windows;

    public interface ISaveSettings
    {
        ControlSetting DefaultSetting { set; get; }

        void SaveSettings();
    }

    public interface ITypedComparer
    {
        SortType GetComparerSortType();
    }

    public interface IVideoConfigHelper
    {
        bool AttemptVideoWithHandsetAndSoftPhone { get; set; }
    }

    /// <summary>
    /// Receives a path, a sender and a collection change, and returns a bool that decides the
    /// outcome for that change.
    /// </summary>
    public delegate bool ClientTriggerFilteringLogicCallback(string path, object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs args);

    /// <summary>
    /// Members have explicit values 0, 35 and 90, so casting to int gives those numbers rather than
    /// the positions 0, 1 and 2.
    /// </summary>
    public enum ImageSize
    {
        NONE = 0,
        SMALL = 35,
        LARGE = 90
    }

    public enum SortType
    {
        SortByDuration,
        SortByType,
        SortByTypeIM,
        SortByDeviceType,
        SortByName,
        SortByNameIM,
        SortByNameVoicemail,
        SortByDeviceName,
        SortByNumber,
        SortByDeviceNumber,
        SortByDate,
        SortByPriority,
        SortBySubject,
        SortBySensitivity,
        SortBySecure,
        SortByEncrypted,
        SortByRead,
    }

    internal delegate void ItemDepencyPropertyChanged(DependencyObject dependencyObject, PropertyPath path);
}

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data
{
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using System;
    
    public enum DialpadType
    {
        CallDialpad,
        DTMFDialpad,
        ContactSelectDialpad,
    }

    /// <summary>
    /// Predicate that reports whether a given Contact may be invited.
    /// </summary>
    public delegate bool IsContactInviteableDelegate(Contact contact);

    /// <summary>
    /// Implicit values run from 0 for eWebConfRequestDefunct to 6 for eWebConfRequestFailed, in the
    /// order listed.
    /// </summary>
    public enum WebConfRequestState
    {
        eWebConfRequestDefunct,
        eWebConfRequestInit,
        eWebConfRequestPending,
        eWebConfRequestInputRequested,
        eWebConfRequestSuccess,
        eWebConfRequestCanceled,
        eWebConfRequestFailed
    }
}

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.NativeUtils
{
    using System;

    public delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr extraData);
    public delegate void RawKeyEventHandler(object sender, RawKeyEventArgs args);

    /// <summary>
    /// C# structs use sequential layout by default, so the five POINT fields sit in memory in the
    /// order they are declared. Reordering them changes the native layout.
    /// </summary>
    public struct MINMAXINFO
    {
        public POINT ptReserved;
        public POINT ptMaxSize;
        public POINT ptMaxPosition;
        public POINT ptMinTrackSize;
        public POINT ptMaxTrackSize;
    }

    /// <summary>
    /// Fields are laid out in declaration order: the int size, then two RECTs, then the int flags.
    /// </summary>
    public struct MONITORINFO
    {
        public int size;
        public RECT monitor;
        public RECT work;
        public int flags;
    }
}


namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.OSUtils
{
    public enum ProcessBitType
    {
        Unknown,
        Win32Bit,
        Win64Bit,
        WoW64Bit
    }

}

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils
{
    /// <summary>
    /// Explicit 0 on the first member makes the others 1, 2 and 3 in the order listed.
    /// </summary>
    public enum RegistryBaseKey
    {
        HKEY_LOCAL_MACHINE = 0,
        HKEY_CURRENT_USER,
        HKEY_CLASSES_ROOT,
        HKEY_USERS
    }
}


namespace Calranex.Uc.Clients.Common.WpfUtilities.Windows
{
    using Calranex.Uc.Clients.Common.WpfUtilities.Events;
    using System;

    public enum AlertLevel
    {
        Informational,
        Warning,
        Critical,
    }

    /// <summary>
    /// Implementers raise ContactFound to pass a found contact to subscribers through
    /// ContactFoundEventArgs.
    /// </summary>
    public interface IContactSearchWindow
    {
        event EventHandler<ContactFoundEventArgs> ContactFound;
    }
}
