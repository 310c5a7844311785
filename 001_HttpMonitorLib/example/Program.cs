using System;
using System.Runtime.InteropServices;
using HttpMonitorLib;
using HttpMonitorStub;

namespace HttpMonitorExample
{
    /// <summary>
    /// Subscribes handlers to the stand-in event source the way the runtime does for the component's
    /// COM object, has it report each URL given on the command line, then unsubscribes.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            var source = new HttpMonEventSource();
            // The runtime creates the provider that the event interface names for the COM object.
            var attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(_IHttpMonEvents_Event), typeof(ComEventInterfaceAttribute));
            var events = (_IHttpMonEvents_Event)Activator.CreateInstance(attribute.EventProvider, source);

            _IHttpMonEvents_OnRequestEventHandler onRequest = (nIndex, lRequestID, pszUserName, pszPassword, pszUrl, pbPostData) =>
                Console.WriteLine("request " + lRequestID + ": " + pszUrl);
            _IHttpMonEvents_ConfirmRequestEventHandler confirmRequest = (int nIndex, int lRequestID, string pszUrl, int eCause, ref bool pfConfirm) =>
                pfConfirm = !pszUrl.Contains("ads");
            _IHttpMonEvents_OnResponseEventHandler onResponse = (nIndex, lRequestID, pszUrl, nHttpStatus, pszHeader) =>
                Console.WriteLine("response " + lRequestID + ": " + nHttpStatus + " " + pszUrl);
            events.OnRequest += onRequest;
            events.ConfirmRequest += confirmRequest;
            events.OnResponse += onResponse;

            for (int i = 0; i < args.Length; i++)
            {
                string url = args[i];
                int requestId = i + 1;
                bool confirmed = true;
                source.Fire(sink => sink.OnRequest(0, requestId, "", "", url, null));
                source.Fire(sink => sink.ConfirmRequest(0, requestId, url, 0, ref confirmed));
                Console.WriteLine("confirmed " + requestId + ": " + confirmed);
                source.Fire(sink => sink.OnResponse(0, requestId, url, 200, ""));
            }

            events.OnRequest -= onRequest;
            events.ConfirmRequest -= confirmRequest;
            events.OnResponse -= onResponse;
            ((IDisposable)events).Dispose();
        }
    }
}
