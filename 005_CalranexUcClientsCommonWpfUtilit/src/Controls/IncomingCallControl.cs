namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
	using System;
	using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
	using Calranex.Uc.Clients.Common.WpfServicesClient.Exceptions;
	using Calranex.Uc.Clients.Common.WpfUtilities.Events;
	using Timer = System.Timers.Timer;

	/// <summary>
	/// Displays an user control to enable identifies an incoming call.
	/// </summary>
	public partial class IncomingCallControl : ConversationControlBase
	{
		/// <summary>
		/// The logger for this class.
		/// </summary>
		private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(IncomingCallControl));

		/// <summary>
		/// Supports the conversation accepted event.
		/// </summary>
		public event EventHandler ConversationAccepted;

		/// <summary>
		/// Initializes a new instance of the IncomingCallControl class.
		/// </summary>
		public IncomingCallControl()
		{
			this.InitializeComponent();
		}

		#region event handler
		protected override void OnConversationAcceptanceStateChanged(object sender, EventArgs eventArgs)
		{
			// Only the Accepted state is acted on; any other state is just logged.
			if (this.Conversation.AcceptanceState == ConversationAcceptanceState.Accepted)
			{
				log.Debug("The incoming conversation acceptance state has become Accepted");

				// Unhooked before raising ConversationAccepted, so the event fires at most once
				// per subscription even if the state is reported again.
				this.acceptanceStateNotifier.RemoveValueChanged(this.Conversation, this.OnConversationAcceptanceStateChanged);
				EventHandler handler = this.ConversationAccepted;
				if (handler != null)
				{
					handler(this, new EventArgs());
				}
			}
			else
			{
				log.Debug("The incoming conversation acceptance state has changed to " + this.Conversation.AcceptanceState);
			}
		}

		/// <summary>
		/// Handles the click event on the video answer button.
		/// </summary>
		/// <param name="sender">The button that raised the event</param>
		/// <param name="eventArgs">The arguments associated with the event</param>
		private void OnVideoAnswerButtonClick(object sender, System.Windows.RoutedEventArgs eventArgs)
		{
			log.Debug("Conversation Accepted with Video");
			this.AnswerWithVideo();
		}

		public void AnswerWithVideo()
		{
			// The Accept method may raise an exception if we can not accept the call
			try
			{
                // A ConversationAcceptanceStateException is swallowed so the buttons below are
                // still disabled when the call can no longer be accepted.
                this.Conversation.AcceptVoiceAndVideo();
			}
			catch (ConversationAcceptanceStateException)
			{
			}

			// disable the buttons
			this.VoiceAnswerButton.IsEnabled = false;
			// All three choices are disabled together so the user cannot answer or divert twice.
			this.VideoAnswerButton.IsEnabled = false;
			this.VoiceMailButton.IsEnabled = false;
		}

		/// <summary>
		/// Handles the click event on the answer button.
		/// </summary>
		/// <param name="sender">The button that raised the event</param>
		/// <param name="eventArgs">The arguments associated with the event</param>
		private void OnVoiceAnswerButtonClick(object sender, System.Windows.RoutedEventArgs eventArgs)
		{
			log.Debug("Conversation Accepted with Voice");
			this.AnswerWithAudio();
		}

		public void AnswerWithAudio()
		{
			// The Accept method may raise an exception if we can not accept the call
			try
			{
                // As with video, an acceptance-state failure is ignored so the buttons are
                // disabled either way.
                this.Conversation.AcceptVoiceOnly();
			}
			catch (ConversationAcceptanceStateException)
			{
			}

			// disable the buttons
			this.VoiceAnswerButton.IsEnabled = false;
			this.VideoAnswerButton.IsEnabled = false;
			this.VoiceMailButton.IsEnabled = false;
		}

		/// <summary>
		/// Handles the click event of the voicemail button.
		/// </summary>
		/// <param name="sender">The button that raised the event</param>
		/// <param name="eventArgs">The arguments associated with the event</param>
		private void OnVoiceMailButtonClick(object sender, System.Windows.RoutedEventArgs eventArgs)
		{
			log.Debug("Conversation diverted to Voicemail");
			this.SendToVoicemail();
		}

		public void SendToVoicemail()
		{
			// Unlike the answer methods nothing is caught here, so an exception from iDivert
			// leaves the buttons enabled.
			this.Conversation.iDivert();
			this.VoiceAnswerButton.IsEnabled = false;
			this.VideoAnswerButton.IsEnabled = false;
			this.VoiceMailButton.IsEnabled = false;
		}
		#endregion
	}
}
