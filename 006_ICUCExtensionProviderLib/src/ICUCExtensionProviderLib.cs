/*
 * Declares managed COM interop views of a type library: dual dispatch interfaces for listener
 * registration, contact groups, contacts and conversations, plus three creatable coclasses that
 * implement them. A caller creates a coclass with new, which makes the runtime activate the COM
 * object by the class GUID. It then calls methods whose extern bodies the runtime forwards to that
 * object. Listener objects are handed to EventListenerManagerClass as interface pointers of their
 * event interface. Contacts and conversations come back as IDispatch objects and are passed into
 * other methods as plain objects.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ICUCExtensionProviderLib
{
	/// <summary>
	/// The GUID is the interface ID used in QueryInterface. For a ComImport interface the
	/// declaration order of its methods sets the vtable slots after IDispatch, so methods here must
	/// not be reordered, added or removed. DispId values serve late-bound Invoke calls instead.
	/// </summary>
	[ComImport]
	[Guid("48F91EF1-DBF2-40AE-8E47-68542379F93F")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IEventListenerManager
	{
		/// <summary>
		/// MarshalAs Interface passes the listener as a pointer of _IProviderManagementEvents
		/// rather than IDispatch, so the object handed in must implement that interface.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddProviderManagementListener([In][MarshalAs(UnmanagedType.Interface)] _IProviderManagementEvents pProviderManagementEvents);

		/// <summary>
		/// Counterpart of AddProviderManagementListener, with the listener marshaled the same way.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void RemoveProviderManagementListener([In][MarshalAs(UnmanagedType.Interface)] _IProviderManagementEvents pProviderManagmentEvents);

		/// <summary>
		/// The same registration scheme as DispIds 1 and 2, applied to IM and presence listeners.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddIMAndPresenceEventListener([In][MarshalAs(UnmanagedType.Interface)] _IIMAndPresenceEvents pIMAndPresenceEvents);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveIMAndPresenceEventListener([In][MarshalAs(UnmanagedType.Interface)] _IIMAndPresenceEvents pProviderManagmentEvents);

		/// <summary>
		/// Conversation listeners follow the same Add and Remove pairing, at DispIds 5 and 6.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void AddConversationEventListener([In][MarshalAs(UnmanagedType.Interface)] _IConversationEvents pConversationEventListener);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveConversationEventListener([In][MarshalAs(UnmanagedType.Interface)] _IConversationEvents pConversationEventListener);
	}

	/// <summary>
	/// Only Item is declared here, at DispId 2. It returns a late-bound IDispatch object, so the
	/// caller must cast it or call through IDispatch.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("7C758E69-A925-42E6-8BD1-CA7EA27676CF")]
	public interface IContactGroups
	{
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Item([In] int index);
	}

	[ComImport]
	[Guid("EEC5CE10-45CD-4BFD-86E4-5A2F6ACE7E0A")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IContacts
	{
		/// <summary>
		/// Returns the element for index as an IDispatch object. The same object can later be
		/// handed to Remove.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Item([In] int index);

		/// <summary>
		/// Takes the contact as IDispatch, so an object obtained from Item can be passed back
		/// directly.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Remove([In][MarshalAs(UnmanagedType.IDispatch)] object pContact);
	}

	/// <summary>
	/// Each member takes conversationHwnd as its first int argument to say which conversation it
	/// acts on.
	/// </summary>
	[ComImport]
	[Guid("A42E55C1-7748-44D5-80FA-E52F9CCDA65E")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IConversation
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void AddContact([In] int conversationHwnd, [In][MarshalAs(UnmanagedType.IDispatch)] object pDispContact);

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void End([In] int conversationHwnd);

		/// <summary>
		/// Returns the conversation for conversationHwnd as an IDispatch object rather than a typed
		/// interface.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetConversationByHwnd([In] int conversationHwnd);

		/// <summary>
		/// Adds a contact by an address string, marshaled as a BSTR, instead of by contact object
		/// as AddContact does.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddContactByAddress([In] int conversationHwnd, [In][MarshalAs(UnmanagedType.BStr)] string contactAddress);
	}

	/// <summary>
	/// Contacts are added and removed as IDispatch objects, and GetContacts also returns an
	/// IDispatch object.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("88583C8F-3075-4F4C-86D6-95CABD86D9DF")]
	public interface IContactGroup
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddContact([In][MarshalAs(UnmanagedType.IDispatch)] object contact);

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetContacts();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void RemoveContact([In][MarshalAs(UnmanagedType.IDispatch)] object contact);
	}

	/// <summary>
	/// new ContactGroupClass() activates the COM object by this GUID. ClassInterfaceType.None
	/// exposes no generated class interface. ComSourceInterfaces names _IContactGroupEvents as the
	/// event source, written as a null-separated list of names ended by a double null.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("1CE8C877-FDC3-40BA-AAA2-9EFA875BACD1")]
	[ComSourceInterfaces("ICUCExtensionProviderLib._IContactGroupEvents\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	public class ContactGroupClass : IContactGroup, ContactGroup, _IContactGroupEvents_Event
	{
		/// <summary>
		/// extern with InternalCall: there is no managed body, and the runtime forwards the call to
		/// the wrapped COM object through IContactGroup.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void AddContact([In][MarshalAs(UnmanagedType.IDispatch)] object contact);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetContacts();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void RemoveContact([In][MarshalAs(UnmanagedType.IDispatch)] object contact);
	}

	/// <summary>
	/// Creatable coclass for conversations. Its methods carry the same DispIds as IConversation, so
	/// early-bound and late-bound calls reach the same members.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("ICUCExtensionProviderLib._IConversationEvents\0\0")]
	[Guid("61B881E4-4AB4-45F6-A9A7-40AD064C1212")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class ConversationClass : IConversation, Conversation, _IConversationEvents_Event
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void AddContact([In] int conversationHwnd, [In][MarshalAs(UnmanagedType.IDispatch)] object pDispContact);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void End([In] int conversationHwnd);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetConversationByHwnd([In] int conversationHwnd);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void AddContactByAddress([In] int conversationHwnd, [In][MarshalAs(UnmanagedType.BStr)] string contactAddress);

		/// <summary>
		/// The events are extern like the methods, so adding or removing a handler has no managed
		/// accessor in this class and is supplied by the runtime.
		/// </summary>
		public virtual extern event _IConversationEvents_OnConversationStartedEventHandler OnConversationStarted;

		public virtual extern event _IConversationEvents_OnConversationEndedEventHandler OnConversationEnded;

		public virtual extern event _IConversationEvents_OnConversationContactAddedEventHandler OnConversationContactAdded;

		public virtual extern event _IConversationEvents_OnConversationContactRemovedEventHandler OnConversationContactRemoved;
	}

	/// <summary>
	/// Creatable coclass for listener registration. It raises events of
	/// _IEventListenerManagerEvents, as named in ComSourceInterfaces.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("ICUCExtensionProviderLib._IEventListenerManagerEvents\0\0")]
	[Guid("0B1024B4-72D1-4BB1-BB9A-FFE122345D1A")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class EventListenerManagerClass : IEventListenerManager, EventListenerManager, _IEventListenerManagerEvents_Event
	{
		/// <summary>
		/// Forwarded the same way as the other extern methods. Its DispIds match
		/// IEventListenerManager one for one.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void AddProviderManagementListener([In][MarshalAs(UnmanagedType.Interface)] _IProviderManagementEvents pProviderManagementEvents);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void RemoveProviderManagementListener([In][MarshalAs(UnmanagedType.Interface)] _IProviderManagementEvents pProviderManagmentEvents);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void AddIMAndPresenceEventListener([In][MarshalAs(UnmanagedType.Interface)] _IIMAndPresenceEvents pIMAndPresenceEvents);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern void RemoveIMAndPresenceEventListener([In][MarshalAs(UnmanagedType.Interface)] _IIMAndPresenceEvents pProviderManagmentEvents);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void AddConversationEventListener([In][MarshalAs(UnmanagedType.Interface)] _IConversationEvents pConversationEventListener);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void RemoveConversationEventListener([In][MarshalAs(UnmanagedType.Interface)] _IConversationEvents pConversationEventListener);
	}
}
