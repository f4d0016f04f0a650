namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows
{
	using System.Windows;
	using System.Windows.Input;
	using Calranex.Uc.Clients.CcClient.Client.Services;
	using Calranex.Uc.Clients.Common.WpfServicesClient;
	using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
	using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

	/// <summary>
	/// Class to control the view of the dial with edit window
	/// </summary>
	internal class DialWithEditViewModel : ViewModel
	{
		/// <summary>
		/// Construtor for the dial with edit window
		/// </summary>
		public DialWithEditViewModel(string stringToDial)
		{
			this.DialString = stringToDial;
		}

		/// <summary>
		/// Gets or sets the dial string
		/// </summary>
		public string DialString
		{
			get { return (string)GetValue(DialStringProperty); }
			set { this.SetValue(DialStringProperty, value); }
		}

		/// <summary>
		/// Gets the dial command
		/// </summary>
		public ICommand DialCommand
		{
			get { return this.CreateCommand(this.Dial); }
		}

		/// <summary>
		/// Gets the cancel command
		/// </summary>
		public ICommand CancelDialCommand
		{
			get { return this.CreateCommand(this.CancelDial); }
		}

		/// <summary>
		/// Dial the edited number 
		/// </summary>
		/// <param name="parameter">Not used</param>
		private void Dial(object parameter)
		{
            // The text is normalized through DialNumberFormatter before a PhoneNumber of type UNKNOWN
            // is built from it.
            string formattedDial = DialNumberFormatter.FormatToValidString(this.DialString);
            PhoneNumber phoneNumber = new PhoneNumber(PhoneType.UNKNOWN, formattedDial);
            ConversationHelper.MakeCall(phoneNumber);
			// The window closes through the window manager only after the call has been started.
			ServiceLocator.Instance.WindowManager.CloseDialWithEditWindow();
		}

		/// <summary>
		/// Close the window
		/// </summary>
		/// <param name="parameter">Not used</param>
		private void CancelDial(object parameter)
		{
            // Cancel goes through the window manager as well, so that closing is handled in one
            // place.
            ServiceLocator.Instance.WindowManager.CloseDialWithEditWindow();
		}

		/// <summary>
		/// Identifies the dial string dependency property
		/// </summary>
		public static DependencyProperty DialStringProperty = DependencyProperty.Register("DialString", typeof(string), typeof(DialWithEditViewModel), new UIPropertyMetadata(null));
	}
}
