/*
 * Creatable COM class for logging: constructing it activates the component by its GUID, and
 * LogMessage forwards to it with the same DispId as ILog.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ICUCExtensionProviderLib
{
	[Guid("A0301EF2-B63D-4620-AFB1-161AD3271070")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class LogClass : ILog, Log
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public
		virtual extern void LogMessage([In] int logLevel, [In][MarshalAs(UnmanagedType.BStr)] string messageText);
	}
}
