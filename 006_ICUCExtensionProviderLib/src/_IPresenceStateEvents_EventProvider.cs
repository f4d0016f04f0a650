/*
 * Keeps the connection point container for the presence state events interface. Init uses it to
 * look up the connection point and starts an empty helper list, and Dispose runs finalization by
 * reflection before suppressing it.
 */
namespace ICUCExtensionProviderLib
{
  using System;
  using System.Runtime.InteropServices;
  using System.Collections;
  using System.Runtime.InteropServices.ComTypes;
  internal sealed partial class _IPresenceStateEvents_EventProvider : _IPresenceStateEvents_Event, IDisposable
  {
    private IConnectionPointContainer m_ConnectionPointContainer;
    private ArrayList m_aEventSinkHelpers;
    private IConnectionPoint m_ConnectionPoint;

    private void Init()
    {
      IConnectionPoint ConnectionPoint = null;
      Guid tmp = new Guid(new byte[16]
      {
        0xAE,
        0xE9,
        0x1D,
        0x8F,
        0xB8,
        0xBB,
        0x5A,
        0x49,
        0xB6,
        0x36,
        0xA5,
        0xAB,
        0x17,
        0x44,
        0xB8,
        0xA
      });
      // The Guid built from the bytes above is passed as the interface id of the connection point
      // to find.
      m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out ConnectionPoint);
      m_ConnectionPoint = (IConnectionPoint) ConnectionPoint;
      m_aEventSinkHelpers = new ArrayList();
    }

    public _IPresenceStateEvents_EventProvider(object connectionPointContainer)
    {
      // Casting to IConnectionPointContainer throws InvalidCastException if the object does not
      // implement it.
      m_ConnectionPointContainer = (IConnectionPointContainer) connectionPointContainer;
    }

    public void Dispose()
    {
      // Object.Finalize is protected, so reflection calls it; SuppressFinalize then stops the
      // collector from finalizing this instance again.
      typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
      GC.SuppressFinalize(this);
    }
  }
}
