/*
 * Declares the dispatch-only event interface of the HTTP monitor component: 13 methods with
 * DispIds 1 to 13, plus the GUID that the event provider uses to find the component's connection
 * point. Its parameter lists are repeated one for one by the delegates in
 * _IHttpMonEvents_EventHandlers.cs, so a change here needs the same change there and in
 * _IHttpMonEvents_Event.
 */
using System.Runtime.InteropServices;
namespace HttpMonitorLib
{
    /// <summary>
    /// The component's event interface. The component calls these methods, by DispId, on every
    /// sink advised on its connection point; _IHttpMonEvents_SinkHelper implements them.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("E1127FDE-80F7-4E86-A601-71BB885CE9DA")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IHttpMonEvents
    {
        /// <summary>
        /// The interface is InterfaceIsIDispatch, so the component reaches a sink through
        /// IDispatch.Invoke with this number; renumbering a method breaks delivery of that event
        /// even though the .NET code still compiles.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        void OnRequest(int nIndex, int lRequestID, string pszUserName, string pszPassword, string pszUrl, object pbPostData);

        [System.Runtime.InteropServices.DispId(2)]
        void OnResponse(int nIndex, int lRequestID, string pszUrl, int nHttpStatus, string pszHeader);

        [System.Runtime.InteropServices.DispId(3)]
        void OnRedirect(int nIndex, int lRequestID, int bIsXHttpRequest, string pszFromUrl, string pszToUrl, string pszCookie, string pszHeaders);

        [System.Runtime.InteropServices.DispId(4)]
        void OnDataRecieved(int nIndex, int lRequestID, string pszUrl, object pbData, bool bIsComplete);

        [System.Runtime.InteropServices.DispId(5)]
        void OnCookieSent(int nIndex, int lRequestID, string pszUrl, string pszHeader);

        [System.Runtime.InteropServices.DispId(6)]
        void OnCookieRecieved(int nIndex, int lRequestID, string pszUrl, string pszHeader);

        [System.Runtime.InteropServices.DispId(7)]
        void OnCacheLoaded(int nIndex, int lRequestID, string pszUrl, string pszFilePath);

        [System.Runtime.InteropServices.DispId(8)]
        void OnMimeTypeAvailable(int nIndex, int lRequestID, string pszUrl, string pszMimeType);

        [System.Runtime.InteropServices.DispId(9)]
        void OnP3PHeaderRecieved(int nIndex, int lRequestID, string pszUrl, string pszHeader);

        [System.Runtime.InteropServices.DispId(10)]
        void OnError(int nIndex, int lRequestID, string pszUrl, int hrFault, int unused);

        /// <summary>
        /// pfConfirm is the only by-reference parameter in the interface, so this is the only event
        /// that can hand a value back; in the example and tests, a handler that sets it to false
        /// leaves the caller's local false after Fire returns.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        void ConfirmRequest(int nIndex, int lRequestID, string pszUrl, int eCause, ref bool pfConfirm);

        /// <summary>
        /// lDownloaded and lTotal are the only unsigned parameters in the interface, and the
        /// matching delegate declares them as uint too.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        void OnProgress(int nIndex, int lRequestID, string pszUrl, int eStatus, uint lDownloaded, uint lTotal);

        [System.Runtime.InteropServices.DispId(13)]
        void GetIServiceProviderOnStart(int nIndex, int lRequestID, string pszUrl, int pSP);
    }
}
