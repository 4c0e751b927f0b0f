/*
 * Hosts a COM browser control inside Windows Forms and exposes its interface and events as
 * ordinary .NET members. The AxHost base creates the COM object from the class id.
 * AttachInterfaces then casts that object to QuanoRio.IBrowser and keeps it in ocx. Every method
 * and the owner property check ocx before forwarding the call unchanged, so nothing works until
 * that cast has succeeded. In the other direction, CreateSink connects an
 * AxBrowserEventMulticaster to the control's IBrowserEvents connection point, and DetachSink
 * breaks that link; the C# events keep subscribers in private delegate fields that the internal
 * RaiseOn methods invoke with the small argument classes defined after the host.
 */
#pragma warning disable 1591

namespace AxQuanoRio {
    
    
    /// <summary>
    /// DesignTimeVisible(true) makes the host available in the forms designer. The Clsid attribute
    /// and the string given to the base constructor carry the same class id, and both must change
    /// together if the hosted COM class changes.
    /// </summary>
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    [System.Windows.Forms.AxHost.ClsidAttribute("{89f83fc5-4eaf-4e78-b781-6f8c760e4e07}")]
    public class AxBrowser : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Typed view of the live COM object, set only in AttachInterfaces. It stays null before
        /// the control is created or if the cast fails, and each forwarding member tests it and
        /// throws InvalidActiveXStateException naming itself and whether the access was a property
        /// get, property set or method call.
        /// </summary>
        private QuanoRio.IBrowser ocx;
        
        /// <summary>
        /// Sink object built in CreateSink and given this host as its constructor argument. Holding
        /// it in a field keeps a managed reference to it for as long as the host lives.
        /// </summary>
        private AxBrowserEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Handle for the IBrowserEvents connection made in CreateSink; DetachSink calls Disconnect
        /// on it. It is null if CreateSink failed, and it is not cleared after disconnecting.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// AxHost creates the COM object from this class id string. It is written without braces
        /// here while the attribute above uses braces, but both name the same class.
        /// </summary>
        public AxBrowser() : 
                base("89f83fc5-4eaf-4e78-b781-6f8c760e4e07") {
        }
        
