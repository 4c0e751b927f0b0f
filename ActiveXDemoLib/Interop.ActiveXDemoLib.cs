/*
 * Lets managed code create a COM ActiveX component, set its stock appearance properties, call its
 * path methods and subscribe to its fileFound event. ActiveXClass is the creatable class, and
 * ActiveX is the interface a caller instantiates. Adding a fileFound handler goes through
 * _IActiveXEvents_EventProvider, which finds the component's connection point for _IActiveXEvents.
 * For each handler it advises a new _IActiveXEvents_SinkHelper. When the component raises
 * fileFound on a sink, the sink forwards the path string to its stored delegate. Removing the last
 * handler drops the connection point, so the next add finds it again.
 */
namespace ActiveXDemoLib
{
    /// <summary>
    /// With no class interface generated, the component reaches this sink only through
    /// _IActiveXEvents.
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    internal sealed class _IActiveXEvents_SinkHelper : _IActiveXEvents
    {
        /// <summary>
        /// Zero until add copies in the value Advise returned; remove later passes this value to
        /// Unadvise for this sink only.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// The single handler this sink forwards to; remove finds a sink by comparing this field
        /// with the handler being removed.
        /// </summary>
        public _IActiveXEvents_fileFoundEventHandler m_fileFoundDelegate;
        /// <summary>
        /// Sinks start with no cookie and no delegate; add fills both right after Advise succeeds.
        /// </summary>
        internal _IActiveXEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_fileFoundDelegate = null;
        }

        /// <summary>
        /// The component invokes this through the _IActiveXEvents dispatch interface, with the path
        /// marshalled from a BSTR; the call reaches exactly one handler, the one stored on this
        /// sink.
        /// </summary>
        public void fileFound([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pathOfFile)
        {
            // A report that reaches a sink with no delegate set is dropped instead of failing back
            // into the component.
            if ((this.m_fileFoundDelegate != null))
            {
                // The handler runs inside the component's call, so the component's fileFound call
                // does not return until the handler has returned.
                this.m_fileFoundDelegate(pathOfFile);
            }
        }
    }

    internal sealed partial class _IActiveXEvents_EventProvider : _IActiveXEvents_Event, global::System.IDisposable
    {

        /// <summary>
        /// Holds one sink per subscribed handler, in the order they were added. It is null before
        /// the first add and again after the last handler is removed, and Init replaces it with an
        /// empty list.
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Kept for the provider's whole life, because Init may be called several times and each
        /// call searches this container again.
        /// </summary>
        private global::System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Null means no live connection; add tests this field to decide whether Init must run
        /// first.
        /// </summary>
        private global::System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Only the container is stored here; no connection point is looked up and nothing is
        /// advised until the first handler is added.
        /// </summary>
        public _IActiveXEvents_EventProvider(object container)
        {
            // The cast throws here if the component does not implement IConnectionPointContainer,
            // before any handler is attached.
            this.m_ConnectionPointContainer = ((global::System.Runtime.InteropServices.UCOMIConnectionPointContainer)(container));
        }

        /// <summary>
        /// Starts every connection cycle with an empty sink list. If FindConnectionPoint throws,
        /// m_ConnectionPoint stays null and the exception leaves add before any sink is created.
        /// </summary>
        private void Init()
        {
            global::System.Runtime.InteropServices.UCOMIConnectionPoint tmpConnectionPoint = null;
            global::System.Guid tmpIID = new global::System.Guid(new byte[] {
                        192,
                        64,
                        93,
                        128,
                        79,
                        224,
                        11,
                        77,
                        139,
                        9,
                        3,
                        101,
                        244,
                        105,
                        150,
                        30});
            // Asks the component for the connection point of the event interface whose IID is
            // built above; the byte array and the Guid on _IActiveXEvents describe the same
            // interface.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            // The connection point is stored only after the lookup has returned, so a failed
            // lookup leaves the provider in its unconnected state.
            this.m_ConnectionPoint = tmpConnectionPoint;
            this.m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }

