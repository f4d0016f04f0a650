namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    using System;
    using System.Text;
    using System.Windows;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService;

    /// <summary>
    /// Media information associated with a conversation.
    /// </summary>
    public class Media : Freezable
    {
        #region Properties

        /// <summary>
        /// Gets the media type.
        /// </summary>
        /// <value>The media type.</value>
        public MediaType Type
        {
            // The setter is private, so Type can change only through a constructor or Update. WPF
            // read-only dependency properties can be written only through their
            // DependencyPropertyKey.
            get { return (MediaType)GetValue(TypeProperty); }
            private set { SetValue(TypePropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets the media address.
        /// </summary>
        /// <value>The media address.</value>
        public string Address
        {
            get { return (string)GetValue(AddressProperty); }
            set { SetValue(AddressPropertyKey, value); }
        }

        /// <summary>
        /// Gets the media state.
        /// </summary>
        /// <value>The media state.</value>
        public MediaState State
        {
            get { return (MediaState)GetValue(StateProperty); }
            internal set { SetValue(StatePropertyKey, value); }
        }

        /// <summary>
        /// Gets a value indicating if this media is secure.
        /// </summary>
        public bool Secure
        {
            get { return (bool)GetValue(SecureProperty); }
            internal set { SetValue(SecurePropertyKey, value); }
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>The display name.</value>
        public string DisplayName
        {
            get { return (string)GetValue(DisplayNameProperty); }
            internal set { SetValue(DisplayNamePropertyKey, value); }
        }

        /// <summary>
        /// Gets optional video media information available for video media.
        /// </summary>
        public VideoMediaInfo VideoMediaInfo
        {
            get { return (VideoMediaInfo)GetValue(VideoMediaInfoProperty); }
            internal set { SetValue(VideoMediaInfoPropertyKey, value); }
        }

        /// <summary>
        /// Gets optional IM media information available for IM media.
        /// </summary>
        public IMMediaInfo IMMediaInfo
        {
            get { return (IMMediaInfo)GetValue(IMMediaInfoProperty); }
            private set { SetValue(IMMediaInfoPropertyKey, value); }
        }
        #endregion

        #region Public Members

        /// <summary>
        /// Initializes a new instance of the <see cref="Media"/> class.
        /// </summary>
        public Media()
        {
            // State is set explicitly so it starts as Unknown, not the metadata default.
            State = MediaState.Unknown;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Media"/> class.
        /// </summary>
        /// <param name="type">The media type.</param>
        public Media(MediaType type)
        {
            Type = type;
            State = MediaState.Unknown;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Media"/> class.
        /// </summary>
        /// <param name="type">The media type.</param>
        /// <param name="state">The media state.</param>
        public Media(MediaType type, MediaState state)
        {
            Type = type;
            State = state;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Media"/> class.
        /// </summary>
        /// <param name="type">The media type.</param>
        /// <param name="address">The media address.</param>
        public Media(MediaType type, string address)
        {
            Type = type;
            Address = address;
            State = MediaState.Unknown;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Media"/> class.
        /// </summary>
        /// <param name="type">The media type.</param>
        /// <param name="state">The media state.</param>
        /// <param name="address">The media address.</param>
        public Media(MediaType type, MediaState state, string address)
        {
            Type = type;
            State = state;
            Address = address;
        }

        #endregion

        #region Internal Members

        /// <summary>
        /// Initializes a new instance of the <see cref="Media"/> class.
        /// </summary>
        /// <param name="media">The media adaptor type.</param>
        internal Media(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.Media media)
        {
            // Every field comes from the adaptor object. A null media throws here, because Update
            // reads its members without checking.
            Update(media);
        }

        /// <summary>
        /// Updates this instance with information from the adaptor type.
        /// </summary>
        /// <param name="media">The media adaptor type.</param>
        internal void Update(Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.Media media)
        {
            // Address, Type, State, Secure and DisplayName are always overwritten. The two Convert
            // calls throw ArgumentException for any type or state that has no mapping.
            Address = media.address;
            Type = Convert(media.type);
            State = Convert(media.state);
            Secure = media.secure;
            DisplayName = media.displayName;

            // When the incoming videoMediaInfo is null, the previous VideoMediaInfo is kept, not
            // cleared. So after repeated updates, a value can remain that the service no longer
            // sends.
            if (media.videoMediaInfo != null)
            {
                VideoMediaInfo = VideoMediaInfo.Convert(media.videoMediaInfo);
            }

            // The same keep-previous rule as for video applies to IMMediaInfo.
            if (media.imMediaInfo != null)
            {
                IMMediaInfo = IMMediaInfo.Convert(media.imMediaInfo);
            }
        }

        /// <summary>
        /// Converts to adaptor type.
        /// </summary>
        /// <returns>Returns the converted adaptor type.</returns>
        internal Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Media ConvertToAdaptorType()
        {
            // Only Address, Type, State and the two optional infos are copied. Secure and
            // DisplayName are never sent back to the service.
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Media media = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.Media();

            media.address = this.Address;
            media.type = Convert(this.Type);
            // State goes through the outgoing state map. All four MediaState values have a
            // counterpart there, so this step does not throw for a defined state.
            media.state = Convert(this.State);

            // Null optional infos are left unset on the adaptor object, not sent as empty
            // instances.
            if (this.VideoMediaInfo != null)
            {
                media.videoMediaInfo = VideoMediaInfo.Convert(this.VideoMediaInfo);
            }

            if (this.IMMediaInfo != null)
            {
                media.imMediaInfo = IMMediaInfo.Convert(this.IMMediaInfo);
            }

            return media;
        }

        /// <summary>
        /// Equals to an object or not.
        /// </summary>
        /// <param name="obj">The object compares to.</param>
        /// <returns>Returns the equal or not.</returns>
        public bool Equals(object obj)
        {
            // Two Media objects count as equal when their Type matches. Address, State and the
            // other fields are ignored. For example, a pending Voice media equals an active Voice
            // media at another address.
            if (obj is Media)
            {
                Media media = obj as Media;

                if (media.Type.Equals(Type))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("-- Media --");
            sb.AppendLine("Type: " + this.Type);
            sb.AppendLine("Address: " + this.Address);
            sb.AppendLine("State: " + this.State);
            sb.AppendLine("Secure: " + this.Secure);
            sb.AppendLine("VideoMediaInfo: " + this.VideoMediaInfo);
            sb.AppendLine("IMMediaInfo: " + this.IMMediaInfo);
            return sb.ToString();
        }
        #endregion

        #region Private Members

        /// <summary>
        /// Converts media type to adaptor type.
        /// </summary>
        /// <param name="type">The media type.</param>
        /// <returns>Returns the converted media type.</returns>
        static internal Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaType Convert(
            MediaType type)
        {
            // Only IM, Video, Voice and Web are mapped. Any other value throws ArgumentException
            // instead of falling back to a default.
            switch (type)
            {
                case MediaType.IM:
                    return Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaType.INSTANT_MESSAGE;

                case MediaType.Video:
                    return Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaType.VIDEO;

                case MediaType.Voice:
                    return Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaType.VOICE;

                case MediaType.Web:
                    return Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaType.WEB;

                default:
                    throw new ArgumentException("Unexpected media type");
            }
        }

        /// <summary>
        /// Converts media types to adaptor type.
        /// </summary>
        /// <param name="types">The media types.</param>
        /// <returns>Returns the converted adaptor types.</returns>
        static internal Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaType[] Convert(
            MediaType[] types)
        {
            // The output has the same length and order as the input. An empty array gives an empty
            // array. A null array throws on Length.
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaType[] adaptorTypes = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaType[types.Length];

            for ( int i = 0; i < types.Length; i ++)
            {
                // One unmapped element makes the whole conversion throw, so no partial result is
                // returned.
                adaptorTypes[i] = Convert(types[i]);
            }

            return adaptorTypes;
        }

        /// <summary>
        /// Converts adaptor type to media type.
        /// </summary>
        /// <param name="adaptorType">The adaptor type.</param>
        /// <returns>Returns the converted media type.</returns>
        static internal MediaType Convert(
           Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.MediaType adaptorType)
        {
            // Incoming types map one-to-one with the outgoing map. InstantMessage becomes IM.
            switch (adaptorType)
            {
                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.MediaType.INSTANT_MESSAGE:
                    return MediaType.IM;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.MediaType.VIDEO:
                    return MediaType.Video;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.MediaType.VOICE:
                    return MediaType.Voice;

                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.MediaType.WEB:
                    return MediaType.Web;

                default:
                    throw new ArgumentException("Unexpected media type");
            }
        }

        /// <summary>
        /// Converts media states to adaptor type.
        /// </summary>
        /// <param name="states">The media states.</param>
        /// <returns>Returns the converted adaptor states.</returns>
        static internal Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaState[] Convert(
            MediaState[] states)
        {
            // The output has the same length and order as the input. An empty array gives an empty
            // array. A null array throws on Length.
            Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaState[] adaptorStates = new Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaState[
                states.Length];

            for (int i = 0; i < states.Length; i++)
            {
                adaptorStates[i] = Convert(states[i]);
            }

            return adaptorStates;
        }

        /// <summary>
        /// Converts media state to adaptor type.
        /// </summary>
        /// <param name="state">The media state.</param>
        /// <returns>Returns the converted adaptor state.</returns>
        static internal Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaState Convert(
            MediaState state)
        {
            // Each of the four states maps to the service state of the same name.
            switch (state)
            {
                case MediaState.Active:
                    return Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaState.ACTIVE;

                case MediaState.Inactive:
                    return Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaState.INACTIVE;

                case MediaState.Pending:
                    return Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaState.PENDING;

                case MediaState.Unknown:
                    return Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.MediaState.UNKNOWN;

                default:
                    throw new ArgumentException("Unexpected media state");
            }
        }

        /// <summary>
        /// Converts adpator state to media state.
        /// </summary>
        /// <param name="adaptorState">The adaptor state.</param>
        /// <returns>Returns the converted media state.</returns>
        static internal MediaState Convert(
            Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.MediaState adaptorState)
        {
            switch (adaptorState)
            {
                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.MediaState.ACTIVE:
                    return MediaState.Active;
                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.MediaState.INACTIVE:
                    return MediaState.Inactive;
                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.MediaState.PENDING:
                    return MediaState.Pending;
                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.MediaState.PASSIVE:
                    return MediaState.Passive;
                case Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.MediaState.UNKNOWN:
                    return MediaState.Unknown;
                // Any callback state outside these five throws. Update then stops partway, with
                // Address and Type already changed.
                default:
                    throw new ArgumentException("Unexpected media state");
            }
        }

        /// <summary>
        /// Creates and returns a new <see cref="T:System.Windows.Freezable"/> object. 
        /// </summary>
        /// <returns>A new <see cref="T:System.Windows.Freezable"/> object.</returns>
        protected override Freezable CreateInstanceCore()
        {
            // Freezable needs this factory so that Clone and GetAsFrozen can create an empty
            // instance before copying property values.
            return new Media();
        }
        #endregion

        #region Memebers

        /// <summary>
        /// All Media properties are registered read-only. Only code holding the matching key can
        /// set them, which is why the keys are private or internal.
        /// </summary>
        static readonly DependencyPropertyKey TypePropertyKey =
            DependencyProperty.RegisterReadOnly("Type", typeof(MediaType), typeof(Media), new UIPropertyMetadata(MediaType.IM));

        static readonly DependencyPropertyKey AddressPropertyKey =
            DependencyProperty.RegisterReadOnly("Address", typeof(string), typeof(Media), new UIPropertyMetadata(null));

        /// <summary>
        /// Constructors that do not take a state set it explicitly instead of relying on this
        /// metadata default.
        /// </summary>
        static readonly DependencyPropertyKey StatePropertyKey =
            DependencyProperty.RegisterReadOnly("State", typeof(MediaState), typeof(Media), new UIPropertyMetadata(MediaState.Active));

        /// <summary>
        /// Secure defaults to false until Update supplies a value.
        /// </summary>
        static readonly DependencyPropertyKey SecurePropertyKey =
            DependencyProperty.RegisterReadOnly("Secure", typeof(bool), typeof(Media), new UIPropertyMetadata(false));

        static readonly DependencyPropertyKey DisplayNamePropertyKey =
            DependencyProperty.RegisterReadOnly("DisplayName", typeof(string), typeof(Media), new UIPropertyMetadata(null));

        /// <summary>
        /// This key is internal, unlike the others. Other types in the assembly can therefore set
        /// VideoMediaInfo directly with it.
        /// </summary>
        internal static readonly DependencyPropertyKey VideoMediaInfoPropertyKey =
            DependencyProperty.RegisterReadOnly("VideoMediaInfo", typeof(VideoMediaInfo), typeof(Media), new UIPropertyMetadata(null));

        static readonly DependencyPropertyKey IMMediaInfoPropertyKey =
            DependencyProperty.RegisterReadOnly("IMMediaInfo", typeof(IMMediaInfo), typeof(Media), new UIPropertyMetadata(null));

        /// <summary>
        /// Identifies the Type dependency property.
        /// </summary>
        public static readonly DependencyProperty TypeProperty = TypePropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the Address dependency property.
        /// </summary>
        public static readonly DependencyProperty AddressProperty = AddressPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the State dependency property.
        /// </summary>
        public static readonly DependencyProperty StateProperty = StatePropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the Secure dependency property.
        /// </summary>
        public static readonly DependencyProperty SecureProperty = SecurePropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the DisplayName dependency property.
        /// </summary>
        public static readonly DependencyProperty DisplayNameProperty = DisplayNamePropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the VideoMediaInfo dependency property.
        /// </summary>
        public static readonly DependencyProperty VideoMediaInfoProperty = VideoMediaInfoPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the IMMediaInfo dependency property.
        /// </summary>
        public static readonly DependencyProperty IMMediaInfoProperty = IMMediaInfoPropertyKey.DependencyProperty;
        #endregion
    }
}
