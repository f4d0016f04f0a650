/*
 * A COM-visible sink object for phone events whose m_dwCookie holds its Advise cookie, 0 until
 * set.
 */
using System.Runtime.InteropServices;

namespace ICUCExtensionProviderLib
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IPhoneEvents_SinkHelper : _IPhoneEvents
	{
		public int m_dwCookie;

		internal _IPhoneEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
		}
	}
}
