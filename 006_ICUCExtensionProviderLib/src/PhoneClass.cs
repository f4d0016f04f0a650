/*
 * Binds the creatable COM phone class. Constructing it activates the component, and its call
 * methods forward with the same DispIds and marshaling as IPhone. It also implements an events
 * interface whose source is named in ComSourceInterfaces.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ICUCExtensionProviderLib
{
	[ComSourceInterfaces("ICUCExtensionProviderLib._IPhoneEvents\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("0389FBBA-6E36-4F5D-9B9D-C702E3807B7F")]
	[ComImport]
	public class PhoneClass : IPhone, Phone, _IPhoneEvents_Event
	{
		/// <summary>
		/// DispIds 1 to 11 must stay aligned with IPhone, because late-bound calls use these
		/// numbers, and a mismatch invokes a different COM method.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public
		virtual extern object StartCall([MarshalAs(UnmanagedType.BStr)] string address);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public
		virtual extern object StartVoiceCall([MarshalAs(UnmanagedType.BStr)] string address);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public
		virtual extern object StartVideoCall([MarshalAs(UnmanagedType.BStr)] string address);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public
		virtual extern object StartCallWithContact([In][MarshalAs(UnmanagedType.IDispatch)] object pContact);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public
		virtual extern object StartVideoCallWithContact([In][MarshalAs(UnmanagedType.IDispatch)] object pContact);

		/// <summary>
		/// C# requires a variable for the ref argument, which is marshaled as a VARIANT, so a
		/// literal or expression cannot be passed directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public
		virtual extern object StartPhoneConference([In][MarshalAs(UnmanagedType.Struct)] ref object vContacts);

		/// <summary>
		/// EditAndCall returns nothing, so unlike the Start methods it gives the caller no object
		/// to follow up on.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public
		virtual extern void EditAndCall([MarshalAs(UnmanagedType.BStr)] string number);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		public
		virtual extern void CallContactWithNumberType([In][MarshalAs(UnmanagedType.BStr)] string number, [In][MarshalAs(UnmanagedType.BStr)] string numberType, [In][MarshalAs(UnmanagedType.BStr)] string contactName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		public
		virtual extern void VideoCallContactWithNumberType([In][MarshalAs(UnmanagedType.BStr)] string number, [In][MarshalAs(UnmanagedType.BStr)] string numberType, [In][MarshalAs(UnmanagedType.BStr)] string contactName);

		/// <summary>
		/// Both capability results arrive as raw ints with no conversion applied.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		public
		virtual extern int IsVideoCapable();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		public
		virtual extern int VideoByDefault();
	}
}
