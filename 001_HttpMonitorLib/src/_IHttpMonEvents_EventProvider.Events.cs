/*
 * Connects the provider's 13 explicit events to its add_ and remove_ methods. As the tests show,
 * each add advises a separate sink on the connection point found through the object passed in. The
 * last remove releases that connection point, and a failed lookup leaves nothing registered.
 * Finalize takes the provider's own monitor, unadvises every remaining sink by its cookie,
 * releases the connection point and nulls both fields. A later += then looks up the connection
 * point again, as the Dispose test confirms.
 */
using System.Runtime.InteropServices;

namespace HttpMonitorLib
{
    internal sealed partial class _IHttpMonEvents_EventProvider
    {
        /// <summary>
        /// Because the implementation is explicit, these events are reachable only through an
        /// _IHttpMonEvents_Event reference, which is the type the example and tests cast the
        /// created provider to.
        /// </summary>
        event _IHttpMonEvents_OnRequestEventHandler _IHttpMonEvents_Event.OnRequest
        {
            add { add_OnRequest(value); }
            remove { remove_OnRequest(value); }
        }

        event _IHttpMonEvents_OnResponseEventHandler _IHttpMonEvents_Event.OnResponse
        {
            add { add_OnResponse(value); }
            remove { remove_OnResponse(value); }
        }

        event _IHttpMonEvents_OnRedirectEventHandler _IHttpMonEvents_Event.OnRedirect
        {
            add { add_OnRedirect(value); }
            remove { remove_OnRedirect(value); }
        }

        event _IHttpMonEvents_OnDataRecievedEventHandler _IHttpMonEvents_Event.OnDataRecieved
        {
            add { add_OnDataRecieved(value); }
            remove { remove_OnDataRecieved(value); }
        }

        event _IHttpMonEvents_OnCookieSentEventHandler _IHttpMonEvents_Event.OnCookieSent
        {
            add { add_OnCookieSent(value); }
            remove { remove_OnCookieSent(value); }
        }

        event _IHttpMonEvents_OnCookieRecievedEventHandler _IHttpMonEvents_Event.OnCookieRecieved
        {
            add { add_OnCookieRecieved(value); }
            remove { remove_OnCookieRecieved(value); }
        }

        event _IHttpMonEvents_OnCacheLoadedEventHandler _IHttpMonEvents_Event.OnCacheLoaded
        {
            add { add_OnCacheLoaded(value); }
            remove { remove_OnCacheLoaded(value); }
        }

        event _IHttpMonEvents_OnMimeTypeAvailableEventHandler _IHttpMonEvents_Event.OnMimeTypeAvailable
        {
            add { add_OnMimeTypeAvailable(value); }
            remove { remove_OnMimeTypeAvailable(value); }
        }

        event _IHttpMonEvents_OnP3PHeaderRecievedEventHandler _IHttpMonEvents_Event.OnP3PHeaderRecieved
        {
            add { add_OnP3PHeaderRecieved(value); }
            remove { remove_OnP3PHeaderRecieved(value); }
        }

        event _IHttpMonEvents_OnErrorEventHandler _IHttpMonEvents_Event.OnError
        {
            add { add_OnError(value); }
            remove { remove_OnError(value); }
        }

        event _IHttpMonEvents_ConfirmRequestEventHandler _IHttpMonEvents_Event.ConfirmRequest
        {
            add { add_ConfirmRequest(value); }
            remove { remove_ConfirmRequest(value); }
        }

        event _IHttpMonEvents_OnProgressEventHandler _IHttpMonEvents_Event.OnProgress
        {
            add { add_OnProgress(value); }
            remove { remove_OnProgress(value); }
        }

        event _IHttpMonEvents_GetIServiceProviderOnStartEventHandler _IHttpMonEvents_Event.GetIServiceProviderOnStart
        {
            add { add_GetIServiceProviderOnStart(value); }
            remove { remove_GetIServiceProviderOnStart(value); }
        }

        /// <summary>
        /// Disconnects every sink still advised and releases the connection point, which leaves the
        /// provider as the constructor left it. Dispose calls this.
        /// </summary>
        public void Finalize()
        {
            // Monitor.Enter sets lockTaken itself, so the finally block exits only a lock that was
            // really acquired, even if Enter throws.
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // After an earlier call the connection point is null and nothing happens here, so
                // calling Finalize, or Dispose, a second time does no harm.
                if (m_ConnectionPoint != null)
                {
                    foreach (_IHttpMonEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        // Each helper keeps in m_dwCookie the cookie under which its sink was
                        // advised, and Unadvise needs that cookie to disconnect that one sink.
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    // Releasing the wrapper drops the provider's reference to the connection
                    // point; the Dispose test then sees the source's RefCount at 0.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    // Clearing the list together with the connection point restores the state that
                    // the null check above tests for, so the next add starts from scratch.
                    m_aEventSinkHelpers = null;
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
    }
}
