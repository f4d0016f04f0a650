namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Timers;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Documents;
	using System.Windows.Input;
	using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
	using Calranex.Uc.Clients.CcClient.Client.Util;
	using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
	using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
	using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;
	using Conversation = Common.WpfServicesClient.Data.Conversation;
	using Utilities = Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
	using ConversationHelper = Calranex.Uc.Clients.CcClient.Client.Util.ConversationHelper;

	public partial class IMControl
	{
		/// <summary>
		/// Count down from 15 seconds. We want to disable IsTyping when 15 seconds are up.
		/// </summary>
		private Timer isTypingTimer = new Timer(15000);
		private bool initialized;
		private bool isBoundToConversationMessagesList;

		/// <summary>
		/// Initializes a new instance of the IMControl class.
		/// </summary>
		public IMControl()
		{
			this.InitializeComponent();
			DataContextChanged += DataContextChangedAction;

			IMTextButtonPopup.CustomPopupPlacementCallback += PlacePopup;
			IMEmoticonButtonPopup.CustomPopupPlacementCallback += PlacePopup;
		}

		private void DataContextChangedAction(object sender, DependencyPropertyChangedEventArgs e)
		{
			GetViewModel().SetIMInputRichTextBoxControl(ComposingBox);
		}

		private ConversationControlViewModel GetViewModel()
		{
			var viewModel = this.DataContext as ConversationControlViewModel;
			Utilities.Assertion.Assert(null != viewModel, "Must have a ConversationControlViewModel as the DataContext");
			return viewModel;
		}

		private Conversation GetConversation()
		{
			ConversationControlViewModel viewModel = this.GetViewModel();
			Utilities.Assertion.Assert(null != viewModel.Conversation, "View Model must have a Conversation");
			return viewModel.Conversation;
		}

		/// <summary>
		/// ToggleButton_Checked, when the previous Popup has been closed from viewmodel.
		/// then force IMTextButton checked be false, and set Handled true, don't let it execute original CheckedEvent handle
		/// </summary>
		private void IMTextButton_Checked(object sender, RoutedEventArgs e)
		{
			if (IMTextButton.IsChecked == true)
			{
				// The popup closes with StaysOpen false when the user clicks outside it, so a
				// click on the button itself would reopen it at once. Unchecking here and marking
				// the event handled makes that click only close it.
				if (GetViewModel().HasFontSelectionPopupJustClosed())
				{
					IMTextButton.IsChecked = false;
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// ToggleButton_Checked
		/// </summary>
		private void IMEmoticonButton_Checked(object sender, RoutedEventArgs e)
		{
			if (IMEmoticonButton.IsChecked == true)
			{
				if (GetViewModel().HasEmoticonPopupJustClosed())
				{
					IMEmoticonButton.IsChecked = false;
					e.Handled = true;
				}
			}
		}

		private CustomPopupPlacement[] PlacePopup(Size popupSize, Size targetSize, Point offset)
		{
			// Places the popup just right of the button, with its bottom edge at the button's
			// vertical middle.
			CustomPopupPlacement placement = new CustomPopupPlacement(new Point(targetSize.Width, targetSize.Height / 2 - popupSize.Height), PopupPrimaryAxis.None);
			return new CustomPopupPlacement[] { placement };
		}

		private void OnComposingBoxPreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Send the message if Enter is pressed and Shift is not pressed
			if (e.Key == Key.Return && !UIHelpers.IsShiftPressed())
			{
				// Marking the key handled stops the rich text box from inserting a new line;
				// Shift+Enter still reaches it and adds a line break.
				e.Handled = true;
				this.SendMessage();
			}
			else
			{
				// Any other key, including navigation keys, counts as typing and restarts the
				// time-out.
				this.SetIsTyping(true);
			}
		}

		private void ComposingBoxTextChanged(object sender, TextChangedEventArgs e)
		{
			if (this.IsComposingBoxEmpty())
			{
				this.SetIsTyping(false);
			}
		}

		private void SendMessage()
		{
			// Check to see if there's any non-whitespace input
			if (this.IsComposingBoxBlank())
			{
				this.ClearComposingBox();
				return;
			}

			// Sending is queued at Background priority so the current key event finishes first.
			// The box is cleared only when the view model accepts the message, but the typing
			// state is always reset.
			this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, (System.Threading.ThreadStart)(() =>
			{
				if (this.GetViewModel().SendMessage(this.ComposingBox.Document))
				{
					this.ClearComposingBox();
				}

				this.SetIsTyping(false);
			}));
		}

		private void ClearComposingBox()
		{
			this.ComposingBox.Document.Blocks.Clear();
			this.SetIsTyping(false);
		}

		private bool IsComposingBoxEmpty()
		{
			var contentRange = new TextRange(this.ComposingBox.Document.ContentStart, this.ComposingBox.Document.ContentEnd);
		
			// contentRange.Text == "\r\n" when empty...for some reason
			return string.IsNullOrEmpty(contentRange.Text.Trim()) && contentRange.Text.Length == 2;
		}

		private bool IsComposingBoxBlank()
		{
			var contentRange = new TextRange(this.ComposingBox.Document.ContentStart, this.ComposingBox.Document.ContentEnd);
			return string.IsNullOrEmpty(contentRange.Text.Trim());
		}

		private void HandleIsTypingTimerTimeout(object sender, EventArgs e)
		{
			// System.Timers.Timer raises Elapsed on a thread-pool thread, so the reset to not
			// typing is marshalled back to the UI thread before it touches the conversation.
			this.Dispatcher.BeginInvoke(
				System.Windows.Threading.DispatcherPriority.Normal,
				(System.Threading.ThreadStart)(() => { this.SetIsTyping(false); }));
		}

		private void SetIsTyping(bool isTyping)
		{
			Conversation conversation = this.GetConversation();

			Utilities.Assertion.Assert(null != conversation.LocalParticipant, "Must have a LocalParticipant in the Conversation");
			conversation.LocalParticipant.IsTyping = isTyping;

			// Restarting a running timer resets its 15 second countdown, so each key press pushes
			// back the time-out instead of letting it expire mid-typing.
			if (isTyping && this.isTypingTimer.Enabled)
			{
				this.isTypingTimer.Stop();
			}

			this.isTypingTimer.Enabled = isTyping;
		}

		private bool IsValidDataObject(IDataObject dataObj)
		{
			bool isValidData = false;

			if (null != dataObj)
			{
				Conversation conversation = this.GetConversation();

				if (null != conversation)
				{
					// Only if the conversation is an IM and can have participants added to it
					if (ConversationHelper.CanAddParticipantsToImConversation(conversation) &&

						// And whether the item dragged to the IM has the right data.
						dataObj.GetDataPresent(typeof(ContactDragDropData)))
					{
						var ddData = dataObj.GetData(typeof(ContactDragDropData)) as ContactDragDropData;

						// Ok - we can now determine whether the contact/s can be dragged into the conversation
						if (ConversationHelper.CanDragItemsToConversation(ddData))
						{
							isValidData = true;
						}
					}
				}
			}

			return isValidData;
		}

		private void Contact_DragOver(object sender, DragEventArgs e)
		{			
			if (null != e && null != sender)
			{
				DragDropEffects dragDropFlags = DragDropEffects.None;

				if (this.IsValidDataObject(e.Data))
				{
					// Both effects are offered so the drag source may pick either one; invalid
					// data gets None, which blocks the drop.
					dragDropFlags = DragDropEffects.Copy | DragDropEffects.Move;
				}

				// Setting a different effect from parameter effect will cause drag 'n' drop to fail - DragSource.Effect will be set to 'None'
				e.Effects = dragDropFlags;
				e.Handled = true;
			}
		}

		private void Contact_Drop(object sender, DragEventArgs e)
		{
			// This will not fire if the drag target rejected the drop.
			if (null != e && null != sender)
			{
				if (this.IsValidDataObject(e.Data))
				{
					var ddData = e.Data.GetData(typeof(ContactDragDropData)) as ContactDragDropData;
					if (null != ddData)
					{
						// Contacts are filtered to unique ones before being added, so dropping the
						// same contact twice in one drag adds it once.
						ConversationHelper.AddContactsToImConversation(this.GetConversation(), ddData.GetUniqueContactsFromDragDropData(), null);
					}
				}
			}
		}

		private void InstantMessageControlLoaded(object sender, RoutedEventArgs e)
		{
			// Loaded can fire again when a tab is reselected, so event wiring runs only once,
			// while binding and focus are repeated.
			if (!this.initialized)
			{
				ConversationWindow.AddTabClosingListenerIfConversationWindow(this, this.OnTabClosing);
				this.isTypingTimer.Elapsed += this.HandleIsTypingTimerTimeout;
				this.isTypingTimer.Enabled = false;

				this.initialized = true;
			}

            this.BindSourceToConversationListBox();
            this.SetDefaultKeyboardFocus();
		}

		private void BindSourceToConversationListBox()
		{
			TabControl tabControl = VisualTreeNavigator.FindVisualAncestor(typeof(TabControl), this) as TabControl;
			if (tabControl != null && !this.isBoundToConversationMessagesList)
			{
				// The history binding is created only inside a TabControl and only once until the
				// tab closes. It is applied at Input priority so focus can be set after the list
				// is filled.
				var itemsSourceBinding = new System.Windows.Data.Binding { Path = new PropertyPath("Conversation.ConversationMessages"), Source = this.DataContext, Mode = System.Windows.Data.BindingMode.OneWay };
#pragma warning disable ValueParameterMustBeUsed
				this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, (System.Threading.ThreadStart)(() =>
				{
					System.Windows.Data.BindingOperations.SetBinding(this.ConversationHistoryListView, ItemsControl.ItemsSourceProperty, itemsSourceBinding);
					this.SetDefaultKeyboardFocus();
				}));
#pragma warning restore ValueParameterMustBeUsed
				// Set before the queued binding runs, so a second Loaded before then does not
				// queue another.
				this.isBoundToConversationMessagesList = true;
			}
		}

		/// <summary>
		/// Call back function for tab close.
		/// Unbind listview items source if this tab is closed.
		/// </summary>
		/// <param name="conversation">conversation of the closed tab.</param>
		private void OnTabClosing(Conversation conversation)
		{
			// Every control in the window is notified of a tab close, so only the one holding that
			// conversation tears itself down.
			if (this.GetConversation() == conversation)
			{
				ConversationWindow.RemoveTabClosingListenerIfConversationWindow(this, this.OnTabClosing);
				if (this.isTypingTimer != null)
				{
					this.isTypingTimer.Elapsed -= this.HandleIsTypingTimerTimeout;
					this.isTypingTimer.Stop();
					// After disposal the timer is not used again; the control is expected to be
					// discarded along with its tab.
					this.isTypingTimer.Dispose();
				}

				this.ComposingBox.PreviewKeyDown -= OnComposingBoxPreviewKeyDown;
				this.DataContextChanged -= DataContextChangedAction;
				this.IMTextButtonPopup.CustomPopupPlacementCallback -= PlacePopup;
				this.IMEmoticonButtonPopup.CustomPopupPlacementCallback -= PlacePopup;
				// Clearing the binding releases the history list's hold on the conversation's
				// message collection.
				System.Windows.Data.BindingOperations.ClearBinding(this.ConversationHistoryListView, ItemsControl.ItemsSourceProperty);
				this.isBoundToConversationMessagesList = false;
			}
		}

		/// <summary>
		/// If the conversation has unread messages, mark as read.
		/// </summary>
		private void InstantMessageControlGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			Conversation conversation = this.GetConversation();
			// Marks read only when there are unread messages, which avoids a call on every focus
			// change.
			if (conversation != null && conversation.NumberOfUnreadMessages > 0)
			{
				ConversationHelper.MarkConversationAsRead(conversation);
			}
		}

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "popup handler")]
		private void OnPopup_Closed(object sender, EventArgs e)
		{
			this.SetDefaultKeyboardFocus();
		}


		/// <summary>
		/// Focus keyboard to CCTextBox
		/// </summary>
		public void SetDefaultKeyboardFocus()
		{
			if (null != this.ComposingBox)
			{
				Keyboard.Focus(this.ComposingBox);
			}
		}
	}
}
