/*
 * Declares the managed view of a COM browser component so .NET code can drive it. IBrowser lists
 * its navigation, window-geometry, status and command methods. Browser ties that interface and the
 * IBrowserEvents_Event events to the creatable BrowserClass. IErrorBRIVIREN exposes a separate
 * error-reporting interface. No member has a managed body; every call is forwarded by the runtime
 * to the COM object, and typed calls go through the vtable, so member order must match the
 * component's layout.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace QuanoRio
{
	/// <summary>
	/// Interface declaration for the browser component. FDual combined with FDispatchable
	/// means the interface is called both through its vtable and through IDispatch.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	[Guid("45D7A216-3E23-4B95-96F4-B735EE32AB0A")]
	public interface IBrowser
	{
		/// <summary>
		/// Members follow the component's vtable order after the IDispatch slots and are numbered 1
		/// to 46 in that order. Inserting, removing or reordering one shifts every later slot and
		/// sends typed calls to the wrong method. Late-bound callers depend only on the DispId.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void GoBack();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void GoForward();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void GoHome();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void GoSearch();

		/// <summary>
		/// Each optional argument travels as a VARIANT passed by reference. A C# caller may write
		/// Navigate(url) alone, and each omitted slot reaches the component as Type.Missing.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void Navigate([In][MarshalAs(UnmanagedType.BStr)] string Url, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object Flags, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object TargetFrameName, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object PostData, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object Headers);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void Refresh();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void Refresh2([In][MarshalAs(UnmanagedType.Struct)] ref object Level);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		void Stop();

		/// <summary>
		/// Position and size are exposed as separate Get/Set methods with their own DispIds, not as
		/// properties. For example, GetWidth(out int w) fills w with a 32-bit value after the call
		/// returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		void GetLeft(out int lValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		void SetLeft([In] int lNewValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		void GetTop(out int lValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		void SetTop([In] int lNewValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		void GetWidth(out int lValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		void SetWidth([In] int lNewValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		void GetHeight(out int lValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		void SetHeight([In] int lNewValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		void GetLocationName([MarshalAs(UnmanagedType.BStr)] out string sValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		void GetLocationURL([MarshalAs(UnmanagedType.BStr)] out string sValue);

		/// <summary>
		/// Flags such as busy, visible, offline and full screen come back as plain ints. Compare
		/// them with zero rather than with a particular true value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		void GetBusy(out int bValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		void Quit();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		void ClientToWindow([In] ref int lcx, [In] ref int lcy);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		void GetName([MarshalAs(UnmanagedType.BStr)] out string sValue);

		/// <summary>
		/// The window handle comes back as a 32-bit int, so it must be wrapped, for example new
		/// IntPtr(value), before being passed where an IntPtr is expected.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		void GetHwnd(out int lValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		void GetFullName([MarshalAs(UnmanagedType.BStr)] out string sValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		void GetPath([MarshalAs(UnmanagedType.BStr)] out string sValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		void GetVisible(out int bValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		void SetVisible([In] int bNewValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		void GetStatusText([MarshalAs(UnmanagedType.BStr)] out string sValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		void SetStatusText([In][MarshalAs(UnmanagedType.BStr)] string sValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		void GetOffline(out int bValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		void SetOffline([In] int bNewValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(32)]
		void GetRegisterAsDropTarget(out int bValue);

		/// <summary>
		/// pvaIn is only passed toward the component. pvaOut is [In][Out], so whatever the
		/// component writes into it is copied back into the caller's variable.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(33)]
		void ExecWB([In] int cmdID, [In] int cmdexecopt, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object pvaIn, [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object pvaOut);

		/// <summary>
		/// The returned IDispatch pointer is wrapped by the runtime as a plain object. Its members
		/// are reachable only by late binding, such as dynamic or InvokeMember.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(34)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetDispatch();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(35)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetDocDispatch();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(36)]
		void Print();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(37)]
		void Favorites([In] int x, [In] int y);

		/// <summary>
		/// Unlike the Get/Set method pairs, owner is a real property. Its getter and setter share
		/// DispId 38 and exchange the value as a BSTR.
		/// </summary>
		[DispId(38)]
		string owner
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(39)]
		void DeferredNavigate([MarshalAs(UnmanagedType.BStr)] string Url, int Flags, [MarshalAs(UnmanagedType.BStr)] string TargetNewFrame, [MarshalAs(UnmanagedType.Struct)] ref object PostData, [MarshalAs(UnmanagedType.BStr)] string Headers);

		/// <summary>
		/// bool here and in get_Resizable marshals as VARIANT_BOOL, the COM default, unlike the int
		/// flags used elsewhere in this interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(40)]
		void RegisterAsBrowser(bool bRegister);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(41)]
		void get_Resizable(ref bool pValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(42)]
		void get_Toolbar(ref int pValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(43)]
		void GetFullScreen(out int bValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(44)]
		void CanClose(out int bValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(45)]
		void CallWindowOpen([In][MarshalAs(UnmanagedType.BStr)] string Url, [In][MarshalAs(UnmanagedType.BStr)] string targetWindow);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(46)]
		void NameMainWindow([In][MarshalAs(UnmanagedType.BStr)] string name);
	}

	/// <summary>
	/// Coclass interface of the browser component: new Browser() creates BrowserClass.
	/// </summary>
	[ComImport]
	[Guid("45D7A216-3E23-4B95-96F4-B735EE32AB0A")]
	[CoClass(typeof(BrowserClass))]
	public interface Browser : IBrowser, IBrowserEvents_Event
	{
	}

	/// <summary>
	/// Error interface of the browser component. Its methods carry no DispId: they are reached by
	/// this interface's layout.
	/// </summary>
	[ComImport]
	[Guid("BCD9724C-6647-420F-92DB-E5FE7DB25288")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IErrorBRIVIREN
	{
		/// <summary>
		/// With no DispIds and an IUnknown-only layout, these two methods are reachable only by
		/// vtable slot, so their order here decides which method each call reaches.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetErrorInfo(out int errcode, out int severity, out int buttons, [MarshalAs(UnmanagedType.BStr)] out string errorString);

		/// <summary>
		/// errorString has a C# default, so a caller may pass only the three ints. The default is
		/// filled in at the call site, not by the component.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetErrorInfo([In] int errcode, [In] int severity, [In] int buttons, [In][MarshalAs(UnmanagedType.BStr)] string errorString = "");
	}
}
