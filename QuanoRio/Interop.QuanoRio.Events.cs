/*
 * Declares the managed side of two COM event sources: the dispatch interfaces IBrowserEvents and
 * IParserEvents that a sink implements, one delegate per event method, and the
 * IBrowserEvents_Event and IParserEvents_Event interfaces through which handlers are added.
 * ComEventInterface ties each _Event interface to its source interface and to the provider class
 * that implements it, so a handler added through that interface is taken by the provider. The
 * tests expect each added handler to appear as a sink on the component. Each delegate has the same
 * parameters as its method, ref ones included, so values a handler writes back reach the caller.
 * The file also gives IParserEvents_EventProvider its finalizer.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace QuanoRio
{
	/// <summary>
	/// Event interface of the browser component, reached through its connection point. The
	/// DispIds follow the order in which IBrowserEvents_SinkHelper lists the methods.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[Guid("0B0B214A-2468-4920-A6A4-98145B4F7D57")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IBrowserEvents
	{
		/// <summary>
		/// Calls arrive through IDispatch by number, so the DispId, not the name or position,
		/// selects the method; changing one sends that event to a different method. InternalCall
		/// leaves the body to the runtime, as with other ComImport members.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void BeforeCanClose(ref bool cancel);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void OnFullScreen(bool fullScreen);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void OnToolBar(bool toolBar);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void OnVisible(bool visible);

		/// <summary>
		/// url is passed by reference as an object, so a sink can replace it. browser is an object
		/// with no fixed type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void DocumentComplete(object browser, ref object url);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void NavigateComplete2(object browser, ref object url);

		/// <summary>
		/// Both arguments are by reference: a handler can hand back a browser object and set
		/// cancel, and the caller sees both.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void NewWindow2(ref object browser, ref bool cancel);

		/// <summary>
		/// The six-argument events share one shape: postData by reference as an object, and a final
		/// ref bool that a handler sets to mark the request as processed or cancelled.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		void FrameNewWindow(string url, int flags, string targetFrameName, ref object postData, string headers, ref bool processed);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		void FrameNavigateComplete(string url);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		void FrameBeforeNavigate(string url, int flags, string targetFrameName, ref object postData, string headers, ref bool cancel);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		void NewWindow(string url, int flags, string targetFrameName, ref object postData, string headers, ref bool processed);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		void NavigateComplete(string url);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		void BeforeNavigate(string url, int flags, string targetFrameName, ref object postData, string headers, ref bool cancel);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		void TitleChange(string text);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		void DownloadBegin();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		void CommandStateChange(int command, bool enable);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		void DownloadComplete();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		void ProgressChange(int progress, int progressMax);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		void StatusTextChange(string text);
	}

	/// <summary>
	/// ComVisible(false) keeps the delegates out of what COM sees. They serve managed handlers
	/// only, and each has the exact signature of its IBrowserEvents method.
	/// </summary>
	[ComVisible(false)]
	public delegate void IBrowserEvents_BeforeCanCloseEventHandler(ref bool cancel);

	[ComVisible(false)]
	public delegate void IBrowserEvents_OnFullScreenEventHandler(bool fullScreen);

	[ComVisible(false)]
	public delegate void IBrowserEvents_OnToolBarEventHandler(bool toolBar);

	[ComVisible(false)]
	public delegate void IBrowserEvents_OnVisibleEventHandler(bool visible);

	[ComVisible(false)]
	public delegate void IBrowserEvents_DocumentCompleteEventHandler(object browser, ref object url);

	[ComVisible(false)]
	public delegate void IBrowserEvents_NavigateComplete2EventHandler(object browser, ref object url);

	[ComVisible(false)]
	public delegate void IBrowserEvents_NewWindow2EventHandler(ref object browser, ref bool cancel);

	[ComVisible(false)]
	public delegate void IBrowserEvents_FrameNewWindowEventHandler(string url, int flags, string targetFrameName, ref object postData, string headers, ref bool processed);

	[ComVisible(false)]
	public delegate void IBrowserEvents_FrameNavigateCompleteEventHandler(string url);

	[ComVisible(false)]
	public delegate void IBrowserEvents_FrameBeforeNavigateEventHandler(string url, int flags, string targetFrameName, ref object postData, string headers, ref bool cancel);

	[ComVisible(false)]
	public delegate void IBrowserEvents_NewWindowEventHandler(string url, int flags, string targetFrameName, ref object postData, string headers, ref bool processed);

	[ComVisible(false)]
	public delegate void IBrowserEvents_NavigateCompleteEventHandler(string url);

	[ComVisible(false)]
	public delegate void IBrowserEvents_BeforeNavigateEventHandler(string url, int flags, string targetFrameName, ref object postData, string headers, ref bool cancel);

	[ComVisible(false)]
	public delegate void IBrowserEvents_TitleChangeEventHandler(string text);

	[ComVisible(false)]
	public delegate void IBrowserEvents_DownloadBeginEventHandler();

	[ComVisible(false)]
	public delegate void IBrowserEvents_CommandStateChangeEventHandler(int command, bool enable);

	[ComVisible(false)]
	public delegate void IBrowserEvents_DownloadCompleteEventHandler();

	[ComVisible(false)]
	public delegate void IBrowserEvents_ProgressChangeEventHandler(int progress, int progressMax);

	[ComVisible(false)]
	public delegate void IBrowserEvents_StatusTextChangeEventHandler(string text);

	/// <summary>
	/// When a handler is added through this interface on a COM object, the runtime reads
	/// ComEventInterface and creates IBrowserEvents_EventProvider to carry it. FHidden keeps the
	/// interface out of type-library browsers.
	/// </summary>
	[ComEventInterface(typeof(IBrowserEvents), typeof(IBrowserEvents_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface IBrowserEvents_Event
	{
		/// <summary>
		/// Event names match the IBrowserEvents method names one to one; the tests find each method
		/// from its event's name.
		/// </summary>
		event IBrowserEvents_BeforeCanCloseEventHandler BeforeCanClose;
		event IBrowserEvents_OnFullScreenEventHandler OnFullScreen;
		event IBrowserEvents_OnToolBarEventHandler OnToolBar;
		event IBrowserEvents_OnVisibleEventHandler OnVisible;
		event IBrowserEvents_DocumentCompleteEventHandler DocumentComplete;
		event IBrowserEvents_NavigateComplete2EventHandler NavigateComplete2;
		event IBrowserEvents_NewWindow2EventHandler NewWindow2;
		event IBrowserEvents_FrameNewWindowEventHandler FrameNewWindow;
		event IBrowserEvents_FrameNavigateCompleteEventHandler FrameNavigateComplete;
		event IBrowserEvents_FrameBeforeNavigateEventHandler FrameBeforeNavigate;
		event IBrowserEvents_NewWindowEventHandler NewWindow;
		event IBrowserEvents_NavigateCompleteEventHandler NavigateComplete;
		event IBrowserEvents_BeforeNavigateEventHandler BeforeNavigate;
		event IBrowserEvents_TitleChangeEventHandler TitleChange;
		event IBrowserEvents_DownloadBeginEventHandler DownloadBegin;
		event IBrowserEvents_CommandStateChangeEventHandler CommandStateChange;
		event IBrowserEvents_DownloadCompleteEventHandler DownloadComplete;
		event IBrowserEvents_ProgressChangeEventHandler ProgressChange;
		event IBrowserEvents_StatusTextChangeEventHandler StatusTextChange;
	}

	/// <summary>
	/// Event interface of the browser component's parser.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[Guid("C0BDC3CC-0069-4C41-9ACE-1DE748620F31")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IParserEvents
	{
		/// <summary>
		/// MarshalAs BStr makes the keyword cross as a COM BSTR, the length-prefixed string of
		/// automation calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void OnKeyword([MarshalAs(UnmanagedType.BStr)] string keyword);
	}

	[ComVisible(false)]
	public delegate void IParserEvents_OnKeywordEventHandler(string keyword);

	/// <summary>
	/// Same arrangement as IBrowserEvents_Event, with IParserEvents_EventProvider taking the
	/// handlers.
	/// </summary>
	[ComEventInterface(typeof(IParserEvents), typeof(IParserEvents_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface IParserEvents_Event
	{
		event IParserEvents_OnKeywordEventHandler OnKeyword;
	}

	internal sealed partial class IParserEvents_EventProvider
	{
		/// <summary>
		/// The cleanup that Dispose runs: every sink still advised is unadvised, then the list and
		/// the connection point are dropped. With no listener added there is nothing to let go of.
		/// </summary>
		~IParserEvents_EventProvider()
		{
			// Monitor.Enter comes before the try, so the Exit in finally runs only once the lock
			// is held. The pair does what lock(this) does in the browser provider.
			System.Threading.Monitor.Enter( this );
			try
			{
				// Only a set connection point leads into the loop, which then needs the sink list
				// to be set as well.
				if( m_ConnectionPoint != null )
				{
					foreach( IParserEvents_SinkHelper sinkHelper in m_aEventSinkHelpers )
					{
						// Each sink is detached by its own cookie. If Unadvise throws, finally
						// still releases the lock, but both fields stay set.
						m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );
					}
					// With both fields cleared, running the cleanup again does nothing.
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			finally
			{
				System.Threading.Monitor.Exit( this );
			}
		}
	}
}
