/*
 * Defines the creatable COM class behind the browser component, which is the type new Browser()
 * actually instantiates. Construction activates the component by this class GUID instead of
 * running a managed constructor. Every method, property and event is extern, so the runtime
 * forwards each use to the COM object through the interface that declares it. Because the class
 * lists IBrowser, Browser, IBrowserEvents_Event and IErrorBRIVIREN together, one instance can be
 * cast to any of them. Its events are raised through the IBrowserEvents source interface named in
 * ComSourceInterfaces.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace QuanoRio
{
	/// <summary>
	/// COM class for the browser component; creating it with new goes through COM activation of
	/// this GUID, not a managed constructor.
	/// ClassInterfaceType.None generates no class interface, so callers reach the component only
	/// through the listed interfaces.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("89F83FC5-4EAF-4E78-B781-6F8C760E4E07")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("QuanoRio.IBrowserEvents\0\0")]
	public class BrowserClass : IBrowser, Browser, IBrowserEvents_Event, IErrorBRIVIREN
	{
		/// <summary>
		/// Each member repeats the signature and DispId of the IBrowser member it implements, and
		/// one implementation satisfies both IBrowser and Browser. Changing a signature here
		/// without changing the interface leaves the class failing to implement it, and the
		/// compiler rejects it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void GoBack();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void GoForward();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void GoHome();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern void GoSearch();

		/// <summary>
		/// Calling Navigate on a BrowserClass reference marshals exactly as through IBrowser. The
		/// URL becomes a BSTR, and each omitted VARIANT argument arrives as Type.Missing.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void Navigate([In][MarshalAs(UnmanagedType.BStr)] string Url, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object Flags, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object TargetFrameName, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object PostData, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object Headers);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void Refresh();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern void Refresh2([In][MarshalAs(UnmanagedType.Struct)] ref object Level);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		public virtual extern void Stop();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		public virtual extern void GetLeft(out int lValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		public virtual extern void SetLeft([In] int lNewValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		public virtual extern void GetTop(out int lValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		public virtual extern void SetTop([In] int lNewValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		public virtual extern void GetWidth(out int lValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		public virtual extern void SetWidth([In] int lNewValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		public virtual extern void GetHeight(out int lValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		public virtual extern void SetHeight([In] int lNewValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		public virtual extern void GetLocationName([MarshalAs(UnmanagedType.BStr)] out string sValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		public virtual extern void GetLocationURL([MarshalAs(UnmanagedType.BStr)] out string sValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		public virtual extern void GetBusy(out int bValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		public virtual extern void Quit();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		public virtual extern void ClientToWindow([In] ref int lcx, [In] ref int lcy);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		public virtual extern void GetName([MarshalAs(UnmanagedType.BStr)] out string sValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		public virtual extern void GetHwnd(out int lValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		public virtual extern void GetFullName([MarshalAs(UnmanagedType.BStr)] out string sValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		public virtual extern void GetPath([MarshalAs(UnmanagedType.BStr)] out string sValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		public virtual extern void GetVisible(out int bValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		public virtual extern void SetVisible([In] int bNewValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		public virtual extern void GetStatusText([MarshalAs(UnmanagedType.BStr)] out string sValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		public virtual extern void SetStatusText([In][MarshalAs(UnmanagedType.BStr)] string sValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		public virtual extern void GetOffline(out int bValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		public virtual extern void SetOffline([In] int bNewValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(32)]
		public virtual extern void GetRegisterAsDropTarget(out int bValue);

		/// <summary>
		/// cmdID and cmdexecopt are plain ints with no managed check, so any value reaches the
		/// component unchanged. Any result comes back only through pvaOut.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(33)]
		public virtual extern void ExecWB([In] int cmdID, [In] int cmdexecopt, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object pvaIn, [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object pvaOut);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(34)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetDispatch();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(35)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetDocDispatch();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(36)]
		public virtual extern void Print();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(37)]
		public virtual extern void Favorites([In] int x, [In] int y);

		/// <summary>
		/// An extern property declares both accessors without bodies. Each accessor carries its own
		/// InternalCall, so reads and writes are forwarded separately under the shared DispId 38.
		/// </summary>
		[DispId(38)]
		public virtual extern string owner
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Unlike Navigate, here Flags, the target frame and the headers are typed int and BSTR
		/// rather than VARIANT, so they cannot be omitted. Only PostData is still a VARIANT passed
		/// by reference.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(39)]
		public virtual extern void DeferredNavigate([MarshalAs(UnmanagedType.BStr)] string Url, int Flags, [MarshalAs(UnmanagedType.BStr)] string TargetNewFrame, [MarshalAs(UnmanagedType.Struct)] ref object PostData, [MarshalAs(UnmanagedType.BStr)] string Headers);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(40)]
		public virtual extern void RegisterAsBrowser(bool bRegister);

		/// <summary>
		/// The result comes through ref rather than out, so the caller must initialise the bool
		/// before the call. The callee writes a VARIANT_BOOL into it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(41)]
		public virtual extern void get_Resizable(ref bool pValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(42)]
		public virtual extern void get_Toolbar(ref int pValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(43)]
		public virtual extern void GetFullScreen(out int bValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(44)]
		public virtual extern void CanClose(out int bValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(45)]
		public virtual extern void CallWindowOpen([In][MarshalAs(UnmanagedType.BStr)] string Url, [In][MarshalAs(UnmanagedType.BStr)] string targetWindow);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(46)]
		public virtual extern void NameMainWindow([In][MarshalAs(UnmanagedType.BStr)] string name);

		/// <summary>
		/// These two methods carry no DispId because they belong to the IUnknown-only
		/// IErrorBRIVIREN. A call made on BrowserClass first has the runtime obtain that interface
		/// from the object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetErrorInfo(out int errcode, out int severity, out int buttons, [MarshalAs(UnmanagedType.BStr)] out string errorString);

		/// <summary>
		/// As in the interface, the empty-string default is supplied by the C# compiler at the call
		/// site, so omitting errorString still sends a BSTR argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetErrorInfo([In] int errcode, [In] int severity, [In] int buttons, [In][MarshalAs(UnmanagedType.BStr)] string errorString = "");

		/// <summary>
		/// Adding a handler to any of these events subscribes through the IBrowserEvents source
		/// interface of the running component rather than storing a managed delegate list. Removing
		/// the handler unsubscribes it.
		/// </summary>
		public virtual extern event IBrowserEvents_BeforeCanCloseEventHandler BeforeCanClose;
		public virtual extern event IBrowserEvents_OnFullScreenEventHandler OnFullScreen;
		public virtual extern event IBrowserEvents_OnToolBarEventHandler OnToolBar;
		public virtual extern event IBrowserEvents_OnVisibleEventHandler OnVisible;
		public virtual extern event IBrowserEvents_DocumentCompleteEventHandler DocumentComplete;
		public virtual extern event IBrowserEvents_NavigateComplete2EventHandler NavigateComplete2;
		public virtual extern event IBrowserEvents_NewWindow2EventHandler NewWindow2;
		public virtual extern event IBrowserEvents_FrameNewWindowEventHandler FrameNewWindow;
		public virtual extern event IBrowserEvents_FrameNavigateCompleteEventHandler FrameNavigateComplete;
		public virtual extern event IBrowserEvents_FrameBeforeNavigateEventHandler FrameBeforeNavigate;
		/// <summary>
		/// NewWindow and NewWindow2 are separate events with separate delegate types. Handling one
		/// does not subscribe to the other.
		/// </summary>
		public virtual extern event IBrowserEvents_NewWindowEventHandler NewWindow;
		public virtual extern event IBrowserEvents_NavigateCompleteEventHandler NavigateComplete;
		public virtual extern event IBrowserEvents_BeforeNavigateEventHandler BeforeNavigate;
		public virtual extern event IBrowserEvents_TitleChangeEventHandler TitleChange;
		public virtual extern event IBrowserEvents_DownloadBeginEventHandler DownloadBegin;
		public virtual extern event IBrowserEvents_CommandStateChangeEventHandler CommandStateChange;
		public virtual extern event IBrowserEvents_DownloadCompleteEventHandler DownloadComplete;
		public virtual extern event IBrowserEvents_ProgressChangeEventHandler ProgressChange;
		/// <summary>
		/// Each handler must match the delegate type named for its event. That delegate's parameter
		/// list is the argument list the component supplies when it raises the event.
		/// </summary>
		public virtual extern event IBrowserEvents_StatusTextChangeEventHandler StatusTextChange;
	}
}
