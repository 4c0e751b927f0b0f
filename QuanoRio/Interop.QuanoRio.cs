/*
 * Connects COM connection-point events to .NET delegates. A sink helper implements a COM event
 * interface and forwards each incoming call to the delegate stored in its matching field. When
 * that field is null, the call does nothing. The event provider wraps a connection-point
 * container. The first handler added looks up the connection point. Each added handler then gets
 * its own sink, which is advised on that point, and the returned cookie is stored on the sink so
 * it can later be unadvised. Removing the last remaining handler drops both the connection point
 * and the sink list, so the next add looks them up again.
 */
namespace QuanoRio
{


	/// <summary>
	/// With no class interface generated, COM clients see this object only through the event
	/// interface it implements.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	internal sealed class IParserEvents_SinkHelper : IParserEvents
	{
		/// <summary>
		/// Set by the provider after advising; while null, keyword notifications are ignored.
		/// </summary>
		public IParserEvents_OnKeywordEventHandler m_OnKeywordDelegate;
		/// <summary>
		/// Cookie returned by Advise, which is the only handle Unadvise accepts for detaching this
		/// sink.
		/// </summary>
		public int m_dwCookie;
		public void OnKeyword(string keyword)
		{
			if (m_OnKeywordDelegate != null)
			{
				m_OnKeywordDelegate(keyword);
			}
		}
		internal IParserEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnKeywordDelegate = null;
		}
	}
	internal sealed partial class IParserEvents_EventProvider : IParserEvents_Event, System.IDisposable
	{
		private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds one sink per added handler, in the order added. It is null before Init runs and
		/// again after the last handler is removed.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// A null value here means no connection point is held, and the add accessor uses that to
		/// decide whether to call Init.
		/// </summary>
		private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
		/// <summary>
		/// Asks the container for the connection point of the event interface named by the GUID
		/// below, and starts an empty sink list.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.UCOMIConnectionPoint connectionPoint = null;
			var eventsId = new System.Guid( new byte[]{0xcc, 0xc3, 0xbd, 0xc0, 0x69, 0x00, 0x41, 0x4c, 0x9a, 0xce, 0x1d, 0xe7, 0x48, 0x62, 0x0f, 0x31} );
			m_ConnectionPointContainer.FindConnectionPoint( ref eventsId, out connectionPoint );
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		public event IParserEvents_OnKeywordEventHandler OnKeyword
		{
			add
			{
				// Locks on the provider itself so that Init, Advise and list updates from
				// concurrent add and remove calls do not interleave.
				System.Threading.Monitor.Enter( this );
				try
				{
					if( m_ConnectionPoint == null )
					{
						Init();
					}
					var sinkHelper = new IParserEvents_SinkHelper();
					var cookie = 0;
					// Advise runs before the delegate is assigned, so an event arriving in between
					// reaches a null delegate and is skipped.
					m_ConnectionPoint.Advise( sinkHelper, out cookie );
					sinkHelper.m_dwCookie = cookie;
					sinkHelper.m_OnKeywordDelegate = value;
					m_aEventSinkHelpers.Add( sinkHelper );
				}
				finally
				{
					System.Threading.Monitor.Exit( this );
				}
			}
			remove
			{
				System.Threading.Monitor.Enter( this );
				try
				{
					// After a teardown the list is null; counting it as 0 makes removing a handler
					// a no-op.
					var count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for( var index = 0; index < count; index++ )
					{
						var sinkHelper = ( IParserEvents_SinkHelper )m_aEventSinkHelpers[ index ];
						// Handlers are matched by delegate equality. Only the first matching sink
						// is unadvised and removed, because of the break.
						if( sinkHelper.m_OnKeywordDelegate != null && sinkHelper.m_OnKeywordDelegate.Equals( value ) )
						{
							m_aEventSinkHelpers.RemoveAt( index );
							m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );
							// count was taken before RemoveAt, so a value of 1 means the list is
							// now empty. For example, one handler added and then removed clears
							// both fields, and the next add runs Init again.
							if( count <= 1 )
							{
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
				finally
				{
					System.Threading.Monitor.Exit( this );
				}
			}
		}
		/// <summary>
		/// The cast throws InvalidCastException if the object is not a connection-point container.
		/// No connection point is looked up until the first handler is added.
		/// </summary>
		public IParserEvents_EventProvider( object connectionPointContainer )
		{
			m_ConnectionPointContainer = ( System.Runtime.InteropServices.UCOMIConnectionPointContainer )connectionPointContainer;
		}
		public void Dispose()
		{
			// Invokes the non-public instance Finalize method found by reflection, then suppresses
			// finalization so that cleanup does not run a second time on the finalizer thread.
			GetType().GetMethod( "Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic ).Invoke( this, null );
			System.GC.SuppressFinalize( this );
		}
	}
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	internal sealed class IBrowserEvents_SinkHelper : IBrowserEvents
	{
		/// <summary>
		/// One delegate slot per browser event; each interface method below forwards to its own
		/// slot and skips the call while the slot is null.
		/// </summary>
		public IBrowserEvents_BeforeCanCloseEventHandler m_BeforeCanCloseDelegate;
		public IBrowserEvents_OnFullScreenEventHandler m_OnFullScreenDelegate;
		public IBrowserEvents_OnToolBarEventHandler m_OnToolBarDelegate;
		public IBrowserEvents_OnVisibleEventHandler m_OnVisibleDelegate;
		public IBrowserEvents_DocumentCompleteEventHandler m_DocumentCompleteDelegate;
		public IBrowserEvents_NavigateComplete2EventHandler m_NavigateComplete2Delegate;
		public IBrowserEvents_NewWindow2EventHandler m_NewWindow2Delegate;
		public IBrowserEvents_FrameNewWindowEventHandler m_FrameNewWindowDelegate;
		public IBrowserEvents_FrameNavigateCompleteEventHandler m_FrameNavigateCompleteDelegate;
		public IBrowserEvents_FrameBeforeNavigateEventHandler m_FrameBeforeNavigateDelegate;
		public IBrowserEvents_NewWindowEventHandler m_NewWindowDelegate;
		public IBrowserEvents_NavigateCompleteEventHandler m_NavigateCompleteDelegate;
		public IBrowserEvents_BeforeNavigateEventHandler m_BeforeNavigateDelegate;
		public IBrowserEvents_TitleChangeEventHandler m_TitleChangeDelegate;
		public IBrowserEvents_DownloadBeginEventHandler m_DownloadBeginDelegate;
		public IBrowserEvents_CommandStateChangeEventHandler m_CommandStateChangeDelegate;
		public IBrowserEvents_DownloadCompleteEventHandler m_DownloadCompleteDelegate;
		public IBrowserEvents_ProgressChangeEventHandler m_ProgressChangeDelegate;
		public IBrowserEvents_StatusTextChangeEventHandler m_StatusTextChangeDelegate;
		public int m_dwCookie;
		/// <summary>
		/// cancel is passed by reference, so a value the handler sets flows back to the COM caller.
		/// </summary>
		public void BeforeCanClose(ref bool cancel)
		{
			if (m_BeforeCanCloseDelegate != null)
			{
				m_BeforeCanCloseDelegate(ref cancel);
			}
		}
		public void OnFullScreen(bool fullScreen)
		{
			if (m_OnFullScreenDelegate != null)
			{
				m_OnFullScreenDelegate(fullScreen);
			}
		}
		public void OnToolBar(bool toolBar)
		{
			if (m_OnToolBarDelegate != null)
			{
				m_OnToolBarDelegate(toolBar);
			}
		}
		public void OnVisible(bool visible)
		{
			if (m_OnVisibleDelegate != null)
			{
				m_OnVisibleDelegate(visible);
			}
		}
		public void DocumentComplete(object browser, ref object url)
		{
			if (m_DocumentCompleteDelegate != null)
			{
				m_DocumentCompleteDelegate(browser, ref url);
			}
		}
		public void NavigateComplete2(object browser, ref object url)
		{
			if (m_NavigateComplete2Delegate != null)
			{
				m_NavigateComplete2Delegate(browser, ref url);
			}
		}
		/// <summary>
		/// Both arguments are by reference, so the handler can replace the browser object and set
		/// cancel for the caller.
		/// </summary>
		public void NewWindow2(ref object browser, ref bool cancel)
		{
			if (m_NewWindow2Delegate != null)
			{
				m_NewWindow2Delegate(ref browser, ref cancel);
			}
		}
		/// <summary>
		/// postData and processed are passed by reference, so handler changes reach the COM caller.
		/// </summary>
		public void FrameNewWindow(string url, int flags, string targetFrameName, ref object postData, string headers, ref bool processed)
		{
			if (m_FrameNewWindowDelegate != null)
			{
				m_FrameNewWindowDelegate(url, flags, targetFrameName, ref postData, headers, ref processed);
			}
		}
		public void FrameNavigateComplete(string url)
		{
			if (m_FrameNavigateCompleteDelegate != null)
			{
				m_FrameNavigateCompleteDelegate(url);
			}
		}
		public void FrameBeforeNavigate(string url, int flags, string targetFrameName, ref object postData, string headers, ref bool cancel)
		{
			if (m_FrameBeforeNavigateDelegate != null)
			{
				m_FrameBeforeNavigateDelegate(url, flags, targetFrameName, ref postData, headers, ref cancel);
			}
		}
		public void NewWindow(string url, int flags, string targetFrameName, ref object postData, string headers, ref bool processed)
		{
			if (m_NewWindowDelegate != null)
			{
				m_NewWindowDelegate(url, flags, targetFrameName, ref postData, headers, ref processed);
			}
		}
		public void NavigateComplete(string url)
		{
			if (m_NavigateCompleteDelegate != null)
			{
				m_NavigateCompleteDelegate(url);
			}
		}
		public void BeforeNavigate(string url, int flags, string targetFrameName, ref object postData, string headers, ref bool cancel)
		{
			if (m_BeforeNavigateDelegate != null)
			{
				m_BeforeNavigateDelegate(url, flags, targetFrameName, ref postData, headers, ref cancel);
			}
		}
		public void TitleChange(string text)
		{
			if (m_TitleChangeDelegate != null)
			{
				m_TitleChangeDelegate(text);
			}
		}
		public void DownloadBegin()
		{
			if (m_DownloadBeginDelegate != null)
			{
				m_DownloadBeginDelegate();
			}
		}
		public void CommandStateChange(int command, bool enable)
		{
			if (m_CommandStateChangeDelegate != null)
			{
				m_CommandStateChangeDelegate(command, enable);
			}
		}
		public void DownloadComplete()
		{
			if (m_DownloadCompleteDelegate != null)
			{
				m_DownloadCompleteDelegate();
			}
		}
		/// <summary>
		/// Both progress values are handed to the delegate unchanged; no range check is made here.
		/// </summary>
		public void ProgressChange(int progress, int progressMax)
		{
			if (m_ProgressChangeDelegate != null)
			{
				m_ProgressChangeDelegate(progress, progressMax);
			}
		}
		public void StatusTextChange(string text)
		{
			if (m_StatusTextChangeDelegate != null)
			{
				m_StatusTextChangeDelegate(text);
			}
		}
		/// <summary>
		/// Starts with a zero cookie and every delegate slot null, so no event is forwarded until a
		/// slot is assigned.
		/// </summary>
		internal IBrowserEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_BeforeCanCloseDelegate = null;
			m_OnFullScreenDelegate = null;
			m_OnToolBarDelegate = null;
			m_OnVisibleDelegate = null;
			m_DocumentCompleteDelegate = null;
			m_NavigateComplete2Delegate = null;
			m_NewWindow2Delegate = null;
			m_FrameNewWindowDelegate = null;
			m_FrameNavigateCompleteDelegate = null;
			m_FrameBeforeNavigateDelegate = null;
			m_NewWindowDelegate = null;
			m_NavigateCompleteDelegate = null;
			m_BeforeNavigateDelegate = null;
			m_TitleChangeDelegate = null;
			m_DownloadBeginDelegate = null;
			m_CommandStateChangeDelegate = null;
			m_DownloadCompleteDelegate = null;
			m_ProgressChangeDelegate = null;
			m_StatusTextChangeDelegate = null;
		}
	}
}
