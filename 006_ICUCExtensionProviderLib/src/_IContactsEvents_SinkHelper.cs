/*
 * A COM sink for _IContactsEvents, hidden in the type library, holding only a cookie that is
 * initialised to zero.
 */
namespace ICUCExtensionProviderLib
{
  using System.Runtime.InteropServices;
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public sealed class _IContactsEvents_SinkHelper : _IContactsEvents
  {
    public int m_dwCookie;

    internal _IContactsEvents_SinkHelper()
    {
      m_dwCookie = 0;
    }
  }
}
