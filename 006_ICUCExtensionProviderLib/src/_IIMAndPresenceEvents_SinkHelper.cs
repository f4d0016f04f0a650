/*
 * The COM sink that _IIMAndPresenceEvents_EventProvider registers with Advise. Each of its eight
 * event methods passes its arguments unchanged to the matching delegate field and does nothing
 * when that field is null. The provider sets one delegate per helper, so a raised event reaches
 * every advised helper, but only those holding that event's delegate call out.
 */
namespace ICUCExtensionProviderLib
{
  using System.Runtime.InteropServices;
  /// <summary>
  /// No class interface is generated for COM, so callers see only _IIMAndPresenceEvents, and the
  /// type is hidden in the type library.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public sealed class _IIMAndPresenceEvents_SinkHelper : _IIMAndPresenceEvents
  {
    public _IIMAndPresenceEvents_OnContactAddedToGroupEventHandler m_OnContactAddedToGroupDelegate;
    public _IIMAndPresenceEvents_OnContactRemovedFromGroupEventHandler m_OnContactRemovedFromGroupDelegate;
    public _IIMAndPresenceEvents_OnContactPresenceChangedEventHandler m_OnContactPresenceChangedDelegate;
    public _IIMAndPresenceEvents_OnGroupAddedEventHandler m_OnGroupAddedDelegate;
    public _IIMAndPresenceEvents_OnGroupRemovedEventHandler m_OnGroupRemovedDelegate;
    public _IIMAndPresenceEvents_OnMyPresenceStateChangedEventHandler m_OnMyPresenceStateChangedDelegate;
    public _IIMAndPresenceEvents_OnMyPhoneChangeEventHandler m_OnMyPhoneChangeDelegate;
    public _IIMAndPresenceEvents_OnContactResolvedEventHandler m_OnContactResolvedDelegate;
    /// <summary>
    /// Holds the cookie the provider got from Advise; remove passes it to Unadvise to disconnect
    /// exactly this helper.
    /// </summary>
    public int m_dwCookie;

    /// <summary>
    /// Example: with helper A (this delegate set) and helper B (only OnGroupAdded set), a
    /// contact-added call reaches both, but only A invokes a handler.
    /// </summary>
    public void OnContactAddedToGroup(int ulEventId, object pContact, object pGroup)
    {
      if (m_OnContactAddedToGroupDelegate != null)
        m_OnContactAddedToGroupDelegate(ulEventId, pContact, pGroup);
    }

    public void OnContactRemovedFromGroup(int ulEventId, object pContact, object pGroup)
    {
      if (m_OnContactRemovedFromGroupDelegate != null)
        m_OnContactRemovedFromGroupDelegate(ulEventId, pContact, pGroup);
    }

    public void OnContactPresenceChanged(object pContact, object bCanSeeChange)
    {
      if (m_OnContactPresenceChangedDelegate != null)
        m_OnContactPresenceChangedDelegate(pContact, bCanSeeChange);
    }

    public void OnGroupAdded(int ulEventId, object pGroup)
    {
      if (m_OnGroupAddedDelegate != null)
        m_OnGroupAddedDelegate(ulEventId, pGroup);
    }

    public void OnGroupRemoved(int ulEventId, object pGroup)
    {
      if (m_OnGroupRemovedDelegate != null)
        m_OnGroupRemovedDelegate(ulEventId, pGroup);
    }

    public void OnMyPresenceStateChanged(int ulEventId, object enModalities)
    {
      if (m_OnMyPresenceStateChangedDelegate != null)
        m_OnMyPresenceStateChangedDelegate(ulEventId, enModalities);
    }

    public void OnMyPhoneChange(int ulEventId, string strPhoneNumber)
    {
      if (m_OnMyPhoneChangeDelegate != null)
        m_OnMyPhoneChangeDelegate(ulEventId, strPhoneNumber);
    }

    public void OnContactResolved(object pUnresolvedContact)
    {
      if (m_OnContactResolvedDelegate != null)
        m_OnContactResolvedDelegate(pUnresolvedContact);
    }

    /// <summary>
    /// Starts with cookie 0 and every delegate null, so every incoming call is ignored until the
    /// provider fills in a field.
    /// </summary>
    internal _IIMAndPresenceEvents_SinkHelper()
    {
      m_dwCookie = 0;
      m_OnContactAddedToGroupDelegate = null;
      m_OnContactRemovedFromGroupDelegate = null;
      m_OnContactPresenceChangedDelegate = null;
      m_OnGroupAddedDelegate = null;
      m_OnGroupRemovedDelegate = null;
      m_OnMyPresenceStateChangedDelegate = null;
      m_OnMyPhoneChangeDelegate = null;
      m_OnContactResolvedDelegate = null;
    }
  }
}
