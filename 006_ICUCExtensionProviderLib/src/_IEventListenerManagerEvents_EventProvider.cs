/*
 * Stores the connection point container for the event listener manager events interface. Init
 * looks up that interface's connection point and starts a fresh sink-helper list, and Dispose
 * forces finalization through reflection.
 */
namespace ICUCExtensionProviderLib
{
  using System;
  using System.Runtime.InteropServices;
  using System.Collections;
  using System.Runtime.InteropServices.ComTypes;
  internal sealed partial class _IEventListenerManagerEvents_EventProvider : _IEventListenerManagerEvents_Event, IDisposable
  {
    private IConnectionPointContainer m_ConnectionPointContainer;
    private ArrayList m_aEventSinkHelpers;
    /// <summary>
    /// Stays null until Init assigns the connection point returned by FindConnectionPoint.
    /// </summary>
    private IConnectionPoint m_ConnectionPoint;

    private void Init()
    {
      IConnectionPoint ConnectionPoint = null;
      Guid tmp = new Guid(new byte[16]
      {
        0x86,
        0xC7,
        0x8A,
        0x3A,
        0xF7,
        0x84,
        0x7B,
        0x43,
        0xB2,
        0xFD,
        0x6C,
        0xBA,
        0x3D,
        0x85,
        0xC0,
        0xFE
      });
      // Looks up the connection point for the interface id given by the Guid built from the bytes
      // above.
      m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out ConnectionPoint);
      m_ConnectionPoint = (IConnectionPoint) ConnectionPoint;
      m_aEventSinkHelpers = new ArrayList();
    }

    public _IEventListenerManagerEvents_EventProvider(object connectionPointContainer)
    {
      m_ConnectionPointContainer = (IConnectionPointContainer) connectionPointContainer;
    }

    public void Dispose()
    {
      // Finalize is protected on object, so reflection invokes it; SuppressFinalize then stops the
      // garbage collector from finalizing this instance again.
      typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
      GC.SuppressFinalize(this);
    }
  }
}
