using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// Extension class to extend the ConversationMessage collections supporting appropriate message rendering
    /// </summary>
    public static class SubConversationMessageCollectionExtensions
    {
        /// <summary>
        /// Add a conversation message to the current conversation history. Also provides sorting for the
        /// conversation based on the time stamp.
        /// </summary>
        /// <param name="conversationMessages">Sorted ConversationMessage collection where the message is added</param>
        /// <param name="conversationMessage">ConversationMessage to be added</param>
        /// <param name="direction">Sorting direction. Timestamp</param>
        public static void AddConversationMessage(
            this SortableObservableCollection<ConversationMessage> conversationMessages,
            ConversationMessage conversationMessage, ListSortDirection direction)
        {
            // Holds the grouped run whose time range contains the new message's time stamp, if
            // any, so that run can be split around it.
            GroupedInstantMessage spanningIM = null;

            foreach (ConversationMessage message in conversationMessages)
            {
                // Spans is true only for a time strictly after the group's first message and at or
                // before its last, so a message landing exactly on a group's first time stamp
                // never splits it.
                if (message is GroupedInstantMessage && ((GroupedInstantMessage)message).Spans(conversationMessage.TimeStamp))
                {
                    spanningIM = message as GroupedInstantMessage;
                    break;
                }
            }

            // Splitting keeps each run contiguous in time: without it, a non-chat message such as
            // a join notice or a date separator would sit inside a run and, after sorting, appear
            // before that run's later messages.
            if (spanningIM != null)
            {
                // move the instant messages at or after the new message's time stamp into a group of their own
                GroupedInstantMessage leftGroupedIM = spanningIM.Split(conversationMessage.TimeStamp);
                // The split-off right part is a new element and must be added before sorting so it
                // takes its own place after the inserted message.
                conversationMessages.Add(leftGroupedIM);
            }

            conversationMessages.Add(conversationMessage);
            // Sorting is by TimeStamp only, so a grouped message is placed by its first instant
            // message.
            conversationMessages.Sort(messageToSort => messageToSort.TimeStamp, direction);

            // CheckDateRollOver can call back into this method to insert a date separator, so this
            // method recurses once per missing separator until none is found.
            CheckDateRollOver(conversationMessages, direction);

            // Runs after every insertion so the flags raised by Split or AddInstantMessage reach
            // the bound RenderingRequired property.
            UpdateRenderingRequiredFlagsOnGroupedInstantMessage(conversationMessages);
        }

        /// <summary>
        /// Add an instant message to the current conversation history.
        ///
        /// In a conversation, if the messages are grouped not only by participant but also by conversation's time stamps,
        /// the resulting data structure can be leveraged to improve the lookup and hence the performance.
        /// </summary>
        /// <param name="conversationMessages">Sorted ConversationMessage collection where the message is added</param>
        /// <param name="instantMessage">InstantMessage to be added</param>
        /// <param name="participant">Participant</param>
        /// <param name="direction">Sorting direction. Timestamp</param>
        public static void AddInstantMessage(
            this SortableObservableCollection<ConversationMessage> conversationMessages, InstantMessage instantMessage,
            Participant participant, ListSortDirection direction)
        {
            // Live messages pass no historical participant, so they only merge with groups whose
            // HistoricalParticipant is also null.
            AddInstantMessage(conversationMessages, instantMessage, null, participant, direction);
        }

        /// <summary>
        /// Add an instant message to the current conversation history.
        ///
        /// In a conversation, if the messages are grouped not only by participant but also by conversation's time stamps,
        /// the resulting data structure can be leveraged to improve the lookup and hence the performance.
        /// </summary>
        /// <param name="conversationMessages">Sorted ConversationMessage collection where the message is added</param>
        /// <param name="instantMessage">InstantMessage to be added</param>
        /// <param name="historicalParticipant">Historical Participant</param>
        /// <param name="direction">Sorting direction. Timestamp</param>
        public static void AddInstantMessage(
            this SortableObservableCollection<ConversationMessage> conversationMessages, InstantMessage instantMessage,
            HistoricalParticipant historicalParticipant, ListSortDirection direction)
        {
            // History messages pass no live participant, so they only merge with groups whose
            // Participant is also null.
            AddInstantMessage(conversationMessages, instantMessage, historicalParticipant, null, direction);
        }

        /// <summary>
        /// Add an instant message to the current conversation history.
        ///
        /// In a conversation, if the messages are grouped not only by participant but also by conversation's time stamps,
        /// the resulting data structure can be leveraged to improve the lookup and hence the performance.
        /// </summary>
        /// <param name="conversationMessages">Sorted ConversationMessage collection where the message is added</param>
        /// <param name="instantMessage">InstantMessage to be added</param>
        /// <param name="historicalParticipant">Historical Participant</param>
        /// <param name="participant">Participant</param>
        /// <param name="direction">Sorting direction. Timestamp</param>
        public static void AddInstantMessage(
            this SortableObservableCollection<ConversationMessage> conversationMessages, InstantMessage instantMessage,
            HistoricalParticipant historicalParticipant, Participant participant, ListSortDirection direction)
        {
            // Sorting first lets the neighbour checks below rely on the current order of the
            // collection.
            conversationMessages.Sort(messageToSort => messageToSort.TimeStamp, direction);
            GroupedInstantMessage spanningIM = null; // grouped instant message that spans this addition
            GroupedInstantMessage messageToSplit = null; // instant message to split to accommodate this new message

            // The finally block always pushes rendering flags, including on the early returns
            // taken after a merge.
            try
            {
                // looking for an existing instant message that we can merge this new instant message into
                foreach (ConversationMessage message in conversationMessages)
                {
                    if (message is GroupedInstantMessage)
                    {
                        GroupedInstantMessage incrementalIM = (GroupedInstantMessage)message;
                        /*
                         * case 1:
                         * If existing incrementalIM's range spans this new instant message, simply add it to the incrementalIM
                         * 
                         *          incrementalIM spans now
                         *          <-------------------------------------->
                         *          _t1----t2-----t3-+---t4-----t5------------ time line
                         *             I1   I2   I3  |  I4  I5*
                         *                           |
                         *        this new instant message is (I4)
                         */
                        if (incrementalIM.Spans(instantMessage.TimeStamp))
                        {
                            // Merging requires the same participant and historical participant by
                            // reference and the same historical flag; otherwise the spanning group
                            // is split for this message.
                            if (incrementalIM.Participant == participant &&
                                incrementalIM.HistoricalParticipant == historicalParticipant &&
                                incrementalIM.IsHistorical == instantMessage.IsHistorical)
                            {
                                // No split is needed here because the message falls inside this
                                // group's own range.
                                incrementalIM.AddInstantMessage(instantMessage);
                                conversationMessages.Sort(messageToSort => messageToSort.TimeStamp, direction);
                                CheckDateRollOver(conversationMessages, direction);
                                return;
                            }
                            else
                            {
                                spanningIM = incrementalIM;
                                break;
                            }
                        }
                        /*
                         * case 2: there is already an existing grouped instant message between the time stamps we are trying to add
                         * 
                         *                      additional time must be accomodated
                         *                         <->
                         *                        _ _ ____ incrementalIM
                         *        t1---tx*--t2*-*-*--t3--------- time line
                         *        ^  I1  I2  I3  |  I4  I5
                         *                new    |
                         *    conversation time  |
                         * 
                         */
                        else if (incrementalIM.Participant == participant &&
                                 incrementalIM.HistoricalParticipant == historicalParticipant &&
                                 incrementalIM.IsHistorical == instantMessage.IsHistorical)
                        {
                            // let's see if greatest lower bound and/or least upper bound are also added
                            int messageIdx = conversationMessages.IndexOf(message);

                            // The element just before this group in the sorted list, or null when
                            // the group is first.
                            ConversationMessage greatestLowerBound = null;

                            if (message != conversationMessages.First())
                            {
                                greatestLowerBound = conversationMessages.ElementAt(messageIdx - 1);
                            }

                            ConversationMessage leastUpperBound = null;

                            // The element just after this group in the sorted list, or null when
                            // the group is last.
                            if (message != conversationMessages.Last())
                            {
                                leastUpperBound = conversationMessages.ElementAt(messageIdx + 1);
                            }

                            // The new message may only extend this group if it lies between the
                            // group's neighbours; otherwise it would jump over another element and
                            // the group would straddle it.
                            if (direction == ListSortDirection.Ascending)
                            {
                                if (greatestLowerBound != null)
                                {
                                    // either both might be missing or one might be missing
                                    // if GLB and/or LUB are not still there in the tuple, we need to extend the desired time stamp
                                    if (instantMessage.TimeStamp < greatestLowerBound.TimeStamp)
                                    {
                                        // The message is older than the preceding element, so
                                        // extending this group would pass that element.
                                        continue;
                                    }
                                }

                                if (leastUpperBound != null)
                                {
                                    if (instantMessage.TimeStamp > leastUpperBound.TimeStamp)
                                    {
                                        // The message is newer than the following element, so
                                        // extending this group would pass that element.
                                        continue;
                                    }
                                }

                                // AddInstantMessage resets the group's TimeStamp to its earliest
                                // message, so re-sorting is needed when the group grows backwards.
                                incrementalIM.AddInstantMessage(instantMessage);
                                conversationMessages.Sort(messageToSort => messageToSort.TimeStamp, direction);
                                CheckDateRollOver(conversationMessages, direction);
                                return;
                            }
                            else if (direction == ListSortDirection.Descending)
                            {
                                // In descending order the neighbour before has the later time, so
                                // the comparisons are reversed.
                                if (greatestLowerBound != null)
                                {
                                    // either both might be missing or one might be missing
                                    // if GLB and/or LUB are not still there in the tuple, we need to extend the desired time stamp
                                    if (instantMessage.TimeStamp > greatestLowerBound.TimeStamp)
                                    {
                                        // The message is newer than the preceding element, so
                                        // extending this group would pass that element.
                                        continue;
                                    }
                                }

                                if (leastUpperBound != null)
                                {
                                    if (instantMessage.TimeStamp < leastUpperBound.TimeStamp ||
                                        (leastUpperBound is GroupedInstantMessage && ((GroupedInstantMessage)leastUpperBound).Spans(instantMessage.TimeStamp)))
                                    {
                                        // The message is older than the following element, so
                                        // extending this group would pass that element.
                                        continue;
                                    }
                                }

                                // AddInstantMessage resets the group's TimeStamp to its earliest
                                // message, so re-sorting is needed when the group grows backwards.
                                incrementalIM.AddInstantMessage(instantMessage);
                                conversationMessages.Sort(messageToSort => messageToSort.TimeStamp, direction);
                                CheckDateRollOver(conversationMessages, direction);
                                return;
                            }

                        }
                    }
                }

                /* 
                 * In this part we are looking for an existing instant message that we can split.
                 * If we have found one (spanningIM), split it at this instant message's TimeStamp
                 * and the expected result:
                 * 
                 *      this new instant message
                 *      <->
                 *       _ _ _ _ _ pre-existing message
                 *      t1*--*--*--t2--------- time line
                 *      ^  I1  I2* 
                 *                I2*  I3* 
                 */

                GroupedInstantMessage leftGroupedInstantMessage = null;

                // Only set when a spanning group belongs to another sender or history state; its
                // tail from this time stamp onward becomes a separate group.
                if (spanningIM != null)
                {
                    // this should be considered as a right end spanning message of incrementalIM
                    leftGroupedInstantMessage = spanningIM.Split(instantMessage.TimeStamp);
                    conversationMessages.Add(leftGroupedInstantMessage);
                }


                /* if we are here, no one can be extended or split to accommodate this new instantMessage
                 * let's see if there is a space to add this new instant message 
                 * 
                 *        this new instant message
                 *        |           Message without a time stamp
                 *  . . . . . . . .   ^
                 *  | | | | | | | | | |
                 *  M M M M t M M M M M
                 *  <-----A------><--B-->
                 *  as it seems, there is no room to shrink, split or extend any of the messages - so just add a new 
                 *  conversation message.
                 * 
                 *  if we are here, there is no existing conversation message
                 *  nothing to merge, nothing to extend, nothing to split, simply add a new one
                 * 
                 *      newly created conversation message ---------------
                 *      <------->                                        ^
                 *      pt1*--t2----------------------------------ptn* time line
                 *      ^                                          ^
                 *     spansing1                                  spanning2
                 */
                {
                    // new conversation message
                    GroupedInstantMessage newGroupedInstantMessage = new GroupedInstantMessage(instantMessage.TimeStamp, participant, historicalParticipant);
                    // The new message becomes the only member of a new group, whose constructor
                    // time stamp equals the message's own.
                    newGroupedInstantMessage.AddInstantMessage(instantMessage);
                    conversationMessages.Add(newGroupedInstantMessage);
                    conversationMessages.Sort(messageToSort => messageToSort.TimeStamp, direction);
                    CheckDateRollOver(conversationMessages, direction);
                }
            }
            finally
            {
                //  finally reset the rendering required flag to false for each grouped instant message - so that they wont render again.
                UpdateRenderingRequiredFlagsOnGroupedInstantMessage(conversationMessages);
            }
        }

        /// <summary>
        /// RenderingRequiredPrivate is a plain field set by the group itself; this copies it into
        /// the dependency property once and clears it, so each change raises RenderingRequired at
        /// most once.
        /// </summary>
        private static void UpdateRenderingRequiredFlagsOnGroupedInstantMessage(
            this SortableObservableCollection<ConversationMessage> conversationMessages)
        {
            foreach (ConversationMessage conversationMessage in conversationMessages)
            {
                GroupedInstantMessage groupedInstantMessage = conversationMessage as GroupedInstantMessage;
                if (groupedInstantMessage != null)
                {
                    if (groupedInstantMessage.RenderingRequiredPrivate)
                    {
                        groupedInstantMessage.RenderingRequiredPrivate = false;
                        // RenderingRequired is only ever set to true here, never reset.
                        groupedInstantMessage.RenderingRequired = true;
                    }
                }
            }
        }

        /// <summary>
        /// Returns a separator for the first day change found inside a group's own messages, or
        /// null when all of them fall on one day.
        /// </summary>
        internal static DateRollOverMessage CheckGroupDateRollOver(
            this SortableObservableCollection<ConversationMessage> conversationMessages,
            GroupedInstantMessage groupIM)
        {
            foreach (InstantMessage currentMessage in groupIM.InstantMessages)
            {
                InstantMessage nextMessage = null;

                int currentMessageIdx = groupIM.InstantMessages.IndexOf(currentMessage);
                if (currentMessage != groupIM.InstantMessages.Last())
                {
                    nextMessage = groupIM.InstantMessages.ElementAt(currentMessageIdx + 1);
                }

                if (currentMessage != null && nextMessage != null)
                {
                    // Compares DayOfYear only, so two messages exactly one year apart count as the
                    // same day, while Dec 31 to Jan 1 counts as a change.
                    if (currentMessage.TimeStamp.DayOfYear != nextMessage.TimeStamp.DayOfYear)
                    {
                        // The separator is dated midnight of the later message's day; for example,
                        // a run spanning 23:50 and 00:10 yields a separator at 00:00 of the second
                        // day.
                        return new DateRollOverMessage(new DateTime(nextMessage.TimeStamp.Year, nextMessage.TimeStamp.Month, nextMessage.TimeStamp.Day));
                    }
                }
            }
            // Null means the group needs no separator.
            return null;
        }

        /// <summary>
        /// Look for date jump and insert date rollover messages accordingly
        /// </summary>
        /// <param name="conversationMessages">List of conversation messages</param>
        /// <param name="direction">Sorting direction. Timestamp</param>
        internal static void CheckDateRollOver(this SortableObservableCollection<ConversationMessage> conversationMessages,
                                       ListSortDirection direction)
        {
            // At most one separator is added per call; the recursion through
            // AddConversationMessage finds the next one.
            DateRollOverMessage rollMessage = null;

            // Every non-separator element triggers a break when it is first in ascending order or
            // last in descending order, so the day-change checks below only run while there is no
            // such element.
            foreach (ConversationMessage currentMessage in conversationMessages)
            {
                // IndexOf returns the first match, so this assumes each element appears only once
                // in the collection.
                int currentMessageIdx = conversationMessages.IndexOf(currentMessage);
                ConversationMessage nextMessage = null;

                if (currentMessage != conversationMessages.Last())
                {
                    nextMessage = conversationMessages.ElementAt(currentMessageIdx + 1);
                }

                // first check for time jump from start
                if (currentMessage != null)
                {
                    // Separators are skipped so a separator never causes another one to be created
                    // for itself.
                    if (currentMessage is DateRollOverMessage)
                    {
                        // no point of adding date rollover message on another one.
                        continue;
                    }
                    // A leading element that is not a separator always yields a separator for its
                    // own day.
                    if (direction == ListSortDirection.Ascending)
                    {
                        if (currentMessage == conversationMessages.First())
                        {
                            rollMessage = new DateRollOverMessage(new DateTime(currentMessage.TimeStamp.Year, currentMessage.TimeStamp.Month, currentMessage.TimeStamp.Day));
                            break;
                        }
                    }
                    else if (direction == ListSortDirection.Descending)
                    {
                        if (currentMessage == conversationMessages.Last())
                        {
                            rollMessage = new DateRollOverMessage(new DateTime(currentMessage.TimeStamp.Year, currentMessage.TimeStamp.Month, currentMessage.TimeStamp.Day));
                            break;
                        }
                    }
                }

                // check for existing group messages
                if (currentMessage is GroupedInstantMessage)
                {
                    // CheckGroupDateRollOver is also called by the shared group's own time range,
                    // so a day change within a run is caught here before comparing it with its
                    // neighbour.
                    rollMessage = CheckGroupDateRollOver(conversationMessages, (GroupedInstantMessage)currentMessage);
                    if (rollMessage != null)
                    {
                        break;
                    }
                }

                // check for time jump between messages
                if (currentMessage != null && nextMessage != null)
                {
                    if (currentMessage is DateRollOverMessage)
                    {
                        // no point of adding date rollover message on another one.
                        continue;
                    }

                    if (nextMessage is DateRollOverMessage)
                    {
                        // no point of adding date rollover message on another one.
                        continue;
                    }

                    // A day change between neighbours; ascending uses the later day, descending
                    // uses the current element's day, and both are the newer of the two.
                    if (currentMessage.TimeStamp.DayOfYear != nextMessage.TimeStamp.DayOfYear)
                    {
                        if (direction == ListSortDirection.Ascending)
                        {
                            rollMessage = new DateRollOverMessage(new DateTime(nextMessage.TimeStamp.Year, nextMessage.TimeStamp.Month, nextMessage.TimeStamp.Day));
                            break;
                        }
                        else if (direction == ListSortDirection.Descending)
                        {
                            rollMessage = new DateRollOverMessage(new DateTime(currentMessage.TimeStamp.Year, currentMessage.TimeStamp.Month, currentMessage.TimeStamp.Day));
                            break;
                        }
                    }
                }
            }

            // AddConversationMessage splits any run spanning the separator's midnight time stamp,
            // sorts, and calls this method again.
            if (rollMessage != null)
            {
                // Infinite recursion is avoided only because each added separator makes the
                // triggering check skip on the next pass.
                conversationMessages.AddConversationMessage(rollMessage, direction);
            }
        }
    }
}
