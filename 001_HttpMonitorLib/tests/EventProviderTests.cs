/*
 * Tests the event provider against an HttpMonEventSource, which is passed to it as the component
 * object. Each test creates the provider from the ComEventInterface attribute, adds or removes
 * handlers, fires through the source, and checks the delivered calls and the source's RefCount.
 * FailingOnceContainer wraps the source so that only the first connection point lookup fails.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using HttpMonitorLib;
using HttpMonitorStub;
using Xunit;

namespace HttpMonitorLib.Tests
{
    public class EventProviderTests
    {
        /// <summary>
        /// xUnit creates a new instance of the test class for every test, so each test starts with
        /// a fresh source and its own counter.
        /// </summary>
        private readonly HttpMonEventSource source = new HttpMonEventSource();
        private int requests;

        // Creates the provider that the event interface names, as the runtime does for a COM object.
        private static _IHttpMonEvents_Event CreateProvider(object reference)
        {
            var attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(_IHttpMonEvents_Event), typeof(ComEventInterfaceAttribute));
            // Activator wraps an exception thrown by the provider's constructor in
            // TargetInvocationException, which the refusal test unwraps.
            return (_IHttpMonEvents_Event)Activator.CreateInstance(attribute.EventProvider, reference);
        }

        private void CountRequest(int nIndex, int lRequestID, string pszUserName, string pszPassword, string pszUrl, object pbPostData)
        {
            requests++;
        }

        private int FireRequest()
        {
            // Reset before each fire, so the returned number counts only the OnRequest deliveries
            // of that single fire.
            requests = 0;
            source.Fire(sink => sink.OnRequest(0, 1, "", "", "http://a/", null));
            return requests;
        }

        [Fact]
        public void Firing_ReachesHandlersWithTheEventArguments()
        {
            var events = CreateProvider(source);
            string seen = null;
            events.OnResponse += (nIndex, lRequestID, pszUrl, nHttpStatus, pszHeader) => seen = nIndex + " " + lRequestID + " " + pszUrl + " " + nHttpStatus + " " + pszHeader;
            // A lambda with a ref parameter needs explicit parameter types, which is why this list
            // is typed and the OnResponse lambda's is not.
            _IHttpMonEvents_ConfirmRequestEventHandler refuse = (int nIndex, int lRequestID, string pszUrl, int eCause, ref bool pfConfirm) => pfConfirm = false;
            events.ConfirmRequest += refuse;

            source.Fire(sink => sink.OnResponse(2, 7, "http://a/", 404, "h"));
            bool confirm = true;
            source.Fire(sink => sink.ConfirmRequest(2, 7, "http://a/", 0, ref confirm));

            Assert.Equal("2 7 http://a/ 404 h", seen);
            // confirm is captured by the lambda passed to Fire, so the handler's write through
            // pfConfirm lands in this local.
            Assert.False(confirm);
            events.ConfirmRequest -= refuse;
            confirm = true;
            source.Fire(sink => sink.ConfirmRequest(2, 7, "http://a/", 0, ref confirm));
            Assert.True(confirm);
        }

        [Fact]
        public void EachAddAdvisesItsOwnSink_AndTheLastRemoveReleasesTheConnectionPoint()
        {
            var events = CreateProvider(source);
            // The same method added twice advises two sinks, so one fire counts 2. After one
            // remove, 1 call is counted and RefCount is still nonzero.
            events.OnRequest += CountRequest;
            events.OnRequest += CountRequest;
            Assert.Equal(2, FireRequest());

            events.OnRequest -= CountRequest;
            Assert.Equal(1, FireRequest());
            Assert.NotEqual(0, source.RefCount);

            events.OnRequest -= CountRequest;
            // The second remove unadvises the last sink, and the RefCount of 0 shows the
            // connection point was released; the add that follows must connect again.
            Assert.Equal(0, FireRequest());
            Assert.Equal(0, source.RefCount);

            events.OnRequest += CountRequest;
            Assert.Equal(1, FireRequest());
            Assert.NotEqual(0, source.RefCount);
        }

        [Fact]
        public void RemovingAHandlerNeverAdded_ChangesNothing()
        {
            var events = CreateProvider(source);
            // Removing before anything was added must neither throw nor leave state behind; the
            // add after it still gives exactly one delivery.
            events.OnRequest -= CountRequest;
            events.OnRequest += CountRequest;
            int refCount = source.RefCount;

            // These lambdas are new delegates that were never added, so neither remove matches a
            // sink, and the unchanged RefCount shows nothing was released.
            events.OnRequest -= (nIndex, lRequestID, pszUserName, pszPassword, pszUrl, pbPostData) => { };
            events.OnResponse -= (nIndex, lRequestID, pszUrl, nHttpStatus, pszHeader) => { };

            Assert.Equal(1, FireRequest());
            Assert.Equal(refCount, source.RefCount);
        }

        [Fact]
        public void Dispose_UnadvisesEverySinkAndReleases()
        {
            var events = CreateProvider(source);
            events.OnRequest += CountRequest;
            // Both handlers bump the same counter, so any delivery of either event after Dispose
            // would show up as a nonzero count.
            events.OnResponse += (nIndex, lRequestID, pszUrl, nHttpStatus, pszHeader) => requests++;

            ((IDisposable)events).Dispose();

            Assert.Equal(0, FireRequest());
            source.Fire(sink => sink.OnResponse(0, 1, "http://a/", 200, ""));
            Assert.Equal(0, requests);
            Assert.Equal(0, source.RefCount);
            events.OnRequest += CountRequest;
            Assert.Equal(1, FireRequest());
        }

        [Fact]
        public void AReferenceThatIsNoConnectionPointContainer_IsRefused()
        {
            var e = Assert.Throws<TargetInvocationException>(() => CreateProvider(new object()));
            // A plain object is no IConnectionPointContainer, so the provider's constructor fails
            // with InvalidCastException.
            Assert.IsType<InvalidCastException>(e.InnerException);
        }

        [Fact]
        public void AFailedLookup_LeavesTheProviderAsItWas()
        {
            var container = new FailingOnceContainer(source);
            var events = CreateProvider(container);

            // The lookup fails inside +=, and the following fire counts 0, so no handler stays
            // half registered.
            Assert.Throws<COMException>(() => events.OnRequest += CountRequest);
            Assert.Equal(0, FireRequest());

            events.OnRequest += CountRequest;
            Assert.Equal(1, FireRequest());
            // A second lookup happens on retry, so the failure is not cached.
            Assert.Equal(2, container.Lookups);
        }

        private class FailingOnceContainer : IConnectionPointContainer
        {
            private readonly IConnectionPointContainer inner;
            public int Lookups;

            public FailingOnceContainer(IConnectionPointContainer inner)
            {
                this.inner = inner;
            }

            public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
            {
                if (++Lookups == 1)
                {
                    // unchecked turns the hex code, which is above int.MaxValue, into the negative
                    // int that COMException takes.
                    throw new COMException("lookup failed", unchecked((int)0x80040200));
                }
                inner.FindConnectionPoint(ref riid, out ppCP);
            }

            public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
            {
                throw new NotImplementedException();
            }
        }
    }
}
