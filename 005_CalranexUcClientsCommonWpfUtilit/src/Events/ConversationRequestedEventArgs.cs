using System.Windows;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Events
{
    /// <summary>
    /// Routed event data for a request to start a conversation of one media type with a contact
    /// or with a list of URIs.
    /// </summary>
    public class ConversationRequestedEventArgs : RoutedEventArgs
    {
        #region Private members
        private string[] requestedRemoteContactUris;
        private MediaType requestedMediaType;
        #endregion
        #region Public Properties

        public string[] RequestedRemoteContactUris
        {
            get { return requestedRemoteContactUris; }
        }

        public MediaType RequestedMediaType
        {
            get { return requestedMediaType; }
        }

        #endregion

        /// <summary>
        /// The contact is requested through its URI; a null contact gives an empty URI list.
        /// </summary>
        public ConversationRequestedEventArgs(RoutedEvent routedEvent, object sender, Contact requestedRemoteContact, MediaType mediaType, string data)
            : base(routedEvent, sender)
        {
            this.requestedRemoteContactUris = requestedRemoteContact != null ? new string[] { requestedRemoteContact.Uri } : new string[0];
            this.requestedMediaType = mediaType;
        }

        public ConversationRequestedEventArgs(RoutedEvent routedEvent, object sender, string[] requestedRemoteContactUris, MediaType mediaType, string data)
            : base(routedEvent, sender)
        {
            this.requestedRemoteContactUris = requestedRemoteContactUris;
            this.requestedMediaType = mediaType;
        }

        /// <summary>
        /// Copies only the payload; the routed event and source are set by whoever raises the copy.
        /// </summary>
        public ConversationRequestedEventArgs(ConversationRequestedEventArgs args)
        {
            this.requestedRemoteContactUris = args.RequestedRemoteContactUris;
            this.requestedMediaType = args.RequestedMediaType;
        }
    }
}
