namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Input;

	using Calranex.Uc.Clients.CcClient.Client.Services;
	using Calranex.Uc.Clients.Common.WpfServicesClient;
	using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

	/// <summary>
	/// Class to handle modals that are displayed when a cc client is joining a chat room
	/// </summary>
	internal class ChatRoomPasswordWindowViewModel : ViewModel
	{
		#region Public members

		/// <summary>
        /// Gets or sets the Password string
		/// </summary>
		public string Password
		{
			get { return (string)GetValue(PasswordProperty); }
			set { this.SetValue(PasswordProperty, value); }
		}

		/// <summary>
		/// Gets or sets the Uri.
		/// </summary>
        public string Uri
        {
            get { return (string)GetValue(UriProperty); }
            set { this.SetValue(UriProperty, value); }
        }

        /// <summary>
        /// Gets or sets the RoomName.
        /// </summary>        
        public string RoomName
        {
            get { return (string)GetValue(RoomNameProperty); }
            set { this.SetValue(RoomNameProperty, value); }
        }

		/// <summary>
		/// Gets the JoinRoom command.
		/// </summary>
		public ICommand JoinRoomCommand
		{
			// A new command is created on each read of the property.
			get { return this.CreateCommand(this.JoinRoom); }
		}

        /// <summary>
        /// Gets the CancelJoinRoomCommand command.
        /// </summary>
        public ICommand CancelJoinRoomCommand
        {            
            get { return this.CreateCommand(this.CancelJoinRoom); }
        }

		/// <summary>
		/// Each dependency property defaults to null until the constructor or a binding sets it.
		/// </summary>
		public static DependencyProperty PasswordProperty =
		    DependencyProperty.Register("Password", typeof(string), typeof(ChatRoomPasswordWindowViewModel), new UIPropertyMetadata(null));

        public static DependencyProperty UriProperty =
            DependencyProperty.Register("Uri", typeof(string), typeof(ChatRoomPasswordWindowViewModel), new UIPropertyMetadata(null));

        public static DependencyProperty RoomNameProperty =
          DependencyProperty.Register("RoomName", typeof(string), typeof(ChatRoomPasswordWindowViewModel), new UIPropertyMetadata(null));
		#endregion

		#region Construction

        /// <summary>
        /// The close delegate is asserted non-null because both commands end by calling it.
        /// </summary>
        public ChatRoomPasswordWindowViewModel(CloseDelegate closeDelegate, Dictionary<string, string> errorDetails)
		{
			this.closeParent = closeDelegate;
			Assertion.Assert(this.closeParent != null, "Require a delegate");

            // The error details must hold both the Uri and RoomName keys; a missing key throws
            // KeyNotFoundException from the dictionary indexer before the window opens.
            this.Uri = errorDetails[URI_KEY];
            // RoomName holds the localized message with the room name substituted for
            // @NEW_ROOM_NAME@, not the bare room name.
            this.RoomName = ServiceLocator.Instance.Localization.GetStringWithReplace("Calranex.Uc.Clients.CcClient.Client.Strings.GC.Message.RoomName", new string[] { "@NEW_ROOM_NAME@" }, new string[] { errorDetails[ROOMNAME_KEY] });
        }

		#endregion

		#region Private members

        /// <summary>
        /// Join the room
        /// </summary>
        /// <param name="parameter">Not used</param>
        private void JoinRoom(object parameter)
        {
            // The join request is issued before the window closes, using whatever Uri and Password
            // hold at the moment the command runs.
            ServicesClient.Instance.ConversationManager.JoinChatRoom(Uri, Password);
            this.closeParent();
        }

        /// <summary>
        /// Dont join the room
        /// </summary>
        /// <param name="parameter">Not used</param>
        private void CancelJoinRoom(object parameter)
        {
            this.closeParent();
        }

        #endregion

        #region Private delegates
        public delegate void CloseDelegate();
        #endregion

        #region Private data
        private CloseDelegate closeParent;
        private const string ROOMNAME_KEY = "RoomName";
        private const string URI_KEY = "Uri";
        #endregion

	}
}
