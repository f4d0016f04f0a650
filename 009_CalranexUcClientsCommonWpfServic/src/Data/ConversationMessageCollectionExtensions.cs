using System;
using System.ComponentModel;
using System.Linq;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    public static class ConversationMessageCollectionExtensions
    {
        public static void AddConversationMessage(
            this SortableObservableCollection<SubConversationMessage> conversationMessages,
            SubConversationMessage conversationMessage, ListSortDirection direction)
        {
            SubGroupedInstantMessage currentGroupMessage = null;

            // try to see if there is already a group chat and we need to split
            foreach (var event1 in conversationMessages)
            {
                // This finds the first group whose time range covers the new timestamp. The group
                // is then split at that time, so the new entry sits between the two halves instead
                // of inside the group.
                if (event1 is SubGroupedInstantMessage &&
                    (event1 as SubGroupedInstantMessage).Spans(conversationMessage.TimeStamp))
                {
                    currentGroupMessage = event1 as SubGroupedInstantMessage;
                    break;
                }
            }

            if (currentGroupMessage != null)
            {
                // Split returns the part of the group on one side of the timestamp as a new group.
                // It is added next to the original, and the sort below puts both halves in order.
                SubGroupedInstantMessage temp = currentGroupMessage.Split(conversationMessage.TimeStamp);
                conversationMessages.Add(temp);
            }

            conversationMessages.Add(conversationMessage);
            conversationMessages.Sort(messageToSort => messageToSort.TimeStamp, direction);

            // check if date has rolled over and if so add a rollover message.  multiple events imply multipe 1:1 or 1:many in chat room
            conversationMessages.CheckDateRollOver(direction);
        }
        
        public static void AddInstantMessage(
            this SortableObservableCollection<SubConversationMessage> conversationMessages, InstantMessage instantMessage,
            SubParticipant participant, ListSortDirection direction)
        {
            // first sort our event collection by time
            conversationMessages.Sort(messageToSort => messageToSort.TimeStamp, direction);

            SubGroupedInstantMessage currentGroupMessage = null;
            SubGroupedInstantMessage splitMessage = null;

            // then iterate through looking for the place to insert our new one
            foreach (var temp in conversationMessages)
            {
                if (temp is SubGroupedInstantMessage)
                {
                    currentGroupMessage = temp as SubGroupedInstantMessage;

                    // first case is spanning - means that we have an IM from someone other than
                    // the participant that spans the time span between two messages from the same participant and we
                    // must break into two groups or stay with this one if the participant is right
                    if ((temp as SubGroupedInstantMessage).Spans(instantMessage.TimeStamp))
                    {
                        // The message joins the group only when the participant matches and
                        // IsHistorical matches. Otherwise the group is split around the message at
                        // line 147.
                        if (currentGroupMessage.Participant == participant &&
                            currentGroupMessage.IsHistorical == instantMessage.IsHistorical)
                        {
                            currentGroupMessage.AddInstantMessage(instantMessage);
                            // now we must resort our events and make sure dates are correct
                            conversationMessages.Sort(messageToSort => messageToSort.TimeStamp, direction);

                            // check if date has rolled over and if so add a rollover message.  multiple events imply multipe 1:1 or 1:many in chat room
                            conversationMessages.CheckDateRollOver(direction);

                            return;
                        }

                        splitMessage = currentGroupMessage;
                        break;
                    }

                    // For a non-spanning group from the same participant, the message joins it
                    // only if it lands between that group's neighbours in sort order. If not, the
                    // search goes on, and a new group is created when no group fits.
                    if (currentGroupMessage.Participant == participant &&
                        currentGroupMessage.IsHistorical == instantMessage.IsHistorical)
                    {
                        var index = conversationMessages.IndexOf(temp);
                        SubConversationMessage previousMessage = null;
                        // First and Last compare by reference, so a neighbour is only looked up
                        // when one exists. The first entry has no previous and the last has no
                        // next.
                        if (temp != conversationMessages.First())
                        {
                            previousMessage = conversationMessages.ElementAt(index - 1);
                        }

                        SubConversationMessage nextMessage = null;
                        if (temp != conversationMessages.Last())
                        {
                            nextMessage = conversationMessages.ElementAt(index + 1);
                        }

                        // In ascending order the previous neighbour must not be later than the
                        // message and the next must not be earlier. The descending branch below
                        // uses the reverse tests.
                        if (direction == ListSortDirection.Ascending)
                        {
                            if (previousMessage != null && instantMessage.TimeStamp < previousMessage.TimeStamp)
                            {
                                continue;
                            }

                            if (nextMessage != null && instantMessage.TimeStamp > nextMessage.TimeStamp)
                            {
                                continue;
                            }

                            currentGroupMessage.AddInstantMessage(instantMessage);
                            // now we must resort our events and make sure dates are correct
                            conversationMessages.Sort(messageToSort => messageToSort.TimeStamp, direction);

                            // check if date has rolled over and if so add a rollover message.  multiple events imply multipe 1:1 or 1:many in chat room
                            conversationMessages.CheckDateRollOver(direction);

                            return;
                        }

                        // handle descending order - sigh

                        if (previousMessage != null && instantMessage.TimeStamp > previousMessage.TimeStamp)
                        {
                            // skip
                            continue;
                        }

                        if (nextMessage != null && instantMessage.TimeStamp < nextMessage.TimeStamp)
                        {
                            continue;
                        }

                        currentGroupMessage.AddInstantMessage(instantMessage);

                        // now we must resort our events and make sure dates are correct
                        conversationMessages.Sort(messageToSort => messageToSort.TimeStamp, direction);

                        // check if date has rolled over and if so add a rollover message.  multiple events imply multipe 1:1 or 1:many in chat room
                        conversationMessages.CheckDateRollOver(direction);

                        return;
                    }
                }
            }

            if (splitMessage != null)
            {
                // Reached only after a break at line 80. The spanning group from another
                // participant is cut at the message time, and the new group goes between the two
                // halves.
                SubGroupedInstantMessage firstSplit = splitMessage.Split(instantMessage.TimeStamp);
                conversationMessages.Add(firstSplit);
            }

            // The new group's timestamp is the message's own timestamp, and the sort uses it to
            // place the group.
            currentGroupMessage = new SubGroupedInstantMessage(instantMessage.TimeStamp, participant);
            currentGroupMessage.AddInstantMessage(instantMessage);


            conversationMessages.Add(currentGroupMessage);
            conversationMessages.Sort(messageToSort => messageToSort.TimeStamp, direction);

            // check if date has rolled over and if so add a rollover message.  multiple events imply multipe 1:1 or 1:many in chat room
            conversationMessages.CheckDateRollOver(direction);
        }

        /// <summary>
        /// Returns a marker dated at the start of the first message in the group whose day differs
        /// from the message before it, or null when every message in the group falls on one day.
        /// This assumes InstantMessages is in time order.
        /// </summary>
        internal static SubDateRollOverMessage CheckGroupDateRollOver(
            this SortableObservableCollection<SubConversationMessage> conversationMessages,
            SubGroupedInstantMessage groupIM)
        {
            foreach (var event1 in groupIM.InstantMessages)
            {
                InstantMessage nextMessage = null;
                var index = groupIM.InstantMessages.IndexOf(event1);
                if (event1 != groupIM.InstantMessages.Last())
                {
                    nextMessage = groupIM.InstantMessages.ElementAt(index + 1);
                }

                if (event1 != null && nextMessage != null)
                {
                    // As in CheckDateRollOver, only DayOfYear is compared, so a change of year
                    // alone is not detected.
                    if (event1.TimeStamp.DayOfYear != nextMessage.TimeStamp.DayOfYear)
                    {
                        DateTime rollOverDateTime = nextMessage.TimeStamp;
                        DateTime rollOverDate = new DateTime(rollOverDateTime.Year, rollOverDateTime.Month,
                                                             rollOverDateTime.Day);
                        return new SubDateRollOverMessage(rollOverDate);
                    }
                }
            }

            return null;
        }

        internal static void CheckDateRollOver(
            this SortableObservableCollection<SubConversationMessage> conversationMessages,
            ListSortDirection direction)
        {
            SubDateRollOverMessage newRollOverMessage = null;

            foreach (var current in conversationMessages)
            {
                var index = conversationMessages.IndexOf(current);
                SubConversationMessage next = null;
                if (current != conversationMessages.Last())
                {
                    next = conversationMessages.ElementAt(index + 1);
                }

                if (current is SubGroupedInstantMessage)
                {
                    // A day change inside a single group takes priority over changes between
                    // entries. The loop stops at the first change it finds.
                    newRollOverMessage = conversationMessages.CheckGroupDateRollOver(current as SubGroupedInstantMessage);
                    if (newRollOverMessage != null)
                    {
                        break;
                    }
                }

                // Pairs next to an existing marker are skipped, so a boundary that already has a
                // marker does not get a second one.
                if (current != null && next != null && !(current is SubDateRollOverMessage) &&
                    !(next is SubDateRollOverMessage))
                {
                    // DayOfYear ignores the year, so two messages exactly a year apart on the same
                    // calendar day do not get a marker.
                    if (current.TimeStamp.DayOfYear != next.TimeStamp.DayOfYear)
                    {
                        // The marker takes the date of the later message. Ascending, that is next;
                        // descending, it is current.
                        DateTime rollOverDate = direction == ListSortDirection.Ascending
                                                    ? new DateTime(next.TimeStamp.Year, next.TimeStamp.Month,
                                                                   next.TimeStamp.Day)
                                                    : new DateTime(current.TimeStamp.Year, current.TimeStamp.Month,
                                                                   current.TimeStamp.Day);

                        newRollOverMessage = new SubDateRollOverMessage(rollOverDate);
                        break;
                    }
                }
            }

            if (newRollOverMessage != null)
            {
                // Adding the marker goes back through AddConversationMessage, which sorts and
                // calls CheckDateRollOver again, so markers are added one per pass by recursion.
                // The next pass finds the following day change because pairs that touch a marker
                // are skipped.
                conversationMessages.AddConversationMessage(newRollOverMessage, direction);
            }
        }
    }
}