        /// <summary>
        /// Each add or remove is one subscription change for one handler; there is no multicast
        /// delegate, because the list of sinks plays that role.
        /// </summary>
        public event _IActiveXEvents_fileFoundEventHandler fileFound
        {
            add
            {
                // Locking on this serialises add and remove, which both read and change the sink
                // list and the connection point.
                global::System.Threading.Monitor.Enter(this);
                try
                {
                    // Init runs lazily on the first add, and again after the last handler was
                    // removed, since remove clears the connection point.
                    if ((this.m_ConnectionPoint == null))
                    {
                        // After Init the list is empty and m_ConnectionPoint is set, so the steps
                        // below can rely on both.
                        this.Init();
                    }
                    // A new sink is created for every add, even when the same handler is already
                    // subscribed.
                    _IActiveXEvents_SinkHelper tmpSink = new _IActiveXEvents_SinkHelper();
                    int tmpCookie = 0;
                    // Each subscribed handler gets its own sink and its own Advise cookie, so the
                    // component calls every handler separately; adding the same handler twice
                    // advises twice.
                    this.m_ConnectionPoint.Advise(tmpSink, out tmpCookie);
                    // The cookie is kept on the sink because Unadvise needs the exact value Advise
                    // returned for that sink.
                    tmpSink.m_dwCookie = tmpCookie;
                    // The delegate is stored after Advise returns, so an event the component
                    // raises in that gap finds no delegate and is dropped. If Advise throws, the
                    // sink is never added to the list, and the list still matches the advised
                    // connections.
                    tmpSink.m_fileFoundDelegate = value;
                    // The list order decides which sink remove finds first when the same handler
                    // was added more than once.
                    this.m_aEventSinkHelpers.Add(tmpSink);
                }
                finally
                {
                    global::System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                global::System.Threading.Monitor.Enter(this);
                try
                {
                    // The count is taken before the loop, so a removal ends the loop by break
                    // rather than by re-reading a shrunken list; only the first sink whose
                    // delegate equals the handler is removed per call.
                    int tmpSinkCount = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                    int tmpSinkIndex = 0;
                    // When nothing is subscribed there is no list, or it holds zero sinks, and
                    // remove does nothing; a handler that was never added is also ignored.
                    if ((0 < tmpSinkCount))
                    {
                        do
                        {
                            // Delegate Equals compares target and method, so a separately created
                            // delegate for the same method on the same object matches too.
                            _IActiveXEvents_SinkHelper tmpSink = ((_IActiveXEvents_SinkHelper)(this.m_aEventSinkHelpers[tmpSinkIndex]));
                            if (((tmpSink.m_fileFoundDelegate != null)
                                        && tmpSink.m_fileFoundDelegate.Equals(value)))
                            {
                                // Worked example with sinks A, B, A and remove(A): the count is 3
                                // and index 0 matches. RemoveAt(0) and Unadvise run, then the loop
                                // breaks because 3 > 1, leaving B, A. Removing B then A brings the
                                // count to 1 on the last call, which clears both fields.
                                this.m_aEventSinkHelpers.RemoveAt(tmpSinkIndex);
                                // The sink leaves the list before Unadvise runs, so if Unadvise
                                // throws, that sink is no longer tracked even though the component
                                // may still hold it.
                                this.m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                                // The count was read before RemoveAt, so a value of 1 means this
                                // was the last sink; the connection point and list are then
                                // dropped and the next add runs Init again.
                                if ((tmpSinkCount > 1))
                                {
                                    break;
                                }
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            // The index advances only on a miss, so the loop checks each of the
                            // tmpSinkCount entries at most once.
                            tmpSinkIndex = (tmpSinkIndex + 1);
                        }
                        while ((tmpSinkIndex < tmpSinkCount));
                    }
                }
                finally
                {
                    global::System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Dispose takes no lock and does not check whether any handlers are still subscribed.
        /// </summary>
        public void Dispose()
        {
            // Runs this type's Finalize through reflection, then suppresses finalization so the
            // same cleanup is not run a second time by the garbage collector.
            this.GetType().GetMethod("Finalize", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            global::System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Because this is an IDispatch-only interface, the component calls fileFound through IDispatch
    /// by DispId 1 rather than through a vtable slot; _IActiveXEvents_SinkHelper implements it to
    /// receive those calls.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("805D40C0-E04F-4D0B-8B09-0365F469961E")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IActiveXEvents
    {
        /// <summary>
        /// The component names the event by DispId 1, so the sink helper's method must keep this id
        /// for calls to reach it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        void fileFound([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pathOfFile);
    }

    /// <summary>
    /// Its single string parameter matches fileFound on _IActiveXEvents, so a sink passes the
    /// reported path through unchanged.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IActiveXEvents_fileFoundEventHandler([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pathOfFile);

    /// <summary>
    /// A dual interface, so its members can be reached either through vtable calls or by DispId
    /// through IDispatch.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("285AD749-EB71-4902-BDFA-1CBA2E11BCA8")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface IActiveX
    {
        /// <summary>
        /// The negative DispIds on these properties are the standard OLE stock property ids; the
        /// colour properties are carried as unsigned 32-bit OLE colour values.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(-501)]
        uint BackColor
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(-503)]
        uint BorderColor
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(-504)]
        int BorderStyle
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(-505)]
        int BorderWidth
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(-513)]
        uint ForeColor
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// The text travels as a BSTR in both directions, as set by the MarshalAs attributes on get
        /// and set.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(-517)]
        string Text
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(-519)]
        bool BorderVisible
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// This shares DispId 1 with fileFound, which is allowed because the two are on different
        /// interfaces.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        void acceptPath([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string path);

        /// <summary>
        /// The argument is passed by reference as a single signed byte rather than as a string.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        void startProcessing(ref sbyte path);
    }

    /// <summary>
    /// It has the same GUID as IActiveX, and the CoClass attribute makes a C# new ActiveX() create
    /// an ActiveXClass. Because it also inherits _IActiveXEvents_Event, one reference gives access
    /// to both the methods and the fileFound event.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("285AD749-EB71-4902-BDFA-1CBA2E11BCA8")]
    [global::System.Runtime.InteropServices.CoClassAttribute(typeof(ActiveXClass))]
    public interface ActiveX : IActiveX, _IActiveXEvents_Event
    {
    }

    /// <summary>
    /// The ComEventInterface attribute pairs the source interface with
    /// _IActiveXEvents_EventProvider, so the runtime sends adds and removes on this event to that
    /// provider's fileFound accessors.
    /// </summary>
    [global::System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(_IActiveXEvents), typeof(_IActiveXEvents_EventProvider))]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface _IActiveXEvents_Event
    {
        event _IActiveXEvents_fileFoundEventHandler fileFound;
    }

    /// <summary>
    /// Instances are runtime-callable wrappers around the COM class with this GUID. Each extern
    /// member is implemented by the runtime, which forwards the call to the component, and the
    /// ComSourceInterfaces string names _IActiveXEvents as the events interface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("ActiveXDemoLib._IActiveXEvents\0\0")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.GuidAttribute("BF8E3E4C-0F8B-41BF-ABA8-E8C3E6267CAF")]
    public class ActiveXClass : IActiveX, ActiveX, _IActiveXEvents_Event
    {
        [global::System.Runtime.InteropServices.DispIdAttribute(-501)]
        public virtual extern uint BackColor
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(-503)]
        public virtual extern uint BorderColor
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(-504)]
        public virtual extern int BorderStyle
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(-505)]
        public virtual extern int BorderWidth
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(-513)]
        public virtual extern uint ForeColor
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(-517)]
        public virtual extern string Text
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(-519)]
        public virtual extern bool BorderVisible
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void acceptPath([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string path);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void startProcessing(ref sbyte path);

        /// <summary>
        /// Subscribing here reaches the component only through the event provider named on
        /// _IActiveXEvents_Event, which advises one sink per handler.
        /// </summary>
        public virtual extern event _IActiveXEvents_fileFoundEventHandler fileFound;
    }

}
