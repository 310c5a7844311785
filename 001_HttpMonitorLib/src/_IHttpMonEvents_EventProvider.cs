/*
 * Connects the COM connection-point events of _IHttpMonEvents to .NET delegates: each add_ method
 * registers one handler and each remove_ method withdraws one. The constructor only stores the
 * event source as a connection-point container, and the first add calls Init to find the
 * connection point and create the helper list. Every add makes its own sink helper, advises it on
 * the connection point to get a cookie, and stores the handler in the helper's field for that
 * event; helpers for all event kinds share one list. A remove finds the first helper whose field
 * for that event equals the handler and unadvises its cookie. If that was the last helper, it also
 * releases the connection point, and all add and remove methods lock on the instance.
 */
using System;
using System.Runtime.InteropServices;

namespace HttpMonitorLib
{
    internal sealed partial class _IHttpMonEvents_EventProvider : _IHttpMonEvents_Event, IDisposable
    {
        /// <summary>
        /// Event source cast in the constructor. Init asks it for the connection point whenever the
        /// provider goes from holding no connection point to needing one: at the first add, and at
        /// the first add after the last remove.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Holds one entry per successful add call, of every event kind, in call order. It is null
        /// before the first add and again after the last helper is removed, and the remove methods
        /// test that null to do nothing.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null until the first add and again after the last remove releases it. The add methods
        /// use that null to decide whether Init must run.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called only from an add method, under the instance lock, when no connection point is
        /// held. It replaces the helper list with a new empty one, so running it while helpers were
        /// still advised would lose their cookies.
        /// </summary>
        private void Init()
        {
            // The GUID of the outgoing event interface tells the container which connection point
            // is wanted; typeof(...).GUID reads it from the type's metadata.
            var iid = typeof(_IHttpMonEvents).GUID;
            // If the source has no connection point for that interface, this COM call fails and
            // throws, before the list below is created.
            m_ConnectionPointContainer.FindConnectionPoint(ref iid, out m_ConnectionPoint);
            // The list is created only after the connection point is found, so a failed lookup
            // leaves the list as it was.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Registers one OnRequest handler by giving it its own sink helper and its own advise
        /// connection. Adding the same handler twice creates two helpers with two cookies, and
        /// removing it fully takes two remove calls.
        /// </summary>
        public void add_OnRequest(_IHttpMonEvents_OnRequestEventHandler handler)
        {
            // lockTaken starts false, and this Enter overload sets it only once the lock is held.
            // The finally block therefore exits the monitor only if it was entered, even when
            // Enter itself throws.
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // The connection point is null both before the first add and after a remove
                // dropped the last helper. Either way, Init fetches it again and starts a fresh
                // list.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                var sinkHelper = new _IHttpMonEvents_SinkHelper();
                // Advise hands the helper to the COM source as an event sink and writes the
                // connection cookie straight into the helper's field. That cookie is what a remove
                // later passes to Unadvise.
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                // Only this event's field is assigned here, and each remove compares only its own
                // event's field. Delegates of different types are never equal, so a helper is
                // found again only by the remove for the event it was added for.
                sinkHelper.m_OnRequestDelegate = handler;
                // If Advise throws, this line is not reached, so the list holds only helpers that
                // received a cookie.
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Withdraws one registration of the handler from the OnRequest field. Matching uses
        /// Delegate.Equals, so a new delegate for the same target and method matches. A handler
        /// that was never added, or a call made after the list was dropped, does nothing.
        /// </summary>
        public void remove_OnRequest(_IHttpMonEvents_OnRequestEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // A null list means no connection point is held, so there is nothing to unadvise.
                if (m_aEventSinkHelpers != null)
                {
                    var count = m_aEventSinkHelpers.Count;
                    for (var i = 0; i < count; i++)
                    {
                        var sinkHelper = (_IHttpMonEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // The null test lets helpers registered for other events be skipped before
                        // Equals is called.
                        if (sinkHelper.m_OnRequestDelegate != null && sinkHelper.m_OnRequestDelegate.Equals(handler))
                        {
                            // The entry leaves the list before Unadvise runs. If Unadvise throws,
                            // the helper is already gone from the list and the release step below
                            // is not reached on this call.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // The count was read before RemoveAt, so a value of 1 means the list
                            // is now empty. With three handlers registered, removing one leaves
                            // two and keeps the connection point. With one handler registered,
                            // removing it releases the connection point.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Only the first matching entry is removed, so a handler added twice
                            // needs two removes. Stopping here also keeps the loop from indexing
                            // past the shortened list, because count still holds the old
                            // length.
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Follows the same steps as add_OnRequest but stores the handler in the OnResponse field.
        /// Because all events share one list and one connection point, this call may reuse a
        /// connection point opened by an add for a different event.
        /// </summary>
        public void add_OnResponse(_IHttpMonEvents_OnResponseEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                var sinkHelper = new _IHttpMonEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_OnResponseDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Searches the shared list, so count includes helpers of every event kind. With two
        /// OnRequest helpers and one OnResponse helper, removing the OnResponse handler sees a
        /// count of 3 and keeps the connection point for the other two.
        /// </summary>
        public void remove_OnResponse(_IHttpMonEvents_OnResponseEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_aEventSinkHelpers != null)
                {
                    var count = m_aEventSinkHelpers.Count;
                    for (var i = 0; i < count; i++)
                    {
                        var sinkHelper = (_IHttpMonEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (sinkHelper.m_OnResponseDelegate != null && sinkHelper.m_OnResponseDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // A match needs at least one entry, so count can only be 1 here when
                            // the test passes. Releasing then drops the whole list.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Each call advises a new helper even when other helpers already exist on the connection
        /// point, so n adds give n cookies and n list entries.
        /// </summary>
        public void add_OnRedirect(_IHttpMonEvents_OnRedirectEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                var sinkHelper = new _IHttpMonEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_OnRedirectDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// The loop walks from index 0, so when the same handler was added twice, the earlier
        /// registration is the one withdrawn.
        /// </summary>
        public void remove_OnRedirect(_IHttpMonEvents_OnRedirectEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_aEventSinkHelpers != null)
                {
                    var count = m_aEventSinkHelpers.Count;
                    for (var i = 0; i < count; i++)
                    {
                        var sinkHelper = (_IHttpMonEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (sinkHelper.m_OnRedirectDelegate != null && sinkHelper.m_OnRedirectDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                // ReleaseComObject drops the runtime callable wrapper's reference
                                // to the connection point. Nulling the field afterwards makes the
                                // next add call Init instead of using the released wrapper.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers an OnDataRecieved handler with the same lazy start as the other adds. The lock
        /// spans Init, Advise and the list add, so two threads adding at once cannot both run Init.
        /// </summary>
        public void add_OnDataRecieved(_IHttpMonEvents_OnDataRecievedEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                var sinkHelper = new _IHttpMonEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_OnDataRecievedDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Holding the lock across the search, Unadvise and release keeps a concurrent add on this
        /// instance from advising on a connection point while it is being released.
        /// </summary>
        public void remove_OnDataRecieved(_IHttpMonEvents_OnDataRecievedEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_aEventSinkHelpers != null)
                {
                    var count = m_aEventSinkHelpers.Count;
                    for (var i = 0; i < count; i++)
                    {
                        var sinkHelper = (_IHttpMonEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (sinkHelper.m_OnDataRecievedDelegate != null && sinkHelper.m_OnDataRecievedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // Setting the list to null, rather than leaving it empty, makes
                                // later removes exit at the null check until an add rebuilds it.
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// A null handler is stored as is and still gets its own advise connection and cookie. The
        /// matching remove never finds it, because the null test skips that field.
        /// </summary>
        public void add_OnCookieSent(_IHttpMonEvents_OnCookieSentEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                var sinkHelper = new _IHttpMonEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_OnCookieSentDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// A null handler matches nothing here: null fields are skipped, and Equals on a non-null
        /// delegate returns false for null.
        /// </summary>
        public void remove_OnCookieSent(_IHttpMonEvents_OnCookieSentEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_aEventSinkHelpers != null)
                {
                    var count = m_aEventSinkHelpers.Count;
                    for (var i = 0; i < count; i++)
                    {
                        var sinkHelper = (_IHttpMonEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (sinkHelper.m_OnCookieSentDelegate != null && sinkHelper.m_OnCookieSentDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// The cookie written by Advise is kept only in the helper, so the list entry is the only
        /// way a remove can later reach it and unadvise it.
        /// </summary>
        public void add_OnCookieRecieved(_IHttpMonEvents_OnCookieRecievedEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                var sinkHelper = new _IHttpMonEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_OnCookieRecievedDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Worked case: with one OnCookieRecieved helper at index 0 and a count of 1, the match
        /// removes it and Unadvise runs with its cookie. Since count is 1, the connection point and
        /// the list are then released.
        /// </summary>
        public void remove_OnCookieRecieved(_IHttpMonEvents_OnCookieRecievedEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_aEventSinkHelpers != null)
                {
                    var count = m_aEventSinkHelpers.Count;
                    for (var i = 0; i < count; i++)
                    {
                        var sinkHelper = (_IHttpMonEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (sinkHelper.m_OnCookieRecievedDelegate != null && sinkHelper.m_OnCookieRecievedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// After a remove has released everything, this call reruns Init, which asks the container
        /// stored by the constructor for a new connection point.
        /// </summary>
        public void add_OnCacheLoaded(_IHttpMonEvents_OnCacheLoadedEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                var sinkHelper = new _IHttpMonEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_OnCacheLoadedDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Returns without any signal when the handler is not in the list; the caller cannot tell
        /// whether anything was removed.
        /// </summary>
        public void remove_OnCacheLoaded(_IHttpMonEvents_OnCacheLoadedEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_aEventSinkHelpers != null)
                {
                    var count = m_aEventSinkHelpers.Count;
                    for (var i = 0; i < count; i++)
                    {
                        var sinkHelper = (_IHttpMonEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (sinkHelper.m_OnCacheLoadedDelegate != null && sinkHelper.m_OnCacheLoadedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers an OnMimeTypeAvailable handler. If Init or Advise throws, the exception leaves
        /// this method after the finally block has released the lock.
        /// </summary>
        public void add_OnMimeTypeAvailable(_IHttpMonEvents_OnMimeTypeAvailableEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                var sinkHelper = new _IHttpMonEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_OnMimeTypeAvailableDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// The scan index i is also the removal index. That holds because nothing is removed
        /// earlier in the same pass, and the loop stops right after the one removal.
        /// </summary>
        public void remove_OnMimeTypeAvailable(_IHttpMonEvents_OnMimeTypeAvailableEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_aEventSinkHelpers != null)
                {
                    var count = m_aEventSinkHelpers.Count;
                    for (var i = 0; i < count; i++)
                    {
                        var sinkHelper = (_IHttpMonEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (sinkHelper.m_OnMimeTypeAvailableDelegate != null && sinkHelper.m_OnMimeTypeAvailableDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers an OnP3PHeaderRecieved handler the same way as the other adds, adding one
        /// helper and one cookie to the shared list.
        /// </summary>
        public void add_OnP3PHeaderRecieved(_IHttpMonEvents_OnP3PHeaderRecievedEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                var sinkHelper = new _IHttpMonEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_OnP3PHeaderRecievedDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Withdraws the first helper whose OnP3PHeaderRecieved field equals the handler. Helpers
        /// for other events stay advised, and the connection point is kept unless this was the only
        /// entry.
        /// </summary>
        public void remove_OnP3PHeaderRecieved(_IHttpMonEvents_OnP3PHeaderRecievedEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_aEventSinkHelpers != null)
                {
                    var count = m_aEventSinkHelpers.Count;
                    for (var i = 0; i < count; i++)
                    {
                        var sinkHelper = (_IHttpMonEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (sinkHelper.m_OnP3PHeaderRecievedDelegate != null && sinkHelper.m_OnP3PHeaderRecievedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers an OnError handler. The lock is taken on the provider instance itself, which
        /// is the same object every add and remove method locks on.
        /// </summary>
        public void add_OnError(_IHttpMonEvents_OnErrorEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                var sinkHelper = new _IHttpMonEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_OnErrorDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// When the OnError handler is found at index 2 of a five-entry list, entries 3 and 4 shift
        /// down to 2 and 3. The loop then stops, and four entries remain with the connection point
        /// kept.
        /// </summary>
        public void remove_OnError(_IHttpMonEvents_OnErrorEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_aEventSinkHelpers != null)
                {
                    var count = m_aEventSinkHelpers.Count;
                    for (var i = 0; i < count; i++)
                    {
                        var sinkHelper = (_IHttpMonEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (sinkHelper.m_OnErrorDelegate != null && sinkHelper.m_OnErrorDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers a ConfirmRequest handler in its own helper. Several ConfirmRequest handlers
        /// each get a separate helper and connection rather than being combined into one delegate.
        /// </summary>
        public void add_ConfirmRequest(_IHttpMonEvents_ConfirmRequestEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                var sinkHelper = new _IHttpMonEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_ConfirmRequestDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Withdraws one ConfirmRequest registration. Since each handler has its own connection,
        /// unadvising this one leaves other ConfirmRequest handlers connected.
        /// </summary>
        public void remove_ConfirmRequest(_IHttpMonEvents_ConfirmRequestEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_aEventSinkHelpers != null)
                {
                    var count = m_aEventSinkHelpers.Count;
                    for (var i = 0; i < count; i++)
                    {
                        var sinkHelper = (_IHttpMonEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (sinkHelper.m_ConfirmRequestDelegate != null && sinkHelper.m_ConfirmRequestDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers an OnProgress handler. The lazy Init check comes before the helper is created,
        /// so the connection point exists when Advise is called.
        /// </summary>
        public void add_OnProgress(_IHttpMonEvents_OnProgressEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                var sinkHelper = new _IHttpMonEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_OnProgressDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Withdraws one OnProgress registration. When no helper matches, the loop runs to count
        /// and leaves the list and the connection point untouched.
        /// </summary>
        public void remove_OnProgress(_IHttpMonEvents_OnProgressEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_aEventSinkHelpers != null)
                {
                    var count = m_aEventSinkHelpers.Count;
                    for (var i = 0; i < count; i++)
                    {
                        var sinkHelper = (_IHttpMonEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (sinkHelper.m_OnProgressDelegate != null && sinkHelper.m_OnProgressDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers a GetIServiceProviderOnStart handler with the same advise-then-store steps as
        /// the other adds.
        /// </summary>
        public void add_GetIServiceProviderOnStart(_IHttpMonEvents_GetIServiceProviderOnStartEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                var sinkHelper = new _IHttpMonEvents_SinkHelper();
                m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_GetIServiceProviderOnStartDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Withdraws one GetIServiceProviderOnStart registration. If it was the last entry of any
        /// kind, the provider returns to its starting state, with both the connection point and the
        /// list null.
        /// </summary>
        public void remove_GetIServiceProviderOnStart(_IHttpMonEvents_GetIServiceProviderOnStartEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_aEventSinkHelpers != null)
                {
                    var count = m_aEventSinkHelpers.Count;
                    for (var i = 0; i < count; i++)
                    {
                        var sinkHelper = (_IHttpMonEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (sinkHelper.m_GetIServiceProviderOnStartDelegate != null && sinkHelper.m_GetIServiceProviderOnStartDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Stores the event source only; no COM call to find a connection point happens until the
        /// first add. The cast throws InvalidCastException if reference does not implement
        /// IConnectionPointContainer.
        /// </summary>
        public _IHttpMonEvents_EventProvider(object reference)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)reference;
        }

        /// <summary>
        /// Runs Finalize directly, then GC.SuppressFinalize takes this instance out of finalization
        /// so the runtime does not run its finalizer afterwards.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
