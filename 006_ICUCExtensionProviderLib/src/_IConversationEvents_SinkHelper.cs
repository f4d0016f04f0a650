/*
 * Forwards the four _IConversationEvents calls (conversation started, ended, contact added and
 * contact removed) to matching delegate fields. Any call whose field is null is dropped.
 */
namespace ICUCExtensionProviderLib
{
  using System.Runtime.InteropServices;
  /// <summary>
  /// No class interface is generated, so COM sees only _IConversationEvents, and the type is hidden
  /// in the type library.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public sealed class _IConversationEvents_SinkHelper : _IConversationEvents
  {
    public _IConversationEvents_OnConversationStartedEventHandler m_OnConversationStartedDelegate;
    public _IConversationEvents_OnConversationEndedEventHandler m_OnConversationEndedDelegate;
    public _IConversationEvents_OnConversationContactAddedEventHandler m_OnConversationContactAddedDelegate;
    public _IConversationEvents_OnConversationContactRemovedEventHandler m_OnConversationContactRemovedDelegate;
    /// <summary>
    /// Public and set to 0 by the constructor; nothing in this class reads it.
    /// </summary>
    public int m_dwCookie;

    public void OnConversationStarted(object pConversation)
    {
      if (m_OnConversationStartedDelegate != null)
        m_OnConversationStartedDelegate(pConversation);
    }

    public void OnConversationEnded(object pConversation)
    {
      if (m_OnConversationEndedDelegate != null)
        m_OnConversationEndedDelegate(pConversation);
    }

    public void OnConversationContactAdded(object pConversation, object pContact)
    {
      if (m_OnConversationContactAddedDelegate != null)
        m_OnConversationContactAddedDelegate(pConversation, pContact);
    }

    public void OnConversationContactRemoved(object pConversation, object pContact)
    {
      if (m_OnConversationContactRemovedDelegate != null)
        m_OnConversationContactRemovedDelegate(pConversation, pContact);
    }

    /// <summary>
    /// Internal, so only this assembly can create a helper; every delegate starts null, so each
    /// incoming call is ignored until a field is set.
    /// </summary>
    internal _IConversationEvents_SinkHelper()
    {
      m_dwCookie = 0;
      m_OnConversationStartedDelegate = null;
      m_OnConversationEndedDelegate = null;
      m_OnConversationContactAddedDelegate = null;
      m_OnConversationContactRemovedDelegate = null;
    }
  }
}
