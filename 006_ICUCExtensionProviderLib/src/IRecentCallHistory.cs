/*
 * Requests recent call-history records from a COM component, passing the requested count as an int
 * and returning a single IDispatch object that callers cast or late-bind.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ICUCExtensionProviderLib
{
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
	[Guid("E72BC253-8749-458B-AE58-A72FC9F71955")]
	[ComImport]
	public interface IRecentCallHistory
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetRecentCallHistoryRecords([In] int numberOfRecords);
	}
}
