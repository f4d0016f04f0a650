using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

using System.Reflection;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    /// <summary>
    /// Read-only view of a specified collection. This collection is intended for consumption by the UI/View.
    /// Populates and maintains its view collection started from a parent collection.
    /// Maintains an observable collection view (filtered if a filter exists) of a parent collection.  Any parent items added/
    /// removed or that cause a property change trigger the filter evaluation to determine view collection inclusion/exclusion.
    /// Add/Removal of parent items or property changes will cause the property to be added/removed from the view collection,
    /// and a collection change notification to be issued.
    /// </summary>
    public class CommunicationHistoryViewObservableCollection<T> : ViewObservableCollection<T> where T : CommunicationEvent
    {
        /// <summary>
        /// CommunicationHistoryViewObservableCollection logging
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Filtering

        public CommunicationHistoryFilter<T> CurrentFilter = new CommunicationHistoryFilter<T>();


        public enum FilterType
        {
            All,
            Today,
            Yesterday,
            Last7,
            Last30,
            New,
            Read,
            Urgent,
            Private,
            Deleted,
            Missed,
            Placed,
            Received,
            Active,
            Inactive,
            Unread
        }

        #endregion Filtering

        /// <summary>
        /// Constructor requires a parent collection and an initial filter type.
        /// <param name="ParentCollection">The source of the collection</param>
        /// <param name="filterType">The initial filter type</param>
        /// </summary>
        public CommunicationHistoryViewObservableCollection(ReadOnlyObservableCollection<T> ParentCollection, FilterType filterType)
            : base(ParentCollection)
        {
            // The base constructor already filled the view with the default filter, so the view is
            // rebuilt here with the requested one.
            Filter = GetCollectionFilter(filterType);
            CurrentFilter.Type = filterType;
            Refresh();
        }

        /// <summary>
        /// Sets the type of observable collection filtering, to determine the filter and filters on entire collection
        /// </summary>
        /// <param name="filterType"></param>
        public void SetFilterType(FilterType filterType)
        {
           // Assigning both the delegate and the dependency property keeps bound UI in step with
           // the actual filter. Refresh then rebuilds the whole view.
           Filter = GetCollectionFilter(filterType);
           CurrentFilter.Type = filterType;
           Refresh();        
        }

        /// <summary>
        /// Returns the collection filter for the specified filter type
        /// </summary>
        /// <param name="type"></param>
        private ViewObservableCollectionFilterDelegate GetCollectionFilter(FilterType type)
        {
            switch(type)
            {
                case FilterType.All:
                    return AllFilter;
                case FilterType.Deleted:
                    return DeletedFilter;
                case FilterType.Missed:
                    return MissedFilter;
                case FilterType.Read:
                    return ReadFilter;
                case FilterType.New:
                    return NewFilter;
                case FilterType.Urgent:
                    return UrgentFilter;
                case FilterType.Private:
                    return PrivateFilter;
                case FilterType.Placed:
                    return PlacedFilter;
                case FilterType.Received:
                    return ReceivedFilter;
                case FilterType.Today:
                    return TodayFilter;
                case FilterType.Yesterday:
                    return YesterdayFilter;
                case FilterType.Last7:
                    return Last7Filter;
                case FilterType.Last30:
                    return Last30Filter;
                case FilterType.Active:
                    return ActiveFilter;
                case FilterType.Inactive:
                    return InactiveFilter;
                case FilterType.Unread:
                    return UnreadFilter;
                default:
                    // Only reached if an enum value is added without a matching filter.
                    throw new Exception("Unknown Communications History Filter type");
            }
        }

        #region Communications History Collection Filters
        public bool AllFilter(T commEvent, PropertyChangedEventArgs e, bool currentlyInCollection)
        {
            return IsNotDeletedAndActivityStateSuggestsThatItShouldBeDisplayed(commEvent);
        }

        public bool DeletedFilter(T commEvent, PropertyChangedEventArgs e, bool currentlyInCollection)
        {
            // Unlike the other filters, this one wants Deleted true, but still hides declined
            // group chats and items the activity rule hides.
            return commEvent.Deleted && 
                (!commEvent.LocalParticipant.IsDeclinedIMGroupChat && 
                ActivityStateSuggestsThatItShouldBeDisplayed(commEvent));
        }

        public bool MissedFilter(T commEvent, PropertyChangedEventArgs e, bool currentlyInCollection)
        {
            return ( !IsDeletedOrDeclined(commEvent) && commEvent.Activity == CommunicationEventActivity.Missed );
        }

        public bool ReadFilter(T commEvent, PropertyChangedEventArgs e, bool currentlyInCollection)
        {
            // An item already shown stays shown when it becomes read by an update. This stops
            // items vanishing the moment the user opens them; they drop out on the next Refresh.
            if (e == null || !currentlyInCollection) // An 'add' event or not currently in this filtered collection.  Filter it in if it meets the read criteria
            {
                return ( !IsDeletedOrDeclined(commEvent) && commEvent.Read );
            }
            else // An 'update' event and the item is still currently in this filtered collection.
            {
                return (!IsDeletedOrDeclined(commEvent));
            }
        }

        public bool UnreadFilter(T commEvent, PropertyChangedEventArgs e, bool currentlyInCollection)
        {
            // Mirrors ReadFilter. Once shown, an item stays even if it later turns read, unless it
            // is deleted or declined.
            if (e == null || !currentlyInCollection) // An 'add' event or not currently in this filtered collection.  Filter it in if it meets the unread criteria
            {
                return (!IsDeletedOrDeclined(commEvent) && !commEvent.Read);
            }
            else // An 'update' event and the item is still currently in this filtered collection.
            {
                return (!IsDeletedOrDeclined(commEvent));
            }
        }

        /// <summary>
        /// Same rule as UnreadFilter.
        /// </summary>
        public bool NewFilter(T commEvent, PropertyChangedEventArgs e, bool currentlyInCollection)
        {
            if (e == null || !currentlyInCollection) // An 'add' event or not currently in this filtered collection.  Filter it in if it meets the unread criteria
            {
                return ( !IsDeletedOrDeclined(commEvent) && !commEvent.Read );
            }
            else // An 'update' event and the item is still currently in this filtered collection.
            {
                return ( !IsDeletedOrDeclined(commEvent) );
            }
        }

        public bool UrgentFilter(T commEvent, PropertyChangedEventArgs e, bool currentlyInCollection)
        {
            return ( !IsDeletedOrDeclined(commEvent) && commEvent.Priority == CommunicationEventPriority.High );
        }

        public bool PrivateFilter(T commEvent, PropertyChangedEventArgs e, bool currentlyInCollection)
        {
            // Only voicemails carry a sensitivity, so every other event type is excluded. Declined
            // group chats are not checked here, only Deleted.
            if (commEvent is VoiceMailEvent)
            {
                var voiceMail = commEvent as VoiceMailEvent;
                return ( !commEvent.Deleted && ( 
                           voiceMail.Sensitivity == VoiceMailEvent.VoiceMailSensitivity.Confidential || 
                           voiceMail.Sensitivity == VoiceMailEvent.VoiceMailSensitivity.Private
                       ) );
            }
            else
            {
                return false;
            }
        }

        public bool PlacedFilter(T commEvent, PropertyChangedEventArgs e, bool currentlyInCollection)
        {
            return ( !IsDeletedOrDeclined(commEvent) && commEvent.Activity == CommunicationEventActivity.Placed ); 
        }

        public bool ReceivedFilter(T commEvent, PropertyChangedEventArgs e, bool currentlyInCollection)
        {
            return ( !IsDeletedOrDeclined(commEvent) && commEvent.Activity == CommunicationEventActivity.Received );
        }

        public bool ActiveFilter(T commEvent, PropertyChangedEventArgs e, bool currentlyInCollection)
        {
            return ( !IsDeletedOrDeclined(commEvent) && commEvent.Activity == CommunicationEventActivity.Active );
        }

        public bool InactiveFilter(T commEvent, PropertyChangedEventArgs e, bool currentlyInCollection)
        {
            return ( !IsDeletedOrDeclined(commEvent) && commEvent.Activity == CommunicationEventActivity.Inactive );
        }

        public bool TodayFilter(T commEvent, PropertyChangedEventArgs e, bool currentlyInCollection)
        {
            if (IsNotDeletedAndActivityStateSuggestsThatItShouldBeDisplayed(commEvent))
            {
                // Dates are computed on every call, so after midnight the view is only correct
                // again after a Refresh.
                DateTime current = DateTime.Today;
                return current.Date.Equals(commEvent.Time.Date);
            }
            else
            {
                return false;
            }
        }

        public bool YesterdayFilter(T commEvent, PropertyChangedEventArgs e, bool currentlyInCollection)
        {
            if (IsNotDeletedAndActivityStateSuggestsThatItShouldBeDisplayed(commEvent))
            {
                // Example: at 00:10 on the 5th, yesterday is the 4th, and an event at 23:59 on the
                // 4th matches.
                DateTime yesterday = DateTime.Now;
                yesterday = yesterday.Date.AddDays(-1);
                return yesterday.Date.Equals(commEvent.Time.Date);
            }
            else
            {
                return false;
            }
        }

        public bool Last7Filter(T commEvent, PropertyChangedEventArgs e, bool currentlyInCollection)
        {
            if (IsNotDeletedAndActivityStateSuggestsThatItShouldBeDisplayed(commEvent))
            {
                DateTime current = DateTime.Now;
                // Whole calendar days between the two dates. Today gives 0, so the window covers
                // today and the six days before it. Future-dated events give a negative value and
                // also pass.
                int difference = current.Date.Subtract(commEvent.Time.Date).Days;
                return (difference < 7);
            }
            else
            {
                return false;
            }

        }

        public bool Last30Filter(T commEvent, PropertyChangedEventArgs e, bool currentlyInCollection)
        {
            if (IsNotDeletedAndActivityStateSuggestsThatItShouldBeDisplayed(commEvent))
            {
                DateTime current = DateTime.Now;
                int difference = current.Date.Subtract(commEvent.Time.Date).Days;
                // 0 to 29 days back, today included.
                return (difference < 30);
            }
            else
            {
                return false;
            }
        }

        private bool IsNotDeletedAndActivityStateSuggestsThatItShouldBeDisplayed(T commEvent)
        {
            if(IsDeletedOrDeclined(commEvent))
                {
                    return false;
                }

            return ActivityStateSuggestsThatItShouldBeDisplayed(commEvent);
        }

        private bool ActivityStateSuggestsThatItShouldBeDisplayed(T commEvent)
        {
            // Presence subscription requests are shown only while pending (Active) or missed. All
            // other events are hidden while Active, so in-progress communications stay out of
            // history.
            if(commEvent is IncomingPresenceSubscriptionEvent)
                {
                    return commEvent.Activity == CommunicationEventActivity.Active || commEvent.Activity == CommunicationEventActivity.Missed;
                }

            return commEvent.Activity != CommunicationEventActivity.Active;
        }

        static private bool IsDeletedOrDeclined(T commEvent)
        {
            // Assumes LocalParticipant is never null; a null would throw inside every filter.
            return commEvent.Deleted || commEvent.LocalParticipant.IsDeclinedIMGroupChat;
        }

        #endregion Communications History Collection Filters
    }
}
