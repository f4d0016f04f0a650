/*
 * A COM sink for _IPresenceStateEvents, hidden in the type library, holding only a cookie set to
 * zero.
 */
namespace ICUCExtensionProviderLib
{
  using System.Runtime.InteropServices;
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public sealed class _IPresenceStateEvents_SinkHelper : _IPresenceStateEvents
  {
    public int m_dwCookie;

    internal _IPresenceStateEvents_SinkHelper()
    {
      m_dwCookie = 0;
    }
  }
}
