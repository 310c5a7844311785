/*
 * Receives _IHttpMonEvents callbacks through the interface it implements and forwards each one to
 * the matching delegate field, so one object can stand in for a set of optional handlers. Each
 * callback checks its own delegate for null and does nothing when no handler is assigned,
 * otherwise passing its arguments through unchanged. The delegate fields are public and start as
 * null, so the owner sets them directly after construction. The internal constructor means only
 * code in this assembly can create a sink.
 */
using System.Runtime.InteropServices;
namespace HttpMonitorLib
{
    /// <summary>
    /// ClassInterfaceType.None stops COM interop from generating a class interface, so COM callers
    /// reach this object only through the interfaces it implements, here _IHttpMonEvents.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IHttpMonEvents_SinkHelper : _IHttpMonEvents
    {
        /// <summary>
        /// Set to 0 in the constructor; no method of this class reads or changes it, so its value
        /// is whatever the owning code stores there.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Each delegate field backs the interface method with the same event name; a null field
        /// makes that callback a no-op, and a plain assignment replaces any handler already stored.
        /// </summary>
        public _IHttpMonEvents_OnRequestEventHandler m_OnRequestDelegate;
        public _IHttpMonEvents_OnResponseEventHandler m_OnResponseDelegate;
        public _IHttpMonEvents_OnRedirectEventHandler m_OnRedirectDelegate;
        public _IHttpMonEvents_OnDataRecievedEventHandler m_OnDataRecievedDelegate;
        public _IHttpMonEvents_OnCookieSentEventHandler m_OnCookieSentDelegate;
        public _IHttpMonEvents_OnCookieRecievedEventHandler m_OnCookieRecievedDelegate;
        public _IHttpMonEvents_OnCacheLoadedEventHandler m_OnCacheLoadedDelegate;
        public _IHttpMonEvents_OnMimeTypeAvailableEventHandler m_OnMimeTypeAvailableDelegate;
        public _IHttpMonEvents_OnP3PHeaderRecievedEventHandler m_OnP3PHeaderRecievedDelegate;
        public _IHttpMonEvents_OnErrorEventHandler m_OnErrorDelegate;
        public _IHttpMonEvents_ConfirmRequestEventHandler m_ConfirmRequestDelegate;
        public _IHttpMonEvents_OnProgressEventHandler m_OnProgressDelegate;
        public _IHttpMonEvents_GetIServiceProviderOnStartEventHandler m_GetIServiceProviderOnStartDelegate;

        #region IHttpMonEvents Members

        /// <summary>
        /// All arguments, including pbPostData as an untyped object, reach the handler exactly as
        /// received; no conversion or copying is done here.
        /// </summary>
        public void OnRequest(int nIndex, int lRequestID, string pszUserName, string pszPassword, string pszUrl, object pbPostData)
        {
            if (this.m_OnRequestDelegate != null)
            {
                this.m_OnRequestDelegate(nIndex, lRequestID, pszUserName, pszPassword, pszUrl, pbPostData);
            }
        }

        public void OnResponse(int nIndex, int lRequestID, string pszUrl, int nHttpStatus, string pszHeader)
        {
            if (this.m_OnResponseDelegate != null)
            {
                this.m_OnResponseDelegate(nIndex, lRequestID, pszUrl, nHttpStatus, pszHeader);
            }
        }

        public void OnRedirect(int nIndex, int lRequestID, int bIsXHttpRequest, string pszFromUrl, string pszToUrl, string pszCookie, string pszHeaders)
        {
            if (this.m_OnRedirectDelegate != null)
            {
                this.m_OnRedirectDelegate(nIndex, lRequestID, bIsXHttpRequest, pszFromUrl, pszToUrl, pszCookie, pszHeaders);
            }
        }

        /// <summary>
        /// bIsComplete is passed through untouched, so any handling of partial versus final data is
        /// left to the handler.
        /// </summary>
        public void OnDataRecieved(int nIndex, int lRequestID, string pszUrl, object pbData, bool bIsComplete)
        {
            if (this.m_OnDataRecievedDelegate != null)
            {
                this.m_OnDataRecievedDelegate(nIndex, lRequestID, pszUrl, pbData, bIsComplete);
            }
        }

        public void OnCookieSent(int nIndex, int lRequestID, string pszUrl, string pszHeader)
        {
            if (this.m_OnCookieSentDelegate != null)
            {
                this.m_OnCookieSentDelegate(nIndex, lRequestID, pszUrl, pszHeader);
            }
        }

        public void OnCookieRecieved(int nIndex, int lRequestID, string pszUrl, string pszHeader)
        {
            if (this.m_OnCookieRecievedDelegate != null)
            {
                this.m_OnCookieRecievedDelegate(nIndex, lRequestID, pszUrl, pszHeader);
            }
        }

        public void OnCacheLoaded(int nIndex, int lRequestID, string pszUrl, string pszFilePath)
        {
            if (this.m_OnCacheLoadedDelegate != null)
            {
                this.m_OnCacheLoadedDelegate(nIndex, lRequestID, pszUrl, pszFilePath);
            }
        }

        public void OnMimeTypeAvailable(int nIndex, int lRequestID, string pszUrl, string pszMimeType)
        {
            if (this.m_OnMimeTypeAvailableDelegate != null)
            {
                this.m_OnMimeTypeAvailableDelegate(nIndex, lRequestID, pszUrl, pszMimeType);
            }
        }

        public void OnP3PHeaderRecieved(int nIndex, int lRequestID, string pszUrl, string pszHeader)
        {
            if (this.m_OnP3PHeaderRecievedDelegate != null)
            {
                this.m_OnP3PHeaderRecievedDelegate(nIndex, lRequestID, pszUrl, pszHeader);
            }
        }

        public void OnError(int nIndex, int lRequestID, string pszUrl, int hrFault, int unused)
        {
            if (this.m_OnErrorDelegate != null)
            {
                this.m_OnErrorDelegate(nIndex, lRequestID, pszUrl, hrFault, unused);
            }
        }

        /// <summary>
        /// pfConfirm is passed by reference, so whatever the handler writes flows back to the COM
        /// caller; with no handler assigned, the flag keeps the value the caller passed in.
        /// </summary>
        public void ConfirmRequest(int nIndex, int lRequestID, string pszUrl, int eCause, ref bool pfConfirm)
        {
            if (this.m_ConfirmRequestDelegate != null)
            {
                this.m_ConfirmRequestDelegate(nIndex, lRequestID, pszUrl, eCause, ref pfConfirm);
            }
        }

        /// <summary>
        /// lDownloaded and lTotal are unsigned and forwarded as they arrive, so the handler does
        /// any progress arithmetic itself.
        /// </summary>
        public void OnProgress(int nIndex, int lRequestID, string pszUrl, int eStatus, uint lDownloaded, uint lTotal)
        {
            if (this.m_OnProgressDelegate != null)
            {
                this.m_OnProgressDelegate(nIndex, lRequestID, pszUrl, eStatus, lDownloaded, lTotal);
            }
        }

        /// <summary>
        /// pSP arrives as an int and is forwarded as is; this method does not turn it into an
        /// object reference.
        /// </summary>
        public void GetIServiceProviderOnStart(int nIndex, int lRequestID, string pszUrl, int pSP)
        {
            if (this.m_GetIServiceProviderOnStartDelegate != null)
            {
                this.m_GetIServiceProviderOnStartDelegate(nIndex, lRequestID, pszUrl, pSP);
            }
        }

        #endregion

        internal _IHttpMonEvents_SinkHelper()
        {
            // These assignments restate the defaults the runtime already gives fields, so removing
            // them would not change behaviour.
            this.m_dwCookie = 0;
            this.m_OnRequestDelegate = null;
            this.m_OnResponseDelegate = null;
            this.m_OnRedirectDelegate = null;
            this.m_OnDataRecievedDelegate = null;
            this.m_OnCookieSentDelegate = null;
            this.m_OnCookieRecievedDelegate = null;
            this.m_OnCacheLoadedDelegate = null;
            this.m_OnMimeTypeAvailableDelegate = null;
            this.m_OnP3PHeaderRecievedDelegate = null;
            this.m_OnErrorDelegate = null;
            this.m_ConfirmRequestDelegate = null;
            this.m_OnProgressDelegate = null;
            this.m_GetIServiceProviderOnStartDelegate = null;
        }
    }
}
