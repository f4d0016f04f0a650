using System;
using System.Collections.Generic;
using System.ComponentModel;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Sorting;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities
{
    /// <summary>
    /// This is the custom sort description used to sort the conversation 
    /// </summary>
    public class CustomSortDescription : AbstractSetting
    {
        /// <summary>
        /// The direction of the sorting.
        /// </summary>
        private ListSortDirection direction;

        /// <summary>
        /// The type of sorting.
        /// </summary>
        private SortType type;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:CustomSortDescription"/> class.
        /// </summary>
        public CustomSortDescription()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:CustomSortDescription"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="direction">The direction.</param>
        public CustomSortDescription(SortType type, ListSortDirection direction)
        {
            // These fields are only stored. Nothing in this class checks the type against the
            // values GetComparer handles.
            this.direction = direction;
            this.type = type;
        }

        /// <summary>
        /// Gets or sets the direction of the sorting.
        /// </summary>
        /// <value>
        /// The direction.
        /// </value>
        public ListSortDirection Direction
        {
            get { return this.direction; }
            set { this.direction = value; }
        }

        /// <summary>
        /// Gets or sets the type of sorting.
        /// </summary>
        /// <value>
        /// The type of sorting.
        /// </value>
        public SortType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        #region Methods

        /// <summary>
        /// Gets the comparer to use to sorting.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>
        /// The Comparer to use.
        /// </returns>
        public static IComparer<object> GetComparer(SortType type)
        {
            // Each sort type maps to exactly one comparer, and every call builds a new instance.
            // Any SortType value not tested here falls through and returns null.
            if (type == SortType.SortByDate)
            {
                return new CommunicationEventDateComparer();
            }

            if (type == SortType.SortByDuration)
            {
                return new CommunicationEventDurationComparer();
            }

            if (type == SortType.SortByEncrypted)
            {
                return new CommunicationEventEncryptedComparer();
            }

            if (type == SortType.SortByName)
            {
                return new CommunicationEventNameComparer();
            }

            if (type == SortType.SortByNameIM)
            {
                return new CommunicationEventEimNameComparer();
            }

            if (type == SortType.SortByNameVoicemail)
            {
                return new CommunicationEventVoiceMailNameComparer();
            }

            if (type == SortType.SortByNumber)
            {
                return new CommunicationEventNumberComparer();
            }

            if (type == SortType.SortByPriority)
            {
                return new CommunicationEventPriorityComparer();
            }

            if (type == SortType.SortByRead)
            {
                return new CommunicationEventReadComparer();
            }

            if (type == SortType.SortBySecure)
            {
                return new CommunicationEventSecureComparer();
            }

            // Sensitivity is the one type that gets a nested comparer, not a plain one.
            if (type == SortType.SortBySensitivity)
            {
                return new CommunicationEventSensitivityNestedComparer();
            }

            if (type == SortType.SortBySubject)
            {
                return new CommunicationEventSubjectComparer();
            }

            if (type == SortType.SortByType)
            {
                return new CommunicationEventTypeComparer();
            }

            if (type == SortType.SortByTypeIM)
            {
                return new CommunicationEventTypeIMComparer();
            }

            // A null comparer is passed on as is. In MappedCustomListCollectionView, a null
            // comparer means the view is appended to in arrival order and Resort does nothing.
            return null;
        }

        #endregion
    }
}
