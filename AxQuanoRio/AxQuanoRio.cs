/*
 * Carries browser notifications from a QuanoRio.IBrowserEvents source to handlers on an AxBrowser
 * control. Each callback on AxBrowserEventMulticaster packs its arguments into an event object
 * with public fields and passes it to the matching RaiseOn method of the parent control. When that
 * call returns, the callback copies any ref parameters back out of the object. This lets handlers
 * cancel or change a navigation or window request. The delegates at the end give the handler
 * signatures for these event objects.
 */
using System;
using System.Windows.Forms;
using System.Security.Permissions;

namespace AxQuanoRio
{
	/// <summary>
	/// Holds the arguments of a BeforeNavigate callback in public, writable fields. Only postData
	/// and cancel are copied back to the caller afterwards. Handler changes to url, flags,
	/// targetFrameName or headers stay in this object.
	/// </summary>
	public class IBrowserEvents_BeforeNavigateEvent
	{
		public string url;
		public int flags;
		public string targetFrameName;
		public object postData;
		public string headers;
		/// <summary>
		/// Starts with the value the source passed in. Whatever value is left here after the
		/// handlers run is written back through the ref cancel parameter.
		/// </summary>
		public bool cancel;

		public IBrowserEvents_BeforeNavigateEvent(string url, int flags, string targetFrameName, object postData, string headers, bool cancel)
		{
			this.url = url;
			this.flags = flags;
			this.targetFrameName = targetFrameName;
			this.postData = postData;
			this.headers = headers;
			this.cancel = cancel;
		}
	}
	
	/// <summary>
	/// Nothing in this object is copied back, so changing text in a handler does not reach the
	/// source.
	/// </summary>
	public class IBrowserEvents_TitleChangeEvent
	{
		public string text;

		public IBrowserEvents_TitleChangeEvent(string text)
		{
			this.text = text;
		}
	}
	
	/// <summary>
	/// Both values are passed on as received and are one-way, with no write-back in
	/// CommandStateChange.
	/// </summary>
	public class IBrowserEvents_CommandStateChangeEvent
	{
		public int command;
		public bool enable;

		public IBrowserEvents_CommandStateChangeEvent(int command, bool enable)
		{
			this.command = command;
			this.enable = enable;
		}
	}

	/// <summary>
	/// No range check is made, so a progressMax of 0 reaches handlers as given. For example, a
	/// handler computing progress / progressMax would then divide by zero.
	/// </summary>
	public class IBrowserEvents_ProgressChangeEvent
	{
		public int progress;
		public int progressMax;

		public IBrowserEvents_ProgressChangeEvent(int progress, int progressMax)
		{
			this.progress = progress;
			this.progressMax = progressMax;
		}
	}
	
	/// <summary>
	/// One-way like the title event: StatusTextChange reads nothing back from it.
	/// </summary>
	public class IBrowserEvents_StatusTextChangeEvent
	{
		public string text;

		public IBrowserEvents_StatusTextChangeEvent(string text)
		{
			this.text = text;
		}
	}
	
	/// <summary>
	/// Receives browser notifications through the QuanoRio.IBrowserEvents interface and forwards
	/// each one to the owning AxBrowser, always passing that control as the sender rather than this
	/// object.
	/// </summary>
	public class AxBrowserEventMulticaster : QuanoRio.IBrowserEvents
	{
	    
		/// <summary>
		/// Set once by the constructor and dereferenced by every callback. A null parent therefore
		/// fails on the first notification, not at construction.
		/// </summary>
		AxBrowser parent;
	
		public AxBrowserEventMulticaster(AxBrowser parent)
		{
			this.parent = parent;
		}	
	
		/// <summary>
		/// Round trip: the source passes cancel=false, a handler sets e.cancel=true, and the last
		/// line returns true to the source.
		/// </summary>
		public virtual void BeforeCanClose(ref bool cancel)
		{
			IBrowserEvents_BeforeCanCloseEvent e = new IBrowserEvents_BeforeCanCloseEvent(cancel);
			parent.RaiseOnBeforeCanClose(parent, e);
			cancel = e.cancel;
		}
	
		public virtual void OnFullScreen(bool isFull)
		{
			IBrowserEvents_OnFullScreenEvent e = new IBrowserEvents_OnFullScreenEvent(isFull);
			parent.RaiseOnOnFullScreen(parent, e);
		}
	
