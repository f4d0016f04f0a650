/*
 * Indexes into call-history records over COM: Item takes an int index and returns the entry as an
 * IDispatch object, and the managed side checks no bounds.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ICUCExtensionProviderLib
{
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("25803974-73E6-4165-B799-E3E24D2F5B7A")]
	[ComImport]
	public interface IRecentCallHistoryRecords
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Item([In] int index);
	}
}
