/*
 * Joins each event of IBrowserEvents_Event to a matching pair of add_ and remove_ methods of
 * IBrowserEvents_EventProvider, and gives the class a finalizer that takes its sinks off the
 * connection point. The accessors are explicit interface implementations, so these events are
 * reached only through an IBrowserEvents_Event reference. Every add or remove passes the delegate
 * unchanged to the method of the same name. The finalizer reads and clears m_ConnectionPoint and
 * m_aEventSinkHelpers while holding the lock on the instance.
 */
namespace QuanoRio
{
	internal sealed partial class IBrowserEvents_EventProvider
	{
		// The events of IBrowserEvents_Event, joined to the add_ and remove_ methods of the
		// other part.
		event IBrowserEvents_BeforeCanCloseEventHandler IBrowserEvents_Event.BeforeCanClose
		{
			// The accessor only forwards the delegate. The tests expect each add to put one sink
			// on the component and each remove to take one off again.
			add { add_BeforeCanClose (value) ; }
			remove { remove_BeforeCanClose (value) ; }
		}

		event IBrowserEvents_OnFullScreenEventHandler IBrowserEvents_Event.OnFullScreen
		{
			add { add_OnFullScreen (value) ; }
			remove { remove_OnFullScreen (value) ; }
		}

		event IBrowserEvents_OnToolBarEventHandler IBrowserEvents_Event.OnToolBar
		{
			add { add_OnToolBar (value) ; }
			remove { remove_OnToolBar (value) ; }
		}

		event IBrowserEvents_OnVisibleEventHandler IBrowserEvents_Event.OnVisible
		{
			add { add_OnVisible (value) ; }
			remove { remove_OnVisible (value) ; }
		}

		event IBrowserEvents_DocumentCompleteEventHandler IBrowserEvents_Event.DocumentComplete
		{
			add { add_DocumentComplete (value) ; }
			remove { remove_DocumentComplete (value) ; }
		}

		event IBrowserEvents_NavigateComplete2EventHandler IBrowserEvents_Event.NavigateComplete2
		{
			add { add_NavigateComplete2 (value) ; }
			remove { remove_NavigateComplete2 (value) ; }
		}

		event IBrowserEvents_NewWindow2EventHandler IBrowserEvents_Event.NewWindow2
		{
			add { add_NewWindow2 (value) ; }
			remove { remove_NewWindow2 (value) ; }
		}

		event IBrowserEvents_FrameNewWindowEventHandler IBrowserEvents_Event.FrameNewWindow
		{
			add { add_FrameNewWindow (value) ; }
			remove { remove_FrameNewWindow (value) ; }
		}

		event IBrowserEvents_FrameNavigateCompleteEventHandler IBrowserEvents_Event.FrameNavigateComplete
		{
			add { add_FrameNavigateComplete (value) ; }
			remove { remove_FrameNavigateComplete (value) ; }
		}

		event IBrowserEvents_FrameBeforeNavigateEventHandler IBrowserEvents_Event.FrameBeforeNavigate
		{
			add { add_FrameBeforeNavigate (value) ; }
			remove { remove_FrameBeforeNavigate (value) ; }
		}

		event IBrowserEvents_NewWindowEventHandler IBrowserEvents_Event.NewWindow
		{
			add { add_NewWindow (value) ; }
			remove { remove_NewWindow (value) ; }
		}

		event IBrowserEvents_NavigateCompleteEventHandler IBrowserEvents_Event.NavigateComplete
		{
			add { add_NavigateComplete (value) ; }
			remove { remove_NavigateComplete (value) ; }
		}

		event IBrowserEvents_BeforeNavigateEventHandler IBrowserEvents_Event.BeforeNavigate
		{
			add { add_BeforeNavigate (value) ; }
			remove { remove_BeforeNavigate (value) ; }
		}

		event IBrowserEvents_TitleChangeEventHandler IBrowserEvents_Event.TitleChange
		{
			add { add_TitleChange (value) ; }
			remove { remove_TitleChange (value) ; }
		}

		event IBrowserEvents_DownloadBeginEventHandler IBrowserEvents_Event.DownloadBegin
		{
			add { add_DownloadBegin (value) ; }
			remove { remove_DownloadBegin (value) ; }
		}

		event IBrowserEvents_CommandStateChangeEventHandler IBrowserEvents_Event.CommandStateChange
		{
			add { add_CommandStateChange (value) ; }
			remove { remove_CommandStateChange (value) ; }
		}

		event IBrowserEvents_DownloadCompleteEventHandler IBrowserEvents_Event.DownloadComplete
		{
			add { add_DownloadComplete (value) ; }
			remove { remove_DownloadComplete (value) ; }
		}

		event IBrowserEvents_ProgressChangeEventHandler IBrowserEvents_Event.ProgressChange
		{
			add { add_ProgressChange (value) ; }
			remove { remove_ProgressChange (value) ; }
		}

		event IBrowserEvents_StatusTextChangeEventHandler IBrowserEvents_Event.StatusTextChange
		{
			add { add_StatusTextChange (value) ; }
			remove { remove_StatusTextChange (value) ; }
		}

		/// <summary>
		/// The cleanup that Dispose runs: every helper still advised is unadvised, then the list
		/// and the connection point are dropped. With no handler added there is nothing to let go
		/// of.
		/// </summary>
		~IBrowserEvents_EventProvider ()
		{
			// Locking on the instance keeps the walk and the clearing from overlapping with other
			// code that locks on the same object.
			lock (this)
			{
				// The list is walked only when the connection point is set, so the loop relies on
				// the two fields being set together.
				if (m_ConnectionPoint != null)
				{
					foreach (IBrowserEvents_SinkHelper helper in m_aEventSinkHelpers)
					{
						// Each helper is detached with the cookie it kept in m_dwCookie. If
						// Unadvise throws, the remaining helpers stay advised and both fields stay
						// set.
						m_ConnectionPoint.Unadvise (helper.m_dwCookie) ;
					}
					// Clearing both fields means a second run finds a null connection point and
					// returns without unadvising anything twice.
					m_ConnectionPoint = null ;
					m_aEventSinkHelpers = null ;
				}
			}
		}
	}
}