		public virtual void OnToolBar(bool toolBar)
		{
			IBrowserEvents_OnToolBarEvent e = new IBrowserEvents_OnToolBarEvent(toolBar);
			parent.RaiseOnOnToolBar(parent, e);
		}
	
		public virtual void OnVisible(bool visible)
		{
			IBrowserEvents_OnVisibleEvent e = new IBrowserEvents_OnVisibleEvent(visible);
			parent.RaiseOnOnVisible(parent, e);
		}
	
		/// <summary>
		/// pDisp is forwarded but never written back. Only url, which is a ref parameter, is copied
		/// from e after the handlers run.
		/// </summary>
		public virtual void DocumentComplete(object pDisp, ref object url)
		{
			IBrowserEvents_DocumentCompleteEvent e = new IBrowserEvents_DocumentCompleteEvent(pDisp, url);
			parent.RaiseOnDocumentComplete(parent, e);
			url = e.url;
		}
	
		/// <summary>
		/// Same pattern as DocumentComplete: url is copied back from e and pDisp is not.
		/// </summary>
		public virtual void NavigateComplete2(object pDisp, ref object url)
		{
			IBrowserEvents_NavigateComplete2Event e = new IBrowserEvents_NavigateComplete2Event(pDisp, url);
			parent.RaiseOnNavigateComplete2(parent, e);
			url = e.url;
		}
	
		/// <summary>
		/// Both ref parameters are copied back, so a handler can swap in a different object through
		/// e.ppDisp as well as set e.cancel.
		/// </summary>
		public virtual void NewWindow2(ref object ppDisp, ref bool cancel)
		{
			IBrowserEvents_NewWindow2Event e = new IBrowserEvents_NewWindow2Event(ppDisp, cancel);
			parent.RaiseOnNewWindow2(parent, e);
			ppDisp = e.ppDisp;
			cancel = e.cancel;
		}
	
		/// <summary>
		/// postData and processed come back from e. The other four arguments are by value, and
		/// handler edits to them are dropped.
		/// </summary>
		public virtual void FrameNewWindow(string url, int flags, string targetFrameName, ref object postData, string headers, ref bool processed)
		{
			IBrowserEvents_FrameNewWindowEvent e = new IBrowserEvents_FrameNewWindowEvent(url, flags, targetFrameName, postData, headers, processed);
			parent.RaiseOnFrameNewWindow(parent, e);
			postData = e.postData;
			processed = e.processed;
		}
	
		public virtual void FrameNavigateComplete(string url)
		{
			IBrowserEvents_FrameNavigateCompleteEvent e = new IBrowserEvents_FrameNavigateCompleteEvent(url);
			parent.RaiseOnFrameNavigateComplete(parent, e);
		}
	
		/// <summary>
		/// Mirrors BeforeNavigate for frames: postData and cancel are copied back after
		/// RaiseOnFrameBeforeNavigate returns.
		/// </summary>
		public virtual void FrameBeforeNavigate(string url, int flags, string targetFrameName, ref object postData, string headers, ref bool cancel)
		{
			IBrowserEvents_FrameBeforeNavigateEvent e = new IBrowserEvents_FrameBeforeNavigateEvent(url, flags, targetFrameName, postData, headers, cancel);
			parent.RaiseOnFrameBeforeNavigate(parent, e);
			postData = e.postData;
			cancel = e.cancel;
		}
	
		/// <summary>
		/// Like FrameNewWindow, only postData and processed are written back to the source.
		/// </summary>
		public virtual void NewWindow(string url, int flags, string targetFrameName, ref object postData, string headers, ref bool processed)
		{
			IBrowserEvents_NewWindowEvent e = new IBrowserEvents_NewWindowEvent(url, flags, targetFrameName, postData, headers, processed);
			parent.RaiseOnNewWindow(parent, e);
			postData = e.postData;
			processed = e.processed;
		}
	
		public virtual void NavigateComplete(string url)
		{
			IBrowserEvents_NavigateCompleteEvent e = new IBrowserEvents_NavigateCompleteEvent(url);
			parent.RaiseOnNavigateComplete(parent, e);
		}
	
