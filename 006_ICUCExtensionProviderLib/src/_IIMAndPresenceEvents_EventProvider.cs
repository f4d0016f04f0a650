/*
 * Exposes eight .NET events fed by one COM connection point. Each add locks the provider, calls
 * Init when no connection point is held, advises a new _IIMAndPresenceEvents_SinkHelper holding
 * just the new delegate, and keeps it in one list shared by all events. Each remove unadvises the
 * first helper whose delegate for that event equals the handler. When that helper was the last one
 * left, it also releases the connection point and clears the list, so the next add starts over.
 */
namespace ICUCExtensionProviderLib
{
  using System;
  using System.Runtime.InteropServices;
  using System.Collections;
  using System.Runtime.InteropServices.ComTypes;
  using System.Threading;

  internal sealed partial class _IIMAndPresenceEvents_EventProvider : _IIMAndPresenceEvents_Event, IDisposable
  {
    /// <summary>
    /// Set by the constructor and queried again each time Init runs.
    /// </summary>
    private IConnectionPointContainer m_ConnectionPointContainer;
    /// <summary>
    /// One helper per successful add across all eight events, in subscription order; null before
    /// the first add and after the last remove.
    /// </summary>
    private ArrayList m_aEventSinkHelpers;
    /// <summary>
    /// Null before the first add and again after the last helper is removed; add treats null as the
    /// signal to call Init.
    /// </summary>
    private IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Called only from the add accessors, under the lock and only when m_ConnectionPoint is null,
    /// so replacing the list never drops live helpers.
    /// </summary>
    private void Init()
    {
      IConnectionPoint ConnectionPoint = null;
      Guid tmp = new Guid(new byte[16]
      {
        0x25,
        0xB,
        0xB2,
        0xC5,
        0xBF,
        0xE2,
        0x26,
        0x46,
        0x8A,
        0x33,
        0x6B,
        0xF8,
        0xFF,
        0xC5,
        0xC,
        0x27
      });
      // FindConnectionPoint looks up the connection point whose interface id is the Guid built
      // from the bytes above.
      m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out ConnectionPoint);
      m_ConnectionPoint = (IConnectionPoint) ConnectionPoint;
      m_aEventSinkHelpers = new ArrayList();
    }

    /// <summary>
    /// Every handler added here gets its own helper and Advise cookie, so adding the same handler
    /// twice makes two separate connections.
    /// </summary>
    public event _IIMAndPresenceEvents_OnContactAddedToGroupEventHandler OnContactAddedToGroup
    {
    add
    {
      // All add and remove accessors lock on this instance, so the connection point and the helper
      // list change under one lock.
      Monitor.Enter(this);
      try {
        if (m_ConnectionPoint == null)
          Init();
        _IIMAndPresenceEvents_SinkHelper tmp = new _IIMAndPresenceEvents_SinkHelper();
        int cookie = 0;
        // Advise registers the helper as a sink and returns the cookie that remove later passes to
        // Unadvise; if it throws, the helper is never stored and the finally still releases the
        // lock.
        m_ConnectionPoint.Advise(tmp, out cookie);
        tmp.m_dwCookie = cookie;
        // The delegate is attached after Advise returns; a callback arriving before then reaches a
        // helper whose fields are all null and does nothing.
        tmp.m_OnContactAddedToGroupDelegate = value;
        m_aEventSinkHelpers.Add(tmp);
      }
      finally {
        Monitor.Exit(this);
      }
    }

    remove
    {
      Monitor.Enter(this);
      try {
        // A null list means no add has run yet or the last handler was already removed, so remove
        // does nothing.
        if (m_aEventSinkHelpers != null) {
          // Count is taken before any removal and counts helpers for all eight events, not just
          // this one.
          int Count = m_aEventSinkHelpers.Count;
          for (int Index = 0; Index < Count; ++Index) {
            _IIMAndPresenceEvents_SinkHelper tmp = (_IIMAndPresenceEvents_SinkHelper) m_aEventSinkHelpers[Index];
            // Delegate.Equals matches a delegate with the same target and method, even if it is a
            // different instance; a handler that was never added is simply not found.
            if (tmp.m_OnContactAddedToGroupDelegate != null && ((Delegate) tmp.m_OnContactAddedToGroupDelegate).Equals(value)) {
              m_aEventSinkHelpers.RemoveAt(Index);
              m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
              // Example: with helpers for OnGroupAdded and OnMyPhoneChange, Count is 2, so
              // removing this one keeps the connection point for the other.
              if (Count > 1)
                break;
              // Count was 1, so the list is now empty: the connection point's COM reference is
              // released and both fields are cleared, so the next add runs Init again.
              Marshal.ReleaseComObject(m_ConnectionPoint);
              m_ConnectionPoint = null;
              m_aEventSinkHelpers = null;
              break;
            }
          }
        }
      }
      finally {
        Monitor.Exit(this);
      }
    }
    }

