/*
 * Declares the 13 delegate types that type the events of _IHttpMonEvents_Event. Each has the
 * parameter list of its _IHttpMonEvents method, in the same order and with the same types and ref
 * modifiers. ComVisible(false) keeps them out of what COM sees, so only .NET subscribers use them.
 */
namespace HttpMonitorLib
{
    // One delegate type per event of _IHttpMonEvents, with the parameters of its sink method.

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IHttpMonEvents_OnRequestEventHandler(int nIndex, int lRequestID, string pszUserName, string pszPassword, string pszUrl, object pbPostData);

    /// <summary>
    /// nHttpStatus is a plain int; the tests check that a 404 fired by the source reaches the
    /// handler unchanged, together with the index, id, URL and header.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IHttpMonEvents_OnResponseEventHandler(int nIndex, int lRequestID, string pszUrl, int nHttpStatus, string pszHeader);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IHttpMonEvents_OnRedirectEventHandler(int nIndex, int lRequestID, int bIsXHttpRequest, string pszFromUrl, string pszToUrl, string pszCookie, string pszHeaders);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IHttpMonEvents_OnDataRecievedEventHandler(int nIndex, int lRequestID, string pszUrl, object pbData, bool bIsComplete);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IHttpMonEvents_OnCookieSentEventHandler(int nIndex, int lRequestID, string pszUrl, string pszHeader);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IHttpMonEvents_OnCookieRecievedEventHandler(int nIndex, int lRequestID, string pszUrl, string pszHeader);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IHttpMonEvents_OnCacheLoadedEventHandler(int nIndex, int lRequestID, string pszUrl, string pszFilePath);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IHttpMonEvents_OnMimeTypeAvailableEventHandler(int nIndex, int lRequestID, string pszUrl, string pszMimeType);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IHttpMonEvents_OnP3PHeaderRecievedEventHandler(int nIndex, int lRequestID, string pszUrl, string pszHeader);

    /// <summary>
    /// hrFault is a signed int, so a code with its high bit set arrives as a negative number; the
    /// tests need unchecked((int)...) to build such a code for the same reason.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IHttpMonEvents_OnErrorEventHandler(int nIndex, int lRequestID, string pszUrl, int hrFault, int unused);

    /// <summary>
    /// The ref lets a handler write the answer. In the tests, a handler that assigns false leaves
    /// the caller's variable false, and once that handler is removed the caller's true is left as
    /// it was.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IHttpMonEvents_ConfirmRequestEventHandler(int nIndex, int lRequestID, string pszUrl, int eCause, ref bool pfConfirm);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IHttpMonEvents_OnProgressEventHandler(int nIndex, int lRequestID, string pszUrl, int eStatus, uint lDownloaded, uint lTotal);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IHttpMonEvents_GetIServiceProviderOnStartEventHandler(int nIndex, int lRequestID, string pszUrl, int pSP);
}
