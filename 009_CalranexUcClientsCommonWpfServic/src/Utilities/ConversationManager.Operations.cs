using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.ServiceAdaptors;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;
namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
	/// <summary>
	/// The ConversationManager handles the creation of Conversations as well as an observable collection of the current Conversation objects.
	/// </summary>
	public partial class ConversationManager : DependencyObject, IServicesClientUtility
	{
		#region METHODS ------------------------------------------------------------------------------------------------

		#region START CONVERSATIONS ------------------------------------------------------------------------------------

		/// <summary>
		/// This API is used to initiate either normal conversation or managed voice conference
		/// </summary>
		/// <param name="config">Optional conversation config such as encryption etc</param>
		/// <param name="remoteParticipants">An array of Participants by default which represents the remote participants</param>
		private void StartNormalConversation(ConversationConfig config, params Participant[] remoteParticipants)
		{
			// Participants and config are converted on the calling thread, before the background
			// call, so the caller's Media objects are already reset to Unknown when this method
			// returns.
			ServiceAdaptors.ServiceClients.ConversationService.Participant[] preparedParticipants = PrepareNormalConversationParticipant(remoteParticipants);
			ServiceAdaptors.ServiceClients.ConversationService.ConversationConfigType preparedConfig = PrepareNormalConversationConfig(config);

			// The adaptor call runs off the UI thread. This method returns at once with no
			// conversation id, and failures reach the user only through client.AddError.
			this.Dispatcher.RunWithoutAccess(() =>
			{
				try
				{
					// A config of null is passed through unchanged. See
					// PrepareNormalConversationConfig.
					string conversationId = client.host.ConversationAdaptor.StartConversation(preparedParticipants, preparedConfig);
					// mark this conversation that is kicked off with user interaction of UI
					ConversationOriginatorManager.Instance.addConversation(conversationId, ConversationOriginatorManager.OriginatorType.USER_CREATED);
					log.Debug("new start in conversationId:" + conversationId);
				}
				catch (AdaptorException e)
				{
					// AddError is marshalled back through the dispatcher because it runs with
					// UI-thread access, not on the background thread that caught the failure.
					this.Dispatcher.RunWithAccess(() =>
					{
						client.AddError(new Error(ErrorType.StartConversationFailed, e));
					});
				}
			});
		}

		/// <summary>
		/// This API is used to synchronously initiate either normal conversation or managed voice conference
		/// </summary>
		/// <param name="config">Optional conversation config such as encryption etc</param>
		/// <param name="remoteParticipants">An array of Participants by default which represents the remote participants</param>		
		private string StartSyncNormalConversation(ConversationConfig config, params Participant[] remoteParticipants)
		{

			// Stays null when the adaptor throws, so callers must treat null as "not started". The
			// error has already been reported by then.
			string conversationId = null;
			try
			{
				// Runs on the calling thread and blocks until the adaptor answers. Unlike
				// StartNormalConversation, AddError is called directly here without the
				// dispatcher.
				conversationId = client.host.ConversationAdaptor.StartConversation(
					PrepareNormalConversationParticipant(remoteParticipants),
					PrepareNormalConversationConfig(config));
				// mark this conversation that is kicked off with user interaction of UI
				ConversationOriginatorManager.Instance.addConversation(conversationId, ConversationOriginatorManager.OriginatorType.USER_CREATED);
				log.Debug("new start in conversationId:" + conversationId);
			}
			catch (AdaptorException e)
			{
				client.AddError(new Error(ErrorType.StartConversationFailed, e));
			}
			
			return conversationId;
		}

		/// <summary>
		/// Mutates the caller's Participant objects: every Media state is set to Unknown before
		/// conversion, so the adaptor never receives a state carried over from an earlier
		/// conversation. A null array throws in the foreach. An empty array yields an empty adaptor
		/// array.
		/// </summary>
		private ServiceAdaptors.ServiceClients.ConversationService.Participant[] PrepareNormalConversationParticipant(params Participant[] remoteParticipants)
		{
			foreach (Participant remoteParticipant in remoteParticipants)
			{
				foreach (Media par in remoteParticipant.Media)
				{
					// This must come before ConvertToAdaptorType below, or the converted mediaData
					// would carry the old state.
					par.State = MediaState.Unknown;
					log.Debug("Participant Media address:" + par.Address);
				}
			}
			ServiceAdaptors.ServiceClients.ConversationService.Participant[] convertedParticipants =
					new ServiceAdaptors.ServiceClients.ConversationService.Participant[remoteParticipants.Length];
			// The output keeps the same order and length as the input, one adaptor participant per
			// remote participant.
			for (int ptcpntIndex = 0; ptcpntIndex < remoteParticipants.Length; ptcpntIndex++)
			{
				convertedParticipants[ptcpntIndex] = remoteParticipants[ptcpntIndex].ConvertToAdaptorType();
				log.Debug("Converted Participant participantId:" + convertedParticipants[ptcpntIndex].participantId);
				log.Debug("Converted Participant contactId:" + convertedParticipants[ptcpntIndex].contactId);
				log.Debug("Converted Participant conversationId:" + convertedParticipants[ptcpntIndex].conversationId);
				foreach (ServiceAdaptors.ServiceClients.ConversationService.Media mda in convertedParticipants[ptcpntIndex].mediaData)
				{
					log.Debug("Converted Participant Media address:" + mda.address + " type:" + mda.type + " state:" + mda.state);
				}
			}

			return convertedParticipants;
		}

		private ServiceAdaptors.ServiceClients.ConversationService.ConversationConfigType PrepareNormalConversationConfig(ConversationConfig config)
		{
			// Null config means "no options". The adaptor receives null rather than a default
			// config object.
			ServiceAdaptors.ServiceClients.ConversationService.ConversationConfigType preparedConfig = null;

			if (config != null)
			{
				preparedConfig = config.ConvertToAdaptorType();
			}

			return preparedConfig;
		}

		/// <summary>
		/// This API is used to initiate managed voice conferences
		/// </summary>
		/// <remarks>
		/// Used to initiate Managed voice Conferences	See API StartNormalConversation for normal conversation
		/// </remarks>
		/// <param name="remoteParticipants">An array of Participants by default which represents the remote participants</param>
		/// <returns>The Conversation ID</returns>
		private string StartManagedVoiceConference(params Participant[] remoteParticipants)
		{

			// The local side is always voice, Active, on the client user's business phone.
			LocalParticipant localParticipant = new LocalParticipant(client.ClientUser,
																	 new Media(MediaType.Voice, MediaState.Active, client.ClientUser.BusinessPhone));
			Conversation conv = new Conversation(client, localParticipant, remoteParticipants);
			// The back-reference is set after construction because the Conversation needs the
			// participant first.
			localParticipant.conversation = conv;

			// Start the timer
			conversationTimer.Start();

			// Add the Conversation to the Conversations observable collection
			conversations.Add(conv);

			// Called after the Add so the derived collections see the new conversation.
			UpdateConversationCollections();

			return conv.ConversationId;
		}

		#endregion

		#region END CONVERSATIONS --------------------------------------------------------------------------------------

		/// <summary>
		/// Ends all current conversations.  The client controls the MediaState and ParticipantState of the LocalParticipant.
		/// </summary>
		public void EndAllConversations()
		{
			// this list is needed to make a copy from the original list.  It is intended to prevent modification while iteration.
			SubConversation[] copyOfSubConversations = new SubConversation[SubConversations.Count];
			// Both loops below work on snapshots because EndSynchronously, Dispose and
			// SyncWithSubConversations can remove items from the live collections.
			SubConversations.CopyTo(copyOfSubConversations, 0);

			// Get all local participant SubConversations and end the by indicating they have ended from a user action
			foreach (SubConversation subconv in copyOfSubConversations)
			{
				// Resolve the parent before ending or disposing, while the subconversation is
				// still attached to it.
				Conversation conv = GetContainingSupraConversation(subconv); //This SubConversations parent
				//Proceed to end the SubConversations
				if (subconv.State == ConversationState.Started)
				{
					//The subconversation PhoneMode could be not set in case where it is still active.
					//In that case subconversation.PhoneMode will be PhoneMode.Auto
					if (conv.IsIMConversation() || ServicesClient.Instance.ConversationManager.PhoneMode != PhoneMode.PhoneControl)
					{
						subconv.EndSynchronously();
					}
				}
				else if (subconv.State == ConversationState.Ended)
				{
					// Subconversations already Ended are only disposed here. Any other state
					// besides Started and Ended is left untouched.
					subconv.Dispose();
				}
				// Runs for every subconversation, including ones skipped above, so the parent's
				// state always reflects its children.
				conv.SyncWithSubConversations();
			}

			// this list is needed to make a copy from the original list.  It is intended to prevent modification while iteration.
			Conversation[] copyOfConvs = new Conversation[Conversations.Count];
			Conversations.CopyTo(copyOfConvs, 0);

			// End the active Conversations that have no SubConversations left
			foreach (Conversation conv in copyOfConvs)
			{
				// Only conversations left with no subconversations are ended here. Any still
				// holding a subconversation, for example one kept under PhoneControl, stay Started.
				if (conv.State == ConversationState.Started && conv.subConversations.Count==0)
				{
					conv.End();
				}
			}

			UpdateConversationCollections();
		}

		/// <summary>
		/// Ends all current voice conversations.
		/// </summary>
		public void EndAllVoiceConversations()
		{
			// this list is needed to make a copy from the original list.  It is intended to prevent modification while iteration.
			SubConversation[] copyOfArray = new SubConversation[SubConversations.Count];
			SubConversations.CopyTo(copyOfArray, 0);
			
			// Get all local participant SubConversations and end the by indicating they have ended from a user action
			foreach (SubConversation subconv in copyOfArray)
			{
				// The filter is on the parent conversation's media, not on the subconversation
				// itself.
				Conversation conv = GetContainingSupraConversation(subconv); //This SubConversations parent
				//Proceed to end the SubConversations
				if (conv.IsVoiceConversation())
				{
					if (subconv.State == ConversationState.Started)
					{
						//The subconversation PhoneMode could be not set in case where it is still active.
						//In that case subconversation.PhoneMode will be PhoneMode.Auto
						if (ServicesClient.Instance.ConversationManager.PhoneMode != PhoneMode.PhoneControl)
						{
							subconv.EndSynchronously();
						}
					}
					else if (subconv.State == ConversationState.Ended)
					{
						subconv.Dispose();
					}
				}
				// Also runs for non-voice parents, which are synced but not changed.
				conv.SyncWithSubConversations();
			}

			UpdateConversationCollections();
		}

		/// <summary>
		/// Ends all current Instant Messaging conversations
		/// </summary>
		public void EndAllInstantMessagingConversations()
		{
			// this list is needed to make a copy from the original list.  It is intended to prevent modification while iteration.
			SubConversation[] copyOfArray = new SubConversation[SubConversations.Count];
			SubConversations.CopyTo(copyOfArray, 0);

			foreach (SubConversation subconv in copyOfArray)
			{
				Conversation conv = GetContainingSupraConversation(subconv); //This SubConversations parent
				//Proceed to end the SubConversations
				if (conv.IsIMConversation())
				{
					// Unlike the voice path, PhoneMode is not checked: IM subconversations always
					// end.
					if (subconv.State == ConversationState.Started)
					{
						subconv.EndSynchronously();
					}
					else if (subconv.State == ConversationState.Ended)
					{
						subconv.Dispose();
					}
				}
				conv.SyncWithSubConversations();
			}

			UpdateConversationCollections();
		}

		internal void DisposeAllVoiceConversations()
		{
			DisposeAllConversations(MediaType.Voice);
		}

		internal void DisposeAllIMConversations()
		{
			DisposeAllConversations(MediaType.IM);
		}

		internal void DisposeAllConversations()
		{
			DisposeAllConversations(null);
		}

		/// <summary>
		/// A mediaType of null means every subconversation regardless of media. IM and Voice each
		/// select only their own kind.
		/// </summary>
		internal void DisposeAllConversations(MediaType? mediaType)
		{
			// this list is needed to make a copy from the original list.  It is intended to prevent modification while iteration.
			SubConversation[] copyOfArray = new SubConversation[SubConversations.Count];
			SubConversations.CopyTo(copyOfArray, 0);

			// Get all local participant SubConversations and end the by indicating they have ended from a user action
			foreach (SubConversation subconv in copyOfArray)
			{
				if ( (mediaType==MediaType.IM && subconv.IsIMConversation()) ||
					 (mediaType==MediaType.Voice && subconv.IsVoiceConversation()) ||
					 (mediaType==null)
				)
				{
					Conversation conv = GetContainingSupraConversation(subconv); //This SubConversations parent

					// A subconversation that has not ended is flagged to dispose itself when it
					// reaches Ended and is then forced into that state. The flag must be set first
					// so that the end transition triggers the disposal.
					if (subconv.State != ConversationState.Ended)
					{
						subconv.autoDisposeWhenEnded = true;
						subconv.SetToEndState();
					}
					else
					{
						// Subconversations that have already ended are disposed right away.
						subconv.Dispose();
					}

					// Synced only for matching subconversations. Parents of filtered-out ones are
					// left as they are.
					conv.SyncWithSubConversations();
				}
			}

			UpdateConversationCollections();
		}

		#endregion END CONVERSATIONS

		#region AUDIO ACTIONS ------------------------------------------------------------------------------------------

		/// <summary>
		/// Plays an audio file. 'audio/mp3', 'audio/wav' MIME types are supported
		/// </summary>
		/// <param name="fileName">Local path of an audio file to play</param>
		/// <remarks>
		/// This method is performed asynchronously in a separate thread.
		/// </remarks>    
		public void PlayAudioFile(String fileName)
		{
			this.Dispatcher.RunWithoutAccess(() =>
			{
				try
				{
					client.host.AudioAdaptor.PlayAudioFile(fileName);
				}
				catch (AdaptorException aex)
				{
					this.Dispatcher.RunWithAccess(() =>
					{
						client.AddError(new Error(ErrorType.PlayAudioFileFailed, aex));
					});
				}
			});
		}

		#endregion AUDIO ACTIONS

		#region PHONE ACTIONS ------------------------------------------------------------------------------------------

		/// <summary>
		/// Indicates that the remote device is in the range (on premises).
		/// </summary>
		/// <remarks>
		/// Used if the phone mode is set to PhoneMode.PhoneControlOverBELVIFEN
		/// </remarks>
		public void EnableMobility()
		{
			this.Dispatcher.RunWithoutAccess(() =>
			{
				try
				{
					client.host.PhoneAdaptor.EnableMobility();
				}
				catch (AdaptorException aex)
				{
					this.Dispatcher.RunWithAccess(() =>
					{
						client.AddError(new Error(ErrorType.EnableMobilityFailed, aex));
					});
				}
			});
		}
		
		/// <summary>
		/// Indicates that the remote device is out of the range.
		/// </summary>
		/// <remarks>
		/// Used if the phone mode is set to PhoneMode.PhoneControlOverBELVIFEN
		/// </remarks>
		public void DisableMobility()
		{
			this.Dispatcher.RunWithoutAccess(() =>
			{
				try
				{
					client.host.PhoneAdaptor.DisableMobility();
				}
				catch (AdaptorException aex)
				{
					this.Dispatcher.RunWithAccess(() =>
					{
						client.AddError(new Error(ErrorType.DisableMobilityFailed, aex));
					});
				}
			});
		}
	
		/// <summary>
		/// Deletes the CTL file from the OPHONE folder of the profile
		/// </summary>
		public void DeleteCtlFile()
		{
			this.Dispatcher.RunWithoutAccess(() =>
			{
				try
				{
					client.host.PhoneAdaptor.DeleteCtlFile();
				}
				catch (AdaptorException aex)
				{
					this.Dispatcher.RunWithAccess(() =>
					{
						client.AddError(new Error(ErrorType.DeleteCtlFileFailed, aex));
					});
				}
			});
		}
		#endregion PHONE ACTIONS

		#region INSTANT MESSAGING --------------------------------------------------------------------------------------

		/// <summary>
		/// Set to the false to reeceive rich text messages (like having font type, font style etc)
		/// set to the true to recieve plain text messages (like Hello World)
		/// </summary>
		/// <remarks>
		/// Used to set the type of messages to receive
		/// </remarks>
		public void SetIncomingPayloadPlaintextOnly(bool plainTextOnly)
		{
			this.Dispatcher.RunWithoutAccess(() =>
			{
				try
				{
					client.host.InstantMessageAdaptor.SetIncomingPayloadPlaintextOnly(plainTextOnly);
				}
				catch (AdaptorException aex)
				{
					this.Dispatcher.RunWithAccess(() =>
					{
						client.AddError(new Error(ErrorType.SetIncomingPayloadPlaintextOnlyFailed, aex));
					});
				}
			});
		}

		#endregion INSTANT MESSAGING

		#region GROUP ME---------------------------------------------------------------------------------------------------
		public void BookmarkChatRoom(Conversation conversation)
		{
			conversation.BookmarkChatRoom();
		}

		public void BookmarkChatRoom(ConversationHistoryEvent convEvent)
		{
			convEvent.BookmarkChatRoom();
		}

		public void BookmarkChatRoom(string nickname, string uri)
		{
			this.Dispatcher.RunWithoutAccess(() =>
			{
				ServiceAdaptors.CallbackListeners.InstantMessageService.ChatRoomBookmark bookmark = new ServiceAdaptors.CallbackListeners.InstantMessageService.ChatRoomBookmark();
				bookmark.nickname = nickname;
				bookmark.uri = uri;

				try
				{
					client.host.InstantMessageAdaptor.AddChatRoomBookmark(bookmark);
				}
				catch (AdaptorException aex)
				{
					this.Dispatcher.RunWithAccess(() =>
					{
						client.AddError(new Error(ErrorType.CreateChatRoomFailed, aex));
					});
				}
			});
		}

		public void JoinChatRoom(ChatRoomBookmark bookmark)
		{
			bookmark.JoinChatRoom();
		}

		public void JoinChatRoom(ChatRoomBookmark bookmark, string password)
		{
			bookmark.JoinChatRoom(password);
		}

		public void JoinChatRoom(ConversationHistoryEvent convEvent)
		{
			convEvent.JoinChatRoom();
		}

		public void JoinChatRoom(ConversationHistoryEvent convEvent, string password)
		{
			convEvent.JoinChatRoom(password);
		}

		public void JoinChatRoom(string roomUri)
		{
			this.JoinChatRoom(roomUri, null);
		}

		public void JoinChatRoom(string roomUri, string password)
		{
			// A null or empty URI throws on the calling thread before any background work starts.
			// Adaptor failures, by contrast, are only reported through AddError.
			if (!string.IsNullOrEmpty(roomUri))
			{
				this.Dispatcher.RunWithoutAccess(() =>
				{
					try
					{
						client.host.InstantMessageAdaptor.JoinChatRoom(roomUri, password);
					}
					catch (AdaptorException aex)
					{
						this.Dispatcher.RunWithAccess(() =>
						{
							client.AddError(new Error(ErrorType.JoinChatRoomFailed, aex));
						});
					}
				});
			}
			else
            {
				throw new ArgumentNullException("Uri was not specified");
            }
		}

		/// <summary>
		/// Runs synchronously on the calling thread. It returns true if the adaptor returns any
		/// non-empty array. It returns false both when the room is absent and when the call fails;
		/// the failure case is also reported as an error.
		/// </summary>
		public bool DoesChatRoomExist(string roomNameOrRoomUri)
		{
            // the ServiceAdapter is not taking a single item any more

            // first wrap the string in a List
            List<string> roomList = new List<string>();
            // The adaptor takes an array, so the single name is sent as a one-element array.
            roomList.Add(roomNameOrRoomUri);
			try
			{
                // then return an array for the call
				string[] result = client.host.InstantMessageAdaptor.DoesChatRoomExist(roomList.ToArray());
                // then unwrap it again
				if ((result!=null)&&(result.Count() > 0))
				{
					return true;
				}
			}
			catch (AdaptorException aex)
			{
				this.Dispatcher.RunWithAccess(() =>
				{
					client.AddError(new Error(ErrorType.DoesChatRoomExistFailed, aex));
				});
			}
			return false;
		}

		/// <summary>
		/// Synchronous. A false result can mean "not allowed" or "the call failed"; only the
		/// failure adds an error.
		/// </summary>
		public bool DestroyChatRoomAllowed(string roomUri)
		{			
			try
			{
				bool result = client.host.InstantMessageAdaptor.IsDestroyChatRoomAllowed(roomUri);
				return result;
			}
			catch (AdaptorException aex)
			{
				this.Dispatcher.RunWithAccess(() =>
				{
					client.AddError(new Error(ErrorType.IsDestroyChatRoomAllowedFailed, aex));
				});
			}
			return false;
		}

		public void RefreshAllRoomAvailability()
		{
			List<string> roomUris = new List<string>();

			// Bookmarks with a null or empty Uri are not queried. RefreshRoomAvailability then
			// marks them unavailable.
			foreach (ChatRoomBookmark bookmark in ChatRoomBookmarks)
			{
				if (!string.IsNullOrEmpty(bookmark.Uri))
				{
					roomUris.Add(bookmark.Uri);
				}
			}
			RefreshRoomAvailability(roomUris);
		}

		internal void RefreshRoomAvailability(List<string> roomUris)
		{
			this.Dispatcher.RunWithoutAccess(() =>
            {
				try
				{
					// The URI list is read on the background thread, so it should not be changed
					// by the caller after this call.
					string[] availableRoomUris = client.host.InstantMessageAdaptor.DoesChatRoomExist(roomUris.ToArray());

					// Bookmark flags are written back on the UI thread.
					this.Dispatcher.RunWithAccess(() =>
					{
						// Every bookmark is rewritten: any not in the returned list, or all of
						// them if the result is null, become unavailable. Example: queried {a, b},
						// returned {a}, so a is true and b is false.
						foreach (ChatRoomBookmark bookmark in ChatRoomBookmarks)
						{
							if (bookmark.Uri != null && availableRoomUris != null && availableRoomUris.Contains(bookmark.Uri))
							{
								bookmark.RoomAvailable = true;
							}
							else
							{
								bookmark.RoomAvailable = false;
							}
				        }
                    });
				}
				catch (AdaptorException aex)
				{
					this.Dispatcher.RunWithAccess(() =>
					{
						client.AddError(new Error(ErrorType.DoesChatRoomExistFailed, aex));
					});
                }
            });
		}

		internal void RefreshRoomDestroyable(string roomUri)
		{
			this.Dispatcher.RunWithoutAccess(() =>
			{
				try
				{
					bool roomDestroyable = client.host.InstantMessageAdaptor.IsDestroyChatRoomAllowed(roomUri);

					this.Dispatcher.RunWithAccess(()=>
					{
						foreach (ChatRoomBookmark bookmark in ChatRoomBookmarks)
						{
							// Uses String.Equals, an ordinal, case-sensitive match. Every bookmark
							// with this URI is updated, not only the first.
							if (bookmark.Uri!=null && bookmark.Uri.Equals(roomUri))
							{
								bookmark.RoomDestroyable = roomDestroyable;
							}
                        }
					});
				}
				catch (AdaptorException aex)
				{
					this.Dispatcher.RunWithAccess(() =>
					{
						client.AddError(new Error(ErrorType.IsDestroyChatRoomAllowedFailed, aex));
                    });
                }
            });
		}

		#endregion GROUP ME ---------------------------------------------------------------------------------------------

		#region VIDEO ACTIONS ------------------------------------------------------------------------------------------

		/// <summary>
		/// Display the local video
		/// </summary>
		/// <param name="videoWindowHandle">integer pointer to a valid window on which the video will be rendered to</param>
		/// <remarks>
		/// This method is performed asynchronously in a separate thread.
		/// </remarks>    
		public void ShowLocalVideo(int videoWindowHandle)
		{
			this.Dispatcher.RunWithoutAccess(() =>
			{
				try
				{
					client.host.VideoAdaptor.RenderVideo(0, videoWindowHandle, ServiceAdaptors.ServiceClients.VideoService.ShowCommand.SHOW);
				}
				catch (AdaptorException aex)
				{
					this.Dispatcher.RunWithAccess(() =>
					{
						client.AddError(new Error(ErrorType.RenderVideoFailed, aex));
					});
				}
			});
		}

		/// <summary>
		/// Hide the local video
		/// </summary>
		/// <param name="videoWindowHandle">pointer to the window on which the video is being rendered to</param>
		/// <remarks>
		/// This method is performed asynchronously in a separate thread.
		/// </remarks>
		public void HideLocalVideo(int videoWindowHandle)
		{
			this.Dispatcher.RunWithoutAccess(() =>
			{
				try
				{
					client.host.VideoAdaptor.RenderVideo(0, videoWindowHandle, ServiceAdaptors.ServiceClients.VideoService.ShowCommand.HIDE);
				}
				catch (AdaptorException aex)
				{
					this.Dispatcher.RunWithAccess(() =>
					{
						client.AddError(new Error(ErrorType.RenderVideoFailed, aex));
					});
				}
			});
		}

		/// <summary>
		/// Shows the video settings dialog
		/// </summary>
		/// <param name="windowTitle">specifies the window title of the client provided settings dialog</param>
		public void ShowVideoSettingsDialog(string windowTitle, int offsetLeft, int offsetTop)
		{
			// -1 means no remote video window. In that case 0 is passed, which per the overload's
			// summary centers the dialog on the screen instead of over the video window.
			if (CurrentVoiceConversation != null && CurrentVoiceConversation.RemoteVideoWindowHandle != -1)
			{
				this.ShowVideoSettingsDialog(windowTitle, CurrentVoiceConversation.RemoteVideoWindowHandle, offsetLeft, offsetTop);
			}
			else
			{
				this.ShowVideoSettingsDialog(windowTitle, 0, offsetLeft, offsetTop);
			}
		}

		/// <summary>
		/// Shows the video settings dialog, centered on the provided window.  If window handle is null then it is centered on the screen
		/// </summary>
		/// <param name="windowTitle">specifies the window title of the client provided settings dialog</param>
		/// <param name="parentWindow">windowHandle wherein the modal dialog will be centered on and becomes its parent</param>
		public void ShowVideoSettingsDialog(string windowTitle, int parentWindow, int offsetLeft, int offsetTop)
		{
			this.Dispatcher.RunWithoutAccess(() =>
			{
				try
				{
					client.host.VideoAdaptor.ShowVideoSettingsDialog(windowTitle, parentWindow, offsetLeft, offsetTop);
				}
				catch (AdaptorException aex)
				{
					this.Dispatcher.RunWithAccess(() =>
					{
						client.AddError(new Error(ErrorType.ShowVideoSettingsDialogFailed, aex));
					});
				}
			});
		}

		/// <summary>
		/// Sets the video encode parameters.
		/// This API is typically used by the end user when dealing with low to mid bandwidths (i.e. WAN, VPN)
		/// </summary>
		/// <param name="streamId">indicate the stream most relevant by adaptor <see cref="Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService.StreamID">stream ID </see></param>
		/// <param name="frameSize">desired frame size by the user <see cref="Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService.FrameSize">frame size</see></param>
		/// <param name="frameRate">desired frame rate by the user</param>
		/// <param name="maxBandwidth">desired max bandwidth by the user (bits per second)</param>
		/// <remarks>
		/// This method is performed asynchronously in a separate thread.</remarks>
		public void SetVideoEncodeParameters(int streamId, FrameSize frameSize, int frameRate, int maxBandwidth)
		{
			this.Dispatcher.RunWithoutAccess(() =>
			{
				try
				{
					// The client FrameSize is converted to the adaptor's type inside the
					// background call.
					client.host.VideoAdaptor.SetVideoEncodeParameters(streamId, Convert(frameSize), frameRate, maxBandwidth);
				}
				catch (AdaptorException aex)
				{
					this.Dispatcher.RunWithAccess(() =>
					{
						client.AddError(new Error(ErrorType.SetVideoEncodeParametersFailed, aex));
					});
				}
			});
		}

		#endregion VIDEO ACTIONS

		#region GETTERS ------------------------------------------------------------------------------------------------

		/// <summary>
		/// Ordinal, case-sensitive match that returns the first hit, or null if none. A
		/// subconversation whose ConversationId is null would throw here.
		/// </summary>
		internal SubConversation GetSubConversationById(string conversationId)
		{
			foreach (SubConversation subconv in SubConversations)
			{
				if (subconv.ConversationId.Equals(conversationId))
				{
					return subconv;
				}
			}
			return null;
		}

		/// <summary>
		/// Searches for a Conversation by the conversation ID and then returns the associated Conversation object
		/// </summary>
		/// <param name="conversationId">The unique Conversation ID</param>
		/// <returns>A corresponding Conversation object or null if none exists</returns>
		public Conversation GetConversationById(string conversationId)
		{
			// Same matching rules as GetSubConversationById, over the Conversations collection.
			foreach (Conversation conv in Conversations)
			{
				if (conv.ConversationId.Equals(conversationId))
				{
					return conv;
				}
			}
			return null;
		}

		/// <summary>
		/// Searches for a Conversation by the corresponding array of Contact objects supplied and then returns the associated Conversation object
		/// </summary>
		/// <param name="contacts">The Contact array</param>
		/// <returns>A corresponding Conversation object or null if none exists</returns>
		public Conversation GetConversationByContacts(params Contact[] contacts)
		{
			foreach (Conversation conv in Conversations)
			{
				// A conversation matches only if it has exactly as many remote participants as
				// contacts given and every contact is found among them. Order does not matter.
				if (conv.RemoteParticipants.Count == contacts.Length)
				{
					bool allContactsFound = true;
					foreach (Contact loopCont in contacts)
					{
						bool foundExsitingParticipantContact = false;
						foreach (Participant conversationParticipant in conv.RemoteParticipants)
						{
							// Contacts are compared with ==. Each contact is looked up on its own,
							// so a contact given twice is matched against the same participant
							// twice: {A, A} also matches a conversation whose participants are A
							// and B.
							if (loopCont == conversationParticipant.Contact)
							{
								// there was already a participant with this contact info in the array.  
								foundExsitingParticipantContact = true;
								break;
							}
						}
						if (!foundExsitingParticipantContact)
						{
							// the looping contact was not found.  Try the next Conversation
							allContactsFound = false;
							break;
						}
					}
					if (allContactsFound)
					{
						return conv;
					}
				}
			}
			
			return null;
		}

		#endregion GETTERS

		#endregion METHODS
	}
}
