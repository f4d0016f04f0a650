/*
 * Receives contact-service callbacks through a WCF host and turns each one into a queued client
 * event. The single shared object from Instance is started with StartCallbackService, which first
 * stops any running host and then opens a new one through ServiceHelper; the inherited
 * isHostStarted flag records whether StopCallbackService has a host to close. Each listener
 * operation follows the same path. It drops the call if IsValidRequester rejects the current
 * OperationContext, then compares the request's clientId with ContextManager.Instance.ClientId. On
 * a match it wraps the payload in an event-args object and hands it to EventQueueManager.AddItem
 * with the request's sequence number and a fixed event name. On a mismatch it logs a Fatal entry
 * with both ids masked and queues nothing.
 */
using System;
using System.ServiceModel;
using System.Text;

using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Notifications;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.CoreServices
{
	/// <summary>
	/// Name and Namespace set the service name and XML namespace that WCF publishes for this
	/// service, so changing them changes the contract identity the sending side sees.
	/// </summary>
	[ServiceBehavior(Name = "ContactCallbackListener", Namespace = "http://client.contact.v2.soap.uc.calranex.com")]
	public class ContactCallbackService : CallbackService, ContactCallbackListener
	{
		/// <summary>
		/// Holds the one shared instance; it stays null until Instance is first read.
		/// </summary>
		private static ContactCallbackService instance;

		/// <summary>
		/// A private constructor means callers can only get an object through Instance.
		/// </summary>
		private ContactCallbackService() { }

		/// <summary>
		/// Static property giving access to the instance of this singleton
		/// </summary>
		public static ContactCallbackService Instance
		{
			get
			{
				// Creates the object on the first read; every later read returns that same object.
				if (instance == null)
				{
					instance = new ContactCallbackService();
				}
				return instance;
			}
		}

		/// <summary>
		/// Starts the Callback service. The actual callback can occur first after this end point has been created.
		/// Any running host is stopped first, then the host is opened to accept callbacks.
		/// </summary>
		public override void StartCallbackService()
		{
			// Stop does nothing unless a host was started, so calling it here lets a second Start
			// close the old host before ServiceHelper assigns a new one.
			StopCallbackService();

			try
			{
				// The host field is passed by ref so ServiceHelper can store the host it opens.
				// The service type and the listener contract type tell WCF what to host.
				ServiceHelper.StartCallbackService(ref callbackServiceHost, typeof(ContactCallbackService), typeof(ContactCallbackListener));
				// Reads endpoint index 0, so the opened host is expected to have at least one
				// endpoint.
				log.Info("Contact Callback Service running at endpoint: " + callbackServiceHost.Description.Endpoints[0].Address);
				// Set only after opening and logging succeed, so after a failed start the flag is
				// false and StopCallbackService will not try to close the host.
				isHostStarted = true;
			}
			catch (ArgumentNullException e)
			{
				// Each catch logs the message and stack trace and then rethrows, so the caller
				// still sees the failure. Exception types not listed here pass through without
				// this log entry.
				log.Error("ArgumentNullException occured opening Contact Callback Service. [Message = " + e.Message + "][StackTrace = " + e.StackTrace + "]");
				throw e;
			}
			catch (InvalidOperationException e)
			{
				log.Error("InvalidOperationException occured opening Contact Callback Service. [Message = " + e.Message + "][StackTrace = " + e.StackTrace + "]");
				throw e;
			}
			catch (CommunicationObjectFaultedException e)
			{
				log.Error("CommunicationObjectFaultedException occured opening Contact Callback Service. [Message = " + e.Message + "][StackTrace = " + e.StackTrace + "]");
				throw e;
			}
			catch (TimeoutException e)
			{
				log.Error("TimeoutException occured opening Contact Callback Service. [Message = " + e.Message + "][StackTrace = " + e.StackTrace + "]");
				throw e;
			}
		}

		/// <summary>
		/// Pointer to code logic that stops the callbackService
		/// </summary>
		public override void StopCallbackService()
		{
			// Without a started host this method returns at once, which lets StartCallbackService
			// call it unconditionally.
			if (isHostStarted)
			{
				log.Info("Closing Contact Service Callback Listener");

				try
				{
					// Close shuts the host down gracefully. If it faults or times out, the catch
					// blocks below abort the host instead.
					callbackServiceHost.Close();
					log.Info("Contact Service Callback Listener Closed.");
				}
				catch (CommunicationObjectFaultedException e)
				{
					string msg = "Contact Callback Service could not be stopped - CommunicationObjectFaultedException. Aborting now.";
					// Abort tears the host down immediately, so it is gone before the exception is
					// logged and rethrown.
					callbackServiceHost.Abort();
					log.Error(msg + "[StackTrace = " + e.StackTrace + ")");
					throw e;
				}
				catch (TimeoutException e)
				{
					string msg = "Contact Callback Service could not be stopped - TimeoutException. Aborting now.";
					callbackServiceHost.Abort();
					log.Error(msg + "[StackTrace = " + e.StackTrace + ")");
					throw e;
				}
				finally
				{
					// Clears the flag whether Close succeeded or the host was aborted, so a later
					// Stop will not touch this host again.
					isHostStarted = false;
				}
			}
		}

		#region ContactCallbackListener Members

		/// <summary>
		/// Queues a CONTACT_ERROR event that carries the reported error.
		/// </summary>
		public void onError(onError request)
		{
			// IsValidRequester is inherited. A rejected caller is dropped here without queuing or
			// logging anything.
			if (!IsValidRequester(OperationContext.Current))
			{
				return;
			}

			// Only callbacks addressed to this client's current id reach the event queue.
			if (ContextManager.Instance.ClientId == request.clientId)
			{
				ErrorEventArgs args = new ErrorEventArgs(request.Error);
				// The sequence number from the request travels with the item, and the name string
				// is what tells the queue's consumers which kind of event it is.
				EventQueueManager.AddItem(request.sequenceNumber, "CONTACT_ERROR", args);

				if (log.IsDebugEnabled)
				{
					log.Debug("ContactCallbackService.onError: " + args.ErrorCode);
				}
			}
			else
			{
				// Both ids pass through PrintSecuredClientId before logging, so the raw values are
				// never written. The callback is otherwise ignored.
				log.Fatal("Incorrect ID received for callback ContactCallbackService.onError. [Expected = "
					+ PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
			}
		}

		/// <summary>
		/// Queues a CONTACT_UPDATED event for a single changed contact.
		/// </summary>
		public void onContactUpdated(onContactUpdated request)
		{
			if (!IsValidRequester(OperationContext.Current))
			{
				return;
			}

			if (ContextManager.Instance.ClientId == request.clientId)
			{
				ContactUpdatedEventArgs args = new ContactUpdatedEventArgs(request.Contact);
				EventQueueManager.AddItem(request.sequenceNumber, "CONTACT_UPDATED", args);

				if (log.IsDebugEnabled)
				{
					log.Debug("ContactCallbackService.onContactUpdated: ContactId = " + args.Contact.contactId);
				}
			}
			else
			{
				log.Fatal("Incorrect ID received for callback ContactCallbackService.onContactUpdated. [Expected = "
					+ PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
			}
		}

		/// <summary>
		/// Queues a CONTACT_CAPABILITIES_UPDATED event with the capability array as received.
		/// </summary>
		public void onCapabilitiesUpdated(onCapabilitiesUpdated request)
		{
			if (!IsValidRequester(OperationContext.Current))
			{
				return;
			}

			if (ContextManager.Instance.ClientId == request.clientId)
			{
				ContactCapabilitiesUpdatedEventArgs args = new ContactCapabilitiesUpdatedEventArgs(request.capabilities);
				EventQueueManager.AddItem(request.sequenceNumber, "CONTACT_CAPABILITIES_UPDATED", args);

				if (log.IsDebugEnabled)
				{
					// The capability list is only built when debug logging is on, so this loop
					// costs nothing otherwise.
					StringBuilder log_str = new StringBuilder();
					log_str.Append("ContactCallbackService.onCapabilitiesUpdated. ");
					log_str.Append("[ClientID = " + PrintoutHelper.PrintSecuredClientId(request.clientId));
					log_str.Append("/Capabilities = (");

					ContactServiceCapability[] capabilities = request.capabilities;
					for (int i = 0; i < capabilities.Length; i++)
					{
						// Puts a separator before every element except the first, so capabilities
						// A, B and C are written as "(A,B,C)" with no trailing comma.
						if (i != 0)
						{
							log_str.Append(",");
						}
						log_str.Append(capabilities[i].ToString());
					}
					log_str.Append(")]");

					log.Debug(log_str.ToString());
				}
			}
			else
			{
				log.Fatal("Incorrect ID received for callback ContactCallbackService.onCapabilitiesUpdated. [Expected = "
					+ PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
			}
		}

		/// <summary>
		/// Carries a capability array like onCapabilitiesUpdated, but is queued under
		/// CONTACT_SNAPSHOT so consumers can tell the two apart.
		/// </summary>
		public void onContactSnapshot(onContactSnapshot request)
		{
			if (!IsValidRequester(OperationContext.Current))
			{
				return;
			}

			if (ContextManager.Instance.ClientId == request.clientId)
			{
				ContactSnapShotEventArgs args = new ContactSnapShotEventArgs(request.capabilities);
				EventQueueManager.AddItem(request.sequenceNumber, "CONTACT_SNAPSHOT", args);

				if (log.IsDebugEnabled)
				{
					StringBuilder log_str = new StringBuilder();
					log_str.Append("ContactCallbackService.onContactSnapshot. ");
					log_str.Append("[ClientID = " + PrintoutHelper.PrintSecuredClientId(request.clientId));
					log_str.Append("/Capabilities = (");

					ContactServiceCapability[] capabilities = request.capabilities;
					for (int i = 0; i < capabilities.Length; i++)
					{
						if (i != 0)
						{
							log_str.Append(",");
						}
						log_str.Append(capabilities[i].ToString());
					}

					log_str.Append(")]");

					log.Debug(log_str.ToString());
				}
			}
			else
			{
				log.Fatal("Incorrect ID received for callback ContactCallbackService.onContactSnapshot. [Expected = "
					+ PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
			}
		}

		/// <summary>
		/// Queues a CONTACT_GROUPS_ADDED event with the group summaries.
		/// </summary>
		public void onGroupsAdded(onGroupsAdded request)
		{
			if (!IsValidRequester(OperationContext.Current))
			{
				return;
			}

			if (ContextManager.Instance.ClientId == request.clientId)
			{
				ContactGroupsAddedEventArgs args = new ContactGroupsAddedEventArgs(request.groupSummary);
				EventQueueManager.AddItem(request.sequenceNumber, "CONTACT_GROUPS_ADDED", args);

				// The summary text is built before the debug check, so it is assembled on every
				// matching callback.
				StringBuilder groupSummaryStr = new StringBuilder();

				foreach (GroupSummary groupSum in request.groupSummary)
				{
					// Each group is written as id-name followed by a comma; for example, groups 1
					// "Work" and 2 "Home" give "1-Work,2-Home,".
					groupSummaryStr.Append(groupSum.groupId + "-" + groupSum.name + ",");
				}

				if (log.IsDebugEnabled)
				{
					log.Debug("ContactCallbackService.onGroupsAdded. [GroupSummary = (" + groupSummaryStr.ToString() + ")]");
				}
			}
			else
			{
				log.Fatal("Incorrect ID received for callback ContactCallbackService.onGroupsAdded. [Expected = "
					+ PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
			}
		}

		/// <summary>
		/// Queues a CONTACT_CONTACTS_ADDED_TO_GROUP event with the target group id and the added
		/// contact summaries.
		/// </summary>
		public void onContactsAddedToGroup(onContactsAddedToGroup request)
		{
			if (!IsValidRequester(OperationContext.Current))
			{
				return;
			}

			if (ContextManager.Instance.ClientId == request.clientId)
			{
				ContactsAddedToGroupEventArgs args = new ContactsAddedToGroupEventArgs(request.groupId, request.contactSummaries);
				EventQueueManager.AddItem(request.sequenceNumber, "CONTACT_CONTACTS_ADDED_TO_GROUP", args);

				StringBuilder contactSummaryStr = new StringBuilder();

				foreach (ContactSummary contactSum in request.contactSummaries)
				{
					// Each contact is written as id-name-uri-photoUri, and every entry, including
					// the last, ends with a comma.
					contactSummaryStr.Append(contactSum.contactId + "-" + contactSum.name + "-" + contactSum.uri + "-" + contactSum.photoUri + ",");
				}

				if (log.IsDebugEnabled)
				{
					log.Debug("ContactCallbackService.onContactsAddedToGroup. [GroupId = " + request.groupId + "/ContactSummary = (" + contactSummaryStr.ToString() + ")]");
				}
			}
			else
			{
				log.Fatal("Incorrect ID received for callback ContactCallbackService.onContactsAddedToGroup. [Expected = "
					+ PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
			}
		}

		/// <summary>
		/// Queues a CONTACT_CONTACTS_UPDATED event with the full contact objects.
		/// </summary>
		public void onContactsUpdated(onContactsUpdated request)
		{
			if (!IsValidRequester(OperationContext.Current))
			{
				return;
			}

			if (ContextManager.Instance.ClientId == request.clientId)
			{
				ContactsUpdatedEventArgs args = new ContactsUpdatedEventArgs(request.contacts);
				EventQueueManager.AddItem(request.sequenceNumber, "CONTACT_CONTACTS_UPDATED", args);
				StringBuilder contactsStr = new StringBuilder();

				foreach (Contact contact in request.contacts)
				{
					// Each contact is written as contactId-displayName followed by a comma.
					contactsStr.Append(contact.contactId + "-" + contact.displayName + ",");
				}

				if (log.IsDebugEnabled)
				{
					log.Debug("ContactCallbackService.onContactsUpdated. [Contacts = (" + contactsStr.ToString() + ")]");
				}
			}
			else
			{
				log.Fatal("Incorrect ID received for callback ContactCallbackService.onContactsUpdated. [Expected = "
					+ PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
			}
		}

		/// <summary>
		/// Queues a CONTACT_PRESENCE_UPDATED event with the presence entries.
		/// </summary>
		public void onPresenceUpdated(onPresenceUpdated request)
		{
			if (!IsValidRequester(OperationContext.Current))
			{
				return;
			}

			if (ContextManager.Instance.ClientId == request.clientId)
			{
				ContactPresenceUpdatedEventArgs args = new ContactPresenceUpdatedEventArgs(request.contactPresences);
				EventQueueManager.AddItem(request.sequenceNumber, "CONTACT_PRESENCE_UPDATED", args);

				if (log.IsDebugEnabled)
				{
					StringBuilder presenceData = new StringBuilder();

					foreach (ContactPresence presence in request.contactPresences)
					{
						presenceData.Append(presence.contactId + "-" + presence.presence + ",");
					}

					// Drops the last character, the trailing comma, so two entries come out as
					// "c1-P1,c2-P2". For an empty list the length is 0 and nothing is removed.
					if (presenceData.Length > 0)
					{
						presenceData.Remove(presenceData.Length - 1, 1);
					}

					log.Debug("ContactCallbackService.onPresenceUpdated: [ContactPresences = (" + presenceData.ToString() + ")]");
				}
			}
			else
			{
				log.Fatal("Incorrect ID received for callback ContactCallbackService.onPresenceUpdated. [Expected = "
					+ PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
			}
		}

		/// <summary>
		/// Queues a CONTACT_CONTACTS_REMOVED_FROM_GROUP event with the group id and the removed
		/// contact ids.
		/// </summary>
		public void onContactsRemovedFromGroup(onContactsRemovedFromGroup request)
		{
			if (!IsValidRequester(OperationContext.Current))
			{
				return;
			}

			if (ContextManager.Instance.ClientId == request.clientId)
			{
				ContactsRemovedFromGroupEventArgs args = new ContactsRemovedFromGroupEventArgs(request.groupId, request.contactIds);
				EventQueueManager.AddItem(request.sequenceNumber, "CONTACT_CONTACTS_REMOVED_FROM_GROUP", args);

				if (log.IsDebugEnabled)
				{
					StringBuilder contactIds = new StringBuilder();
					foreach (String id in request.contactIds)
					{
						contactIds.Append(id + ",");
					}

					// Removes the comma after the last id. The length check keeps Remove from
					// being called on an empty builder.
					if (contactIds.Length > 0)
					{
						contactIds.Remove(contactIds.Length - 1, 1);
					}

					log.Debug("ContactCallbackService.onContactsRemovedFromGroup: [GroupId = " + request.groupId + "/ContactIds = (" + contactIds.ToString() + ")]");
				}
			}
			else
			{
				log.Fatal("Incorrect ID received for callback ContactCallbackService.onContactsRemovedFromGroup. [Expected = "
					+ PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
			}
		}

		/// <summary>
		/// Queues a CONTACT_ON_GROUP_REMOVED event that carries only the removed group's id.
		/// </summary>
		public void onGroupRemoved(onGroupRemoved request)
		{
			if (!IsValidRequester(OperationContext.Current))
			{
				return;
			}

			if (ContextManager.Instance.ClientId == request.clientId)
			{
				ContactGroupRemovedEventArgs args = new ContactGroupRemovedEventArgs(request.groupId);
				EventQueueManager.AddItem(request.sequenceNumber, "CONTACT_ON_GROUP_REMOVED", args);

				if (log.IsDebugEnabled)
				{
					log.Debug("ContactCallbackService.onGroupRemoved: [Group ID = " + request.groupId + "]");
				}
			}
			else
			{
				log.Fatal("Incorrect ID received for callback ContactCallbackService.onGroupRemoved. [Expected = "
					+ PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
			}
		}

		/// <summary>
		/// Queues a CONTACTS_REMOVED_FROM_CACHE event with the ids removed from the cache.
		/// </summary>
		public void onContactsRemovedFromCache(onContactsRemovedFromCache request)
		{
			if (!IsValidRequester(OperationContext.Current))
			{
				return;
			}

			if (ContextManager.Instance.ClientId == request.clientId)
			{
				ContactsRemovedFromCacheEventArgs args = new ContactsRemovedFromCacheEventArgs(request.contactIds);
				EventQueueManager.AddItem(request.sequenceNumber, "CONTACTS_REMOVED_FROM_CACHE", args);

				if (log.IsDebugEnabled)
				{
					log.Debug("ContactCallbackService.onContactsRemovedFromCache: [Contact Ids = " + request.contactIds + "]");
				}
			}
			else
			{
				log.Fatal("Incorrect ID received for callback ContactCallbackService.onContactsRemovedFromCache. [Expected = "
					+ PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
			}
		}

		/// <summary>
		/// Queues a CONTACTS_BLOCKED event with the blocked contact ids.
		/// </summary>
		public void onContactsBlocked(onContactsBlocked request)
		{
			if (!IsValidRequester(OperationContext.Current))
			{
				return;
			}

			if (ContextManager.Instance.ClientId == request.clientId)
			{
				ContactsBlockedEventArgs args = new ContactsBlockedEventArgs(request.contactIds);
				EventQueueManager.AddItem(request.sequenceNumber, "CONTACTS_BLOCKED", args);

				if (log.IsDebugEnabled)
				{
					log.Debug("ContactCallbackService.onContactsBlocked: [Contact Ids = " + request.contactIds + "]");
				}
			}
			else
			{
				log.Fatal("Incorrect ID received for callback ContactCallbackService.onContactsBlocked. [Expected = "
					+ PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
			}
		}

		/// <summary>
		/// Queues a CONTACTS_ALLOWED event with the allowed contact ids, following the same checks
		/// as the other callbacks.
		/// </summary>
		public void onContactsAllowed(onContactsAllowed request)
		{
			if (!IsValidRequester(OperationContext.Current))
			{
				return;
			}

			if (ContextManager.Instance.ClientId == request.clientId)
			{
				ContactsAllowedEventArgs args = new ContactsAllowedEventArgs(request.contactIds);
				EventQueueManager.AddItem(request.sequenceNumber, "CONTACTS_ALLOWED", args);

				if (log.IsDebugEnabled)
				{
					log.Debug("ContactCallbackService.onContactsAllowed: [Contact Ids = " + request.contactIds + "]");
				}
			}
			else
			{
				log.Fatal("Incorrect ID received for callback ContactCallbackService.onContactsAllowed. [Expected = "
					+ PrintoutHelper.PrintSecuredClientId(ContextManager.Instance.ClientId) + "][Actual = " + PrintoutHelper.PrintSecuredClientId(request.clientId) + "]");
			}
		}

		#endregion
	}
}
