/*
 * Exposes sign-in, sign-out, the logged-in user as an IDispatch object and a signed-in flag from a
 * COM component through a dual interface.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ICUCExtensionProviderLib
{
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("66BA3AC2-E25F-47E0-9587-D09230E08D9C")]
	[ComImport]
	public interface IProviderManagement
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Signin();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Signout();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetLoggedInUser();

		/// <summary>
		/// Nonzero while the client is signed in.
		/// </summary>
		[DispId(4)]
		int SignedIn
		{
			// The InternalCall attribute sits on the getter, so every read of SignedIn is a fresh
			// COM call with no managed caching.
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
