/*
 * Declares the callback surface the host supplies to the provider, together with the native COM
 * types and constants used to register and serve the class object. The interface gathers contact,
 * presence, sign-in and call operations with events that report changes. The flag enums and
 * IClassFactory mirror Windows COM definitions, so their values and member order must match the
 * native ones.
 */
namespace Calranex.Uc.CUCExtensionProvider.LocalServer
{
    using System;
    using System.Runtime.InteropServices;
    using ICUCExtensionProviderLib;

    /// <summary>
    /// Reached through the server's clientFunctions field; logMessage is the sink for every
    /// diagnostic the class factory writes.
    /// </summary>
    public interface CUCExtensionProviderClientFunctions
    {
        void logMessage(int i, string s);
        void AddContact(string contact);
        Data.ContactImpl GetContact(string contactRef);
        Data.ContactImpl GetContactByUserId(string contactRef);
        Data.ContactsImpl GetContacts();
        Data.ContactGroupsImpl GetContactGroups();
        Data.ContactGroupImpl AddContactGroup(string contactGroupName);
        Data.ContactsImpl GetContactsForGroup(string groupName);
        Data.PresenceStateImpl GetPresenceForContact(string contactAddress);
        Boolean IsSignedIn();
        Data.ContactImpl GetLoggedInUser();
        void Signout();
        void Signin();
        object StartInstantMessage(string im);
        object StartInstantMessageWithContact(object contact);
        object StartInstantMessageConference(ref object contacts);
        object StartVideoCall(string address);
        object StartVoiceCall(string address);
        object StartCallWithContact(IContact contact);
        object StartVideoCallWithContact(IContact contact);
        object StartPhoneConference(ref object vContacts);
        /// <summary>
        /// Each Notify call has a matching Remove call, paired for IM and presence, conversation,
        /// and provider management changes.
        /// </summary>
        void NotifyIMAndPresenceChanges();
        void RemoveNotifyIMAndPresenceChanges();
        void NotifyConversationChanges();
        void RemoveNotifyConversationChanges();
        void NotifyProviderManagementChanges();
        void RemoveNotifyProviderManagementChanges();

        /// <summary>
        /// Events through which the host reports sign-in state, application exit, presence, group,
        /// contact and conversation changes.
        /// </summary>
        event Action SignedOut;

        event Action SignedIn;

        event Action ApplicationExited;

        event Action<Data.PresenceStateImpl> MyPresenceStateChanged;

        event Action<Data.ContactGroupImpl> ContactGroupAdded;

        event Action<Data.ContactGroupImpl> ContactGroupRemoved;

        event Action<Data.ContactImpl, Data.PresenceStateImpl> ContactPresenceUpdated;

        event Action<Data.ContactImpl> ContactResolved;

        event Action<Data.ConversationImpl> ConversationAdded;

        event Action<Data.ConversationImpl> ConversationRemoved;

        void ShowDialpad();

        void ShowStartConversationFailureDialog();

        void ResolveContact(string address);
    }

    /// <summary>
    /// Flags for CoInitializeEx; COINIT_MULTITHREADED is zero, so it means only the absence of the
    /// apartment-threaded bit and cannot be detected with a bit test.
    /// </summary>
    [System.Flags]
    internal enum COINIT : uint
    {
        COINIT_MULTITHREADED = 0x0,
        COINIT_APARTMENTTHREADED = 0x2,
        COINIT_DISABLE_OLE1DDE = 0x4,
        COINIT_SPEED_OVER_MEMORY = 0x8
    }


    #region Utility

    /// <summary>
    /// Managed view of the standard IClassFactory. With InterfaceIsIUnknown, the declaration order
    /// of CreateInstance and LockServer sets the vtable slots, so reordering them breaks native
    /// callers.
    /// </summary>
    [ComImport, ComVisible(false), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("00000001-0000-0000-C000-000000000046")]
    public interface IClassFactory
    {
        void CreateInstance(IntPtr pUnkOuter, ref Guid riid, out IntPtr ppvObject);

