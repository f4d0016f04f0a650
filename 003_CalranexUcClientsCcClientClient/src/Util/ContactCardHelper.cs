namespace Calranex.Uc.Clients.CcClient.Client.Util
{
    using Calranex.Uc.Clients.CcClient.Client.Services;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Events;
    using Calranex.Uc.Clients.Common.WpfUtilities.Interfaces;
    using log4net;

    /// <summary>
    /// Carries out what the user asks for on a contact card (window or pop-up): a conversation with
    /// the contact, or adding or editing the contact. One instance serves all cards; the window
    /// manager hands it to PresenterBase for the pop-ups.
    /// </summary>
    public class ContactCardHelper : IContactCardHelper
    {
        private static ILog logger = LogManager.GetLogger(typeof(ContactCardHelper));

        private static readonly ContactCardHelper instance = new ContactCardHelper();

        private ContactCardHelper()
        {
        }

        /// <summary>
        /// Gets the single instance.
        /// </summary>
        public static ContactCardHelper Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Starts a conversation of the requested media with the requested contacts.
        /// </summary>
        public void ConversationRequested(object sender, ConversationRequestedEventArgs e)
        {
            ConversationHelper.StartConversation(new MediaType[] { e.RequestedMediaType }, e.RequestedRemoteContactUris);
        }

        /// <summary>
        /// Adds the contact to the contact list, or opens the window that edits its details.
        /// </summary>
        public void EditContactRequested(object sender, EditContactRequestedEventArgs e)
        {
            if (e.RequestedContact == null)
            {
                logger.Warn("Edit contact requested without a contact");
                return;
            }

            if (e.Action == EditContactAction.AddContact)
            {
                ContactGroup initialGroup = ContactUtils.GetInitialContactGroup();
                if (initialGroup != null)
                {
                    ContactUtils.AddToContactList(initialGroup, e.RequestedContact);
                }
                else
                {
                    logger.Warn("Add contact requested when there is no contact group");
                }
            }
            else
            {
                ServiceLocator.Instance.WindowManager.ShowEditContactDetailsWindow(e.RequestedContact);
            }
        }
    }
}
