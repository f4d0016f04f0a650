namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Sorting
{
    using System.Collections;
    using System.Collections.Generic;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

    /// <summary>
    /// Class for comparing communication events by encrypted.
    /// </summary>
    /// <seealso cref="System.Collections.IComparer"/>
    public class CommunicationEventEncryptedComparer : IComparer<object>, ITypedComparer
    {
        /// <summary>
        /// Gets the comperar sort type.
        /// </summary>
        /// <returns>SortType enum value.</returns>
        public SortType GetComparerSortType()
        {
            return SortType.SortByEncrypted;
        }

        /// <summary>
        /// Implements <see cref="IComparer.Compare"/>.  This method compares two voicemail events by their encrypted flag.
        /// </summary>
        /// <param name="x">First CommunicationEvent.</param>
        /// <param name="y">Second CommunicationEvent.</param>
        public int Compare(object x, object y)
        {
            CommunicationEvent xCommunication = x as CommunicationEvent;
            CommunicationEvent yCommunication = y as CommunicationEvent;

            VoiceMailEvent xVM = xCommunication as VoiceMailEvent;
            VoiceMailEvent yVM = yCommunication as VoiceMailEvent;

            Assertion.Assert(xVM != null, "VoiceMailEvent object is null");
            Assertion.Assert(yVM != null, "VoiceMailEvent object is null");

            // Only voicemail events are expected here, and any other event fails the asserts. On a
            // bool comparison, false sorts before true.
            return xVM.Encrypted.CompareTo(yVM.Encrypted);
        }
    }
}
