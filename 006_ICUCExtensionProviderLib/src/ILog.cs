/*
 * Gives managed code one dual COM entry point for writing a message at an integer log level; the
 * managed side passes the level unchanged and does not check it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ICUCExtensionProviderLib
{
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
	[Guid("B0B5FAA8-DBFF-429D-AD8C-EA299B9CBF3E")]
	[ComImport]
	public interface ILog
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void LogMessage([In] int logLevel, [In][MarshalAs(UnmanagedType.BStr)] string messageText);
	}
}
