/*
 * Declares the managed interop types for a COM control: the coclass interface Trace, the
 * TraceClass wrapper whose extern members forward each call to the COM object, and the plumbing
 * for its two events. Subscribing to Properties or ShowHelp reaches _DTraceEvents_EventProvider
 * through the ComEventInterface attribute. The provider looks up the connection point on first
 * use, advises one new _DTraceEvents_SinkHelper per handler, and keeps the helpers in a list. The
 * control then calls the helpers, and each one invokes its stored delegate. Removing the last
 * handler of either event unadvises it, releases the connection point and clears the shared state,
 * all under a lock on the provider.
 */
namespace tracelib
{
    /// <summary>
    /// The coclass interface of the control: new Trace() creates a TraceClass.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("2A24BC14-51FF-4209-8AD3-EBD00FB74F23")]
    [global::System.Runtime.InteropServices.CoClass(typeof(TraceClass))]
    public interface Trace : _DTrace, _DTraceEvents_Event
    {
    }

    /// <summary>
    /// The managed events of _DTraceEvents. The runtime hands their add and remove calls to the
    /// provider named here.
    /// </summary>
    [global::System.Runtime.InteropServices.ComEventInterface(typeof(_DTraceEvents), typeof(_DTraceEvents_EventProvider))]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface _DTraceEvents_Event
    {
        /// <summary>
        /// Raised through the sink's argument-free Properties callback. Subscribing runs the
        /// provider's add_Properties, not a field on the object.
        /// </summary>
        event _DTraceEvents_PropertiesEventHandler Properties;
        /// <summary>
        /// Handlers receive the int that the control passes to the sink's ShowHelp callback,
        /// unchanged.
        /// </summary>
        event _DTraceEvents_ShowHelpEventHandler ShowHelp;
    }

