/*
 * Holds a meeting's identifier, title, invitee contacts and location as WPF dependency properties
 * on top of a communication event, so each value can be data-bound and starts as null until
 * assigned.
 */
namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    using System.Collections.ObjectModel;
    using System.Windows;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.CommunicationHistoryService;
    

    public class MeetingEvent : CommunicationEvent
    {
        public static readonly DependencyProperty MeetingIdProperty =
            DependencyProperty.Register("MeetingId", typeof(string), typeof(MeetingEvent), new UIPropertyMetadata(null));

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(MeetingEvent), new UIPropertyMetadata(null));

        /// <summary>
        /// The Invitees default is null rather than an empty collection, so code must check for
        /// null before enumerating or adding contacts.
        /// </summary>
        public static readonly DependencyProperty InviteesProperty =
            DependencyProperty.Register("Invitees", typeof(ObservableCollection<Contact>), typeof(MeetingEvent), new UIPropertyMetadata(null));

        public static readonly DependencyProperty LocationProperty =
            DependencyProperty.Register("Location", typeof(string), typeof(MeetingEvent), new UIPropertyMetadata(null));

        public string MeetingId
        {
            get { return (string)GetValue(MeetingIdProperty); }
            set { SetValue(MeetingIdProperty, value); }
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        /// <summary>
        /// Assigning a new collection raises a dependency-property change, while adding or removing
        /// contacts inside it is reported only through the collection's own change notifications.
        /// </summary>
        public ObservableCollection<Contact> Invitees
        {
            get { return (ObservableCollection<Contact>)GetValue(InviteesProperty); }
            set { SetValue(InviteesProperty, value); }
        }
        public string Location
        {
            get { return (string)GetValue(LocationProperty); }
            set { SetValue(LocationProperty, value); }
        }
    }
}