        void LockServer(bool fLock);
    }

    [System.Flags]
    internal enum CLSCTX : uint
    {
        CLSCTX_INPROC_SERVER = 0x1,
        CLSCTX_INPROC_HANDLER = 0x2,
        CLSCTX_LOCAL_SERVER = 0x4,
        CLSCTX_INPROC_SERVER16 = 0x8,
        CLSCTX_REMOTE_SERVER = 0x10,
        CLSCTX_INPROC_HANDLER16 = 0x20,
        CLSCTX_RESERVED1 = 0x40,
        CLSCTX_RESERVED2 = 0x80,
        CLSCTX_RESERVED3 = 0x100,
        CLSCTX_RESERVED4 = 0x200,
        CLSCTX_NO_CODE_DOWNLOAD = 0x400,
        CLSCTX_RESERVED5 = 0x800,
        CLSCTX_NO_CUSTOM_MARSHAL = 0x1000,
        CLSCTX_ENABLE_CODE_DOWNLOAD = 0x2000,
        CLSCTX_NO_FAILURE_LOG = 0x4000,
        CLSCTX_DISABLE_AAA = 0x8000,
        CLSCTX_ENABLE_AAA = 0x10000,
        CLSCTX_FROM_DEFAULT_CONTEXT = 0x20000,
        /// <summary>
        /// Combined values: CLSCTX_INPROC is 0x1|0x2 = 0x3, CLSCTX_SERVER is 0x1|0x4|0x10 = 0x15,
        /// and CLSCTX_ALL adds 0x2 to give 0x17.
        /// </summary>
        CLSCTX_INPROC = CLSCTX_INPROC_SERVER | CLSCTX_INPROC_HANDLER,
        CLSCTX_SERVER = CLSCTX_INPROC_SERVER | CLSCTX_LOCAL_SERVER | CLSCTX_REMOTE_SERVER,
        CLSCTX_ALL = CLSCTX_SERVER | CLSCTX_INPROC_HANDLER
    }

    [System.Flags]
    internal enum REGCLS : uint
    {
        /// <summary>
        /// REGCLS_SINGLEUSE is zero, so it is what CoRegisterClassObject receives when no other
        /// flag is set.
        /// </summary>
        REGCLS_SINGLEUSE = 0,              // class object only generates
        // one instance
        REGCLS_MULTIPLEUSE = 1,              // same class object generates
        // multiple inst.
        REGCLS_MULTI_SEPARATE = 2,              // multiple use, but separate
        // control over each context.
        REGCLS_SUSPENDED = 4,              // register is as suspended, will
        // be activated when ResumeClassObjects 
        // is called.
        REGCLS_SURROGATE = 8              // Microsoft only.
    }

    /// <summary>
    /// HRESULT failure codes. Each hex literal exceeds int.MaxValue, so the unchecked casts give
    /// negative ints whose set high bit marks failure; for example, 0x80004002 becomes -2147467262.
    /// </summary>
    internal static class NativeConstants
    {
        internal const int E_ABORT = unchecked((int)0x80004004);
        /// <summary>
        /// Unspecified error.
        /// </summary>
        internal const int E_FAIL = unchecked((int)0x80004005);
        /// <summary>
        /// No such interface supported.
        /// </summary>
        internal const int E_NOINTERFACE = unchecked((int)0x80004002);
        /// <summary>
        /// Not implemented.
        /// </summary>
        internal const int E_NOTIMPL = unchecked((int)0x80004001);
        /// <summary>
        /// Invalid pointer.
        /// </summary>
        internal const int E_POINTER = unchecked((int)0x80004003);
        /// <summary>
        /// E_UNEXPECTED is the standard catastrophic-failure code; 0x8000FFFF becomes -2147418113
        /// after the unchecked cast.
        /// </summary>
        internal const int E_UNEXPECTED = unchecked((int)0x8000FFFF);
    }
    #endregion

}
