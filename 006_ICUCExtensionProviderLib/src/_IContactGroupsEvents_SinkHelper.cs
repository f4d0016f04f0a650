/*
 * A COM-visible sink object for contact groups events whose m_dwCookie holds the Advise cookie, 0
 * until set.
 */
using System.Runtime.InteropServices;

namespace ICUCExtensionProviderLib
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IContactGroupsEvents_SinkHelper : _IContactGroupsEvents
	{
		public int m_dwCookie;

		internal _IContactGroupsEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
		}
	}
}