		/// <summary>
		/// The write-back runs only after RaiseOnBeforeNavigate returns. The caller therefore sees
		/// whatever values are in e at that moment, and moving these lines above the raise would
		/// lose handler changes.
		/// </summary>
		public virtual void BeforeNavigate(string url, int flags, string targetFrameName, ref object postData, string headers, ref bool cancel)
		{
			IBrowserEvents_BeforeNavigateEvent e = new IBrowserEvents_BeforeNavigateEvent(url, flags, targetFrameName, postData, headers, cancel);
			parent.RaiseOnBeforeNavigate(parent, e);
			postData = e.postData;
			cancel = e.cancel;
		}
	
		public virtual void TitleChange(string text)
		{
			IBrowserEvents_TitleChangeEvent e = new IBrowserEvents_TitleChangeEvent(text);
			parent.RaiseOnTitleChange(parent, e);
		}
	
		/// <summary>
		/// The notification carries no data, so a fresh, empty EventArgs is raised each time.
		/// </summary>
		public virtual void DownloadBegin()
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnDownloadBegin(parent, e);
		}
	
		public virtual void CommandStateChange(int command, bool enable)
		{
			IBrowserEvents_CommandStateChangeEvent e = new IBrowserEvents_CommandStateChangeEvent(command, enable);
			parent.RaiseOnCommandStateChange(parent, e);
		}
	
		public virtual void DownloadComplete()
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnDownloadComplete(parent, e);
		}
	
		/// <summary>
		/// Forwards both counters unchanged. Any percentage math is left to handlers.
		/// </summary>
		public virtual void ProgressChange(int progress, int progressMax)
		{
			IBrowserEvents_ProgressChangeEvent e = new IBrowserEvents_ProgressChangeEvent(progress, progressMax);
			parent.RaiseOnProgressChange(parent, e);
		}
	
		public virtual void StatusTextChange(string text)
		{
			IBrowserEvents_StatusTextChangeEvent e = new IBrowserEvents_StatusTextChangeEvent(text);
			parent.RaiseOnStatusTextChange(parent, e);
		}
	
	}
	
	
	/// <summary>
	/// Handler signatures take sender as object. When raised through AxBrowserEventMulticaster it
	/// is the parent AxBrowser, not the multicaster.
	/// </summary>
	public delegate void IBrowserEvents_BeforeCanCloseEventHandler(object sender, IBrowserEvents_BeforeCanCloseEvent e);
	public delegate void IBrowserEvents_BeforeNavigateEventHandler(object sender, IBrowserEvents_BeforeNavigateEvent e);
	public delegate void IBrowserEvents_CommandStateChangeEventHandler(object sender, IBrowserEvents_CommandStateChangeEvent e);
	public delegate void IBrowserEvents_DocumentCompleteEventHandler(object sender, IBrowserEvents_DocumentCompleteEvent e);
	public delegate void IBrowserEvents_FrameBeforeNavigateEventHandler(object sender, IBrowserEvents_FrameBeforeNavigateEvent e);
	public delegate void IBrowserEvents_FrameNavigateCompleteEventHandler(object sender, IBrowserEvents_FrameNavigateCompleteEvent e);
	public delegate void IBrowserEvents_FrameNewWindowEventHandler(object sender, IBrowserEvents_FrameNewWindowEvent e);
	public delegate void IBrowserEvents_NavigateComplete2EventHandler(object sender, IBrowserEvents_NavigateComplete2Event e);
	public delegate void IBrowserEvents_NavigateCompleteEventHandler(object sender, IBrowserEvents_NavigateCompleteEvent e);
	public delegate void IBrowserEvents_NewWindow2EventHandler(object sender, IBrowserEvents_NewWindow2Event e);
	public delegate void IBrowserEvents_NewWindowEventHandler(object sender, IBrowserEvents_NewWindowEvent e);
	public delegate void IBrowserEvents_OnFullScreenEventHandler(object sender, IBrowserEvents_OnFullScreenEvent e);
	public delegate void IBrowserEvents_OnToolBarEventHandler(object sender, IBrowserEvents_OnToolBarEvent e);
	public delegate void IBrowserEvents_OnVisibleEventHandler(object sender, IBrowserEvents_OnVisibleEvent e);
	public delegate void IBrowserEvents_ProgressChangeEventHandler(object sender, IBrowserEvents_ProgressChangeEvent e);
	public delegate void IBrowserEvents_StatusTextChangeEventHandler(object sender, IBrowserEvents_StatusTextChangeEvent e);
	public delegate void IBrowserEvents_TitleChangeEventHandler(object sender, IBrowserEvents_TitleChangeEvent e);
}
