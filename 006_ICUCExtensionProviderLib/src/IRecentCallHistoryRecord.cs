/*
 * Returns one call-history record's default formatted text, converted from a BSTR to a string,
 * through a dual COM interface with a single member.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ICUCExtensionProviderLib
{
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("4FE71583-7800-4E89-8107-A7DF574A496F")]
	[ComImport]
	public interface IRecentCallHistoryRecord
	{
		/// <summary>
		/// The DispId is 6, so late-bound callers must use 6 rather than 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetDefaultFormattedRecordString();
	}
}
