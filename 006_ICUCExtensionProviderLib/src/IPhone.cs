/*
 * Declares the call operations of a COM phone component: plain, voice and video calls to an
 * address or to a contact object, conferences, dialing by number and number type, and two integer
 * queries. Calls bind through the dual interface by the GUID below. Addresses and numbers are
 * marshaled as BSTRs, and the Start methods return IDispatch objects.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ICUCExtensionProviderLib
{
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
	[Guid("0F4BAEF6-9396-4B59-BF39-8814F06F0EA1")]
	[ComImport]
	public interface IPhone
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object StartCall([MarshalAs(UnmanagedType.BStr)] string address);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object StartVoiceCall([MarshalAs(UnmanagedType.BStr)] string address);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object StartVideoCall([MarshalAs(UnmanagedType.BStr)] string address);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object StartCallWithContact([In][MarshalAs(UnmanagedType.IDispatch)] object pContact);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object StartVideoCallWithContact([In][MarshalAs(UnmanagedType.IDispatch)] object pContact);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object StartPhoneConference([In][MarshalAs(UnmanagedType.Struct)] ref object vContacts);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void EditAndCall([MarshalAs(UnmanagedType.BStr)] string number);

		/// <summary>
		/// All three strings are positional BSTRs, so swapping number, numberType and contactName
		/// still compiles but sends the wrong values.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		void CallContactWithNumberType([In][MarshalAs(UnmanagedType.BStr)] string number, [In][MarshalAs(UnmanagedType.BStr)] string numberType, [In][MarshalAs(UnmanagedType.BStr)] string contactName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		void VideoCallContactWithNumberType([In][MarshalAs(UnmanagedType.BStr)] string number, [In][MarshalAs(UnmanagedType.BStr)] string numberType, [In][MarshalAs(UnmanagedType.BStr)] string contactName);

		/// <summary>
		/// IsVideoCapable and VideoByDefault return a plain int with no bool marshaling applied, so
		/// callers interpret the value themselves.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		int IsVideoCapable();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		int VideoByDefault();
	}
}
