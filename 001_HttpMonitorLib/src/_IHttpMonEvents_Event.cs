/*
 * Gives .NET callers one event for each of the 13 methods of _IHttpMonEvents, each typed by the
 * delegate of the same name. The ComEventInterface attribute names the source interface and the
 * provider class. The example and tests read that attribute to create the provider, and every +=
 * and -= then goes through the provider's accessors.
 */
namespace HttpMonitorLib
{
    /// <summary>
    /// The .NET view of the component's events. The runtime creates _IHttpMonEvents_EventProvider
    /// for the component's object, and += and -= on these events advise and unadvise its sinks.
    /// </summary>
    [System.Runtime.InteropServices.ComEventInterface(typeof(_IHttpMonEvents), typeof(_IHttpMonEvents_EventProvider))]
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface _IHttpMonEvents_Event
    {
        /// <summary>
        /// Event names copy the interface method names exactly, including their spelling, because
        /// the provider implements each one explicitly under that name.
        /// </summary>
        event _IHttpMonEvents_OnRequestEventHandler OnRequest;
        event _IHttpMonEvents_OnResponseEventHandler OnResponse;
        event _IHttpMonEvents_OnRedirectEventHandler OnRedirect;
        event _IHttpMonEvents_OnDataRecievedEventHandler OnDataRecieved;
        event _IHttpMonEvents_OnCookieSentEventHandler OnCookieSent;
        event _IHttpMonEvents_OnCookieRecievedEventHandler OnCookieRecieved;
        event _IHttpMonEvents_OnCacheLoadedEventHandler OnCacheLoaded;
        event _IHttpMonEvents_OnMimeTypeAvailableEventHandler OnMimeTypeAvailable;
        event _IHttpMonEvents_OnP3PHeaderRecievedEventHandler OnP3PHeaderRecieved;
        event _IHttpMonEvents_OnErrorEventHandler OnError;
        event _IHttpMonEvents_ConfirmRequestEventHandler ConfirmRequest;
        event _IHttpMonEvents_OnProgressEventHandler OnProgress;
        event _IHttpMonEvents_GetIServiceProviderOnStartEventHandler GetIServiceProviderOnStart;
    }
}