    /// <summary>
    /// Works like OnContactAddedToGroup, but the helper holds the delegate in
    /// m_OnContactRemovedFromGroupDelegate and the remove loop tests only that field.
    /// </summary>
    public event _IIMAndPresenceEvents_OnContactRemovedFromGroupEventHandler OnContactRemovedFromGroup
    {
    add
    {
      Monitor.Enter(this);
      try {
        if (m_ConnectionPoint == null)
          Init();
        _IIMAndPresenceEvents_SinkHelper tmp = new _IIMAndPresenceEvents_SinkHelper();
        int cookie = 0;
        m_ConnectionPoint.Advise(tmp, out cookie);
        tmp.m_dwCookie = cookie;
        tmp.m_OnContactRemovedFromGroupDelegate = value;
        m_aEventSinkHelpers.Add(tmp);
      }
      finally {
        Monitor.Exit(this);
      }
    }

    remove
    {
      Monitor.Enter(this);
      try {
        if (m_aEventSinkHelpers != null) {
          int Count = m_aEventSinkHelpers.Count;
          for (int Index = 0; Index < Count; ++Index) {
            _IIMAndPresenceEvents_SinkHelper tmp = (_IIMAndPresenceEvents_SinkHelper) m_aEventSinkHelpers[Index];
            // Helpers created for other events leave this field null, so the null check skips them
            // before Equals is called.
            if (tmp.m_OnContactRemovedFromGroupDelegate != null && ((Delegate) tmp.m_OnContactRemovedFromGroupDelegate).Equals(value)) {
              m_aEventSinkHelpers.RemoveAt(Index);
              m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
              if (Count > 1)
                break;
              Marshal.ReleaseComObject(m_ConnectionPoint);
              m_ConnectionPoint = null;
              m_aEventSinkHelpers = null;
              break;
            }
          }
        }
      }
      finally {
        Monitor.Exit(this);
      }
    }
    }

    public event _IIMAndPresenceEvents_OnContactPresenceChangedEventHandler OnContactPresenceChanged
    {
    add
    {
      Monitor.Enter(this);
      try {
        if (m_ConnectionPoint == null)
          Init();
        _IIMAndPresenceEvents_SinkHelper tmp = new _IIMAndPresenceEvents_SinkHelper();
        int cookie = 0;
        // Each add is one more sink on the same connection point; with three handlers across any
        // events, the source calls all three helpers for every event it raises.
        m_ConnectionPoint.Advise(tmp, out cookie);
        tmp.m_dwCookie = cookie;
        tmp.m_OnContactPresenceChangedDelegate = value;
        m_aEventSinkHelpers.Add(tmp);
      }
      finally {
        Monitor.Exit(this);
      }
    }

    remove
    {
      Monitor.Enter(this);
      try {
        if (m_aEventSinkHelpers != null) {
          int Count = m_aEventSinkHelpers.Count;
          for (int Index = 0; Index < Count; ++Index) {
            _IIMAndPresenceEvents_SinkHelper tmp = (_IIMAndPresenceEvents_SinkHelper) m_aEventSinkHelpers[Index];
            if (tmp.m_OnContactPresenceChangedDelegate != null && ((Delegate) tmp.m_OnContactPresenceChangedDelegate).Equals(value)) {
              m_aEventSinkHelpers.RemoveAt(Index);
              m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
              // Only the first matching helper is removed, so a handler added twice needs two
              // removes before its callbacks stop.
              if (Count > 1)
                break;
              Marshal.ReleaseComObject(m_ConnectionPoint);
              m_ConnectionPoint = null;
              m_aEventSinkHelpers = null;
              break;
            }
          }
        }
      }
      finally {
        Monitor.Exit(this);
      }
    }
    }

