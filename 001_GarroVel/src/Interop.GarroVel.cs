namespace GarroVel
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Collections;
    using System.Threading;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    ///   Dispatch interface for DragDropHelper Class.
    /// </summary>
    [Guid("E15910D9-B7CE-4E08-A4BB-02428FDFAF05")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport()]
    public interface _IDragDropHelperEvents
    {
        /// <summary>
        /// The DispId values 1 to 5 are how the event source picks a method through IDispatch, so
        /// they must match the source's type library and must not be renumbered.
        /// </summary>
        [DispId(0x1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DragEnter([In, MarshalAs(UnmanagedType.BStr)] string contacts, [In] int x, [In] int y);
        
        [DispId(0x2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DragOver([In] int x, [In] int y);
        
        [DispId(0x3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DragLeave();
        
        [DispId(0x4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Drop([MarshalAs(UnmanagedType.BStr)] string contacts, [In] int x, [In] int y);
        
        [DispId(0x5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void LogMessage([In] int level, [In, MarshalAs(UnmanagedType.BStr)] string message);
    }
    
    /// <summary>
    ///   DragDropHelper Class
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("GarroVel._IDragDropHelperEvents\0\0")]
    [Guid("7F370732-5A69-47C9-A4CB-2DD86D89C270")]
    [ComImport()]
    public class DragDropHelperClass : IDragDropHelper, DragDropHelper, _IDragDropHelperEvents_Event
    {
        /// <summary>
        /// The window handle is passed as a 32-bit int here, while HookHelper and
        /// HostLegitimacyChecker take uint handles, so callers must convert a handle to the type
        /// each method expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RegisterWindow([In] int hWnd);
        
        public virtual extern event _IDragDropHelperEvents_DragEnterEventHandler DragEnter;
        
        public virtual extern event _IDragDropHelperEvents_DragOverEventHandler DragOver;
        
        public virtual extern event _IDragDropHelperEvents_DragLeaveEventHandler DragLeave;
        
        public virtual extern event _IDragDropHelperEvents_DropEventHandler Drop;
        
        public virtual extern event _IDragDropHelperEvents_LogMessageEventHandler LogMessage;
    }
    
    /// <summary>
    ///   Class HookHelper
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("26CE8E93-C974-474D-87A4-E3521E5F8657")]
    [ComImport()]
    public class HookHelperClass : IHookHelper, HookHelper
    {
        /// <summary>
        /// The returned uint is the id that UninstallHook and SetHungWindow take as their hookID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern uint InstallHook([In] uint hWndHooked);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int UninstallHook([In] uint hookID);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int SetHungWindow([In] uint hookID, [In] uint hwndHungWindow);
    }
    
    /// <summary>
    ///   Class HostLegitimacyChecker
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("D5CC16C8-7FD4-40DF-BC53-F5CA1CA35C6E")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class HostLegitimacyCheckerClass : IHostLegitimacyChecker, HostLegitimacyChecker
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CheckHostWindow([In] uint hWnd);
    }
    
    /// <summary>
    ///   Interface IDragDropHelper
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("3837799C-B56E-424C-A0B2-D977984F3B74")]
    [ComImport()]
    public interface IDragDropHelper
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RegisterWindow([In] int hWnd);
    }
    
    /// <summary>
    ///   Interface IHookHelper
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("3010FEE3-BA20-4A16-8957-D29F970E95D0")]
    [ComImport()]
    public interface IHookHelper
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint InstallHook([In] uint hWndHooked);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int UninstallHook([In] uint hookID);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetHungWindow([In] uint hookID, [In] uint hwndHungWindow);
    }
    
    /// <summary>
    ///   Interface IHostLegitimacyChecker
    /// </summary>
    [Guid("C579828D-B1AF-46F0-AE0D-ABF7A6FE4FC3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IHostLegitimacyChecker
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CheckHostWindow([In] uint hWnd);
    }
    
    /// <summary>
    ///   Coclass interface DragDropHelper
    /// </summary>
    [Guid("3837799C-B56E-424C-A0B2-D977984F3B74")]
    [CoClass(typeof(DragDropHelperClass))]
    [ComImport()]
    public interface DragDropHelper : IDragDropHelper, _IDragDropHelperEvents_Event
    {
    }
    
    /// <summary>
    ///   Coclass interface HookHelper
    /// </summary>
    [Guid("3010FEE3-BA20-4A16-8957-D29F970E95D0")]
    [CoClass(typeof(HookHelperClass))]
    [ComImport()]
    public interface HookHelper : IHookHelper
    {
    }
    
    /// <summary>
    ///   Coclass interface HostLegitimacyChecker
    /// </summary>
    [Guid("C579828D-B1AF-46F0-AE0D-ABF7A6FE4FC3")]
    [CoClass(typeof(HostLegitimacyCheckerClass))]
    [ComImport()]
    public interface HostLegitimacyChecker : IHostLegitimacyChecker
    {
    }
    
    /// <summary>
    ///   Event interface for _IDragDropHelperEvents; the provider advises one sink per handler.
    /// </summary>
    [ComEventInterface(typeof(_IDragDropHelperEvents), typeof(_IDragDropHelperEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IDragDropHelperEvents_Event
    {
        event _IDragDropHelperEvents_DragEnterEventHandler DragEnter;
        
        event _IDragDropHelperEvents_DragOverEventHandler DragOver;
        
        event _IDragDropHelperEvents_DragLeaveEventHandler DragLeave;
        
        event _IDragDropHelperEvents_DropEventHandler Drop;
        
        event _IDragDropHelperEvents_LogMessageEventHandler LogMessage;
    }
    
    /// <summary>
    ///   Custom event delegation handler for event '_IDragDropHelperEvents_DragEnterEventHandler'
    /// </summary>
    /// <param name="contacts"> Type: String</param>
    /// <param name="x"> Type: Long, 32 bit signed int</param>
    /// <param name="y"> Type: Long, 32 bit signed int</param>
    [ComVisible(false)]
    public delegate void _IDragDropHelperEvents_DragEnterEventHandler([In, MarshalAs(UnmanagedType.BStr)] string contacts, [In] int x, [In] int y);
    
    /// <summary>
    ///   Custom event delegation handler for event '_IDragDropHelperEvents_DragLeaveEventHandler'
    /// </summary>
    [ComVisible(false)]
    public delegate void _IDragDropHelperEvents_DragLeaveEventHandler();
    
    /// <summary>
    ///   Custom event delegation handler for event '_IDragDropHelperEvents_DragOverEventHandler'
    /// </summary>
    /// <param name="x"> Type: Long, 32 bit signed int</param>
    /// <param name="y"> Type: Long, 32 bit signed int</param>
    [ComVisible(false)]
    public delegate void _IDragDropHelperEvents_DragOverEventHandler([In] int x, [In] int y);
    
    /// <summary>
    ///   Custom event delegation handler for event '_IDragDropHelperEvents_DropEventHandler'
    /// </summary>
    /// <param name="contacts"> Type: String</param>
    /// <param name="x"> Type: Long, 32 bit signed int</param>
    /// <param name="y"> Type: Long, 32 bit signed int</param>
    [ComVisible(false)]
    public delegate void _IDragDropHelperEvents_DropEventHandler([MarshalAs(UnmanagedType.BStr)] string contacts, [In] int x, [In] int y);
    
    /// <summary>
    ///   Custom event delegation handler for event '_IDragDropHelperEvents_LogMessageEventHandler'
    /// </summary>
    /// <param name="level"> Type: Long, 32 bit signed int</param>
    /// <param name="message"> Type: String</param>
    [ComVisible(false)]
    public delegate void _IDragDropHelperEvents_LogMessageEventHandler([In] int level, [In, MarshalAs(UnmanagedType.BStr)] string message);
    
    /// <summary>
    ///   Class that encapsulates the behavior of the sinkhelper for event '_IDragDropHelperEvents'
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IDragDropHelperEvents_SinkHelper : _IDragDropHelperEvents
    {
        /// <summary>
        ///   Callback delegate for 'DragEnter' event
        /// </summary>
        public _IDragDropHelperEvents_DragEnterEventHandler m_DragEnterDelegate;
        
        /// <summary>
        ///   Callback delegate for 'DragOver' event
        /// </summary>
        public _IDragDropHelperEvents_DragOverEventHandler m_DragOverDelegate;
        
        /// <summary>
        ///   Callback delegate for 'DragLeave' event
        /// </summary>
        public _IDragDropHelperEvents_DragLeaveEventHandler m_DragLeaveDelegate;
        
        /// <summary>
        ///   Callback delegate for 'Drop' event
        /// </summary>
        public _IDragDropHelperEvents_DropEventHandler m_DropDelegate;
        
        /// <summary>
        ///   Callback delegate for 'LogMessage' event
        /// </summary>
        public _IDragDropHelperEvents_LogMessageEventHandler m_LogMessageDelegate;
        
        /// <summary>
        ///   Connection Point cookie.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        ///   Sink helper constructor. Initializes all delegates with null and the connection point cookie with 0.
        /// </summary>
        internal _IDragDropHelperEvents_SinkHelper()
        {
            // A new sink has no cookie and forwards nothing until the provider sets its cookie and
            // one delegate after Advise returns.
            this.m_dwCookie = 0;
            this.m_DragEnterDelegate = null;
            this.m_DragOverDelegate = null;
            this.m_DragLeaveDelegate = null;
            this.m_DropDelegate = null;
            this.m_LogMessageDelegate = null;
        }
        
        /// <summary>
        ///   Handler method for event '_IDragDropHelperEvents_Event.DragEnter'
        /// </summary>
        /// <param name="contacts"> Type: String</param>
        /// <param name="x"> Type: Long, 32 bit signed int</param>
        /// <param name="y"> Type: Long, 32 bit signed int</param>
        public void DragEnter([In, MarshalAs(UnmanagedType.BStr)] string contacts, [In] int x, [In] int y)
        {
            // The event source calls every method of the interface on each sink, so a sink built
            // for another event takes this branch and returns without doing anything.
            if ((this.m_DragEnterDelegate != null))
            {
                // The handler runs on the thread that delivers the COM event. Anything it throws
                // is not caught here and goes back to the event source.
                this.m_DragEnterDelegate(contacts, x, y);
            }
            else {
                return;
            }
        }
        
        /// <summary>
        ///   Handler method for event '_IDragDropHelperEvents_Event.DragOver'
        /// </summary>
        /// <param name="x"> Type: Long, 32 bit signed int</param>
        /// <param name="y"> Type: Long, 32 bit signed int</param>
        public void DragOver([In] int x, [In] int y)
        {
            // Sinks built for other events have no DragOver delegate and ignore the call.
            if ((this.m_DragOverDelegate != null))
            {
                this.m_DragOverDelegate(x, y);
            }
            else {
                return;
            }
        }
        
        /// <summary>
        ///   Handler method for event '_IDragDropHelperEvents_Event.DragLeave'
        /// </summary>
        public void DragLeave()
        {
            // Sinks built for other events have no DragLeave delegate and ignore the call.
            if ((this.m_DragLeaveDelegate != null))
            {
                this.m_DragLeaveDelegate();
            }
            else {
                return;
            }
        }
        
        /// <summary>
        ///   Handler method for event '_IDragDropHelperEvents_Event.Drop'
        /// </summary>
        /// <param name="contacts"> Type: String</param>
        /// <param name="x"> Type: Long, 32 bit signed int</param>
        /// <param name="y"> Type: Long, 32 bit signed int</param>
        public void Drop([MarshalAs(UnmanagedType.BStr)] string contacts, [In] int x, [In] int y)
        {
            // Sinks built for other events have no Drop delegate and ignore the call.
            if ((this.m_DropDelegate != null))
            {
                this.m_DropDelegate(contacts, x, y);
            }
            else {
                return;
            }
        }
        
        /// <summary>
        ///   Handler method for event '_IDragDropHelperEvents_Event.LogMessage'
        /// </summary>
        /// <param name="level"> Type: Long, 32 bit signed int</param>
        /// <param name="message"> Type: String</param>
        public void LogMessage([In] int level, [In, MarshalAs(UnmanagedType.BStr)] string message)
        {
            // Sinks built for other events have no LogMessage delegate and ignore the call.
            if ((this.m_LogMessageDelegate != null))
            {
                this.m_LogMessageDelegate(level, message);
            }
            else {
                return;
            }
        }
    }
    
    /// <summary>
    ///   Internal class that encapsulates advise and unadvise semantics for event '_IDragDropHelperEvents'
    /// </summary>
    internal sealed partial class _IDragDropHelperEvents_EventProvider : _IDragDropHelperEvents_Event, IDisposable
    {
        /// <summary>
        ///   Reference to the IConnectionPointContainer where connection advise is done.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        ///   Array of SinkHelper objects, each storing the delegate and cookie.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        ///   IConnectionPoint object for _IDragDropHelperEvents.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        ///   Constructor for _IDragDropHelperEvents_EventProvider.
        /// </summary>
        /// <param name="aContainer">Active ActiveX client object</param>
        public _IDragDropHelperEvents_EventProvider(object aContainer)
        {
            // The container is cast, not queried lazily: a COM object that does not implement
            // IConnectionPointContainer fails here at construction, before any handler is added,
            // rather than on the first add.
            this.m_ConnectionPointContainer = ((IConnectionPointContainer)(aContainer));
        }
        
        /// <summary>
        ///   Dispose method for _IDragDropHelperEvents_EventProvider class.
        ///   Called when no more event listeners for the event exist.
        /// </summary>
        public void Dispose()
        {
            // Finalize is run here (by reflection) so the same teardown runs whether the provider is
            // disposed or collected; SuppressFinalize then stops the runtime from running that
            // teardown a second time.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        ///   Initializes ConnectionPoint and ArrayList and links ConnectionPoint to the ConnectionPointContainer.
        /// </summary>
        private void Init()
        {
            IConnectionPoint pCP = null;
            Guid refIID = Guid.Empty;
            // These bytes form the IID of _IDragDropHelperEvents in Guid's byte order, where the
            // first three fields are little-endian. They must stay equal to the Guid attribute on
            // that interface, or FindConnectionPoint will not find the event source.
            refIID = new System.Guid(new byte[] {
                        217,
                        16,
                        89,
                        225,
                        206,
                        183,
                        8,
                        78,
                        164,
                        187,
                        2,
                        66,
                        143,
                        223,
                        175,
                        5});
            // FindConnectionPoint reports failure as an HRESULT, which interop turns into an
            // exception; it then leaves Init before the list is created, so the connection point
            // and the list stay null together.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref refIID, out pCP);
            this.m_ConnectionPoint = ((IConnectionPoint)(pCP));
            // The list is created only together with the connection point. The remove methods test
            // the list for null and then use the connection point, so the two must be set and
            // cleared as a pair.
            this.m_aEventSinkHelpers = new ArrayList();
        }
        
        /// <summary>
        ///   Event Hookup code.Handles wiring up the delegate to the ConnectionPoint
        /// </summary>
        /// <param name="theDelegate"> Type: GarroVel._IDragDropHelperEvents_DragEnterEventHandler</param>
        public event _IDragDropHelperEvents_DragEnterEventHandler DragEnter
        {
        add
        {
            // The provider locks on itself, so add and remove for all five events run one at a
            // time against the shared connection point and sink list.
            Monitor.Enter(this);
            try
            {
                // The connection point is found lazily on the first add and dropped again when the
                // last sink is removed, so the next add after that starts over with a fresh Init.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // Each added delegate gets its own sink and its own Advise cookie, even when the
                // same delegate is added twice. Only one delegate field is set per sink, so that
                // sink forwards this one event and leaves the others unanswered.
                _IDragDropHelperEvents_SinkHelper sinkHelper = new _IDragDropHelperEvents_SinkHelper();
                int dwCookie = 0;
                // Advise runs before the sink is stored. If it throws, nothing is added to the
                // list and the lock is still released by the finally block.
                this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_DragEnterDelegate = value;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///   Event Unhook code.Handles unwiring the delegate from the ConnectionPoint
        /// </summary>
        /// <param name="theDelegate"> Type: GarroVel._IDragDropHelperEvents_DragEnterEventHandler</param>
        remove
        {
            // Removal also takes the lock on this object, so it cannot see a half-built sink from
            // a concurrent add or race a teardown started by another remove.
            Monitor.Enter(this);
            try
            {
                // If no handler was ever added, or the last one has already been removed, the list
                // is null and removing is a quiet no-op.
                if ((this.m_aEventSinkHelpers != null))
                {
                    System.Int32 count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    // When the list is empty the do-while loop must not run at all, because it
                    // reads the element at index 0 before it checks the bound.
                    if ((index < count))
                    {
                        do
                        {
                            _IDragDropHelperEvents_SinkHelper sinkHelper = ((_IDragDropHelperEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Delegate.Equals compares target and method, so a handler added twice
                            // is removed one sink at a time, the first match first. A delegate
                            // that was never added matches nothing and leaves the list unchanged.
                            if (((sinkHelper.m_DragEnterDelegate != null) 
                                        && (sinkHelper.m_DragEnterDelegate.Equals(value) == true)))
                            {
                                // The sink leaves the list before Unadvise is called. If Unadvise
                                // throws, the sink is already gone from the list and its cookie is
                                // not tried again.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // count was read before RemoveAt, so a value of 1 means this
                                // removal emptied the list. For example, with two sinks count is
                                // 2, one remains, and the connection point stays alive.
                                if ((count == 1))
                                {
                                    // The connection point's runtime callable wrapper is released
                                    // at once, without waiting for collection; the field is
                                    // cleared next so nothing can use the released wrapper.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Only one matching sink is removed per call. The loop must stop
                                // here anyway, because count is now stale and the indices after
                                // the removed entry have shifted down.
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        }
        
        /// <summary>
        ///   Event Hookup code.Handles wiring up the delegate to the ConnectionPoint
        /// </summary>
        /// <param name="theDelegate"> Type: GarroVel._IDragDropHelperEvents_DragOverEventHandler</param>
        public event _IDragDropHelperEvents_DragOverEventHandler DragOver
        {
        add
        {
            // Same lock as the other event accessors; all of them share one connection point and
            // one sink list.
            Monitor.Enter(this);
            try
            {
                // The first subscription to any of the five events sets up the shared connection
                // point.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // A new sink is created for every handler; only its DragOver delegate is set, so
                // it ignores the other four events.
                _IDragDropHelperEvents_SinkHelper sinkHelper = new _IDragDropHelperEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_DragOverDelegate = value;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///   Event Unhook code.Handles unwiring the delegate from the ConnectionPoint
        /// </summary>
        /// <param name="theDelegate"> Type: GarroVel._IDragDropHelperEvents_DragOverEventHandler</param>
        remove
        {
            Monitor.Enter(this);
            try
            {
                // A null list means nothing is subscribed, so removing does nothing.
                if ((this.m_aEventSinkHelpers != null))
                {
                    System.Int32 count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((index < count))
                    {
                        do
                        {
                            _IDragDropHelperEvents_SinkHelper sinkHelper = ((_IDragDropHelperEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // The first sink whose DragOver delegate equals the one passed in is
                            // removed. Sinks made for other events have a null DragOver delegate
                            // and are skipped.
                            if (((sinkHelper.m_DragOverDelegate != null) 
                                        && (sinkHelper.m_DragOverDelegate.Equals(value) == true)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // count is the size before removal, so 1 means the last sink of
                                // any event is gone and the shared connection point is released.
                                if ((count == 1))
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        }
        
        /// <summary>
        ///   Event Hookup code.Handles wiring up the delegate to the ConnectionPoint
        /// </summary>
        /// <param name="theDelegate"> Type: GarroVel._IDragDropHelperEvents_DragLeaveEventHandler</param>
        public event _IDragDropHelperEvents_DragLeaveEventHandler DragLeave
        {
        add
        {
            Monitor.Enter(this);
            try
            {
                // The connection point is set up lazily, as in the other add methods.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // Here only the DragLeave delegate is set on the new sink.
                _IDragDropHelperEvents_SinkHelper sinkHelper = new _IDragDropHelperEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_DragLeaveDelegate = value;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///   Event Unhook code.Handles unwiring the delegate from the ConnectionPoint
        /// </summary>
        /// <param name="theDelegate"> Type: GarroVel._IDragDropHelperEvents_DragLeaveEventHandler</param>
        remove
        {
            Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    System.Int32 count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((index < count))
                    {
                        do
                        {
                            _IDragDropHelperEvents_SinkHelper sinkHelper = ((_IDragDropHelperEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // A match is looked for only among sinks created by add_DragLeave;
                            // sinks made for other events hold null in this field.
                            if (((sinkHelper.m_DragLeaveDelegate != null) 
                                        && (sinkHelper.m_DragLeaveDelegate.Equals(value) == true)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // Teardown happens only when the list held exactly one sink before
                                // this removal.
                                if ((count == 1))
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        }
        
        /// <summary>
        ///   Event Hookup code.Handles wiring up the delegate to the ConnectionPoint
        /// </summary>
        /// <param name="theDelegate"> Type: GarroVel._IDragDropHelperEvents_DropEventHandler</param>
        public event _IDragDropHelperEvents_DropEventHandler Drop
        {
        add
        {
            Monitor.Enter(this);
            try
            {
                // The connection point is set up lazily, as in the other add methods.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // Here only the Drop delegate is set on the new sink.
                _IDragDropHelperEvents_SinkHelper sinkHelper = new _IDragDropHelperEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_DropDelegate = value;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///   Event Unhook code.Handles unwiring the delegate from the ConnectionPoint
        /// </summary>
        /// <param name="theDelegate"> Type: GarroVel._IDragDropHelperEvents_DropEventHandler</param>
        remove
        {
            Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    System.Int32 count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((index < count))
                    {
                        do
                        {
                            _IDragDropHelperEvents_SinkHelper sinkHelper = ((_IDragDropHelperEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // The first sink whose Drop delegate equals the argument is removed,
                            // and the others stay advised.
                            if (((sinkHelper.m_DropDelegate != null) 
                                        && (sinkHelper.m_DropDelegate.Equals(value) == true)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // Teardown happens only when the list held exactly one sink before
                                // this removal.
                                if ((count == 1))
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        }
        
        /// <summary>
        ///   Event Hookup code.Handles wiring up the delegate to the ConnectionPoint
        /// </summary>
        /// <param name="theDelegate"> Type: GarroVel._IDragDropHelperEvents_LogMessageEventHandler</param>
        public event _IDragDropHelperEvents_LogMessageEventHandler LogMessage
        {
        add
        {
            Monitor.Enter(this);
            try
            {
                // The connection point is set up lazily, as in the other add methods.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // Here only the LogMessage delegate is set on the new sink.
                _IDragDropHelperEvents_SinkHelper sinkHelper = new _IDragDropHelperEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_LogMessageDelegate = value;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///   Event Unhook code.Handles unwiring the delegate from the ConnectionPoint
        /// </summary>
        /// <param name="theDelegate"> Type: GarroVel._IDragDropHelperEvents_LogMessageEventHandler</param>
        remove
        {
            Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    System.Int32 count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((index < count))
                    {
                        do
                        {
                            _IDragDropHelperEvents_SinkHelper sinkHelper = ((_IDragDropHelperEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // The first sink whose LogMessage delegate equals the argument is
                            // removed.
                            if (((sinkHelper.m_LogMessageDelegate != null) 
                                        && (sinkHelper.m_LogMessageDelegate.Equals(value) == true)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // Teardown happens only when the list held exactly one sink before
                                // this removal.
                                if ((count == 1))
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        }
    }
}
