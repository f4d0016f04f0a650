/*
 * Binds the creatable COM class for contacts, presence and instant messaging: constructing it
 * activates the COM object, and each member forwards to that object. It implements IIMAndPresence
 * with the same DispIds and parameter marshaling, and it also exposes eight events whose add and
 * remove accessors the runtime routes to the COM object's event source.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ICUCExtensionProviderLib
{
	/// <summary>
	/// The string names the event source interface in the null-separated, double-null-terminated
	/// form this attribute reads; the runtime uses it to connect event handlers to the COM object's
	/// outgoing calls.
	/// </summary>
	[ComSourceInterfaces("ICUCExtensionProviderLib._IIMAndPresenceEvents\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("227BBF36-4F34-4E34-84B8-F9F66F84E1EF")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class IMAndPresenceClass : IIMAndPresence, IMAndPresence, _IIMAndPresenceEvents_Event
	{
		/// <summary>
		/// Each DispId here must equal the one on the matching IIMAndPresence member, because both
		/// declarations reach the same COM method; a mismatch sends late-bound calls to a different
		/// method.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public
		virtual extern System.IntPtr IsInstantMessagingCapable();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public
		virtual extern void ResolveContact([In][MarshalAs(UnmanagedType.BStr)] string contactAddress);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public
		virtual extern object GetContactGroups();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public
		virtual extern object GetContacts();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public
		virtual extern object GetContact([In][MarshalAs(UnmanagedType.BStr)] string bstrSigninName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public
		virtual extern void AddContact([In][MarshalAs(UnmanagedType.BStr)] string contactAddress);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public
		virtual extern object AddContactGroup([In][MarshalAs(UnmanagedType.BStr)] string groupName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		public
		virtual extern void RemoveContact([In][MarshalAs(UnmanagedType.IDispatch)] object pContact);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		public
		virtual extern void RemoveContactGroup([In][MarshalAs(UnmanagedType.BStr)] ref string pbstrContactGroupName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public
		virtual extern object StartInstantMessage([In][MarshalAs(UnmanagedType.BStr)] string address);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public
		virtual extern object StartInstantMessageWithContact([In][MarshalAs(UnmanagedType.IDispatch)] object pDispContact);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public
		virtual extern object StartInstantMessageConference([MarshalAs(UnmanagedType.Struct)] ref object vContacs);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public
		virtual extern object GetPresenceForContact([In][MarshalAs(UnmanagedType.BStr)] string contactAddress);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public
		virtual extern object GetContactByUserId([In][MarshalAs(UnmanagedType.BStr)] string userId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public
		virtual extern object GetContactsForGroup([In][MarshalAs(UnmanagedType.BStr)] string groupName);

		/// <summary>
		/// The event is extern and has no managed backing field, so subscribing with += goes
		/// through the runtime's COM event plumbing, and there is no managed invocation list to
		/// inspect or clear.
		/// </summary>
		public
		virtual extern event _IIMAndPresenceEvents_OnContactAddedToGroupEventHandler OnContactAddedToGroup;

		public
		virtual extern event _IIMAndPresenceEvents_OnContactRemovedFromGroupEventHandler OnContactRemovedFromGroup;

		public
		virtual extern event _IIMAndPresenceEvents_OnContactPresenceChangedEventHandler OnContactPresenceChanged;

		public
		virtual extern event _IIMAndPresenceEvents_OnGroupAddedEventHandler OnGroupAdded;

		public
		virtual extern event _IIMAndPresenceEvents_OnGroupRemovedEventHandler OnGroupRemoved;

		public
		virtual extern event _IIMAndPresenceEvents_OnMyPresenceStateChangedEventHandler OnMyPresenceStateChanged;

		public
		virtual extern event _IIMAndPresenceEvents_OnMyPhoneChangeEventHandler OnMyPhoneChange;

		/// <summary>
		/// Handlers must match the delegate types named here; their signatures come from the event
		/// interface, not from this class.
		/// </summary>
		public
		virtual extern event _IIMAndPresenceEvents_OnContactResolvedEventHandler OnContactResolved;
	}
}
