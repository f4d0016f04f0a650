namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Sorting
{
    using System.Collections;
    using System.Collections.Generic;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Converters;
    using Calranex.Uc.Clients.Common.WpfUtilities.Converters.SelnetiaConverters;

    /// <summary>
    /// Class for comparing communication events by name.
    /// </summary>
    /// <seealso cref="System.Collections.IComparer"/>
    public class CommunicationEventEimNameComparer : IComparer<object>, ITypedComparer
    {
        /// <summary>
        /// One converter is created lazily on first use and then shared by every instance of this
        /// comparer.
        /// </summary>
        private static CommonGroupChatRoomNameConverter commonStaticGroupChatRoomNameConverter;

        /// <summary>
        /// Gets the comperar sort type.
        /// </summary>
        /// <returns>SortType enum value.</returns>
        public SortType GetComparerSortType()
        {
            return SortType.SortByNameIM;
        }

        /// <summary>
        /// Implements <see cref="IComparer.Compare"/>.  This method performs a case-insensitive comparison between to strings.
        /// </summary>
        /// <param name="x">First CommunicationEvent.</param>
        /// <param name="y">Second CommunicationEvent.</param>
        public int Compare(object x, object y)
        {
            CommunicationEvent xCommunication = x as CommunicationEvent;
            CommunicationEvent yCommunication = y as CommunicationEvent;

            string xTest = this.GetNameFromCommunicationEvent(xCommunication);
            string yTest = this.GetNameFromCommunicationEvent(yCommunication);

            // The third argument makes the comparison ignore case. A null name sorts before any
            // non-null name, and two nulls compare equal.
            return string.Compare(xTest, yTest, true);
        }

        private static CommonGroupChatRoomNameConverter CommonStaticGroupChatRoomNameConverter
        {
            get
            {
                if (commonStaticGroupChatRoomNameConverter == null)
                {
                    commonStaticGroupChatRoomNameConverter = new CommonGroupChatRoomNameConverter();
                }

                return commonStaticGroupChatRoomNameConverter;
            }
        }

        /// <summary>
        /// Gets the name from the given communications event.
        /// </summary>
        /// <param name="commEvent">The communications event.</param>
        /// <returns>Display name for the communications event.</returns>
        private string GetNameFromCommunicationEvent(CommunicationEvent commEvent)
        {
            ConversationHistoryEvent imCommunication = commEvent as ConversationHistoryEvent;
            // Group chats that are not invites sort by their room name. Invites and all other
            // events use the general event name.
            if (imCommunication != null && imCommunication.IsGroupChat && !imCommunication.IsGroupChatInvite)
            {
                // The converter reads this array by position, so the order of the elements
                // matters. A result that is not a string becomes null.
                return CommonStaticGroupChatRoomNameConverter.Convert(new object[] { imCommunication.PersistentRoom, imCommunication.RoomName, imCommunication.RoomUri, true, imCommunication.ExternalRoomDomain, imCommunication.ExternalRoomDomain }, null, null, null) as string;
            }
            else
            {
                return CommunicationEventNameConverter.GetName(commEvent);
            }
        }
    }
}
