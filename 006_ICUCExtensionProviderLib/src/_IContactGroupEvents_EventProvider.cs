/*
 * Holds the connection point container for the contact group events interface. Init uses it to
 * look up the connection point and resets the helper list, and Dispose runs finalization by
 * reflection and then suppresses it.
 */
namespace ICUCExtensionProviderLib
{
  using System;
  using System.Runtime.InteropServices;
  using System.Collections;
  using System.Runtime.InteropServices.ComTypes;
  internal sealed partial class _IContactGroupEvents_EventProvider : _IContactGroupEvents_Event, IDisposable
  {
    private IConnectionPointContainer m_ConnectionPointContainer;
    private ArrayList m_aEventSinkHelpers;
    private IConnectionPoint m_ConnectionPoint;

    private void Init()
    {
      IConnectionPoint ConnectionPoint = null;
      Guid tmp = new Guid(new byte[16]
      {
        0x4A,
        0x85,
        0x1,
        0xB7,
        0x7,
        0x1E,
        0xCE,
        0x40,
        0x8F,
        0xC4,
        0x10,
        0xB5,
        0xF6,
        0x64,
        0xAC,
        0xBA
      });
      // The Guid built from the bytes above is the interface id that FindConnectionPoint searches
      // the container for.
      m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out ConnectionPoint);
      m_ConnectionPoint = (IConnectionPoint) ConnectionPoint;
      m_aEventSinkHelpers = new ArrayList();
    }

    public _IContactGroupEvents_EventProvider(object connectionPointContainer)
    {
      // The cast throws InvalidCastException when the object does not implement
      // IConnectionPointContainer; no connection point is looked up here.
      m_ConnectionPointContainer = (IConnectionPointContainer) connectionPointContainer;
    }

    public void Dispose()
    {
      // Finalize is protected on object, so it is reached through reflection before
      // SuppressFinalize removes this instance from finalization.
      typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
      GC.SuppressFinalize(this);
    }
  }
}