        /// <summary>
        /// Hidden serialization keeps the designer from writing owner into form setup code; with no
        /// live control the getter would throw anyway. DispId 38 is the dispatch id this property
        /// carries on the COM side.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        public virtual string owner {
            // Reads straight through to the COM object each time and caches nothing on the managed
            // side, so the result reflects the control's current state.
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("owner", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.owner;
            }
            // Assigning before the COM object is attached throws rather than storing the value for
            // later, so owner can only be set once AttachInterfaces has filled ocx.
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("owner", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.owner = value;
            }
        }
        
        /// <summary>
        /// Backing delegates for the public events below. Each is null until a handler is added and
        /// returns to null when the last handler is removed, and the RaiseOn methods rely on that
        /// null to skip invocation.
        /// </summary>
        private IBrowserEvents_BeforeCanCloseEventHandler IBrowserEvents_BeforeCanCloseEvent;
        
        private IBrowserEvents_OnFullScreenEventHandler IBrowserEvents_OnFullScreenEvent;
        
        private IBrowserEvents_OnToolBarEventHandler IBrowserEvents_OnToolBarEvent;
        
        private IBrowserEvents_OnVisibleEventHandler IBrowserEvents_OnVisibleEvent;
        
        private IBrowserEvents_DocumentCompleteEventHandler IBrowserEvents_DocumentCompleteEvent;
        
        private IBrowserEvents_NavigateComplete2EventHandler IBrowserEvents_NavigateComplete2Event;
        
        private IBrowserEvents_NewWindow2EventHandler IBrowserEvents_NewWindow2Event;
        
        private IBrowserEvents_FrameNewWindowEventHandler IBrowserEvents_FrameNewWindowEvent;
        
        private IBrowserEvents_FrameNavigateCompleteEventHandler IBrowserEvents_FrameNavigateCompleteEvent;
        
        private IBrowserEvents_FrameBeforeNavigateEventHandler IBrowserEvents_FrameBeforeNavigateEvent;
        
        private IBrowserEvents_NewWindowEventHandler IBrowserEvents_NewWindowEvent;
        
        private IBrowserEvents_NavigateCompleteEventHandler IBrowserEvents_NavigateCompleteEvent;
        
        private IBrowserEvents_BeforeNavigateEventHandler IBrowserEvents_BeforeNavigateEvent;
        
        private IBrowserEvents_TitleChangeEventHandler IBrowserEvents_TitleChangeEvent;
        
        /// <summary>
        /// DownloadBegin and DownloadComplete carry no data, so they use plain System.EventHandler
        /// and are raised with System.EventArgs instead of a dedicated argument class.
        /// </summary>
        private System.EventHandler IBrowserEvents_DownloadBeginEvent;
        
        private IBrowserEvents_CommandStateChangeEventHandler IBrowserEvents_CommandStateChangeEvent;
        
        private System.EventHandler IBrowserEvents_DownloadCompleteEvent;
        
        private IBrowserEvents_ProgressChangeEventHandler IBrowserEvents_ProgressChangeEvent;
        
        private IBrowserEvents_StatusTextChangeEventHandler IBrowserEvents_StatusTextChangeEvent;
        
        /// <summary>
        /// Synchronized on an instance accessor locks the host object itself, so concurrent adds
        /// and removes on any of these events cannot lose a subscriber while the combined delegate
        /// is rebuilt. Raising an event does not take that lock.
        /// </summary>
        public event IBrowserEvents_BeforeCanCloseEventHandler BeforeCanClose {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IBrowserEvents_BeforeCanCloseEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IBrowserEvents_BeforeCanCloseEvent -= value;
            }
        }
        
        public event IBrowserEvents_OnFullScreenEventHandler OnFullScreen {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IBrowserEvents_OnFullScreenEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IBrowserEvents_OnFullScreenEvent -= value;
            }
        }
        
        public event IBrowserEvents_OnToolBarEventHandler OnToolBar {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IBrowserEvents_OnToolBarEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IBrowserEvents_OnToolBarEvent -= value;
            }
        }
        
        public event IBrowserEvents_OnVisibleEventHandler OnVisible {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IBrowserEvents_OnVisibleEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IBrowserEvents_OnVisibleEvent -= value;
            }
        }
        
        /// <summary>
        /// Handlers receive IBrowserEvents_DocumentCompleteEvent, whose pDisp and url are typed
        /// only as object and need a type test or cast before use.
        /// </summary>
        public event IBrowserEvents_DocumentCompleteEventHandler DocumentComplete {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IBrowserEvents_DocumentCompleteEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IBrowserEvents_DocumentCompleteEvent -= value;
            }
        }
        
        public event IBrowserEvents_NavigateComplete2EventHandler NavigateComplete2 {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IBrowserEvents_NavigateComplete2Event += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IBrowserEvents_NavigateComplete2Event -= value;
            }
        }
        
        /// <summary>
        /// The argument object for this event has writable ppDisp and cancel fields, so handlers
        /// can change them on the shared instance passed to every subscriber.
        /// </summary>
        public event IBrowserEvents_NewWindow2EventHandler NewWindow2 {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IBrowserEvents_NewWindow2Event += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IBrowserEvents_NewWindow2Event -= value;
            }
        }
        
        public event IBrowserEvents_FrameNewWindowEventHandler FrameNewWindow {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IBrowserEvents_FrameNewWindowEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IBrowserEvents_FrameNewWindowEvent -= value;
            }
        }
        
        public event IBrowserEvents_FrameNavigateCompleteEventHandler FrameNavigateComplete {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IBrowserEvents_FrameNavigateCompleteEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IBrowserEvents_FrameNavigateCompleteEvent -= value;
            }
        }
        
        /// <summary>
        /// Handlers get an IBrowserEvents_FrameBeforeNavigateEvent carrying the request details and
        /// a writable cancel field.
        /// </summary>
        public event IBrowserEvents_FrameBeforeNavigateEventHandler FrameBeforeNavigate {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IBrowserEvents_FrameBeforeNavigateEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IBrowserEvents_FrameBeforeNavigateEvent -= value;
            }
        }
        
        public event IBrowserEvents_NewWindowEventHandler NewWindow {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IBrowserEvents_NewWindowEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IBrowserEvents_NewWindowEvent -= value;
            }
        }
        
        public event IBrowserEvents_NavigateCompleteEventHandler NavigateComplete {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IBrowserEvents_NavigateCompleteEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IBrowserEvents_NavigateCompleteEvent -= value;
            }
        }
        
        public event IBrowserEvents_BeforeNavigateEventHandler BeforeNavigate {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IBrowserEvents_BeforeNavigateEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IBrowserEvents_BeforeNavigateEvent -= value;
            }
        }
        
        public event IBrowserEvents_TitleChangeEventHandler TitleChange {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IBrowserEvents_TitleChangeEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IBrowserEvents_TitleChangeEvent -= value;
            }
        }
        
        public event System.EventHandler DownloadBegin {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IBrowserEvents_DownloadBeginEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IBrowserEvents_DownloadBeginEvent -= value;
            }
        }
        
        public event IBrowserEvents_CommandStateChangeEventHandler CommandStateChange {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IBrowserEvents_CommandStateChangeEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IBrowserEvents_CommandStateChangeEvent -= value;
            }
        }
        
        public event System.EventHandler DownloadComplete {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IBrowserEvents_DownloadCompleteEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IBrowserEvents_DownloadCompleteEvent -= value;
            }
        }
        
        public event IBrowserEvents_ProgressChangeEventHandler ProgressChange {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IBrowserEvents_ProgressChangeEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IBrowserEvents_ProgressChangeEvent -= value;
            }
        }
        
        public event IBrowserEvents_StatusTextChangeEventHandler StatusTextChange {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IBrowserEvents_StatusTextChangeEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IBrowserEvents_StatusTextChangeEvent -= value;
            }
        }
        
        /// <summary>
        /// All methods follow one pattern: check ocx, then forward the arguments unchanged. Any
        /// exception raised by the COM call itself is not caught here and reaches the caller.
        /// </summary>
        public virtual void NameMainWindow(string name) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NameMainWindow", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.NameMainWindow(name);
        }
        
        /// <summary>
        /// Both strings go to the control as given; null or empty values are not checked on this
        /// side.
        /// </summary>
        public virtual void CallWindowOpen(string url, string targetWindow) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CallWindowOpen", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.CallWindowOpen(url, targetWindow);
        }
        
        /// <summary>
        /// The result arrives as an int out parameter, not a bool, and is passed back without
        /// conversion, so callers interpret the number themselves.
        /// </summary>
        public virtual void CanClose(out int bValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CanClose", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.CanClose(out bValue);
        }
        
        public virtual void GetFullScreen(out int bValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetFullScreen", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetFullScreen(out bValue);
        }
        
        /// <summary>
        /// Unlike the Get methods with out parameters, this one takes ref, so the caller must
        /// initialise pValue first. The control can read that value and writes its result back into
        /// the same variable.
        /// </summary>
        public virtual void get_Toolbar(ref int pValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_Toolbar", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.get_Toolbar(ref pValue);
        }
        
        /// <summary>
        /// Same ref convention as get_Toolbar, here with a bool value.
        /// </summary>
        public virtual void get_Resizable(ref bool pValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_Resizable", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.get_Resizable(ref pValue);
        }
        
        /// <summary>
        /// Takes a bool, unlike SetOffline and SetVisible, which take ints for their flags.
        /// </summary>
        public virtual void RegisterAsBrowser(bool bRegister) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RegisterAsBrowser", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RegisterAsBrowser(bRegister);
        }
        
        /// <summary>
        /// postData is passed by ref as an object, so the control can replace it and the caller
        /// then sees the new value. flags is a plain int whose meaning is left to the control.
        /// </summary>
        public virtual void DeferredNavigate(string url, int flags, string targetNewFrame, ref object postData, string headers) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DeferredNavigate", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DeferredNavigate(url, flags, targetNewFrame, ref postData, headers);
        }
        
        /// <summary>
        /// The coordinates are forwarded as given, with no range check.
        /// </summary>
        public virtual void Favorites(int x, int y) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Favorites", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Favorites(x, y);
        }
        
        public virtual void Print() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Print", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Print();
        }
        
        /// <summary>
        /// Returns whatever object the control hands back, typed only as object, so the caller must
        /// cast it or use late binding.
        /// </summary>
        public virtual object GetDocDispatch() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetDocDispatch", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetDocDispatch();
        }
        
        /// <summary>
        /// Like GetDocDispatch, the result is untyped and passed through without inspection.
        /// </summary>
        public virtual object GetDispatch() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetDispatch", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetDispatch();
        }
        
        /// <summary>
        /// pvaIn and pvaOut are passed by reference so the control can write into them, pvaOut in
        /// particular. The Optional attribute marks them as optional for callers that honour it.
        /// cmdID and cmdexecopt go through as plain ints.
        /// </summary>
        public virtual void ExecWB(int cmdID, int cmdexecopt, [System.Runtime.InteropServices.Optional] ref object pvaIn, [System.Runtime.InteropServices.Optional] ref object pvaOut) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ExecWB", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ExecWB(cmdID, cmdexecopt, ref pvaIn, ref pvaOut);
        }
        
        public virtual void GetRegisterAsDropTarget(out int bValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetRegisterAsDropTarget", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetRegisterAsDropTarget(out bValue);
        }
        
        /// <summary>
        /// The int is passed unchanged; no conversion from bool happens here, so the caller
        /// supplies the numeric value the control expects.
        /// </summary>
        public virtual void SetOffline(int bNewValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetOffline", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetOffline(bNewValue);
        }
        
        /// <summary>
        /// Reads back the int kept by the control, with no conversion on either side, so it pairs
        /// directly with SetOffline.
        /// </summary>
        public virtual void GetOffline(out int bValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetOffline", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetOffline(out bValue);
        }
        
        public virtual void SetStatusText(string sValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetStatusText", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetStatusText(sValue);
        }
        
        /// <summary>
        /// The text returns through an out parameter; if the ocx check throws, sValue is never
        /// assigned and the exception leaves the method.
        /// </summary>
        public virtual void GetStatusText(out string sValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetStatusText", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetStatusText(out sValue);
        }
        
        /// <summary>
        /// Changes visibility inside the COM control through its own interface. That is separate
        /// from the Visible property inherited from Control, and this code does not keep the two in
        /// step.
        /// </summary>
        public virtual void SetVisible(int bNewValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetVisible(bNewValue);
        }
        
        public virtual void GetVisible(out int bValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetVisible(out bValue);
        }
        
        public virtual void GetPath(out string sValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPath", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetPath(out sValue);
        }
        
        public virtual void GetFullName(out string sValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetFullName", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetFullName(out sValue);
        }
        
        /// <summary>
        /// The window handle value arrives as an int rather than an IntPtr, and the wrapper passes
        /// it on without conversion.
        /// </summary>
        public virtual void GetHwnd(out int lValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetHwnd", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetHwnd(out lValue);
        }
        
        public virtual void GetName(out string sValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetName", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetName(out sValue);
        }
        
        /// <summary>
        /// Both values go in and come back through the same variables, so the caller's inputs are
        /// overwritten by whatever the control returns.
        /// </summary>
        public virtual void ClientToWindow(ref int lcx, ref int lcy) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ClientToWindow", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ClientToWindow(ref lcx, ref lcy);
        }
        
        /// <summary>
        /// After Quit the host still holds ocx, so later calls pass the null check and go to the
        /// COM object whatever its state.
        /// </summary>
        public virtual void Quit() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Quit", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Quit();
        }
        
        /// <summary>
        /// Read fresh from the control on each call, so repeated polling reflects its current
        /// state.
        /// </summary>
        public virtual void GetBusy(out int bValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetBusy", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetBusy(out bValue);
        }
        
        /// <summary>
        /// Like the other string getters, the value is exactly what the control returns through the
        /// out parameter, with no trimming or null handling here.
        /// </summary>
        public virtual void GetLocationURL(out string sValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetLocationURL", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetLocationURL(out sValue);
        }
        
        public virtual void GetLocationName(out string sValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetLocationName", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetLocationName(out sValue);
        }
        
        /// <summary>
        /// Height, width, top and left each have a Set and Get pair that talks to the COM control
        /// directly. They do not touch the host's own Bounds, and values are forwarded without
        /// range checks, so negative or oversized numbers reach the control as given.
        /// </summary>
        public virtual void SetHeight(int lNewValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetHeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetHeight(lNewValue);
        }
        
        public virtual void GetHeight(out int lValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetHeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetHeight(out lValue);
        }
        
        public virtual void SetWidth(int lNewValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetWidth", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetWidth(lNewValue);
        }
        
        public virtual void GetWidth(out int lValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetWidth", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetWidth(out lValue);
        }
        
        public virtual void SetTop(int lNewValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetTop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetTop(lNewValue);
        }
        
        public virtual void GetTop(out int lValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetTop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetTop(out lValue);
        }
        
        public virtual void SetLeft(int lNewValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetLeft", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetLeft(lNewValue);
        }
        
        public virtual void GetLeft(out int lValue) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetLeft", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetLeft(out lValue);
        }
        
        public virtual void Stop() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Stop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Stop();
        }
        
        /// <summary>
        /// level is an object passed by ref, so any boxed value can be supplied; the control
        /// decides what it accepts and may write a value back.
        /// </summary>
        public virtual void Refresh2(ref object level) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Refresh2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Refresh2(ref level);
        }
        
        /// <summary>
        /// Named CtlRefresh because the base Control class already has a Refresh method. This one
        /// calls the COM control's own Refresh instead of repainting the host window.
        /// </summary>
        public virtual void CtlRefresh() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlRefresh", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Refresh();
        }
        
        /// <summary>
        /// Only url is a plain string. The other four are optional ref objects so callers that
        /// honour Optional can leave them out, and the control may write back into any of them.
        /// </summary>
        public virtual void Navigate(string url, [System.Runtime.InteropServices.Optional] ref object flags, [System.Runtime.InteropServices.Optional] ref object targetFrameName, [System.Runtime.InteropServices.Optional] ref object postData, [System.Runtime.InteropServices.Optional] ref object headers) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Navigate", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Navigate(url, ref flags, ref targetFrameName, ref postData, ref headers);
        }
        
        public virtual void GoSearch() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GoSearch", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GoSearch();
        }
        
        /// <summary>
        /// GoHome, GoForward and GoBack take no parameters; whether there is history to move
        /// through is decided by the control, not checked here.
        /// </summary>
        public virtual void GoHome() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GoHome", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GoHome();
        }
        
        public virtual void GoForward() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GoForward", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GoForward();
        }
        
        public virtual void GoBack() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GoBack", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GoBack();
        }
        
        /// <summary>
        /// Wires the control's IBrowserEvents connection point to a managed sink so COM events can
        /// reach the C# events above. Any failure is swallowed, so a broken connection shows up
        /// only as events that never fire.
        /// </summary>
        protected override void CreateSink() {
            try {
                // The multicaster must exist before the cookie, because the cookie connects this
                // exact object as the sink for IBrowserEvents.
                this.eventMulticaster = new AxBrowserEventMulticaster(this);
                // Uses ocx, so this step depends on AttachInterfaces having run first. With ocx
                // null the connection attempt fails, and the catch below swallows it, leaving
                // every event silent with no error.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(QuanoRio.IBrowserEvents));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// Undoes the connection made by CreateSink. Wrapping the call in a catch-all means
        /// detaching never throws, even when there is nothing to disconnect.
        /// </summary>
        protected override void DetachSink() {
            try {
                // cookie is null if CreateSink never succeeded; the resulting exception is caught
                // along with any failure from Disconnect itself.
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// GetOcx returns the raw COM object created by the base class, and this override stores
        /// the typed view that every forwarding member needs.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                // The interface cast fails if the created object does not implement
                // QuanoRio.IBrowser; the exception is swallowed and ocx stays null, so every
                // member then throws InvalidActiveXStateException instead.
                this.ocx = ((QuanoRio.IBrowser)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// The raise methods are internal, so only code in this assembly can fire the events. Each
        /// does nothing when no handler is attached. Otherwise it calls every subscriber in order
        /// with the same sender and argument object, so a handler sees any change an earlier
        /// handler made to e.
        /// </summary>
        internal void RaiseOnBeforeCanClose(object sender, IBrowserEvents_BeforeCanCloseEvent e) {
            if ((this.IBrowserEvents_BeforeCanCloseEvent != null)) {
                this.IBrowserEvents_BeforeCanCloseEvent(sender, e);
            }
        }
        
        internal void RaiseOnOnFullScreen(object sender, IBrowserEvents_OnFullScreenEvent e) {
            if ((this.IBrowserEvents_OnFullScreenEvent != null)) {
                this.IBrowserEvents_OnFullScreenEvent(sender, e);
            }
        }
        
        internal void RaiseOnOnToolBar(object sender, IBrowserEvents_OnToolBarEvent e) {
            if ((this.IBrowserEvents_OnToolBarEvent != null)) {
                this.IBrowserEvents_OnToolBarEvent(sender, e);
            }
        }
        
        internal void RaiseOnOnVisible(object sender, IBrowserEvents_OnVisibleEvent e) {
            if ((this.IBrowserEvents_OnVisibleEvent != null)) {
                this.IBrowserEvents_OnVisibleEvent(sender, e);
            }
        }
        
        /// <summary>
        /// sender is passed through as received, not replaced by this host.
        /// </summary>
        internal void RaiseOnDocumentComplete(object sender, IBrowserEvents_DocumentCompleteEvent e) {
            if ((this.IBrowserEvents_DocumentCompleteEvent != null)) {
                this.IBrowserEvents_DocumentCompleteEvent(sender, e);
            }
        }
        
        internal void RaiseOnNavigateComplete2(object sender, IBrowserEvents_NavigateComplete2Event e) {
            if ((this.IBrowserEvents_NavigateComplete2Event != null)) {
                this.IBrowserEvents_NavigateComplete2Event(sender, e);
            }
        }
        
        internal void RaiseOnNewWindow2(object sender, IBrowserEvents_NewWindow2Event e) {
            if ((this.IBrowserEvents_NewWindow2Event != null)) {
                this.IBrowserEvents_NewWindow2Event(sender, e);
            }
        }
        
        internal void RaiseOnFrameNewWindow(object sender, IBrowserEvents_FrameNewWindowEvent e) {
            if ((this.IBrowserEvents_FrameNewWindowEvent != null)) {
                this.IBrowserEvents_FrameNewWindowEvent(sender, e);
            }
        }
        
        internal void RaiseOnFrameNavigateComplete(object sender, IBrowserEvents_FrameNavigateCompleteEvent e) {
            if ((this.IBrowserEvents_FrameNavigateCompleteEvent != null)) {
                this.IBrowserEvents_FrameNavigateCompleteEvent(sender, e);
            }
        }
        
        internal void RaiseOnFrameBeforeNavigate(object sender, IBrowserEvents_FrameBeforeNavigateEvent e) {
            if ((this.IBrowserEvents_FrameBeforeNavigateEvent != null)) {
                this.IBrowserEvents_FrameBeforeNavigateEvent(sender, e);
            }
        }
        
        internal void RaiseOnNewWindow(object sender, IBrowserEvents_NewWindowEvent e) {
            if ((this.IBrowserEvents_NewWindowEvent != null)) {
                this.IBrowserEvents_NewWindowEvent(sender, e);
            }
        }
        
        internal void RaiseOnNavigateComplete(object sender, IBrowserEvents_NavigateCompleteEvent e) {
            if ((this.IBrowserEvents_NavigateCompleteEvent != null)) {
                this.IBrowserEvents_NavigateCompleteEvent(sender, e);
            }
        }
        
        /// <summary>
        /// An exception thrown by a handler is not caught here. It stops the remaining handlers and
        /// propagates back to whatever called this method.
        /// </summary>
        internal void RaiseOnBeforeNavigate(object sender, IBrowserEvents_BeforeNavigateEvent e) {
            if ((this.IBrowserEvents_BeforeNavigateEvent != null)) {
                this.IBrowserEvents_BeforeNavigateEvent(sender, e);
            }
        }
        
        internal void RaiseOnTitleChange(object sender, IBrowserEvents_TitleChangeEvent e) {
            if ((this.IBrowserEvents_TitleChangeEvent != null)) {
                this.IBrowserEvents_TitleChangeEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Raised with plain System.EventArgs because DownloadBegin has no data of its own.
        /// </summary>
        internal void RaiseOnDownloadBegin(object sender, System.EventArgs e) {
            if ((this.IBrowserEvents_DownloadBeginEvent != null)) {
                this.IBrowserEvents_DownloadBeginEvent(sender, e);
            }
        }
        
        internal void RaiseOnCommandStateChange(object sender, IBrowserEvents_CommandStateChangeEvent e) {
            if ((this.IBrowserEvents_CommandStateChangeEvent != null)) {
                this.IBrowserEvents_CommandStateChangeEvent(sender, e);
            }
        }
        
        internal void RaiseOnDownloadComplete(object sender, System.EventArgs e) {
            if ((this.IBrowserEvents_DownloadCompleteEvent != null)) {
                this.IBrowserEvents_DownloadCompleteEvent(sender, e);
            }
        }
        
        internal void RaiseOnProgressChange(object sender, IBrowserEvents_ProgressChangeEvent e) {
            if ((this.IBrowserEvents_ProgressChangeEvent != null)) {
                this.IBrowserEvents_ProgressChangeEvent(sender, e);
            }
        }
        
        internal void RaiseOnStatusTextChange(object sender, IBrowserEvents_StatusTextChangeEvent e) {
            if ((this.IBrowserEvents_StatusTextChangeEvent != null)) {
                this.IBrowserEvents_StatusTextChangeEvent(sender, e);
            }
        }
    }
    
    /// <summary>
    /// The argument classes are plain holders whose public fields are filled by the constructor.
    /// They have no validation or property logic, so any field can be overwritten by a handler.
    /// </summary>
    public class IBrowserEvents_BeforeCanCloseEvent {
        
        /// <summary>
        /// Starts as whatever the raiser passed in. A handler may change it on the shared object;
        /// reading it back after the raise is up to the code that built the object.
        /// </summary>
        public bool cancel;
        
        public IBrowserEvents_BeforeCanCloseEvent(bool cancel) {
            this.cancel = cancel;
        }
    }
    
    public class IBrowserEvents_OnFullScreenEvent {
        
        public bool isFull;
        
        public IBrowserEvents_OnFullScreenEvent(bool isFull) {
            this.isFull = isFull;
        }
    }
    
    public class IBrowserEvents_OnToolBarEvent {
        
        public bool toolBar;
        
        public IBrowserEvents_OnToolBarEvent(bool toolBar) {
            this.toolBar = toolBar;
        }
    }
    
    public class IBrowserEvents_OnVisibleEvent {
        
        public bool visible;
        
        public IBrowserEvents_OnVisibleEvent(bool visible) {
            this.visible = visible;
        }
    }
    
    /// <summary>
    /// Both fields are typed object. pDisp holds whatever object the raiser supplied, and url may
    /// be a boxed string or another value, so handlers should test the type before casting.
    /// </summary>
    public class IBrowserEvents_DocumentCompleteEvent {
        
        public object pDisp;
        
        public object url;
        
        public IBrowserEvents_DocumentCompleteEvent(object pDisp, object url) {
            this.pDisp = pDisp;
            this.url = url;
        }
    }
    
    public class IBrowserEvents_NavigateComplete2Event {
        
        public object pDisp;
        
        public object url;
        
        public IBrowserEvents_NavigateComplete2Event(object pDisp, object url) {
            this.pDisp = pDisp;
            this.url = url;
        }
    }
    
    /// <summary>
    /// ppDisp and cancel are both writable, so a handler can supply a different object or flip
    /// cancel on the argument shared with later handlers.
    /// </summary>
    public class IBrowserEvents_NewWindow2Event {
        
        public object ppDisp;
        
        public bool cancel;
        
        public IBrowserEvents_NewWindow2Event(object ppDisp, bool cancel) {
            this.ppDisp = ppDisp;
            this.cancel = cancel;
        }
    }
    
    /// <summary>
    /// Carries the full request: url, numeric flags, target frame name, post data as an untyped
    /// object, a header string and the processed flag.
    /// </summary>
    public class IBrowserEvents_FrameNewWindowEvent {
        
        public string url;
        
        public int flags;
        
        public string targetFrameName;
        
        public object postData;
        
        public string headers;
        
        /// <summary>
        /// Public and writable like cancel in the other argument classes; the value a handler
        /// leaves here is visible to every later handler on the same raise.
        /// </summary>
        public bool processed;
        
        public IBrowserEvents_FrameNewWindowEvent(string url, int flags, string targetFrameName, object postData, string headers, bool processed) {
            this.url = url;
            this.flags = flags;
            this.targetFrameName = targetFrameName;
            this.postData = postData;
            this.headers = headers;
            this.processed = processed;
        }
    }
    
    /// <summary>
    /// Unlike NavigateComplete2, url here is a string rather than an object, so handlers can read
    /// it without a cast.
    /// </summary>
    public class IBrowserEvents_FrameNavigateCompleteEvent {
        
        public string url;
        
        public IBrowserEvents_FrameNavigateCompleteEvent(string url) {
            this.url = url;
        }
    }
    
    /// <summary>
    /// Same fields as the FrameNewWindow arguments, except that the final flag is called cancel
    /// instead of processed.
    /// </summary>
    public class IBrowserEvents_FrameBeforeNavigateEvent {
        
        public string url;
        
        public int flags;
        
        public string targetFrameName;
        
        public object postData;
        
        public string headers;
        
        /// <summary>
        /// Writable, so a handler can change it on the instance shared by all subscribers of a
        /// single raise.
        /// </summary>
        public bool cancel;
        
        public IBrowserEvents_FrameBeforeNavigateEvent(string url, int flags, string targetFrameName, object postData, string headers, bool cancel) {
            this.url = url;
            this.flags = flags;
            this.targetFrameName = targetFrameName;
            this.postData = postData;
            this.headers = headers;
            this.cancel = cancel;
        }
    }
    
    /// <summary>
    /// Field layout is identical to the FrameNewWindow arguments, but the two are separate types,
    /// so a handler written for one cannot be attached to the other's event.
    /// </summary>
    public class IBrowserEvents_NewWindowEvent {
        
        public string url;
        
        public int flags;
        
        public string targetFrameName;
        
        public object postData;
        
        public string headers;
        
        public bool processed;
        
        public IBrowserEvents_NewWindowEvent(string url, int flags, string targetFrameName, object postData, string headers, bool processed) {
            this.url = url;
            this.flags = flags;
            this.targetFrameName = targetFrameName;
            this.postData = postData;
            this.headers = headers;
            this.processed = processed;
        }
    }
    
    /// <summary>
    /// Holds a single string url, unlike the object-typed pDisp and url pair used by
    /// NavigateComplete2.
    /// </summary>
    public class IBrowserEvents_NavigateCompleteEvent {
        
        public string url;
        
        public IBrowserEvents_NavigateCompleteEvent(string url) {
            this.url = url;
        }
    }
}
