namespace Calranex.Uc.Clients.CcClient.Client.Util
{
    /// <summary>
    /// Enumeration of Events that we can mark in the system marker
    /// </summary>
    public enum SystemTestEvent
    {
        /// <summary>
        /// Numbers in the comments are the underlying enum values; inserting a member shifts all
        /// later values.
        /// </summary>
        NonEvent,                               // default when no event is set 0
        /// <summary>
        /// Marks the first event recorded; NonEvent means nothing has been marked.
        /// </summary>
        ApplicationLaunch,                      // 1. We structure the beginning of the event marker we mark only when there is an event 
        SuccessfulLogin,                        // 2.
        FailedLogin,                            // 3.
        ConversationListWindowLaunch,           // 4.
        AddContactWindowLaunch,                 // 5.
        NewContactWindowLaunch,                 // 6.
        SignOut,                                // 7.
        /// <summary>
        /// Last member, value 8; new events should be appended after it to keep the existing
        /// values.
        /// </summary>
        AllServicesLoaded                       // 8.
    }
}
