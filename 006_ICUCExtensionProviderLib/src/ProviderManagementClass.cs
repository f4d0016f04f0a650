/*
 * Creatable COM class for sign-in management: constructing it activates the component, and its
 * members forward to it with the same DispIds as IProviderManagement.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ICUCExtensionProviderLib
{
	[Guid("D7EC3ED3-BD58-4D67-8111-7FC1385F00D7")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class ProviderManagementClass : IProviderManagement, ProviderManagement
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public
		virtual extern void Signin();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public
		virtual extern void Signout();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public
		virtual extern object GetLoggedInUser();

		[DispId(4)]
		public
		virtual extern int SignedIn
		{
			// SignedIn has only a getter, so managed code can read the flag but not set it.
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
