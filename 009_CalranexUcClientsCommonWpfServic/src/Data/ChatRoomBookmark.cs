using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.InstantMessageService;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// A client wrapper for an item returned from the Services Adaptor's
    /// InstantMessageService instance.
    /// </summary>
    /// <remarks>
    /// This UI benefitting version of the wrapper has dependency properties.
    /// The object is updated and the triggered data change events are dispatched
    /// on the UI thread.  Therefore, the dependency properties are also readonly
    /// so that bound data is always made appropriately.
    /// </remarks>
    public class ChatRoomBookmark : DependencyObject
    {
        /// <summary>
        /// ServicesClient hosting this bookmark.
        /// </summary>
        private ServicesClient client;

        /// <summary>
        /// Uri Dependency Property
        /// </summary>
        private static readonly DependencyPropertyKey UriPropertyKey =
            DependencyProperty.RegisterReadOnly("Uri", typeof(string), typeof(ChatRoomBookmark),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Uri Dependency Property
        /// </summary>
        public static readonly DependencyProperty UriProperty = UriPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the uri of the chat room.
        /// </summary>
        public string Uri
        {
            get { return (string)GetValue(UriProperty); }
            private set { SetValue(UriPropertyKey, value); }
        }

        /// <summary>
        /// Nickname Dependency Property
        /// </summary>
        private static readonly DependencyPropertyKey NicknamePropertyKey =
            DependencyProperty.RegisterReadOnly("Nickname", typeof(string), typeof(ChatRoomBookmark),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Nickname Dependency Property
        /// </summary>
        public static readonly DependencyProperty NicknameProperty = NicknamePropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the nickname of the bookmark.
        /// </summary>
        public string Nickname
        {
            get { return (string)GetValue(NicknameProperty); }
            private set { SetValue(NicknamePropertyKey, value); }
        }

        /// <summary>
        /// RoomAvailable Dependency Property
        /// </summary>
        private static readonly DependencyPropertyKey RoomAvailablePropertyKey =
            DependencyProperty.RegisterReadOnly("RoomAvailable", typeof(bool), typeof(ChatRoomBookmark),
                new UIPropertyMetadata(false));

        /// <summary>
        /// RoomAvailable Dependency Property
        /// </summary>
        public static readonly DependencyProperty RoomAvailableProperty = RoomAvailablePropertyKey.DependencyProperty;

        /// <summary>
        /// Gets a value indicating whether the chatroom is available.
        /// </summary>
        /// <value>Whether the chatroom is available.</value>
        public bool RoomAvailable
        {
            get { return (bool)GetValue(RoomAvailableProperty); }
            internal set { SetValue(RoomAvailablePropertyKey, value); }
        }

        /// <summary>
        /// RoomDestroyable Dependency Property
        /// </summary>
        private static readonly DependencyPropertyKey RoomDestroyablePropertyKey =
            DependencyProperty.RegisterReadOnly("RoomDestroyable", typeof(bool), typeof(ChatRoomBookmark),
                new UIPropertyMetadata(false));

        /// <summary>
        /// RoomDestroyable Dependency Property
        /// </summary>
        public static readonly DependencyProperty RoomDestroyableProperty = RoomDestroyablePropertyKey.DependencyProperty;

        /// <summary>
        /// Gets a value indicating whether the current user has permission to destroy the chatroom.
        /// This information will only be provided when the room is available, and attempting to destroy
        /// a chatroom with this property set to <code>false</code> will result in undefined behaviour.
        /// </summary>
        public bool RoomDestroyable
        {
            get { return (bool)GetValue(RoomDestroyableProperty); }
            internal set { SetValue(RoomDestroyablePropertyKey, value); }
        }

        /// <summary>
        /// Initializes a new instance of the ChatRoomBookmark class.
        /// This constructor is provided for use in design mode only.
        /// </summary>
        internal ChatRoomBookmark(string nickname, string uri)
        {
            // This constructor leaves client null, so JoinChatRoom, DestroyChatRoom, Remove and
            // the refresh methods would fail on an instance built this way.
            Nickname = nickname;
            Uri = uri;
        }

        /// <summary>
        /// Initializes a new instance of this ChatRoomBookmark class.
        /// </summary>
        /// <param name="client">ServicesClient instance.</param>
        /// <param name="adaptorChatRoomBookmark">Adaptor ChatRoomBookmark object.</param>
        internal ChatRoomBookmark(ServicesClient client, global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.ChatRoomBookmark adaptorChatRoomBookmark)
        {
            // client must be stored before Update so the instance is ready for the join, destroy,
            // remove and refresh calls that go through it.
            this.client = client;

            Update(adaptorChatRoomBookmark);
        }

        /// <summary>
        /// Updates all metadata and syncing information from the ServiceAdaptor instance.
        /// </summary>
        /// <param name="adaptorChatRoomBookmark">Adaptor ChatRoomBookmark object.</param>
        internal void Update(global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.ChatRoomBookmark adaptorChatRoomBookmark)
        {
            // Only nickname and uri come from the adaptor. RoomAvailable and RoomDestroyable are
            // left alone and are set internally after the refresh queries.
            Nickname = adaptorChatRoomBookmark.nickname;
            Uri = adaptorChatRoomBookmark.uri;
        }

        /// <summary>
        /// Joins this chat room.
        /// Failure to join the chat room will be reported via the NotificationInterface.
        /// </summary>
        public void JoinChatRoom()
        {
            // Errors are not thrown here; per the summary they are reported through the
            // NotificationInterface.
            client.ConversationManager.JoinChatRoom(Uri);
        }

        /// <summary>
        /// Joins the chat room.
        /// Failure to join the chat room will be reported via the NotificationInterface.
        /// </summary>
        /// <param name="password">An optional password to join the room.</param>
        public void JoinChatRoom(string password)
        {
            client.ConversationManager.JoinChatRoom(Uri, password);
        }

        /// <summary>
        /// Destroys the chat room.
        /// </summary>
        public void DestroyChatRoom()
        {
            // A null reason is passed through to the adaptor as "no reason given".
            DestroyChatRoom(null);
        }

        /// <summary>
        /// Destroys the chat room.
        /// </summary>
        /// <param name="reason">An optional reason for destroying the room.</param>
        public void DestroyChatRoom(string reason)
        {
            // Without a uri there is no room to name, so this fails fast with
            // InvalidOperationException on the calling thread rather than sending an empty
            // request.
            if (!string.IsNullOrEmpty(Uri))
            {
                // Uri is read into a local here, while the dependency property is still
                // accessible, because the delegate below runs through RunWithoutAccess and must
                // not read dependency properties.
                var roomUri = Uri;
                // Destroy the chat room
                Dispatcher.RunWithoutAccess((ThreadStart)delegate
                {
                    // Only AdaptorException is caught and turned into a client error; any other
                    // exception type escapes the delegate.
                    try
                    {
                        client.host.InstantMessageAdaptor.DestroyChatRoom(roomUri, reason);
                    }
                    catch (AdaptorException ae)
                    {
                        // AddError is marshalled back through RunWithAccess so the error list is
                        // changed with dispatcher access.
                        Dispatcher.RunWithAccess((ThreadStart)delegate
                        {
                            client.AddError(new Error(ErrorType.JoinChatRoomFailed, ae));
                        });
                    }
                });
            }
            else
            {
                throw new InvalidOperationException("This bookmark has no room uri specified");
            }
        }

        /// <summary>
        /// Removes this chat room from bookmarks.
        /// </summary>
        public void Remove()
        {
            // The adaptor object is filled from the dependency properties before the dispatch
            // below, so the delegate never reads this object's properties.
            global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.ChatRoomBookmark adaptorChatRoomBookmark =
                new global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.ChatRoomBookmark();
            adaptorChatRoomBookmark.nickname = Nickname;
            adaptorChatRoomBookmark.uri = Uri;

            // Remove the chat room bookmark
            Dispatcher.RunWithoutAccess((ThreadStart)delegate
            {
                // The removal request carries both nickname and uri, so the bookmark is identified
                // by that pair.
                try
                {
                    client.host.InstantMessageAdaptor.RemoveChatRoomBookmark(
                        adaptorChatRoomBookmark);
                }
                catch (AdaptorException ae)
                {
                    // Failures are reported through the client error list with dispatcher access,
                    // not thrown to the caller.
                    Dispatcher.RunWithAccess((ThreadStart)delegate
                    {
                        client.AddError(new Error(ErrorType.CreateChatRoomFailed, ae));
                    });
                }
            });
        }

        /// <summary>
        /// Query if this chatroom is available for joining.  If so, then the RoomAvailable
        /// property will be updated; otherwise its update will be defered for after the
        /// application has connected with the instant messaging service.
        /// </summary>
        public void RefreshRoomAvailability()
        {
            // The manager takes a list so several rooms can be checked at once; a single bookmark
            // sends a list of one. Uri is added even when it is null.
            List<string> list = new List<string>();
            list.Add(Uri);
            client.ConversationManager.RefreshRoomAvailability(list);
        }

        /// <summary>
        /// Query to see whether a user has permission to destroy this chat room or
        /// not.  If so, then the RoomDestroyable property will be updated; otherwise,
        /// its value will be set when the application has connected with the instant
        /// messaging service.
        /// </summary>
        public void RefreshRoomDestroyable()
        {
            // The answer comes back later by setting RoomDestroyable through its internal setter,
            // not through a return value.
            client.ConversationManager.RefreshRoomDestroyable(Uri);
        }

        /// <summary>
        /// Returns whether this ChatRoomBookmark object wraps the specified
        /// ChatRoomBookmark adaptor object or not.
        /// </summary>
        /// <param name="adaptorChatRoomBookmark">ChatRoomBookmark adaptor object.</param>
        /// <returns>True if this object matches the specified adaptor object;
        /// otherwise, false.</returns>
        internal bool Matches(global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.ChatRoomBookmark adaptorChatRoomBookmark)
        {
            // A null adaptor object never matches.
            if (adaptorChatRoomBookmark != null)
            {
                    // Each field matches if both sides are null or empty, so null and "" count as
                    // equal, or if the adaptor value equals this value using ordinal,
                    // case-sensitive comparison. For example, nickname null against "" matches,
                    // but "Room" against "room" does not.
                    if (((string.IsNullOrEmpty(adaptorChatRoomBookmark.nickname) &&
                        string.IsNullOrEmpty(Nickname)) ||
                        (adaptorChatRoomBookmark.nickname != null &&
                        adaptorChatRoomBookmark.nickname.Equals(Nickname))) &&
                        ((string.IsNullOrEmpty(adaptorChatRoomBookmark.uri) &&
                        string.IsNullOrEmpty(Uri)) ||
                        (adaptorChatRoomBookmark.uri != null &&
                        adaptorChatRoomBookmark.uri.Equals(Uri))))
                    {
                        return true;
                    }
            }

            // This is reached for a null adaptor or when either nickname or uri differs.
            return false;
        }
    }
}
