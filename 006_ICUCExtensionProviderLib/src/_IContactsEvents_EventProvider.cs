/*
 * Keeps a COM connection point container for the contacts events interface. Init looks up the
 * connection point by interface id and replaces the helper list with an empty one, and Dispose
 * triggers finalization through reflection.
 */
namespace ICUCExtensionProviderLib
{
  using System;
  using System.Runtime.InteropServices;
  using System.Collections;
  using System.Runtime.InteropServices.ComTypes;
  internal sealed partial class _IContactsEvents_EventProvider : _IContactsEvents_Event, IDisposable
  {
    private IConnectionPointContainer m_ConnectionPointContainer;
    /// <summary>
    /// Replaced by a new, empty list on every Init call, so any helpers stored before are dropped
    /// from it.
    /// </summary>
    private ArrayList m_aEventSinkHelpers;
    private IConnectionPoint m_ConnectionPoint;

    private void Init()
    {
      IConnectionPoint ConnectionPoint = null;
      Guid tmp = new Guid(new byte[16]
      {
        0x16,
        0x7C,
        0x28,
        0x36,
        0x10,
        0xE3,
        0xD4,
        0x4B,
        0xB0,
        0x28,
        0xF0,
        0xEC,
        0x82,
        0x49,
        0x18,
        0x96
      });
      // Passes the Guid built from the bytes above by reference as the interface id to look up.
      m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out ConnectionPoint);
      m_ConnectionPoint = (IConnectionPoint) ConnectionPoint;
      m_aEventSinkHelpers = new ArrayList();
    }

    public _IContactsEvents_EventProvider(object connectionPointContainer)
    {
      m_ConnectionPointContainer = (IConnectionPointContainer) connectionPointContainer;
    }

    public void Dispose()
    {
      // Object.Finalize is not callable from C# source, hence the reflection call;
      // SuppressFinalize then keeps the collector from finalizing this instance again.
      typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
      GC.SuppressFinalize(this);
    }
  }
}
