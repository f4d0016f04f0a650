using System.Runtime.InteropServices;

namespace ICUCExtensionProviderLib
{
	/// <summary>
	/// Outgoing interfaces that declare no methods here; their sink helpers implement nothing beyond
	/// the cookie. The GUIDs are the IIDs their event providers pass to FindConnectionPoint.
	/// </summary>
	[ComImport]
	[Guid("A9A97EA7-F67D-445A-990F-DD2918EAA20B")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface _IContactEvents
	{
	}

	/// <summary>
	/// IUnknown-based, so only the IID identifies the interface. Changing a GUID here changes which
	/// connection point its provider asks for.
	/// </summary>
	[ComImport]
	[Guid("B701854A-1E07-40CE-8FC4-10B5F664ACBA")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface _IContactGroupEvents
	{
	}

	[ComImport]
	[Guid("3363B3F9-CECD-49DC-983F-F7F3E3025C59")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface _IContactGroupsEvents
	{
	}

	[ComImport]
	[Guid("36287C16-E310-4BD4-B028-F0EC82491896")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface _IContactsEvents
	{
	}

	[ComImport]
	[Guid("3A8AC786-84F7-437B-B2FD-6CBA3D85C0FE")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface _IEventListenerManagerEvents
	{
	}

	[ComImport]
	[Guid("988A7E3C-54D7-4122-A125-F1F693C32091")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface _IPhoneEvents
	{
	}

	[ComImport]
	[Guid("8F1DE9AE-BBB8-495A-B636-A5AB1744B80A")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface _IPresenceStateEvents
	{
	}

	/// <summary>
	/// Managed event views of the outgoing interfaces. ComEventInterface names the provider that
	/// advises one sink helper per added handler on the coclass's connection point.
	/// </summary>
	[ComEventInterface(typeof(_IContactEvents), typeof(_IContactEvents_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface _IContactEvents_Event
	{
	}

	/// <summary>
	/// FHidden keeps these views out of type library browsers, and ComVisible(false) keeps them
	/// from being exported back to COM.
	/// </summary>
	[ComEventInterface(typeof(_IContactGroupEvents), typeof(_IContactGroupEvents_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface _IContactGroupEvents_Event
	{
	}

	[ComEventInterface(typeof(_IContactGroupsEvents), typeof(_IContactGroupsEvents_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface _IContactGroupsEvents_Event
	{
	}

	[ComEventInterface(typeof(_IContactsEvents), typeof(_IContactsEvents_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface _IContactsEvents_Event
	{
	}

	/// <summary>
	/// Only this view and the IMAndPresence view declare events; subscribing through the other
	/// views is not possible.
	/// </summary>
	[ComEventInterface(typeof(_IConversationEvents), typeof(_IConversationEvents_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface _IConversationEvents_Event
	{
		/// <summary>
		/// Adding a handler advises a sink on the connection point. Removing must pass the same
		/// delegate, or that sink stays advised.
		/// </summary>
		event _IConversationEvents_OnConversationStartedEventHandler OnConversationStarted;
		event _IConversationEvents_OnConversationEndedEventHandler OnConversationEnded;
		event _IConversationEvents_OnConversationContactAddedEventHandler OnConversationContactAdded;
		event _IConversationEvents_OnConversationContactRemovedEventHandler OnConversationContactRemoved;
	}

	[ComEventInterface(typeof(_IEventListenerManagerEvents), typeof(_IEventListenerManagerEvents_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface _IEventListenerManagerEvents_Event
	{
	}

	[ComEventInterface(typeof(_IIMAndPresenceEvents), typeof(_IIMAndPresenceEvents_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface _IIMAndPresenceEvents_Event
	{
		/// <summary>
		/// Each event has its own delegate type, so handlers must match that delegate's signature.
		/// </summary>
		event _IIMAndPresenceEvents_OnContactAddedToGroupEventHandler OnContactAddedToGroup;
		event _IIMAndPresenceEvents_OnContactRemovedFromGroupEventHandler OnContactRemovedFromGroup;
		event _IIMAndPresenceEvents_OnContactPresenceChangedEventHandler OnContactPresenceChanged;
		event _IIMAndPresenceEvents_OnGroupAddedEventHandler OnGroupAdded;
		event _IIMAndPresenceEvents_OnGroupRemovedEventHandler OnGroupRemoved;
		event _IIMAndPresenceEvents_OnMyPresenceStateChangedEventHandler OnMyPresenceStateChanged;
		event _IIMAndPresenceEvents_OnMyPhoneChangeEventHandler OnMyPhoneChange;
		event _IIMAndPresenceEvents_OnContactResolvedEventHandler OnContactResolved;
	}

	[ComEventInterface(typeof(_IPhoneEvents), typeof(_IPhoneEvents_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface _IPhoneEvents_Event
	{
	}

	[ComEventInterface(typeof(_IPresenceStateEvents), typeof(_IPresenceStateEvents_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface _IPresenceStateEvents_Event
	{
	}
}