    public event _IIMAndPresenceEvents_OnGroupAddedEventHandler OnGroupAdded
    {
    add
    {
      Monitor.Enter(this);
      try {
        // When a connection point is already held, Init is skipped, the existing list keeps its
        // helpers and this one is appended.
        if (m_ConnectionPoint == null)
          Init();
        _IIMAndPresenceEvents_SinkHelper tmp = new _IIMAndPresenceEvents_SinkHelper();
        int cookie = 0;
        m_ConnectionPoint.Advise(tmp, out cookie);
        tmp.m_dwCookie = cookie;
        tmp.m_OnGroupAddedDelegate = value;
        m_aEventSinkHelpers.Add(tmp);
      }
      finally {
        Monitor.Exit(this);
      }
    }

    remove
    {
      Monitor.Enter(this);
      try {
        if (m_aEventSinkHelpers != null) {
          int Count = m_aEventSinkHelpers.Count;
          for (int Index = 0; Index < Count; ++Index) {
            _IIMAndPresenceEvents_SinkHelper tmp = (_IIMAndPresenceEvents_SinkHelper) m_aEventSinkHelpers[Index];
            if (tmp.m_OnGroupAddedDelegate != null && ((Delegate) tmp.m_OnGroupAddedDelegate).Equals(value)) {
              m_aEventSinkHelpers.RemoveAt(Index);
              m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
              // Example: with helpers A and B both for OnGroupAdded, removing A sees Count 2,
              // unadvises A, breaks and leaves B advised.
              if (Count > 1)
                break;
              Marshal.ReleaseComObject(m_ConnectionPoint);
              m_ConnectionPoint = null;
              m_aEventSinkHelpers = null;
              break;
            }
          }
        }
      }
      finally {
        Monitor.Exit(this);
      }
    }
    }

    public event _IIMAndPresenceEvents_OnGroupRemovedEventHandler OnGroupRemoved
    {
    add
    {
      Monitor.Enter(this);
      try {
        if (m_ConnectionPoint == null)
          Init();
        _IIMAndPresenceEvents_SinkHelper tmp = new _IIMAndPresenceEvents_SinkHelper();
        int cookie = 0;
        m_ConnectionPoint.Advise(tmp, out cookie);
        tmp.m_dwCookie = cookie;
        // This helper forwards only OnGroupRemoved calls; the other seven methods on it find their
        // delegates null.
        tmp.m_OnGroupRemovedDelegate = value;
        m_aEventSinkHelpers.Add(tmp);
      }
      finally {
        Monitor.Exit(this);
      }
    }

    remove
    {
      Monitor.Enter(this);
      try {
        if (m_aEventSinkHelpers != null) {
          int Count = m_aEventSinkHelpers.Count;
          for (int Index = 0; Index < Count; ++Index) {
            _IIMAndPresenceEvents_SinkHelper tmp = (_IIMAndPresenceEvents_SinkHelper) m_aEventSinkHelpers[Index];
            if (tmp.m_OnGroupRemovedDelegate != null && ((Delegate) tmp.m_OnGroupRemovedDelegate).Equals(value)) {
              m_aEventSinkHelpers.RemoveAt(Index);
              m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
              if (Count > 1)
                break;
              // ReleaseComObject drops this wrapper's reference to the connection point; the
              // container in m_ConnectionPointContainer is kept.
              Marshal.ReleaseComObject(m_ConnectionPoint);
              m_ConnectionPoint = null;
              m_aEventSinkHelpers = null;
              break;
            }
          }
        }
      }
      finally {
        Monitor.Exit(this);
      }
    }
    }

    public event _IIMAndPresenceEvents_OnMyPresenceStateChangedEventHandler OnMyPresenceStateChanged
    {
    add
    {
      Monitor.Enter(this);
      try {
        if (m_ConnectionPoint == null)
          Init();
        _IIMAndPresenceEvents_SinkHelper tmp = new _IIMAndPresenceEvents_SinkHelper();
        int cookie = 0;
        m_ConnectionPoint.Advise(tmp, out cookie);
        tmp.m_dwCookie = cookie;
        tmp.m_OnMyPresenceStateChangedDelegate = value;
        // Adding to the list only after Advise succeeds keeps every stored helper paired with the
        // cookie it was advised under.
        m_aEventSinkHelpers.Add(tmp);
      }
      finally {
        Monitor.Exit(this);
      }
    }

    remove
    {
      Monitor.Enter(this);
      try {
        if (m_aEventSinkHelpers != null) {
          int Count = m_aEventSinkHelpers.Count;
          for (int Index = 0; Index < Count; ++Index) {
            _IIMAndPresenceEvents_SinkHelper tmp = (_IIMAndPresenceEvents_SinkHelper) m_aEventSinkHelpers[Index];
            if (tmp.m_OnMyPresenceStateChangedDelegate != null && ((Delegate) tmp.m_OnMyPresenceStateChangedDelegate).Equals(value)) {
              m_aEventSinkHelpers.RemoveAt(Index);
              m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
              // The break is needed after a removal because the list has shrunk; continuing with
              // the old Count would index past its new end.
              if (Count > 1)
                break;
              Marshal.ReleaseComObject(m_ConnectionPoint);
              m_ConnectionPoint = null;
              m_aEventSinkHelpers = null;
              break;
            }
          }
        }
      }
      finally {
        Monitor.Exit(this);
      }
    }
    }

