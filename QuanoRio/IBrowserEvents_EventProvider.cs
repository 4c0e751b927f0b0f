/*
 * Connects .NET event handlers to COM connection-point events from a browser object, one handler
 * per registration. The constructor keeps the container. The first add for any event looks up one
 * shared connection point and creates a list. Every add then advises a new sink helper that holds
 * only that delegate and the cookie returned by Advise. Each remove finds the first helper whose
 * field for that event equals the delegate and unadvises it by cookie; removing the last helper
 * drops the connection point and the list, so a later add looks them up again.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace QuanoRio
{
	internal sealed partial class IBrowserEvents_EventProvider : IBrowserEvents_Event, IDisposable
	{
		/// <summary>
		/// Set once in the constructor and read only by Init to find the connection point; it is
		/// never cleared.
		/// </summary>
		private UCOMIConnectionPointContainer m_ConnectionPointContainer ;
		/// <summary>
		/// Holds every advised sink helper for all events, in the order they were added. It is null
		/// before the first add and again after the last helper is removed.
		/// </summary>
		private ArrayList m_aEventSinkHelpers ;
		/// <summary>
		/// Shared by all event types. When it is null, Init must run before the next Advise.
		/// </summary>
		private UCOMIConnectionPoint m_ConnectionPoint ;

		/// <summary>
		/// Called only from the add methods, under their lock, when no connection point is held. It
		/// asks the container for the connection point of the interface given by the GUID and
		/// starts a new empty helper list.
		/// </summary>
		private void Init ()
		{
			UCOMIConnectionPoint pCP = null ;

			// The sixteen bytes form the interface id. It is passed by ref because
			// FindConnectionPoint takes the id that way.
			Guid g = new Guid (new Byte[] {0x4a, 0x21, 0xb, 0xb, 0x68, 0x24, 0x20, 0x49, 0xa6, 0xa4, 0x98, 0x14, 0x5b, 0x4f, 0x7d, 0x57});
			// Depending on the container, a missing interface may return an error instead of
			// throwing. The field below then receives whatever the out parameter held.
			m_ConnectionPointContainer.FindConnectionPoint (ref g,  out pCP) ;
			m_ConnectionPoint = pCP ;
			// Setting the list here along with the connection point keeps both fields null, or
			// both set, across adds and the final remove.
			m_aEventSinkHelpers = new ArrayList () ;
		}

		/// <summary>
		/// Each call advises a new helper, even when the same delegate is already registered.
		/// Adding a handler twice therefore gives two sinks and two cookies, and each remove call
		/// drops only one of them.
		/// </summary>
		public void add_BeforeCanClose (IBrowserEvents_BeforeCanCloseEventHandler d)
		{
			// Locking the instance serializes this with every other add and remove. That way Init
			// runs once, and the list and connection point are not changed while a remove is
			// searching.
			lock (this)
			{
				// True on the first add and after the last helper was removed. In both cases the
				// list is also null, so Init rebuilds both.
				if (m_ConnectionPoint == null)
				{
					Init () ;
				}

				IBrowserEvents_SinkHelper helper = new IBrowserEvents_SinkHelper ();

				int cookie = 0;

				// Advise registers the helper as a sink on the connection point and returns a
				// cookie that identifies this registration.
				m_ConnectionPoint.Advise (helper, out cookie) ;

				// The cookie is kept so the matching remove method can pass it to Unadvise.
				helper.m_dwCookie = cookie ;
				helper.m_BeforeCanCloseDelegate = d;
				// The helper is stored only after Advise returns, so if Advise throws, nothing is
				// added to the list.
				m_aEventSinkHelpers.Add (helper);
			}
		}

		/// <summary>
		/// Unadvises only the first helper whose BeforeCanClose field equals d by delegate equality
		/// (same target and method). If nothing matches, or the list is null, nothing changes. A
		/// null d never matches, because Equals on a non-null delegate returns false for null.
		/// </summary>
		public void remove_BeforeCanClose (IBrowserEvents_BeforeCanCloseEventHandler d)
		{
			lock (this)
			{
				IBrowserEvents_SinkHelper helper = null;

				// A null list means nothing is advised, so count is 0 and the loop is skipped.
				int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{

					helper = (IBrowserEvents_SinkHelper) m_aEventSinkHelpers [i];
					// The null check skips helpers added for other events, since this class did
					// not assign their BeforeCanClose field.
					if (	(null != helper.m_BeforeCanCloseDelegate) &&
						(helper.m_BeforeCanCloseDelegate.Equals (d)))
					{
						// The loop breaks right after this, so the count read before removal is
						// never used to index the shorter list.
						m_aEventSinkHelpers.RemoveAt (i) ;

						// The cookie saved at add time tells the connection point which Advise
						// registration to end.
						m_ConnectionPoint.Unadvise (helper.m_dwCookie) ;

						// count was read before RemoveAt, so a value of 1 means the list has just
						// become empty. Example: helpers for TitleChange and this event give count
						// 2, so the connection point stays; a later remove of the TitleChange
						// handler sees count 1 and clears both fields.
						if (count == 1)
						{
							// With both fields null, the next add of any event runs Init and calls
							// FindConnectionPoint again.
							m_ConnectionPoint = null ;
							m_aEventSinkHelpers = null ;
						}
						break ;
					}
				}
			}
		}

		/// <summary>
		/// Follows the same pattern as the other adds and stores d in the helper's OnFullScreen
		/// field. The helper shares the one connection point with the helpers of all other events.
		/// </summary>
		public void  add_OnFullScreen (IBrowserEvents_OnFullScreenEventHandler d)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init () ;
				}

				IBrowserEvents_SinkHelper helper = new IBrowserEvents_SinkHelper ();

				int cookie = 0;

				m_ConnectionPoint.Advise (helper, out cookie) ;

				helper.m_dwCookie = cookie ;
				helper.m_OnFullScreenDelegate = d;
				m_aEventSinkHelpers.Add (helper);
			}
		}

		/// <summary>
		/// Only a helper whose OnFullScreen field holds an equal delegate matches. Helpers added
		/// for other events stay advised, because only this field is compared.
		/// </summary>
		public void remove_OnFullScreen (IBrowserEvents_OnFullScreenEventHandler d)
		{
			lock (this)
			{
				IBrowserEvents_SinkHelper helper = null;

				int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{

					helper = (IBrowserEvents_SinkHelper) m_aEventSinkHelpers [i];
					if (	(null != helper.m_OnFullScreenDelegate) &&
						(helper.m_OnFullScreenDelegate.Equals (d)))
					{
						m_aEventSinkHelpers.RemoveAt (i) ;

						m_ConnectionPoint.Unadvise (helper.m_dwCookie) ;

						if (count == 1)
						{
							m_ConnectionPoint = null ;
							m_aEventSinkHelpers = null ;
						}
						break ;
					}
				}
			}
		}

		/// <summary>
		/// Registers d for OnToolBar. The first add of any event runs Init; later adds reuse the
		/// stored connection point.
		/// </summary>
		public void  add_OnToolBar (IBrowserEvents_OnToolBarEventHandler d)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init () ;
				}

				IBrowserEvents_SinkHelper helper = new IBrowserEvents_SinkHelper ();

				int cookie = 0;

				m_ConnectionPoint.Advise (helper, out cookie) ;

				helper.m_dwCookie = cookie ;
				helper.m_OnToolBarDelegate = d;
				m_aEventSinkHelpers.Add (helper);
			}
		}

		/// <summary>
		/// The search runs in insertion order. If the same OnToolBar delegate was added twice, the
		/// older helper and its cookie are removed first.
		/// </summary>
		public void remove_OnToolBar (IBrowserEvents_OnToolBarEventHandler d)
		{
			lock (this)
			{
				IBrowserEvents_SinkHelper helper = null;

				int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{

					helper = (IBrowserEvents_SinkHelper) m_aEventSinkHelpers [i];
					if (	(null != helper.m_OnToolBarDelegate) &&
						(helper.m_OnToolBarDelegate.Equals (d)))
					{
						m_aEventSinkHelpers.RemoveAt (i) ;

						m_ConnectionPoint.Unadvise (helper.m_dwCookie) ;

						if (count == 1)
						{
							m_ConnectionPoint = null ;
							m_aEventSinkHelpers = null ;
						}
						break ;
					}
				}
			}
		}

		/// <summary>
		/// Stores d in the OnVisible field only after Advise has returned a cookie.
		/// </summary>
		public void  add_OnVisible (IBrowserEvents_OnVisibleEventHandler d)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init () ;
				}

				IBrowserEvents_SinkHelper helper = new IBrowserEvents_SinkHelper ();

				int cookie = 0;

				m_ConnectionPoint.Advise (helper, out cookie) ;

				helper.m_dwCookie = cookie ;
				helper.m_OnVisibleDelegate = d;
				m_aEventSinkHelpers.Add (helper);
			}
		}

		/// <summary>
		/// Removes one OnVisible helper per call, because the loop stops at the first match.
		/// </summary>
		public void remove_OnVisible (IBrowserEvents_OnVisibleEventHandler d)
		{
			lock (this)
			{
				IBrowserEvents_SinkHelper helper = null;

				int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{

					helper = (IBrowserEvents_SinkHelper) m_aEventSinkHelpers [i];
					if (	(null != helper.m_OnVisibleDelegate) &&
						(helper.m_OnVisibleDelegate.Equals (d)))
					{
						m_aEventSinkHelpers.RemoveAt (i) ;

						m_ConnectionPoint.Unadvise (helper.m_dwCookie) ;

						if (count == 1)
						{
							m_ConnectionPoint = null ;
							m_aEventSinkHelpers = null ;
						}
						break ;
					}
				}
			}
		}

		/// <summary>
		/// Adds a DocumentComplete sink. Several handlers for this event each get their own helper
		/// and cookie rather than being combined into one delegate.
		/// </summary>
		public void  add_DocumentComplete (IBrowserEvents_DocumentCompleteEventHandler d)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init () ;
				}

				IBrowserEvents_SinkHelper helper = new IBrowserEvents_SinkHelper ();

				int cookie = 0;

				m_ConnectionPoint.Advise (helper, out cookie) ;

				helper.m_dwCookie = cookie ;
				helper.m_DocumentCompleteDelegate = d;
				m_aEventSinkHelpers.Add (helper);
			}
		}

		/// <summary>
		/// Because delegate equality is used, a new delegate built from the same target and method
		/// as the added one still finds and unadvises its helper.
		/// </summary>
		public void remove_DocumentComplete (IBrowserEvents_DocumentCompleteEventHandler d)
		{
			lock (this)
			{
				IBrowserEvents_SinkHelper helper = null;

				int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{

					helper = (IBrowserEvents_SinkHelper) m_aEventSinkHelpers [i];
					if (	(null != helper.m_DocumentCompleteDelegate) &&
						(helper.m_DocumentCompleteDelegate.Equals (d)))
					{
						m_aEventSinkHelpers.RemoveAt (i) ;

						m_ConnectionPoint.Unadvise (helper.m_dwCookie) ;

						if (count == 1)
						{
							m_ConnectionPoint = null ;
							m_aEventSinkHelpers = null ;
						}
						break ;
					}
				}
			}
		}

		/// <summary>
		/// Registers d for NavigateComplete2 with its own Advise call and cookie.
		/// </summary>
		public void  add_NavigateComplete2 (IBrowserEvents_NavigateComplete2EventHandler d)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init () ;
				}

				IBrowserEvents_SinkHelper helper = new IBrowserEvents_SinkHelper ();

				int cookie = 0;

				m_ConnectionPoint.Advise (helper, out cookie) ;

				helper.m_dwCookie = cookie ;
				helper.m_NavigateComplete2Delegate = d;
				m_aEventSinkHelpers.Add (helper);
			}
		}

		/// <summary>
		/// Example: after adding h1 and then h2 for NavigateComplete2, removing h2 checks index 0
		/// (h1, not equal), then index 1. It unadvises h2's cookie and leaves h1 advised.
		/// </summary>
		public void remove_NavigateComplete2 (IBrowserEvents_NavigateComplete2EventHandler d)
		{
			lock (this)
			{
				IBrowserEvents_SinkHelper helper = null;

				int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{

					helper = (IBrowserEvents_SinkHelper) m_aEventSinkHelpers [i];
					if (	(null != helper.m_NavigateComplete2Delegate) &&
						(helper.m_NavigateComplete2Delegate.Equals (d)))
					{
						m_aEventSinkHelpers.RemoveAt (i) ;

						m_ConnectionPoint.Unadvise (helper.m_dwCookie) ;

						if (count == 1)
						{
							m_ConnectionPoint = null ;
							m_aEventSinkHelpers = null ;
						}
						break ;
					}
				}
			}
		}

		/// <summary>
		/// Registers a NewWindow2 handler; each call makes exactly one Advise call.
		/// </summary>
		public void  add_NewWindow2 (IBrowserEvents_NewWindow2EventHandler d)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init () ;
				}

				IBrowserEvents_SinkHelper helper = new IBrowserEvents_SinkHelper ();

				int cookie = 0;

				m_ConnectionPoint.Advise (helper, out cookie) ;

				helper.m_dwCookie = cookie ;
				helper.m_NewWindow2Delegate = d;
				m_aEventSinkHelpers.Add (helper);
			}
		}

		/// <summary>
		/// When the list is null or has no matching helper, removing a NewWindow2 handler makes no
		/// Unadvise call.
		/// </summary>
		public void remove_NewWindow2 (IBrowserEvents_NewWindow2EventHandler d)
		{
			lock (this)
			{
				IBrowserEvents_SinkHelper helper = null;

				int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{

					helper = (IBrowserEvents_SinkHelper) m_aEventSinkHelpers [i];
					if (	(null != helper.m_NewWindow2Delegate) &&
						(helper.m_NewWindow2Delegate.Equals (d)))
					{
						m_aEventSinkHelpers.RemoveAt (i) ;

						m_ConnectionPoint.Unadvise (helper.m_dwCookie) ;

						if (count == 1)
						{
							m_ConnectionPoint = null ;
							m_aEventSinkHelpers = null ;
						}
						break ;
					}
				}
			}
		}

		/// <summary>
		/// Registers a FrameNewWindow handler through a new helper of its own.
		/// </summary>
		public void  add_FrameNewWindow (IBrowserEvents_FrameNewWindowEventHandler d)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init () ;
				}

				IBrowserEvents_SinkHelper helper = new IBrowserEvents_SinkHelper ();

				int cookie = 0;

				m_ConnectionPoint.Advise (helper, out cookie) ;

				helper.m_dwCookie = cookie ;
				helper.m_FrameNewWindowDelegate = d;
				m_aEventSinkHelpers.Add (helper);
			}
		}

		/// <summary>
		/// The count-of-one check counts helpers for every event. The connection point is cleared
		/// here only when this FrameNewWindow helper was the last helper of any kind.
		/// </summary>
		public void remove_FrameNewWindow (IBrowserEvents_FrameNewWindowEventHandler d)
		{
			lock (this)
			{
				IBrowserEvents_SinkHelper helper = null;

				int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{

					helper = (IBrowserEvents_SinkHelper) m_aEventSinkHelpers [i];
					if (	(null != helper.m_FrameNewWindowDelegate) &&
						(helper.m_FrameNewWindowDelegate.Equals (d)))
					{
						m_aEventSinkHelpers.RemoveAt (i) ;

						m_ConnectionPoint.Unadvise (helper.m_dwCookie) ;

						if (count == 1)
						{
							m_ConnectionPoint = null ;
							m_aEventSinkHelpers = null ;
						}
						break ;
					}
				}
			}
		}

		/// <summary>
		/// Registers a FrameNavigateComplete handler and records it in the shared list after its
		/// cookie is known.
		/// </summary>
		public void  add_FrameNavigateComplete (IBrowserEvents_FrameNavigateCompleteEventHandler d)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init () ;
				}

				IBrowserEvents_SinkHelper helper = new IBrowserEvents_SinkHelper ();

				int cookie = 0;

				m_ConnectionPoint.Advise (helper, out cookie) ;

				helper.m_dwCookie = cookie ;
				helper.m_FrameNavigateCompleteDelegate = d;
				m_aEventSinkHelpers.Add (helper);
			}
		}

		/// <summary>
		/// A combined delegate equals another only when their invocation lists match. Removing one
		/// part of a multicast FrameNavigateComplete delegate that was added as a whole therefore
		/// finds no helper.
		/// </summary>
		public void remove_FrameNavigateComplete (IBrowserEvents_FrameNavigateCompleteEventHandler d)
		{
			lock (this)
			{
				IBrowserEvents_SinkHelper helper = null;

				int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{

					helper = (IBrowserEvents_SinkHelper) m_aEventSinkHelpers [i];
					if (	(null != helper.m_FrameNavigateCompleteDelegate) &&
						(helper.m_FrameNavigateCompleteDelegate.Equals (d)))
					{
						m_aEventSinkHelpers.RemoveAt (i) ;

						m_ConnectionPoint.Unadvise (helper.m_dwCookie) ;

						if (count == 1)
						{
							m_ConnectionPoint = null ;
							m_aEventSinkHelpers = null ;
						}
						break ;
					}
				}
			}
		}

		/// <summary>
		/// Registers a FrameBeforeNavigate handler. The cookie and delegate are set on the helper
		/// while the lock is still held.
		/// </summary>
		public void  add_FrameBeforeNavigate (IBrowserEvents_FrameBeforeNavigateEventHandler d)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init () ;
				}

				IBrowserEvents_SinkHelper helper = new IBrowserEvents_SinkHelper ();

				int cookie = 0;

				m_ConnectionPoint.Advise (helper, out cookie) ;

				helper.m_dwCookie = cookie ;
				helper.m_FrameBeforeNavigateDelegate = d;
				m_aEventSinkHelpers.Add (helper);
			}
		}

		/// <summary>
		/// Compares only the FrameBeforeNavigate field, then unadvises and removes at most one
		/// helper.
		/// </summary>
		public void remove_FrameBeforeNavigate (IBrowserEvents_FrameBeforeNavigateEventHandler d)
		{
			lock (this)
			{
				IBrowserEvents_SinkHelper helper = null;

				int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{

					helper = (IBrowserEvents_SinkHelper) m_aEventSinkHelpers [i];
					if (	(null != helper.m_FrameBeforeNavigateDelegate) &&
						(helper.m_FrameBeforeNavigateDelegate.Equals (d)))
					{
						m_aEventSinkHelpers.RemoveAt (i) ;

						m_ConnectionPoint.Unadvise (helper.m_dwCookie) ;

						if (count == 1)
						{
							m_ConnectionPoint = null ;
							m_aEventSinkHelpers = null ;
						}
						break ;
					}
				}
			}
		}

		/// <summary>
		/// Registers a NewWindow handler as a separate sink on the shared connection point.
		/// </summary>
		public void  add_NewWindow (IBrowserEvents_NewWindowEventHandler d)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init () ;
				}

				IBrowserEvents_SinkHelper helper = new IBrowserEvents_SinkHelper ();

				int cookie = 0;

				m_ConnectionPoint.Advise (helper, out cookie) ;

				helper.m_dwCookie = cookie ;
				helper.m_NewWindowDelegate = d;
				m_aEventSinkHelpers.Add (helper);
			}
		}

		/// <summary>
		/// Removing a NewWindow handler that was never added leaves the list and connection point
		/// unchanged.
		/// </summary>
		public void remove_NewWindow (IBrowserEvents_NewWindowEventHandler d)
		{
			lock (this)
			{
				IBrowserEvents_SinkHelper helper = null;

				int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{

					helper = (IBrowserEvents_SinkHelper) m_aEventSinkHelpers [i];
					if (	(null != helper.m_NewWindowDelegate) &&
						(helper.m_NewWindowDelegate.Equals (d)))
					{
						m_aEventSinkHelpers.RemoveAt (i) ;

						m_ConnectionPoint.Unadvise (helper.m_dwCookie) ;

						if (count == 1)
						{
							m_ConnectionPoint = null ;
							m_aEventSinkHelpers = null ;
						}
						break ;
					}
				}
			}
		}

		/// <summary>
		/// Registers a NavigateComplete handler. This is a different helper field from the
		/// NavigateComplete2 one, so the two events are added and removed independently.
		/// </summary>
		public void  add_NavigateComplete (IBrowserEvents_NavigateCompleteEventHandler d)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init () ;
				}

				IBrowserEvents_SinkHelper helper = new IBrowserEvents_SinkHelper ();

				int cookie = 0;

				m_ConnectionPoint.Advise (helper, out cookie) ;

				helper.m_dwCookie = cookie ;
				helper.m_NavigateCompleteDelegate = d;
				m_aEventSinkHelpers.Add (helper);
			}
		}

		/// <summary>
		/// Matches only on the NavigateComplete field, so a NavigateComplete2 registration of the
		/// same method is not affected.
		/// </summary>
		public void remove_NavigateComplete (IBrowserEvents_NavigateCompleteEventHandler d)
		{
			lock (this)
			{
				IBrowserEvents_SinkHelper helper = null;

				int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{

					helper = (IBrowserEvents_SinkHelper) m_aEventSinkHelpers [i];
					if (	(null != helper.m_NavigateCompleteDelegate) &&
						(helper.m_NavigateCompleteDelegate.Equals (d)))
					{
						m_aEventSinkHelpers.RemoveAt (i) ;

						m_ConnectionPoint.Unadvise (helper.m_dwCookie) ;

						if (count == 1)
						{
							m_ConnectionPoint = null ;
							m_aEventSinkHelpers = null ;
						}
						break ;
					}
				}
			}
		}

		/// <summary>
		/// Registers a BeforeNavigate handler with a fresh helper and cookie.
		/// </summary>
		public void  add_BeforeNavigate (IBrowserEvents_BeforeNavigateEventHandler d)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init () ;
				}

				IBrowserEvents_SinkHelper helper = new IBrowserEvents_SinkHelper ();

				int cookie = 0;

				m_ConnectionPoint.Advise (helper, out cookie) ;

				helper.m_dwCookie = cookie ;
				helper.m_BeforeNavigateDelegate = d;
				m_aEventSinkHelpers.Add (helper);
			}
		}

		/// <summary>
		/// Example: with one BeforeNavigate helper as the only entry, count is 1. After the match
		/// it is unadvised, and both shared fields are set to null.
		/// </summary>
		public void remove_BeforeNavigate (IBrowserEvents_BeforeNavigateEventHandler d)
		{
			lock (this)
			{
				IBrowserEvents_SinkHelper helper = null;

				int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{

					helper = (IBrowserEvents_SinkHelper) m_aEventSinkHelpers [i];
					if (	(null != helper.m_BeforeNavigateDelegate) &&
						(helper.m_BeforeNavigateDelegate.Equals (d)))
					{
						m_aEventSinkHelpers.RemoveAt (i) ;

						m_ConnectionPoint.Unadvise (helper.m_dwCookie) ;

						if (count == 1)
						{
							m_ConnectionPoint = null ;
							m_aEventSinkHelpers = null ;
						}
						break ;
					}
				}
			}
		}

		/// <summary>
		/// Registers a TitleChange handler. Every add, whatever the event, grows the one shared
		/// list by one entry.
		/// </summary>
		public void  add_TitleChange (IBrowserEvents_TitleChangeEventHandler d)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init () ;
				}

				IBrowserEvents_SinkHelper helper = new IBrowserEvents_SinkHelper ();

				int cookie = 0;

				m_ConnectionPoint.Advise (helper, out cookie) ;

				helper.m_dwCookie = cookie ;
				helper.m_TitleChangeDelegate = d;
				m_aEventSinkHelpers.Add (helper);
			}
		}

		/// <summary>
		/// Scans at most the count captured on entry and stops at the first TitleChange match.
		/// </summary>
		public void remove_TitleChange (IBrowserEvents_TitleChangeEventHandler d)
		{
			lock (this)
			{
				IBrowserEvents_SinkHelper helper = null;

				int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{

					helper = (IBrowserEvents_SinkHelper) m_aEventSinkHelpers [i];
					if (	(null != helper.m_TitleChangeDelegate) &&
						(helper.m_TitleChangeDelegate.Equals (d)))
					{
						m_aEventSinkHelpers.RemoveAt (i) ;

						m_ConnectionPoint.Unadvise (helper.m_dwCookie) ;

						if (count == 1)
						{
							m_ConnectionPoint = null ;
							m_aEventSinkHelpers = null ;
						}
						break ;
					}
				}
			}
		}

		/// <summary>
		/// Registers a DownloadBegin handler through its own Advise registration.
		/// </summary>
		public void  add_DownloadBegin (IBrowserEvents_DownloadBeginEventHandler d)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init () ;
				}

				IBrowserEvents_SinkHelper helper = new IBrowserEvents_SinkHelper ();

				int cookie = 0;

				m_ConnectionPoint.Advise (helper, out cookie) ;

				helper.m_dwCookie = cookie ;
				helper.m_DownloadBeginDelegate = d;
				m_aEventSinkHelpers.Add (helper);
			}
		}

		/// <summary>
		/// Removes the first equal DownloadBegin helper. Any duplicates stay advised until they are
		/// removed by further calls.
		/// </summary>
		public void remove_DownloadBegin (IBrowserEvents_DownloadBeginEventHandler d)
		{
			lock (this)
			{
				IBrowserEvents_SinkHelper helper = null;

				int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{

					helper = (IBrowserEvents_SinkHelper) m_aEventSinkHelpers [i];
					if (	(null != helper.m_DownloadBeginDelegate) &&
						(helper.m_DownloadBeginDelegate.Equals (d)))
					{
						m_aEventSinkHelpers.RemoveAt (i) ;

						m_ConnectionPoint.Unadvise (helper.m_dwCookie) ;

						if (count == 1)
						{
							m_ConnectionPoint = null ;
							m_aEventSinkHelpers = null ;
						}
						break ;
					}
				}
			}
		}

		/// <summary>
		/// Registers a CommandStateChange handler; Init runs first if no connection point is held.
		/// </summary>
		public void  add_CommandStateChange (IBrowserEvents_CommandStateChangeEventHandler d)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init () ;
				}

				IBrowserEvents_SinkHelper helper = new IBrowserEvents_SinkHelper ();

				int cookie = 0;

				m_ConnectionPoint.Advise (helper, out cookie) ;

				helper.m_dwCookie = cookie ;
				helper.m_CommandStateChangeDelegate = d;
				m_aEventSinkHelpers.Add (helper);
			}
		}

		/// <summary>
		/// Removes one CommandStateChange helper. The shared fields are cleared only if no other
		/// helper remains.
		/// </summary>
		public void remove_CommandStateChange (IBrowserEvents_CommandStateChangeEventHandler d)
		{
			lock (this)
			{
				IBrowserEvents_SinkHelper helper = null;

				int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{

					helper = (IBrowserEvents_SinkHelper) m_aEventSinkHelpers [i];
					if (	(null != helper.m_CommandStateChangeDelegate) &&
						(helper.m_CommandStateChangeDelegate.Equals (d)))
					{
						m_aEventSinkHelpers.RemoveAt (i) ;

						m_ConnectionPoint.Unadvise (helper.m_dwCookie) ;

						if (count == 1)
						{
							m_ConnectionPoint = null ;
							m_aEventSinkHelpers = null ;
						}
						break ;
					}
				}
			}
		}

		/// <summary>
		/// Registers a DownloadComplete handler as a separate sink with its own cookie.
		/// </summary>
		public void  add_DownloadComplete (IBrowserEvents_DownloadCompleteEventHandler d)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init () ;
				}

				IBrowserEvents_SinkHelper helper = new IBrowserEvents_SinkHelper ();

				int cookie = 0;

				m_ConnectionPoint.Advise (helper, out cookie) ;

				helper.m_dwCookie = cookie ;
				helper.m_DownloadCompleteDelegate = d;
				m_aEventSinkHelpers.Add (helper);
			}
		}

		/// <summary>
		/// Matches only on the DownloadComplete field and ends that helper's registration by its
		/// cookie.
		/// </summary>
		public void remove_DownloadComplete (IBrowserEvents_DownloadCompleteEventHandler d)
		{
			lock (this)
			{
				IBrowserEvents_SinkHelper helper = null;

				int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{

					helper = (IBrowserEvents_SinkHelper) m_aEventSinkHelpers [i];
					if (	(null != helper.m_DownloadCompleteDelegate) &&
						(helper.m_DownloadCompleteDelegate.Equals (d)))
					{
						m_aEventSinkHelpers.RemoveAt (i) ;

						m_ConnectionPoint.Unadvise (helper.m_dwCookie) ;

						if (count == 1)
						{
							m_ConnectionPoint = null ;
							m_aEventSinkHelpers = null ;
						}
						break ;
					}
				}
			}
		}

		/// <summary>
		/// Registers a ProgressChange handler; its helper joins the shared list after Advise.
		/// </summary>
		public void  add_ProgressChange (IBrowserEvents_ProgressChangeEventHandler d)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init () ;
				}

				IBrowserEvents_SinkHelper helper = new IBrowserEvents_SinkHelper ();

				int cookie = 0;

				m_ConnectionPoint.Advise (helper, out cookie) ;

				helper.m_dwCookie = cookie ;
				helper.m_ProgressChangeDelegate = d;
				m_aEventSinkHelpers.Add (helper);
			}
		}

		/// <summary>
		/// Removing a ProgressChange handler follows the same search, unadvise and final-cleanup
		/// steps as the other removes.
		/// </summary>
		public void remove_ProgressChange (IBrowserEvents_ProgressChangeEventHandler d)
		{
			lock (this)
			{
				IBrowserEvents_SinkHelper helper = null;

				int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{

					helper = (IBrowserEvents_SinkHelper) m_aEventSinkHelpers [i];
					if (	(null != helper.m_ProgressChangeDelegate) &&
						(helper.m_ProgressChangeDelegate.Equals (d)))
					{
						m_aEventSinkHelpers.RemoveAt (i) ;

						m_ConnectionPoint.Unadvise (helper.m_dwCookie) ;

						if (count == 1)
						{
							m_ConnectionPoint = null ;
							m_aEventSinkHelpers = null ;
						}
						break ;
					}
				}
			}
		}

		/// <summary>
		/// Registers a StatusTextChange handler with a new helper and cookie.
		/// </summary>
		public void  add_StatusTextChange (IBrowserEvents_StatusTextChangeEventHandler d)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init () ;
				}

				IBrowserEvents_SinkHelper helper = new IBrowserEvents_SinkHelper ();

				int cookie = 0;

				m_ConnectionPoint.Advise (helper, out cookie) ;

				helper.m_dwCookie = cookie ;
				helper.m_StatusTextChangeDelegate = d;
				m_aEventSinkHelpers.Add (helper);
			}
		}

		/// <summary>
		/// Removes the first StatusTextChange helper equal to d. When it was the last helper of any
		/// event, the connection point and list are dropped.
		/// </summary>
		public void remove_StatusTextChange (IBrowserEvents_StatusTextChangeEventHandler d)
		{
			lock (this)
			{
				IBrowserEvents_SinkHelper helper = null;

				int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{

					helper = (IBrowserEvents_SinkHelper) m_aEventSinkHelpers [i];
					if (	(null != helper.m_StatusTextChangeDelegate) &&
						(helper.m_StatusTextChangeDelegate.Equals (d)))
					{
						m_aEventSinkHelpers.RemoveAt (i) ;

						m_ConnectionPoint.Unadvise (helper.m_dwCookie) ;

						if (count == 1)
						{
							m_ConnectionPoint = null ;
							m_aEventSinkHelpers = null ;
						}
						break ;
					}
				}
			}
		}

		/// <summary>
		/// The cast stores the container. An object that does not implement
		/// UCOMIConnectionPointContainer makes the cast throw InvalidCastException here. A null
		/// argument passes the cast and fails later, when Init calls FindConnectionPoint on it.
		/// </summary>
		public IBrowserEvents_EventProvider (object pCCP)
		{
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer) pCCP ;
		}

		public void Dispose ()
		{
			// Uses reflection to find a non-public instance method named Finalize on the runtime
			// type and calls it directly with no arguments.
			GetType ().GetMethod ("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke (this, null) ;
			// Tells the garbage collector not to run the finalizer again for this object, since it
			// was just invoked.
			GC.SuppressFinalize (this) ;
		}
	}
}
