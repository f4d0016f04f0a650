#pragma warning disable 1591

namespace ICUCExtensionProviderLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Constructing this class creates the COM object with this CLSID. FCanCreate marks it as
    /// creatable, and ClassInterfaceType.None means no class interface is generated, so callers
    /// reach it only through the interfaces it lists.
    /// </summary>
    [Guid("6616B9CC-12A7-48DC-AF28-BE7BD79CD579")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class RecentCallHistoryClass : IRecentCallHistory, RecentCallHistory
    {
        /// <summary>
        /// numberOfRecords is passed through unchanged, and nothing here checks for a zero or
        /// negative count, so the COM object decides how such values behave. The result comes back
        /// as an untyped IDispatch wrapper that the caller must cast before use.
        /// </summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetRecentCallHistoryRecords([In] int numberOfRecords);
    }

    /// <summary>
    /// This uses the same activation pattern as RecentCallHistoryClass, under its own CLSID.
    /// </summary>
    [Guid("885DDD1C-CD59-4EC3-A470-D766C5765AC7")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class RecentCallHistoryRecordClass : IRecentCallHistoryRecord, RecentCallHistoryRecord
    {
        /// <summary>
        /// BStr marshaling turns the returned BSTR into a managed string and frees the native
        /// buffer. The text format is produced entirely by the COM object.
        /// </summary>
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string GetDefaultFormattedRecordString();
    }

    [Guid("FDCBE325-6701-4E92-BCF5-FCAC8D480638")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class RecentCallHistoryRecordsClass : IRecentCallHistoryRecords, RecentCallHistoryRecords
    {
        /// <summary>
        /// index is passed as is, with no bounds check in managed code. A failing HRESULT for an
        /// out-of-range value is raised as an exception by the interop layer.
        /// </summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Item([In] int index);
    }

    /// <summary>
    /// Handler shape matching _IConversationEvents.OnConversationContactAdded. ComVisible(false)
    /// keeps this delegate out of the type information exposed to COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IConversationEvents_OnConversationContactAddedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pConversation, [In, MarshalAs(UnmanagedType.IDispatch)] object pContact);

    [ComVisible(false)]
    public delegate void _IConversationEvents_OnConversationContactRemovedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pConversation, [In, MarshalAs(UnmanagedType.IDispatch)] object pContact);

    [ComVisible(false)]
    public delegate void _IConversationEvents_OnConversationEndedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pConversation);

    [ComVisible(false)]
    public delegate void _IConversationEvents_OnConversationStartedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pConversation);

    /// <summary>
    /// InterfaceIsIUnknown makes this a vtable-only callback interface, so the declaration order of
    /// its methods defines their slots. Reordering or inserting members would route callbacks to
    /// the wrong method.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0484D4C8-0A56-41D0-9396-A8B1996AF768")]
    [ComImport]
    public interface _IConversationEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnConversationStarted([In, MarshalAs(UnmanagedType.IDispatch)] object pConversation);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnConversationEnded([In, MarshalAs(UnmanagedType.IDispatch)] object pConversation);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnConversationContactAdded([In, MarshalAs(UnmanagedType.IDispatch)] object pConversation, [In, MarshalAs(UnmanagedType.IDispatch)] object pContact);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnConversationContactRemoved([In, MarshalAs(UnmanagedType.IDispatch)] object pConversation, [In, MarshalAs(UnmanagedType.IDispatch)] object pContact);
    }

    /// <summary>
    /// hr arrives as a plain int and is not converted to an exception, so a handler has to check it
    /// before using pGroup and pContact.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IIMAndPresenceEvents_OnContactAddedToGroupEventHandler([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pGroup, [MarshalAs(UnmanagedType.IDispatch)] object pContact);

    [ComVisible(false)]
    public delegate void _IIMAndPresenceEvents_OnContactPresenceChangedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pContact, [In, MarshalAs(UnmanagedType.IDispatch)] object pPresenceState);

    [ComVisible(false)]
    public delegate void _IIMAndPresenceEvents_OnContactRemovedFromGroupEventHandler([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pGroup, [In, MarshalAs(UnmanagedType.IDispatch)] object pContact);

    [ComVisible(false)]
    public delegate void _IIMAndPresenceEvents_OnContactResolvedEventHandler([MarshalAs(UnmanagedType.IDispatch)] object contact);

    [ComVisible(false)]
    public delegate void _IIMAndPresenceEvents_OnGroupAddedEventHandler([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pGroup);

    [ComVisible(false)]
    public delegate void _IIMAndPresenceEvents_OnGroupRemovedEventHandler([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pGroup);

    /// <summary>
    /// phoneType arrives as a raw int code. phoneNumber arrives as a BSTR that is converted to a
    /// managed string.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IIMAndPresenceEvents_OnMyPhoneChangeEventHandler([In] int phoneType, [In, MarshalAs(UnmanagedType.BStr)] string phoneNumber);

    [ComVisible(false)]
    public delegate void _IIMAndPresenceEvents_OnMyPresenceStateChangedEventHandler([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pPresenceState);

    /// <summary>
    /// Slot order follows this declaration order, which differs from the alphabetical order of the
    /// delegates above. The delegate order is therefore no guide to the vtable.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("C5B20B25-E2BF-4626-8A33-6BF8FFC50C27")]
    [ComImport]
    public interface _IIMAndPresenceEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnContactAddedToGroup([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pGroup, [MarshalAs(UnmanagedType.IDispatch)] object pContact);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnContactRemovedFromGroup([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pGroup, [In, MarshalAs(UnmanagedType.IDispatch)] object pContact);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnContactPresenceChanged([In, MarshalAs(UnmanagedType.IDispatch)] object pContact, [In, MarshalAs(UnmanagedType.IDispatch)] object pPresenceState);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnGroupAdded([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pGroup);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnGroupRemoved([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pGroup);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnMyPresenceStateChanged([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pPresenceState);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnMyPhoneChange([In] int phoneType, [In, MarshalAs(UnmanagedType.BStr)] string phoneNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnContactResolved([MarshalAs(UnmanagedType.IDispatch)] object contact);
    }

    /// <summary>
    /// These three handlers take no arguments, matching the parameterless callbacks of
    /// _IProviderManagementEvents.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IProviderManagementEvents_OnApplicationExitedEventHandler();

    [ComVisible(false)]
    public delegate void _IProviderManagementEvents_OnSigninEventHandler();

    [ComVisible(false)]
    public delegate void _IProviderManagementEvents_OnSignoutEventHandler();

    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("3E9203D6-CC85-44D0-BEC6-2F05541A352F")]
    [ComImport]
    public interface _IProviderManagementEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnSignin();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnSignout();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnApplicationExited();
    }

    /// <summary>
    /// ComSourceInterfaces names _IContactGroupsEvents as the outgoing event interface, and the
    /// double null ends the list. The runtime uses it to connect subscriptions made through the
    /// _IContactGroupsEvents_Event members to the COM object's connection point.
    /// </summary>
    [ComSourceInterfaces("ICUCExtensionProviderLib._IContactGroupsEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("E7F27F09-3F9A-4FE9-AA4C-CD2CBD50C3E0")]
    [ComImport]
    public class contactGroupsClass : IContactGroups, contactGroups, _IContactGroupsEvents_Event
    {
        /// <summary>
        /// This Item uses dispatch ID 2, while the records collection uses 1 for its Item. Each
        /// DispId must match the type library, or late-bound calls reach the wrong member.
        /// </summary>
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Item([In] int index);
    }

    /// <summary>
    /// Contact collection wrapper with its own event source, _IContactsEvents, wired the same way
    /// as contactGroupsClass.
    /// </summary>
    [Guid("29EB2E1F-C77E-4A3D-A2B9-954393082E35")]
    [ComSourceInterfaces("ICUCExtensionProviderLib._IContactsEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class contactsClass : IContacts, contacts, _IContactsEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(2)]
        public virtual extern object Item([In] int index);
        /// <summary>
        /// pContact is marshaled as an IDispatch pointer, so it should be a COM-backed contact
        /// object, such as one returned by Item.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.IDispatch)] object pContact);
    }
}