    /// <summary>
    /// Implements _DTraceEvents so the control can call it, and hands each callback to a managed
    /// delegate. The provider creates one helper per subscription and fills only one of the two
    /// delegate fields, so the other callback on that helper does nothing. With its class interface
    /// turned off, COM reaches it only through the interfaces it implements.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DTraceEvents_SinkHelper : _DTraceEvents
    {
        /// <summary>
        /// Set by add_Properties and compared by remove_Properties to find the helper to
        /// disconnect. It stays null on helpers created for ShowHelp.
        /// </summary>
        public _DTraceEvents_PropertiesEventHandler m_PropertiesDelegate;
        /// <summary>
        /// Set by add_ShowHelp and matched by remove_ShowHelp. It stays null on helpers created for
        /// Properties.
        /// </summary>
        public _DTraceEvents_ShowHelpEventHandler m_ShowHelpDelegate;
        /// <summary>
        /// Cookie that Advise writes for this helper's connection. remove_ passes it back to
        /// Unadvise, so it has to stay as Advise left it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Called by the control. All helpers are advised on the same connection point, so a helper
        /// made for ShowHelp can also be called here; with no Properties delegate stored, the call
        /// simply returns.
        /// </summary>
        public void Properties()
        {
            if (this.m_PropertiesDelegate != null)
            {
                this.m_PropertiesDelegate();
            }
        }

        /// <summary>
        /// Passes nHelpID unchanged to the stored handler. Helpers made for Properties have no
        /// ShowHelp delegate and ignore the call.
        /// </summary>
        public void ShowHelp(int nHelpID)
        {
            if (this.m_ShowHelpDelegate != null)
            {
                this.m_ShowHelpDelegate(nHelpID);
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can create sinks; here that is the provider. The
        /// cookie holds zero until Advise replaces it.
        /// </summary>
        internal _DTraceEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_PropertiesDelegate = null;
            this.m_ShowHelpDelegate = null;
        }
    }

    internal sealed partial class _DTraceEvents_EventProvider : _DTraceEvents_Event, global::System.IDisposable
    {
        /// <summary>
        /// The event source, cast from the object given to the constructor. It is queried only in
        /// Init.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one entry per live subscription of either event. It is null before the first add
        /// and again after the last remove, and the remove_ methods take null to mean there is
        /// nothing to disconnect.
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected. The add_ methods test this to decide whether Init has to run
        /// before Advise.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Asks the container for the connection point of the event interface, whose id is built
        /// from the bytes below, and starts an empty helper list. It runs on the first subscription
        /// and again after the last one was removed. Both add_ methods call it while already
        /// holding the provider's lock.
        /// </summary>
        private void Init()
        {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint ppCP = null;
            global::System.Guid guid;
            byte[] b = new byte[16];
            b[0] = (byte)38;
            b[1] = (byte)172;
            b[2] = (byte)123;
            b[3] = (byte)80;
            b[4] = (byte)32;
            b[5] = (byte)162;
            b[6] = (byte)180;
            b[7] = (byte)66;
            b[8] = (byte)159;
            b[9] = (byte)131;
            b[10] = (byte)134;
            b[11] = (byte)59;
            b[12] = (byte)2;
            b[13] = (byte)211;
            b[14] = (byte)242;
            b[15] = (byte)208;
            // Guid(byte[]) requires exactly 16 bytes, and the array supplies that many.
            guid = new global::System.Guid(b);
            // The ComTypes interface turns a failing HRESULT into an exception. That exception
            // leaves before either field is assigned, so m_ConnectionPoint stays null and the next
            // add tries the lookup again.
            this.m_ConnectionPointContainer.FindConnectionPoint(
                ref guid, out ppCP);

            // Kept until the helper list becomes empty. The remove_ methods then release it and
            // set it back to null.
            this.m_ConnectionPoint = ppCP;
            this.m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }

        /// <summary>
        /// A `Properties +=` on the control ends here. The whole body runs under a lock on this
        /// provider, so two concurrent subscriptions cannot both run Init or interleave updates to
        /// the list.
        /// </summary>
        public void add_Properties(_DTraceEvents_PropertiesEventHandler handler)
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DTraceEvents_SinkHelper helper = new _DTraceEvents_SinkHelper();
                // Each handler gets its own sink and its own Advise cookie, so every subscription
                // is a separate connection to the control. If Advise throws, the helper is never
                // added to the list, and nothing is left to undo.
                // The cookie is kept on the helper because the matching remove call needs it for
                // Unadvise.
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                // The delegate is stored only after Advise returns. An event fired in that short
                // window reaches a helper whose delegate is still null, and the null check in
                // Properties drops it.
                helper.m_PropertiesDelegate = handler;
                // Adding the same handler twice creates two helpers and two connections. The
                // handler then runs twice per event and needs two removes.
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                // Runs even when Init or Advise throws, so the lock is always released.
                global::System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Finds the first helper whose Properties delegate equals handler, disconnects it and
        /// stops. A handler that was never added, or a call made while the list is null, changes
        /// nothing. Delegate equality compares target and method, so a fresh delegate built over
        /// the same object and method still matches.
        /// </summary>
        public void remove_Properties(_DTraceEvents_PropertiesEventHandler handler)
        {
            _DTraceEvents_SinkHelper helper;
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // Read before the removal, so the count <= 1 test below means the removed
                    // helper was the last of either kind. Example: one Properties and one ShowHelp
                    // subscriber give count 2, and removing the Properties one keeps the
                    // connection point for ShowHelp.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        helper = (_DTraceEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_PropertiesDelegate != null) && helper.m_PropertiesDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            // The cookie stored on the helper by add_Properties identifies exactly
                            // this sink's connection.
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Runs only when no subscription of either event remains. Nulling both
                            // fields returns the provider to its starting state, so the next add
                            // runs Init again.
                            if (count <= 1)
                            {
                                // ReleaseComObject drops the wrapper's reference to the connection
                                // point now rather than leaving it to garbage collection.
                                global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Leaving right after RemoveAt keeps the loop from reading the
                            // shortened list with the old count.
                            break;
                        }
                    }
                }
            }
            finally
            {
                global::System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Works like add_Properties but fills the ShowHelp delegate. Both events share one
        /// connection point, one helper list and one lock.
        /// </summary>
        public void add_ShowHelp(_DTraceEvents_ShowHelpEventHandler handler)
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DTraceEvents_SinkHelper helper = new _DTraceEvents_SinkHelper();
                // Each ShowHelp handler gets its own sink and cookie, just as Properties handlers
                // do.
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_ShowHelpDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                global::System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Mirrors remove_Properties but matches on the ShowHelp delegate. Helpers of both kinds
        /// share the list, so the count and the release test count them together.
        /// </summary>
        public void remove_ShowHelp(_DTraceEvents_ShowHelpEventHandler handler)
        {
            _DTraceEvents_SinkHelper helper;
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        helper = (_DTraceEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_ShowHelpDelegate != null) && helper.m_ShowHelpDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            // Uses the cookie that add_ShowHelp stored on this helper.
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                // Reached only when this was the last helper of either kind; the
                                // connection is then released as in remove_Properties.
                                global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                global::System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The connection point is not looked up here. That waits until the first subscription. The
        /// cast fails at once if container does not expose IConnectionPointContainer.
        /// </summary>
        public _DTraceEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        /// <summary>
        /// Runs the finalizer's work directly, then tells the garbage collector not to run the
        /// finalizer later, so that work happens only once.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            global::System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Wrapper for the control's COM class. Creating it, directly or through new Trace(), activates
    /// the COM object. The attributes mark the class as creatable and as a control, and name
    /// _DTraceEvents as its only event source, in the null-separated list format that
    /// ComSourceInterfaces expects.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("7DE9480B-9273-4135-AAF9-EBE9195ED847")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComSourceInterfaces("tracelib._DTraceEvents\0\0")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | global::System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
    public class TraceClass : _DTrace, Trace, _DTraceEvents_Event
    {
        /// <summary>
        /// None of the extern members has a managed body; the runtime sends each call to the COM
        /// object, and DispId gives the member's dispatch id. -550 is the standard stock id for
        /// Refresh.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(-550)]
        public virtual extern void Refresh();
        /// <summary>
        /// Takes a trace index as a short, the same type that AddTrace and AddTraceList return.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern void RemoveTrace(short iTrace);
        /// <summary>
        /// dOutputValues is a single double passed by ref, so the caller must pass a variable or an
        /// array element, not a value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern void SetTraceOutputArray(short iTrace, ref double dOutputValues);
        /// <summary>
        /// strHeading is passed by ref and marshalled as a BSTR, so callers must pass a string
        /// variable, not a literal.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(3)]
        public virtual extern void SetTraceHeading(short iTrace, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strHeading);
        /// <summary>
        /// Colour is given as three separate short components after the trace index.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(4)]
        public virtual extern void SetTraceColor(short iTrace, short iRed, short iGreen, short iBlue);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(5)]
        public virtual extern void RemoveMarker(short iTrace, short iMarker);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(6)]
        public virtual extern void RemoveLimit(short iTrace, short iLimit);
        /// <summary>
        /// Takes the output range as a low and a high double, in that order; SetDisplayInputRange
        /// below uses the same order for input.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(7)]
        public virtual extern void SetDisplayOutputRange(double dLowOutput, double dHighOutput);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(8)]
        public virtual extern void SetDisplayInputRange(double dLowInput, double dHighInput);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(9)]
        public virtual extern void ShowMarkerAnnotation(bool bShow);
        /// <summary>
        /// The short returned identifies the new trace; other members take a short iTrace for the
        /// same purpose.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(10)]
        public virtual extern short AddTrace(int iNumberOfPoints, double dLowInput, double dHighInput);
        /// <summary>
        /// Results come back through dInput and dOutput, which are passed by ref.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(11)]
        public virtual extern void GetMarker(short iTrace, short iMarker, ref double dInput, ref double dOutput);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(12)]
        public virtual extern void Reset();
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(13)]
        public virtual extern void AutoScale();
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(14)]
        public virtual extern void SetTraceOutputPoint(short iTrace, double dOutput);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(15)]
        public virtual extern void SetTraceDotted(short iTrace, bool bIsDotted);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(16)]
        public virtual extern void SetTraceActive(short iTrace, bool bIsActive);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(17)]
        public virtual extern void SetOutputLabel([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strLabel);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(18)]
        public virtual extern void AddOutputAbbrev([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strAbbrev, double dValue);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(19)]
        public virtual extern void SetInputLabel([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strLabel);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(20)]
        public virtual extern void AddInputAbbrev([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strAbbrev, double dValue);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(21)]
        public virtual extern void GetTime();
        /// <summary>
        /// GetFirstLimit and GetNextLimit share one all-ref parameter list and return a bool.
        /// Callers read the ref variables after each call and can pass the same variables on to the
        /// next call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(22)]
        public virtual extern bool GetFirstLimit(ref short iTrace, ref short iLimit, ref bool bMax, ref double dLowInput, ref double dLowOutput, ref double dHighInput, ref double dHighOutput);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(23)]
        public virtual extern bool GetNextLimit(ref short iTrace, ref short iLimit, ref bool bMax, ref double dLowInput, ref double dLowOutput, ref double dHighInput, ref double dHighOutput);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(24)]
        public virtual extern void SetMarkerUserMayDelete(short iTrace, short iMarker, bool bUserMayDelete);
        /// <summary>
        /// Same first/next shape as the limit pair, but for markers, with a bool result and all
        /// arguments by ref.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(25)]
        public virtual extern bool GetFirstMarker(ref short iTrace, ref short iMarker, ref double dInput, ref double dOutput);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(26)]
        public virtual extern bool GetNextMarker(ref short iTrace, ref short iMarker, ref double dInput, ref double dOutput);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(27)]
        public virtual extern void SetLimitMode(short eLimitMode);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(28)]
        public virtual extern short GetLimitMode();
        /// <summary>
        /// The control's own Init member, unrelated to the provider's private Init. Its argument is
        /// a ref BSTR string.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(29)]
        public virtual extern void Init([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strIn);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(30)]
        public virtual extern void SetDisplayFormat(short eFormat);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(31)]
        public virtual extern short AddRippleLimit(short iTrace, double dLowInput, double dHighInput, double dRippleTolerance);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(32)]
        public virtual extern void RemoveRippleLimit(short iTrace, short iRipple);
        /// <summary>
        /// Ripple counterpart of the first/next pairs: a bool result, with trace, ripple index and
        /// values by ref.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(33)]
        public virtual extern bool GetFirstRipple(ref short iTrace, ref short iRipple, ref double dLowInput, ref double dHighInput, ref double dRipple);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(34)]
        public virtual extern bool GetNextRipple(ref short iTrace, ref short iRipple, ref double dLowInput, ref double dHighInput, ref double dRipple);
        /// <summary>
        /// bDiscrete is a short, not a bool; AddLineLimit's bMax and SetPropertiesEvent's bEventOn
        /// are shorts too.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(35)]
        public virtual extern short AddMarker(short iTrace, double dValue, short bDiscrete);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(36)]
        public virtual extern short AddLineLimit(short iTrace, short bMax, double dLowInput, double dLowOutput, double dHighInput, double dHighOutput);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(37)]
        public virtual extern int GetClosestPoint(short iTrace, double dInput);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(38)]
        public virtual extern void SetMarkerTitle(short iTrace, short iMarker, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strTitle);
        /// <summary>
        /// Takes its on/off flag as a short, unlike the bool flags on members such as
        /// SetGraticuleMode.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(39)]
        public virtual extern void SetPropertiesEvent(short bEventOn);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(40)]
        public virtual extern void Print();
        /// <summary>
        /// The returned BSTR is marshalled into a managed string.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(41)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetMarkerTitle(short iTrace, short iMarker);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(42)]
        public virtual extern void SetSpan(short iTrace, double dLow, double dHigh);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(43)]
        public virtual extern void SetMarker(short iTrace, short iMarker, double dValue);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(44)]
        public virtual extern void GetDimensions(ref double dLowInput, ref double dLowOutput, ref double dHighInput, ref double dHighOutput);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(45)]
        public virtual extern short GetZoomMode();
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(46)]
        public virtual extern void SetZoomMode(short iZoomMode);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(47)]
        public virtual extern bool GetMarkerUserMayDelete(short iTrace, short iMarker);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(48)]
        public virtual extern bool GetGraticuleMode();
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(49)]
        public virtual extern bool GetLimitMarkerMode();
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(50)]
        public virtual extern void SetGraticuleMode(bool bGraticuleOn);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(51)]
        public virtual extern void SetLimitMarkerMode(bool bLimitMarkerOn);
        /// <summary>
        /// Another first/next pair, returning a bool and writing the two display flags back through
        /// ref.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(52)]
        public virtual extern bool GetFirstLimitMarker(ref short iTrace, ref short iMarker, ref bool bShowAnnotation, ref bool bShowTitle);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(53)]
        public virtual extern bool GetNextLimitMarker(ref short iTrace, ref short iMarker, ref bool bShowAnnotation, ref bool bShowTitle);
        /// <summary>
        /// Takes by value the same four items that GetFirstLimitMarker and GetNextLimitMarker
        /// return by ref.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(54)]
        public virtual extern void RestoreLimitMarker(short iTrace, short iMarker, bool bShowAnnotation, bool bShowTitle);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(55)]
        public virtual extern void SetPolar(bool bPolar);
        /// <summary>
        /// Real and imaginary parts are passed by ref, so the control can write back into the
        /// caller's variables.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(56)]
        public virtual extern void PlaceData(short iPolar, ref double dReal, ref double dImag);
        /// <summary>
        /// Takes a point count and one double by ref, plus a flag; it returns a short trace id like
        /// AddTrace.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(61)]
        public virtual extern short AddTraceList(int iNumberOfPoints, ref double pdFreqList, bool bEqualXAxisSpacing);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(62)]
        public virtual extern void SetSecureMode(short secureMode);
        /// <summary>
        /// num is followed by five ref arguments: a short for bMax and four doubles.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(63)]
        public virtual extern void AddLineLimits(short iTrace, int num, ref short bMax, ref double dLowInput, ref double dHighInput, ref double dLowOutput, ref double dHighOutput);
        /// <summary>
        /// MarshalAs Struct sends the object as a VARIANT, so a managed array put in freqarray
        /// travels as a SAFEARRAY inside it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(64)]
        public virtual extern short AddTraceListVariant([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object freqarray, bool bEqualXAxisSpacing);
        /// <summary>
        /// output is also sent as a VARIANT, which lets a whole managed array travel in one
        /// argument.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(65)]
        public virtual extern void SetTraceOutputVariant(short iTrace, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object output);
        /// <summary>
        /// Marked In and passed by value, so unlike the ref string members it takes a literal and
        /// nothing comes back.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(66)]
        public virtual extern void SetDisplayType([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string szType);
        /// <summary>
        /// A subscription here ends in _DTraceEvents_EventProvider.add_Properties, which connects a
        /// new sink for each handler.
        /// </summary>
        public virtual extern event _DTraceEvents_PropertiesEventHandler Properties;
        /// <summary>
        /// Routed in the same way to add_ShowHelp and remove_ShowHelp on the same provider.
        /// </summary>
        public virtual extern event _DTraceEvents_ShowHelpEventHandler ShowHelp;
    }
}