    public event _IIMAndPresenceEvents_OnMyPhoneChangeEventHandler OnMyPhoneChange
    {
    add
    {
      Monitor.Enter(this);
      try {
        if (m_ConnectionPoint == null)
          Init();
        _IIMAndPresenceEvents_SinkHelper tmp = new _IIMAndPresenceEvents_SinkHelper();
        int cookie = 0;
        m_ConnectionPoint.Advise(tmp, out cookie);
        tmp.m_dwCookie = cookie;
        tmp.m_OnMyPhoneChangeDelegate = value;
        m_aEventSinkHelpers.Add(tmp);
      }
      finally {
        Monitor.Exit(this);
      }
    }

    remove
    {
      Monitor.Enter(this);
      try {
        if (m_aEventSinkHelpers != null) {
          int Count = m_aEventSinkHelpers.Count;
          for (int Index = 0; Index < Count; ++Index) {
            _IIMAndPresenceEvents_SinkHelper tmp = (_IIMAndPresenceEvents_SinkHelper) m_aEventSinkHelpers[Index];
            if (tmp.m_OnMyPhoneChangeDelegate != null && ((Delegate) tmp.m_OnMyPhoneChangeDelegate).Equals(value)) {
              m_aEventSinkHelpers.RemoveAt(Index);
              m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
              if (Count > 1)
                break;
              Marshal.ReleaseComObject(m_ConnectionPoint);
              m_ConnectionPoint = null;
              // Setting the list to null rather than emptying it makes the check at the top of
              // every remove skip the loop until Init builds a new list.
              m_aEventSinkHelpers = null;
              break;
            }
          }
        }
      }
      finally {
        Monitor.Exit(this);
      }
    }
    }

    public event _IIMAndPresenceEvents_OnContactResolvedEventHandler OnContactResolved
    {
    add
    {
      Monitor.Enter(this);
      try {
        // If Init throws, the exception leaves after the finally releases the lock, and
        // m_ConnectionPoint is still null, so a later add tries Init again.
        if (m_ConnectionPoint == null)
          Init();
        _IIMAndPresenceEvents_SinkHelper tmp = new _IIMAndPresenceEvents_SinkHelper();
        int cookie = 0;
        m_ConnectionPoint.Advise(tmp, out cookie);
        tmp.m_dwCookie = cookie;
        tmp.m_OnContactResolvedDelegate = value;
        m_aEventSinkHelpers.Add(tmp);
      }
      finally {
        Monitor.Exit(this);
      }
    }

    remove
    {
      Monitor.Enter(this);
      try {
        if (m_aEventSinkHelpers != null) {
          int Count = m_aEventSinkHelpers.Count;
          for (int Index = 0; Index < Count; ++Index) {
            _IIMAndPresenceEvents_SinkHelper tmp = (_IIMAndPresenceEvents_SinkHelper) m_aEventSinkHelpers[Index];
            if (tmp.m_OnContactResolvedDelegate != null && ((Delegate) tmp.m_OnContactResolvedDelegate).Equals(value)) {
              m_aEventSinkHelpers.RemoveAt(Index);
              // Unadvise runs after the helper has left the list; if it throws, the helper stays
              // removed and the finally still releases the lock.
              m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
              if (Count > 1)
                break;
              Marshal.ReleaseComObject(m_ConnectionPoint);
              m_ConnectionPoint = null;
              m_aEventSinkHelpers = null;
              break;
            }
          }
        }
      }
      finally {
        Monitor.Exit(this);
      }
    }
    }

    /// <summary>
    /// Only stores the container; the cast throws if the object does not implement
    /// IConnectionPointContainer, and no COM connection is made until the first add.
    /// </summary>
    public _IIMAndPresenceEvents_EventProvider(object connectionPointContainer)
    {
      m_ConnectionPointContainer = (IConnectionPointContainer) connectionPointContainer;
    }

    public void Dispose()
    {
      // Finalize cannot be called directly from C#, so reflection invokes it, and SuppressFinalize
      // then keeps the collector from finalizing this instance later.
      typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
      GC.SuppressFinalize(this);
    }
  }
}
