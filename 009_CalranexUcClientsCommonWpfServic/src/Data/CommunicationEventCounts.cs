/*
 * Exposes a fixed set of communication counters as WPF read-only dependency properties, so views
 * can bind to them and get change notifications while writes stay inside the assembly. Each
 * counter is registered with RegisterReadOnly, which yields a private key and a public identifier.
 * GetValue works with the identifier, but SetValue needs the key, so the internal setters are the
 * only way to change a value. All counters start at 0 from their metadata. Totals and unread
 * counts are stored independently: nothing here adds the per-kind counts into TotalEvents or
 * UnreadEvents, so whoever sets them must keep them consistent.
 */
namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    using System.Windows;

    /// <summary>
    /// Counts of the communication events, kept by the CommunicationEventManager.
    /// </summary>
    public class CommunicationEventCounts : DependencyObject
    {
        /// <summary>
        /// Keeping the key private is what makes the property read-only from outside. SetValue with
        /// the public identifier of a read-only property throws, so only code holding this key can
        /// change the count. The metadata default of 0 is what a new instance reports before any
        /// set.
        /// </summary>
        private static readonly DependencyPropertyKey TotalEventsPropertyKey = DependencyProperty.RegisterReadOnly("TotalEvents", typeof(int), typeof(CommunicationEventCounts), new UIPropertyMetadata(0));
        /// <summary>
        /// Bindings and GetValue use this identifier. It is taken from the key, so the key and the
        /// identifier always refer to the same registered property.
        /// </summary>
        public static readonly DependencyProperty TotalEventsProperty = TotalEventsPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the number of all events.
        /// </summary>
        public int TotalEvents
        {
            // GetValue and SetValue check thread access, so this value can only be read or written
            // on the thread that created the object, normally the UI thread.
            get { return (int)this.GetValue(TotalEventsProperty); }
            // The internal setter writes through the private key. Setting the value the property
            // already holds raises no change notification for bindings.
            internal set { this.SetValue(TotalEventsPropertyKey, value); }
        }

        /// <summary>
        /// Conversation history events are counted apart from the per-media totals below. Nothing
        /// here requires this count to equal any sum of them.
        /// </summary>
        private static readonly DependencyPropertyKey TotalConversationHistoryEventsPropertyKey = DependencyProperty.RegisterReadOnly("TotalConversationHistoryEvents", typeof(int), typeof(CommunicationEventCounts), new UIPropertyMetadata(0));
        public static readonly DependencyProperty TotalConversationHistoryEventsProperty = TotalConversationHistoryEventsPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the number of conversation history events.
        /// </summary>
        public int TotalConversationHistoryEvents
        {
            get { return (int)this.GetValue(TotalConversationHistoryEventsProperty); }
            internal set { this.SetValue(TotalConversationHistoryEventsPropertyKey, value); }
        }

        /// <summary>
        /// This uses the same key and identifier pattern as TotalEvents. This voice count and the
        /// instant message count below are separate values, and both start at 0.
        /// </summary>
        private static readonly DependencyPropertyKey TotalVoiceConversationEventsPropertyKey = DependencyProperty.RegisterReadOnly("TotalVoiceConversationEvents", typeof(int), typeof(CommunicationEventCounts), new UIPropertyMetadata(0));
        public static readonly DependencyProperty TotalVoiceConversationEventsProperty = TotalVoiceConversationEventsPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the number of voice conversation events.
        /// </summary>
        public int TotalVoiceConversationEvents
        {
            get { return (int)this.GetValue(TotalVoiceConversationEventsProperty); }
            internal set { this.SetValue(TotalVoiceConversationEventsPropertyKey, value); }
        }

        /// <summary>
        /// This is counted on its own. The combined instant message and presence total further down
        /// is a separate stored value and is not computed from this one.
        /// </summary>
        private static readonly DependencyPropertyKey TotalInstantMessageConversationEventsPropertyKey = DependencyProperty.RegisterReadOnly("TotalInstantMessageConversationEvents", typeof(int), typeof(CommunicationEventCounts), new UIPropertyMetadata(0));
        public static readonly DependencyProperty TotalInstantMessageConversationEventsProperty = TotalInstantMessageConversationEventsPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the number of instant message conversation events.
        /// </summary>
        public int TotalInstantMessageConversationEvents
        {
            get { return (int)this.GetValue(TotalInstantMessageConversationEventsProperty); }
            internal set { this.SetValue(TotalInstantMessageConversationEventsPropertyKey, value); }
        }

        /// <summary>
        /// Voice mail has its own total and a matching unread count further down. The two are set
        /// independently, so the unread count is not bounded by this one here.
        /// </summary>
        private static readonly DependencyPropertyKey TotalVoiceMailEventsPropertyKey = DependencyProperty.RegisterReadOnly("TotalVoiceMailEvents", typeof(int), typeof(CommunicationEventCounts), new UIPropertyMetadata(0));
        public static readonly DependencyProperty TotalVoiceMailEventsProperty = TotalVoiceMailEventsPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the number of voice mail events.
        /// </summary>
        public int TotalVoiceMailEvents
        {
            get { return (int)this.GetValue(TotalVoiceMailEventsProperty); }
            internal set { this.SetValue(TotalVoiceMailEventsPropertyKey, value); }
        }

        /// <summary>
        /// Incoming presence subscriptions are counted by this property alone. No other total in
        /// this class reads it.
        /// </summary>
        private static readonly DependencyPropertyKey TotalIncomingPresenceSubscriptionsPropertyKey = DependencyProperty.RegisterReadOnly("TotalIncomingPresenceSubscriptions", typeof(int), typeof(CommunicationEventCounts), new UIPropertyMetadata(0));
        public static readonly DependencyProperty TotalIncomingPresenceSubscriptionsProperty = TotalIncomingPresenceSubscriptionsPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the number of incoming presence subscriptions.
        /// </summary>
        public int TotalIncomingPresenceSubscriptions
        {
            get { return (int)this.GetValue(TotalIncomingPresenceSubscriptionsProperty); }
            internal set { this.SetValue(TotalIncomingPresenceSubscriptionsPropertyKey, value); }
        }

        /// <summary>
        /// This is a stored total for instant messages and presence together. Reading it does not
        /// add TotalInstantMessageConversationEvents and TotalIncomingPresenceSubscriptions.
        /// </summary>
        private static readonly DependencyPropertyKey TotalInstantMessageAndPresenceEventsPropertyKey = DependencyProperty.RegisterReadOnly("TotalInstantMessageAndPresenceEvents", typeof(int), typeof(CommunicationEventCounts), new UIPropertyMetadata(0));
        public static readonly DependencyProperty TotalInstantMessageAndPresenceEventsProperty = TotalInstantMessageAndPresenceEventsPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the number of instant message and presence events.
        /// </summary>
        public int TotalInstantMessageAndPresenceEvents
        {
            get { return (int)this.GetValue(TotalInstantMessageAndPresenceEventsProperty); }
            internal set { this.SetValue(TotalInstantMessageAndPresenceEventsPropertyKey, value); }
        }

        /// <summary>
        /// The unread counts mirror the totals above with their own keys. UnreadEvents is set
        /// directly and is never derived from the per-kind unread counts in this class.
        /// </summary>
        private static readonly DependencyPropertyKey UnreadEventsPropertyKey = DependencyProperty.RegisterReadOnly("UnreadEvents", typeof(int), typeof(CommunicationEventCounts), new UIPropertyMetadata(0));
        public static readonly DependencyProperty UnreadEventsProperty = UnreadEventsPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the number of unread events.
        /// </summary>
        public int UnreadEvents
        {
            get { return (int)this.GetValue(UnreadEventsProperty); }
            internal set { this.SetValue(UnreadEventsPropertyKey, value); }
        }

        /// <summary>
        /// This pairs with TotalConversationHistoryEvents, but only by name. Each has its own key
        /// and setter.
        /// </summary>
        private static readonly DependencyPropertyKey UnreadConversationHistoryEventsPropertyKey = DependencyProperty.RegisterReadOnly("UnreadConversationHistoryEvents", typeof(int), typeof(CommunicationEventCounts), new UIPropertyMetadata(0));
        public static readonly DependencyProperty UnreadConversationHistoryEventsProperty = UnreadConversationHistoryEventsPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the number of unread conversation history events.
        /// </summary>
        public int UnreadConversationHistoryEvents
        {
            get { return (int)this.GetValue(UnreadConversationHistoryEventsProperty); }
            internal set { this.SetValue(UnreadConversationHistoryEventsPropertyKey, value); }
        }

        /// <summary>
        /// This pairs with TotalVoiceMailEvents and defaults to 0 like every counter here.
        /// </summary>
        private static readonly DependencyPropertyKey UnreadVoiceMailEventsPropertyKey = DependencyProperty.RegisterReadOnly("UnreadVoiceMailEvents", typeof(int), typeof(CommunicationEventCounts), new UIPropertyMetadata(0));
        public static readonly DependencyProperty UnreadVoiceMailEventsProperty = UnreadVoiceMailEventsPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the number of unread voice mail events.
        /// </summary>
        public int UnreadVoiceMailEvents
        {
            get { return (int)this.GetValue(UnreadVoiceMailEventsProperty); }
            internal set { this.SetValue(UnreadVoiceMailEventsPropertyKey, value); }
        }

        /// <summary>
        /// Unlike the event counts above, this and UnreadVoiceConversations are counts of
        /// conversations. Their values come only from the internal setters.
        /// </summary>
        private static readonly DependencyPropertyKey UnreadIMConversationsPropertyKey = DependencyProperty.RegisterReadOnly("UnreadIMConversations", typeof(int), typeof(CommunicationEventCounts), new UIPropertyMetadata(0));
        public static readonly DependencyProperty UnreadIMConversationsProperty = UnreadIMConversationsPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the number of unread instant message conversations.
        /// </summary>
        public int UnreadIMConversations
        {
            get { return (int)this.GetValue(UnreadIMConversationsProperty); }
            internal set { this.SetValue(UnreadIMConversationsPropertyKey, value); }
        }

        private static readonly DependencyPropertyKey UnreadVoiceConversationsPropertyKey = DependencyProperty.RegisterReadOnly("UnreadVoiceConversations", typeof(int), typeof(CommunicationEventCounts), new UIPropertyMetadata(0));
        public static readonly DependencyProperty UnreadVoiceConversationsProperty = UnreadVoiceConversationsPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the number of unread voice conversations.
        /// </summary>
        public int UnreadVoiceConversations
        {
            get { return (int)this.GetValue(UnreadVoiceConversationsProperty); }
            internal set { this.SetValue(UnreadVoiceConversationsPropertyKey, value); }
        }

        /// <summary>
        /// This pairs with TotalIncomingPresenceSubscriptions. It has its own read-only key and
        /// starts at 0.
        /// </summary>
        private static readonly DependencyPropertyKey UnreadIncomingPresenceSubscriptionsPropertyKey = DependencyProperty.RegisterReadOnly("UnreadIncomingPresenceSubscriptions", typeof(int), typeof(CommunicationEventCounts), new UIPropertyMetadata(0));
        public static readonly DependencyProperty UnreadIncomingPresenceSubscriptionsProperty = UnreadIncomingPresenceSubscriptionsPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the number of unread incoming presence subscriptions.
        /// </summary>
        public int UnreadIncomingPresenceSubscriptions
        {
            get { return (int)this.GetValue(UnreadIncomingPresenceSubscriptionsProperty); }
            internal set { this.SetValue(UnreadIncomingPresenceSubscriptionsPropertyKey, value); }
        }

        /// <summary>
        /// This is the last counter. Adding another means a new private key, its public identifier
        /// and a property with an internal setter, registered with owner type
        /// CommunicationEventCounts and a default of 0, like the ones above.
        /// </summary>
        private static readonly DependencyPropertyKey UnreadInstantMessageAndPresenceEventsPropertyKey = DependencyProperty.RegisterReadOnly("UnreadInstantMessageAndPresenceEvents", typeof(int), typeof(CommunicationEventCounts), new UIPropertyMetadata(0));
        public static readonly DependencyProperty UnreadInstantMessageAndPresenceEventsProperty = UnreadInstantMessageAndPresenceEventsPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the number of unread instant message and presence events.
        /// </summary>
        public int UnreadInstantMessageAndPresenceEvents
        {
            get { return (int)this.GetValue(UnreadInstantMessageAndPresenceEventsProperty); }
            internal set { this.SetValue(UnreadInstantMessageAndPresenceEventsPropertyKey, value); }
        }
    }
}
