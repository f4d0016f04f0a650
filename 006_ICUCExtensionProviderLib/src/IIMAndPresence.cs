/*
 * Declares the contact, group, instant-messaging and presence operations of a COM component so
 * that managed code can call them through a dual interface bound by the GUID below. Each member is
 * marked InternalCall and has no managed body, so the runtime forwards every call to the COM
 * object. Strings are marshaled as BSTRs, and returned objects arrive as IDispatch references that
 * callers late-bind or cast to a matching interface.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ICUCExtensionProviderLib
{
	/// <summary>
	/// Dual and dispatchable, so callers can bind either by vtable slot or by DispId; declaration
	/// order fixes the slots, so inserting or reordering members shifts every later early-bound
	/// call.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
	[Guid("D5ADD1A1-2DB5-4528-A392-CAE045E24F34")]
	[ComConversionLoss]
	[ComImport]
	public interface IIMAndPresence
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		System.IntPtr IsInstantMessagingCapable();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void ResolveContact([In][MarshalAs(UnmanagedType.BStr)] string contactAddress);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetContactGroups();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetContacts();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetContact([In][MarshalAs(UnmanagedType.BStr)] string bstrSigninName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void AddContact([In][MarshalAs(UnmanagedType.BStr)] string contactAddress);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddContactGroup([In][MarshalAs(UnmanagedType.BStr)] string groupName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		void RemoveContact([In][MarshalAs(UnmanagedType.IDispatch)] object pContact);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		void RemoveContactGroup([In][MarshalAs(UnmanagedType.BStr)] ref string pbstrContactGroupName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object StartInstantMessage([In][MarshalAs(UnmanagedType.BStr)] string address);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object StartInstantMessageWithContact([In][MarshalAs(UnmanagedType.IDispatch)] object pDispContact);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object StartInstantMessageConference([MarshalAs(UnmanagedType.Struct)] ref object vContacs);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetPresenceForContact([In][MarshalAs(UnmanagedType.BStr)] string contactAddress);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetContactByUserId([In][MarshalAs(UnmanagedType.BStr)] string userId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetContactsForGroup([In][MarshalAs(UnmanagedType.BStr)] string groupName);
	}
}
