using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Windows;
using ServiceClientTypes = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// Dimensions compares by area for ordering and by exact width and height for equality, so two
    /// shapes can be neither equal nor ordered; see Compare.
    /// </summary>
    [StructLayout(LayoutKind.Sequential),
    SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "size")]
    public class Dimensions : DependencyObject
    {
        internal static readonly DependencyPropertyKey WidthPropertyKey =
            DependencyProperty.RegisterReadOnly("Width", typeof(int), typeof(Dimensions), new UIPropertyMetadata(0));

        /// <summary>
        ///     Identifies the <see cref="Width"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty WidthProperty =
            WidthPropertyKey.DependencyProperty;

        internal static readonly DependencyPropertyKey HeightPropertyKey =
            DependencyProperty.RegisterReadOnly("Height", typeof(int), typeof(Dimensions), new UIPropertyMetadata(0));

        /// <summary>
        ///     Identifies the <see cref="Height"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeightProperty =
            HeightPropertyKey.DependencyProperty;

        /// <summary>
        ///     Width's property definition
        /// </summary>
        public int Width
        {
            // Width and Height are read-only dependency properties and can be set only from inside
            // this assembly, through the internal keys.
            get => (int) this.GetValue(WidthProperty);
            internal set => this.SetValue(WidthPropertyKey, value);
        }

        /// <summary>
        ///     Height's property definition
        /// </summary>
        public int Height
        {
            get => (int) this.GetValue(HeightProperty);
            internal set => this.SetValue(HeightPropertyKey, value);
        }

        /// <summary>
        ///     Initializes a new instance of the Dimensions structure that has the specified size.
        /// </summary>
        /// <param name="height">The height of the Dimensions</param>
        /// <param name="width"> The width of the dimensions</param>
        public Dimensions(int height, int width)
        {
            this.Height = height;
            this.Width = width;
        }

        /// <summary>
        ///     Initializes a new instance of the Dimensions structure that has the specified size.
        /// </summary>
        /// <param name="height">The height of the Dimensions</param>
        /// <param name="width"> The width of the dimensions</param>
        public Dimensions(double height, double width)
        {
            // NaN leaves the property at its registered default of 0 rather than failing the cast.
            if (!double.IsNaN(height))
            {
                // The cast truncates toward zero, so 719.9 becomes 719 and -0.5 becomes 0.
                this.Height = (int)height;
            }

            if (!double.IsNaN(width))
            {
                this.Width = (int)width;
            }
        }

        /// <summary>
        ///     Initializes a new instance of the Dimensions structure that has the specified size.
        /// </summary>
        /// <param name="size">The size with which to create the dimensions.</param>
        public Dimensions(Size size)
            : this(size.Height, size.Width)
        {
        }

        /// <summary>
        ///     Returns a value indicating whether two specified Dimensions are equal.
        /// </summary>
        /// <param name="value1">The first Dimensions.</param>
        /// <param name="value2">The Second Dimensions.</param>
        /// <returns> True if value1 is equal to value2 otherwise false.</returns>
        public static Boolean Equals(object value1, object value2)
        {
            // Two Dimensions are matched by width and height through operator ==; any other pair
            // of values falls back to Object.Equals.
            var obj1 = value1 as Dimensions;
            var obj2 = value2 as Dimensions;
            if (obj1 != null && obj2 != null)
            {
                if (obj1 == obj2)
                {
                    return true;
                }

                return false;
            }

            // This is reached when either argument is null or not a Dimensions, for example
            // comparing a Dimensions with a Size.
            return Object.Equals(value1, value2);
        }

        /// <summary>
        ///     Returns a value indicating whether this dimensions is equal to another Dimensions.
        /// </summary>
        /// <param name="value">The Dimensions to compare values to.</param>
        /// <returns> True if this Dimensions value is equal to value.</returns>
        public Boolean Equals(object value)
        {
            // This calls the static Equals(object, object) above, so equality depends on width and
            // height, not on reference identity.
            return Equals(this, value);
        }

        /// <summary>
        ///     Returns a value indicating the comparison of this dimensions with another Dimensions.
        /// </summary>
        /// <param name="value">The Dimensions to compare values to.</param>
        /// <returns>
        ///     Returns the resulting number of the comparison by area: +1 if this Dimensions is larger,
        ///     -1 if it is smaller, 0 if both are equal and NaN otherwise.
        /// </returns>
        public double CompareTo(Dimensions value)
        {
            return Compare(this, value);
        }

        /// <summary>
        ///     Returns a value indicating the comparison of value1 with value2.
        /// </summary>
        /// <param name="value1">The first Dimensions to compare.</param>
        /// <param name="value2">The second Dimensions to compare.</param>
        /// <returns>
        ///     Returns the resulting number of the comparison by area: +1 if value1 is larger,
        ///     -1 if it is smaller, 0 if both are equal and NaN otherwise.
        /// </returns>
        public static double Compare(Dimensions value1, Dimensions value2)
        {
            // The ordering operators read Width and Height of both arguments, so both must be
            // non-null here; only the equality test handles null.
            if (value1 > value2)
            {
                return 1;
            }

            if (value1 < value2)
            {
                return -1;
            }

            if (value1 == value2)
            {
                return 0;
            }

            // Callers must test for NaN with double.IsNaN, because NaN never equals itself.
            return double.NaN;
        }

        /// <summary>
        ///     Returns a value indicating whether a specified Dimension is equal to another specified Dimension.
        /// </summary>
        /// <param name="value1">The first Dimensions to compare.</param>
        /// <param name="value2">The second Dimensions to compare.</param>
        /// <returns> True if value1 is equal to value2. False otherwise.</returns>
        public static bool operator ==(Dimensions value1, Dimensions value2)
        {
            // Object.Equals is used instead of == so that the null checks do not call this
            // operator again and recurse.
            if (Object.Equals(value1, null) && Object.Equals(value2, null))
            {
                return true;
            }

            if (Object.Equals(value1, null) || Object.Equals(value2, null))
            {
                return false;
            }

            try
            {
                // Equality needs matching width and height, not matching area, so 2x8 and 8x2 are
                // not equal.
                if (value1.Width == value2.Width && value1.Height == value2.Height)
                {
                    return true;
                }
            }
            catch (NullReferenceException)
            {
                ////ignore exception, default action will occur.
            }

            return false;
        }

        /// <summary>
        ///     Returns a value indicating whether a specified Dimension is not equal to another specified Dimension.
        /// </summary>
        /// <param name="value1">The first Dimensions to compare</param>
        /// <param name="value2">The second Dimensions to compare</param>
        /// <returns> True if valu1 is not equal to value2. False otherwise.</returns>
        public static bool operator !=(Dimensions value1, Dimensions value2)
        {
            // This mirrors operator ==, with both arguments null meaning equal and one null
            // meaning not equal.
            if (Object.Equals(value1, null) && Object.Equals(value2, null))
            {
                return false;
            }

            if (Object.Equals(value1, null) || Object.Equals(value2, null))
            {
                return true;
            }

            if (value1.Width != value2.Width || value1.Height != value2.Height)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        ///     Returns a value indicating whether a specified Dimension is less than another specified Dimension.
        /// </summary>
        /// <param name="value1">The first Dimensions to compare.</param>
        /// <param name="value2">The second Dimensions to compare.</param>
        /// <returns> True if value1 is less than value2. False otherwise.</returns>
        public static bool operator <(Dimensions value1, Dimensions value2)
        {
            // Ordering uses the area, width times height. The multiplication is done on int values
            // and only then widened to double. For example, 1280x720 gives 921600.
            double width1 = value1.Width * value1.Height;
            double width2 = value2.Width * value2.Height;
            // Equal areas return false here even when the shapes differ, which is why Compare can
            // fall through to NaN.
            if (width1 < width2)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        ///     Returns a value indicating whether a specified Dimension is greater than another specified Dimension.
        /// </summary>
        /// <param name="value1">The first Dimensions to compare.</param>
        /// <param name="value2">The second Dimensions to compare.</param>
        /// <returns> True if value1 is greater than value2. False otherwise.</returns>
        public static bool operator >(Dimensions value1, Dimensions value2)
        {
            double width1 = value1.Width * value1.Height;
            double width2 = value2.Width * value2.Height;
            if (width1 > width2)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        ///     Returns a value indicating whether a specified Dimension is less than equal to another specified Dimension.
        /// </summary>
        /// <param name="value1">The first Dimensions to compare.</param>
        /// <param name="value2">The second Dimensions to compare.</param>
        /// <returns> True if value1 is less than or equal to value2. False otherwise.</returns>
        public static bool operator <=(Dimensions value1, Dimensions value2)
        {
            // <= holds for equal areas even when the shapes differ, so it does not match (< or ==)
            // for a pair like 2x8 and 4x4.
            double width1 = value1.Width * value1.Height;
            double width2 = value2.Width * value2.Height;
            if (width1 <= width2)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        ///     Returns a value indicating whether a specified Dimension is greater than equal to another specified Dimension.
        /// </summary>
        /// <param name="value1">The first Dimensions to compare.</param>
        /// <param name="value2">The second Dimensions to compare.</param>
        /// <returns> True if value1 is greater than or equal to value2. False otherwise.</returns>
        public static bool operator >=(Dimensions value1, Dimensions value2)
        {
            // Like <=, this holds for any pair with equal areas, whatever the shape.
            double width1 = value1.Width * value1.Height;
            double width2 = value2.Width * value2.Height;
            if (width1 >= width2)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the aspect ratio of the media stream.
        /// </summary>
        /// <returns>
        /// The aspect ratio of the media stream which is calculated by dividing W by H (W/H)
        /// </returns>
        public double AspectRatio
        {
            get
            {
                // For example, 1280x720 gives 1.777…. A Height of 0 gives infinity under double
                // division, or NaN if Width is also 0.
                return (double)this.Width / this.Height;
            }
        }

        /// <summary>
        /// Returns the Inverse of the aspect ratio of the media stream.
        /// </summary>
        /// <returns>
        /// The Inverse of the aspect ratio of the media stream which is calculated by dividing H by W (H/W)
        /// </returns>
        public double InverseAspectRatio
        {
            get
            {
                // For example, 1280x720 gives 0.5625. A Width of 0 gives infinity, or NaN if
                // Height is also 0.
                return (double)this.Height / this.Width;
            }
        }
    }

    /// <summary>
    /// This class represents the configuration settings that the user wishes to
    /// apply when creating a chat room.
    /// </summary>
    public class ConversationIMConfig : DependencyObject
    {
        /// <summary>
        /// The conversation configuration that owns this instant messaging configuration.
        /// </summary>
        private ConversationConfig conversationConfig;

        /// <summary>
        /// Identifies the <see cref="AllowParticipantsToInviteOthers"/> manager dependency property.
        /// </summary>
        public static readonly DependencyProperty AllowParticipantsToInviteOthersProperty =
            DependencyProperty.Register("AllowParticipantsToInviteOthers", typeof(bool), typeof(ConversationIMConfig),
                new UIPropertyMetadata(false, OnPropertyChanged, OnPropertyCoerced));

        /// <summary>
        /// AutoCreateRoom is read-only to callers and is set only by a constructor or by Update
        /// from the service.
        /// </summary>
        private static readonly DependencyPropertyKey AutoCreateRoomPropertyKey =
            DependencyProperty.RegisterReadOnly("AutoCreateRoom", typeof(bool), typeof(ConversationIMConfig), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="AutoCreateRoom"/> manager property
        /// dependency property.
        /// </summary>
        public static readonly DependencyProperty AutoCreateRoomProperty =
            AutoCreateRoomPropertyKey.DependencyProperty;

        /// <summary>
        /// GroupChat is set the same way, and Save uses it to decide whether a change is sent right
        /// away.
        /// </summary>
        private static readonly DependencyPropertyKey GroupChatPropertyKey =
            DependencyProperty.RegisterReadOnly("GroupChat", typeof(bool), typeof(ConversationIMConfig), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="GroupChat"/> manager property
        /// dependency property.
        /// </summary>
        public static readonly DependencyProperty GroupChatProperty =
            GroupChatPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="PersistRoom"/> manager dependency property.
        /// </summary>
        public static readonly DependencyProperty PersistRoomProperty =
            DependencyProperty.Register("PersistRoom", typeof(bool), typeof(ConversationIMConfig),
                new UIPropertyMetadata(false, OnPropertyChanged, OnPropertyCoerced));

        /// <summary>
        /// Identifies the <see cref="InviteMessage"/> manager dependency property.
        /// </summary>
        public static readonly DependencyProperty InviteMessageProperty =
            DependencyProperty.Register("InviteMessage", typeof(string), typeof(ConversationIMConfig),
                new UIPropertyMetadata(null, OnPropertyChanged, OnPropertyCoerced));

        /// <summary>
        /// Identifies the <see cref="RoomName"/> manager dependency property.
        /// </summary>
        private static readonly DependencyProperty RoomNameProperty =
        DependencyProperty.Register("RoomName", typeof(string), typeof(ConversationIMConfig),
               new UIPropertyMetadata(null, OnPropertyChanged, OnRoomNamePropertyCoerced));

        /// <summary>
        /// Identifies the <see cref="Subject"/> manager property
        /// dependency property.
        /// </summary>
        public static readonly DependencyProperty SubjectProperty =
            DependencyProperty.Register("Subject", typeof(string), typeof(ConversationIMConfig),
                new UIPropertyMetadata(null, OnPropertyChanged, OnSubjectPropertyCoerced));

        /// <summary>
        /// RoomUri comes only from the service through Update. It is not sent back by
        /// ConvertToAdaptorType.
        /// </summary>
        private static readonly DependencyPropertyKey RoomUriPropertyKey =
            DependencyProperty.RegisterReadOnly("RoomUri", typeof(string), typeof(ConversationIMConfig),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="RoomUri"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RoomUriProperty =
            RoomUriPropertyKey.DependencyProperty;

        /// <summary>
        /// RoomIdentifierNumber defaults to -1 and has no change or coerce callbacks, so setting it
        /// never triggers Save or a permission check.
        /// </summary>
        public static readonly DependencyProperty RoomIdentifierNumberProperty =
                DependencyProperty.Register("RoomIdentifierNumber", typeof(int), typeof(ConversationIMConfig), new PropertyMetadata(-1));

        /// <summary>
        /// Gets or sets a value indicating whether the user wishes to allow the chat
        /// participants to invite other participants into the conversation.
        /// </summary>
        public bool AllowParticipantsToInviteOthers
        {
            get
            {
                return (bool)this.GetValue(AllowParticipantsToInviteOthersProperty);
            }

            set
            {
                this.SetValue(AllowParticipantsToInviteOthersProperty, value);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the user wishes to create a chat room
        /// automatically with the other participant.
        /// </summary>
        public bool AutoCreateRoom
        {
            get
            {
                return (bool)this.GetValue(AutoCreateRoomProperty);
            }

            private set
            {
                this.SetValue(AutoCreateRoomPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the user wishes to create a group chat room
        /// to the connection.
        /// </summary>
        public bool GroupChat
        {
            get
            {
                return (bool)this.GetValue(GroupChatProperty);
            }

            private set
            {
                this.SetValue(GroupChatPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating that the user wishes to persist the chat room
        /// after all participants have left.
        /// </summary>
        public bool PersistRoom
        {
            get
            {
                return (bool)this.GetValue(PersistRoomProperty);
            }

            set
            {
                this.SetValue(PersistRoomProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets value telling the BELVIFEN Core why the other participant has been invited
        /// to the chat conversation.
        /// </summary>
        public string InviteMessage
        {
            get
            {
                return (string)this.GetValue(InviteMessageProperty);
            }

            set
            {
                this.SetValue(InviteMessageProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the name for the chat room.
        /// </summary>
        public string RoomName
        {
            get
            {
                return (string)this.GetValue(RoomNameProperty);
            }

            set
            {
                this.SetValue(RoomNameProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the subject for the chat room.
        /// </summary>
        public string Subject
        {
            get
            {
                return (string)this.GetValue(SubjectProperty);
            }

            set
            {
                this.SetValue(SubjectProperty, value);
            }
        }

        /// <summary>
        /// Gets the Uri of the chat room.
        /// </summary>
        public string RoomUri
        {
            get
            {
                return (string)this.GetValue(RoomUriProperty);
            }

            private set
            {
                this.SetValue(RoomUriPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets or sets room identifier which can be used to find the chat room.
        /// </summary>
        public int RoomIdentifierNumber
        {
            get
            {
                return (int)this.GetValue(RoomIdentifierNumberProperty);
            }

            set
            {
                this.SetValue(RoomIdentifierNumberProperty, value);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConversationIMConfig"/> class.
        /// </summary>
        public ConversationIMConfig()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConversationIMConfig"/> class.
        /// </summary>
        /// <param name="allowParticipantsToInviteOthers">
        /// Value of the Allow Participants to Invite Others flag.
        /// </param>
        /// <param name="autoCreateRoom">
        /// Value of the Auto Create Room flag.
        /// </param>
        /// <param name="groupChat">
        /// Value of the Group Chat flag.
        /// </param>
        /// <param name="persistRoom">
        /// Value of the Persist Chat flag.
        /// </param>
        /// <param name="inviteMessage">
        /// Value of the Invite Message.
        /// </param>
        /// <param name="roomName">
        /// Value of the Room Name.
        /// </param>
        /// <param name="subject">
        /// Value of the Chat Room Subject.
        /// </param>
        public ConversationIMConfig(bool allowParticipantsToInviteOthers, bool autoCreateRoom, bool groupChat,
            bool persistRoom, string inviteMessage, string roomName, string subject)
        {
            // This constructor leaves conversationConfig null, so the callbacks skip both the
            // permission checks and Save for these assignments and for any later ones.
            this.AllowParticipantsToInviteOthers = allowParticipantsToInviteOthers;
            this.AutoCreateRoom = autoCreateRoom;
            this.GroupChat = groupChat;
            this.InviteMessage = inviteMessage;
            this.PersistRoom = persistRoom;
            this.RoomName = roomName;
            this.Subject = subject;
        }

        /// <summary>
        /// The owner must be stored before Update runs, because Update reaches the client through
        /// it.
        /// </summary>
        internal ConversationIMConfig(IMConfigType adaptorConversationIMConfig, ConversationConfig config)
        {
            this.conversationConfig = config;
            this.Update(adaptorConversationIMConfig);
        }

        /// <summary>
        /// A null payload leaves every current value as it is.
        /// </summary>
        internal void Update(IMConfigType adaptorConversationIMConfig)
        {
            if (adaptorConversationIMConfig != null)
            {
                // The change and coerce callbacks act only when client.LocalUpdate is true. Values
                // applied from the service are assigned through RunNonLocalUpdate, apart from
                // local edits.
                this.conversationConfig.conversation.client.RunNonLocalUpdate(() =>
                {
                    this.AllowParticipantsToInviteOthers = adaptorConversationIMConfig.allowParticipantsToInviteOthers;
                    this.AutoCreateRoom = adaptorConversationIMConfig.autoCreateRoom;
                    this.GroupChat = adaptorConversationIMConfig.groupChat;
                    this.InviteMessage = adaptorConversationIMConfig.inviteMessage;
                    this.PersistRoom = adaptorConversationIMConfig.persistRoom;
                    this.RoomName = adaptorConversationIMConfig.roomName;
                    this.Subject = adaptorConversationIMConfig.subject;
                    // RoomUri is the only value here that has no setter outside this class.
                    this.RoomUri = adaptorConversationIMConfig.roomUri;
                });
            }
        }

        /// <summary>
        /// Only the IM fields below are sent. RoomUri and RoomIdentifierNumber are never part of
        /// the payload.
        /// </summary>
        internal ServiceClientTypes.IMConfigType ConvertToAdaptorType()
        {
            return new ServiceClientTypes.IMConfigType()
            {
                allowParticipantsToInviteOthers = this.AllowParticipantsToInviteOthers,
                autoCreateRoom = this.AutoCreateRoom,
                groupChat = this.GroupChat, 
                inviteMessage = this.InviteMessage,
                persistRoom = this.PersistRoom,
                roomName = this.RoomName,
                subject = this.Subject,
            };
        }

        /// <summary>
        /// Every local change to a property that has this callback calls Save. Setting three
        /// properties therefore calls Save three times.
        /// </summary>
        private static void OnPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ConversationIMConfig config = obj as ConversationIMConfig;

            // This callback needs an owner. Instances built by the public constructors never save.
            if (config.conversationConfig != null && config.conversationConfig.conversation.client.LocalUpdate)
            {
                config.conversationConfig.Save();
            }
        }

        /// <summary>
        /// A coerce callback runs inside SetValue, so the exception below comes out of the property
        /// setter and the value is not stored.
        /// </summary>
        private static object OnPropertyCoerced(DependencyObject obj, object value)
        {
            ConversationIMConfig config = obj as ConversationIMConfig;

            if (config.conversationConfig != null && config.conversationConfig.conversation.client.LocalUpdate)
            {
                // AllowParticipantsToInviteOthers, PersistRoom and InviteMessage all need the
                // UpdateConfigImAll capability for a local edit.
                if (!config.conversationConfig.conversation.Capabilities.UpdateConfigImAll)
                {
                    throw new InvalidOperationException("This Config property is not currently editable");
                }
            }

            return value;
        }

        /// <summary>
        /// Subject is checked against its own capability, UpdateConfigImRoomSubject, so it can be
        /// editable while the other settings are not.
        /// </summary>
        private static object OnSubjectPropertyCoerced(DependencyObject obj, object value)
        {
            ConversationIMConfig config = obj as ConversationIMConfig;

            if (config.conversationConfig != null && config.conversationConfig.conversation.client.LocalUpdate)
            {
                if (!config.conversationConfig.conversation.Capabilities.UpdateConfigImRoomSubject)
                {
                    throw new InvalidOperationException("This Subject property is not currently editable");
                }
            }

            return value;
        }

        private static object OnRoomNamePropertyCoerced(DependencyObject obj, object value)
        {
            ConversationIMConfig config = obj as ConversationIMConfig;

            // RoomName needs UpdateConfigImAll, and it can be changed locally only until the chat
            // room is created.
            if (config.conversationConfig != null && config.conversationConfig.conversation.client.LocalUpdate)
            {
                if (!config.conversationConfig.conversation.Capabilities.UpdateConfigImAll)
                {
                    throw new InvalidOperationException("This Config property is not currently editable");
                }

                // This check follows the capability check, so a missing capability is reported
                // first.
                if (config.conversationConfig.conversation.ChatRoomCreated)
                {
                    throw new InvalidOperationException("This RoomName property is not currently editable");
                }
            }

            return value;
        }
    }

    /// <summary>
    /// This class represents the privacy configuration settings that the user wishes to
    /// apply when creating a chat room.
    /// </summary>
    public class GroupChatPrivacyConfig : DependencyObject
    {
        /// <summary>
        /// The conversation configuration that owns this privacy configuration.
        /// </summary>
        private ConversationConfig conversationConfig;

        /// <summary>
        /// All privacy flags are read-only to callers and have no callbacks, so changing them never
        /// triggers Save.
        /// </summary>
        private static readonly DependencyPropertyKey ExternalDomainPropertyKey =
            DependencyProperty.RegisterReadOnly("ExternalDomain", typeof(bool), typeof(GroupChatPrivacyConfig), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="ExternalDomain"/> manager property
        /// dependency property.
        /// </summary>
        public static readonly DependencyProperty ExternalDomainProperty =
            ExternalDomainPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey NonBELVIFENConfigPropertyKey =
            DependencyProperty.RegisterReadOnly("NonBELVIFENConfig", typeof(bool), typeof(GroupChatPrivacyConfig), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="NonBELVIFENConfig"/> manager property
        /// dependency property.
        /// </summary>
        public static readonly DependencyProperty NonBELVIFENConfigProperty =
            NonBELVIFENConfigPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey AnonymousUsersAllowedPropertyKey =
            DependencyProperty.RegisterReadOnly("AnonymousUsersAllowed", typeof(bool), typeof(GroupChatPrivacyConfig), new UIPropertyMetadata(false));

        /// <summary>
        ///  Identifies the <see cref="AnonymousUsersAllowed"/> manager property
        /// dependency property.
        /// </summary>
        public static readonly DependencyProperty AnonymousUsersAllowedProperty =
            AnonymousUsersAllowedPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey InvitationRequiredPropertyKey =
            DependencyProperty.RegisterReadOnly("InvitationRequired", typeof(bool), typeof(GroupChatPrivacyConfig), new UIPropertyMetadata(false));

        /// <summary>
        ///  Identifies the <see cref="InvitationRequired"/> manager property
        /// dependency property.
        /// </summary>
        public static readonly DependencyProperty InvitationRequiredProperty =
            InvitationRequiredPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets a value indicating whether the chat room can be accessed outside of the domain.
        /// </summary>
        public bool ExternalDomain
        {
            get
            {
                return (bool)this.GetValue(ExternalDomainProperty);
            }

            private set
            {
                this.SetValue(ExternalDomainPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets if the features from NonBELVIFEN are use in the chat room.
        /// </summary>
        public bool NonBELVIFENConfig
        {
            get
            {
                return (bool)this.GetValue(NonBELVIFENConfigProperty);
            }

            private set
            {
                this.SetValue(NonBELVIFENConfigPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets a value indicating whether anonymous users can access the chat room.
        /// </summary>
        public bool AnonymousUsersAllowed
        {
            get
            {
                return (bool)this.GetValue(AnonymousUsersAllowedProperty);
            }

            private set
            {
                this.SetValue(AnonymousUsersAllowedPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets a value indicating whether an invitation is required to join the chat room.
        /// </summary>
        public bool InvitationRequired
        {
            get
            {
                return (bool)this.GetValue(InvitationRequiredProperty);
            }

            private set
            {
                this.SetValue(InvitationRequiredPropertyKey, value);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupChatPrivacyConfig"/> class.
        /// </summary>
        public GroupChatPrivacyConfig()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupChatPrivacyConfig"/> class.
        /// </summary>
        /// <param name="externalDomain">
        /// Value of the External Domain flag.
        /// </param>
        /// <param name="nonBELVIFENConfig">
        /// Value of the non BELVIFEN Config flag.
        /// </param>
        /// <param name="anonymousUsersAllowed">
        /// Value of the Anonymous Users Allowed flag.
        /// </param>
        /// <param name="invitationRequired">
        /// Value of the Invitation Required flag.
        /// </param>
        public GroupChatPrivacyConfig(bool externalDomain, bool nonBELVIFENConfig, bool anonymousUsersAllowed, bool invitationRequired)
        {
            // This constructor sets no owner. Only the internal constructor ties an instance to a
            // conversation.
            this.ExternalDomain = externalDomain;
            this.NonBELVIFENConfig = nonBELVIFENConfig;
            this.AnonymousUsersAllowed = anonymousUsersAllowed;
            this.InvitationRequired = invitationRequired;
        }

        /// <summary>
        /// The owner must be set before Update, which reaches the client through it.
        /// </summary>
        internal GroupChatPrivacyConfig(GroupChatPrivacyType adaptorGroupChatPrivacyConfig, ConversationConfig config)
        {
            this.conversationConfig = config;
            this.Update(adaptorGroupChatPrivacyConfig);
        }

        internal void Update(GroupChatPrivacyType adaptorGroupChatPrivacyConfig)
        {
            if (adaptorGroupChatPrivacyConfig != null)
            {
                // Service values are applied through RunNonLocalUpdate, the same way
                // ConversationIMConfig does.
                this.conversationConfig.conversation.client.RunNonLocalUpdate(() =>
                {
                    this.ExternalDomain = adaptorGroupChatPrivacyConfig.externalDomain;
                    this.NonBELVIFENConfig = adaptorGroupChatPrivacyConfig.nonBELVIFENConfig;
                    this.AnonymousUsersAllowed = adaptorGroupChatPrivacyConfig.anonymousUsersAllowed;
                    this.InvitationRequired = adaptorGroupChatPrivacyConfig.invitationRequired;
                });
            }
        }
    }

    /// <summary>
    /// Client-API class <c>ConversationConfig</c> models the configuration of a chat
    /// room.
    /// </summary>
    public class ConversationConfig : DependencyObject
    {
        /// <summary>
        /// The private conversation.
        /// </summary>
        internal SubConversation conversation;

        /// <summary>
        /// Identifies the <see cref="IMConfig"/> manager dependency property.
        /// </summary>
        private static readonly DependencyPropertyKey IMConfigPropertyKey =
            DependencyProperty.RegisterReadOnly("IMConfig", typeof(ConversationIMConfig), typeof(ConversationConfig),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="IMConfig"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IMConfigProperty =
            IMConfigPropertyKey.DependencyProperty;

        /// <summary>
        /// PrivacyConfig is filled in from the service. ConvertToAdaptorType never sends it.
        /// </summary>
        private static readonly DependencyPropertyKey PrivacyConfigPropertyKey =
            DependencyProperty.RegisterReadOnly("PrivacyConfig", typeof(GroupChatPrivacyConfig), typeof(ConversationConfig),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="PrivacyConfig"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PrivacyConfigProperty =
            PrivacyConfigPropertyKey.DependencyProperty;

        /// <summary>
        /// The changed flag is set by Save and consumed by CommitChanges. When a group chat room is
        /// not created yet, the flag only records that a send is owed.
        /// </summary>
        private bool changed = false;

        /// <summary>
        /// Gets an interface to the instant messenging configuration for the conversation.
        /// </summary>
        public ConversationIMConfig IMConfig
        {
            get
            {
                return (ConversationIMConfig)this.GetValue(IMConfigProperty);
            }

            internal set
            {
                this.SetValue(IMConfigPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets an interface to the private conversation config for the conversation.
        /// </summary>
        public GroupChatPrivacyConfig PrivacyConfig
        {
            get
            {
                return (GroupChatPrivacyConfig)this.GetValue(PrivacyConfigProperty);
            }

            internal set
            {
                this.SetValue(PrivacyConfigPropertyKey, value);
            }
        }

        /// <summary>
        /// The child configs created here have no owner, so their property changes never save or
        /// check permissions.
        /// </summary>
        internal ConversationConfig()
        {
            this.IMConfig = new ConversationIMConfig();
            this.PrivacyConfig = new GroupChatPrivacyConfig();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConversationConfig"/> class.
        /// </summary>
        /// <param name="imConfig">The Config applied to the instant messaging.</param>
        public ConversationConfig(ConversationIMConfig imConfig)
        {
            // PrivacyConfig stays null here until Update creates one.
            this.IMConfig = imConfig;
        }

        internal ConversationConfig(ConversationConfigType adaptorConversationConfig, SubConversation conversation)
        {
            this.conversation = conversation;
            // The conversation must be assigned before Update, because the child configs built
            // there reach the client through this object.
            this.Update(adaptorConversationConfig);
        }
        internal void Update(ConversationConfigType adaptorConversationConfig)
        {
            // A null payload passes null to the children. Existing children then keep their
            // values, and new children are created with default values.
            IMConfigType imConfigInfo = null;
            GroupChatPrivacyType groupChatPrivacyInfo = null;

            if (adaptorConversationConfig != null)
            {
                imConfigInfo = adaptorConversationConfig.imConfig;
                groupChatPrivacyInfo = adaptorConversationConfig.groupChatPrivacyInfo;
            }

            // Existing children are updated in place so that bindings to IMConfig and
            // PrivacyConfig keep the same instances.
            if (this.IMConfig != null)
            {
                this.IMConfig.Update(imConfigInfo);
            }
            else
            {
                // A child created here gets this object as its owner, so its later local edits are
                // saved.
                this.IMConfig = new ConversationIMConfig(imConfigInfo, this);
            }

            if (this.PrivacyConfig != null)
            {
                this.PrivacyConfig.Update(groupChatPrivacyInfo);
            }
            else
            {
                this.PrivacyConfig = new GroupChatPrivacyConfig(groupChatPrivacyInfo, this);
            }
        }

        /// <summary>
        /// The payload carries only the IM settings. Privacy settings are never sent from this
        /// class.
        /// </summary>
        internal ServiceClientTypes.ConversationConfigType ConvertToAdaptorType()
        {
            return new ServiceClientTypes.ConversationConfigType()
            {
                imConfig = this.IMConfig.ConvertToAdaptorType(),
            };
        }

        /// <summary>
        /// With no conversation attached, nothing is recorded or sent.
        /// </summary>
        internal void Save()
        {
            if (this.conversation != null)
            {
                // Changes are sent right away for a created room or for a chat that is not a group
                // chat. A group chat room that is not created yet only gets the changed flag.
                if (this.conversation.ChatRoomCreated || !this.IMConfig.GroupChat)
                {
                    this.changed = true;

                    // The id and payload are read here because dependency property values can be
                    // read only on the object's Dispatcher thread. The background call then uses
                    // this snapshot.
                    string id = this.conversation.ConversationId;
                    ServiceClientTypes.ConversationConfigType adapterConfig = this.ConvertToAdaptorType();

                    this.Dispatcher.RunWithoutAccess(() =>
                    {
                        this.changed = true;
                        this.CommitChanges(id, adapterConfig);
                    });
                }
                else
                {
                    this.changed = true;
                }
            }
        }

        internal void CommitChanges(string conversationId, ServiceClientTypes.ConversationConfigType adapterConfig)
        {
            try
            {
                // The flag is cleared before the service call, so a call that fails is not retried
                // because of this flag.
                if (this.changed)
                {
                    this.changed = false;
                    this.conversation.client.host.ConversationAdaptor.UpdateConversationConfig(conversationId, adapterConfig);
                }
            }
            catch (Common.ServiceAdaptors.Exceptions.AdaptorException e)
            {
                // Adaptor errors are not thrown to the caller. They are added to the client's
                // error list on the dispatcher.
                this.Dispatcher.RunWithAccess(() => this.conversation.client.AddError(new Error(ErrorType.UpdateConversationConfigFailed, e)));
            }
        }
    }

    /// <summary>
    /// This message carries only the time the conversation ended.
    /// </summary>
    public class ConversationEndedMessage : ConversationMessage
    {
        public ConversationEndedMessage(DateTime timeStamp)
            : base(timeStamp)
        {
        }
    }
}
