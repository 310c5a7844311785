// Stand-in for the native HTTP monitor component's event source, which can't be had here. It is a
// connection point container whose one connection point, for _IHttpMonEvents, is a real COM object
// to Mono: an IUnknown + IConnectionPoint vtable built from delegates. Fire calls a method on every
// advised sink, as the component does when a page makes a request.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using HttpMonitorLib;

namespace HttpMonitorStub
{
    public class HttpMonEventSource : IConnectionPointContainer
    {
        private const int S_OK = 0;
        private const int E_NOTIMPL = unchecked((int)0x80004001);
        private const int E_NOINTERFACE = unchecked((int)0x80004002);
        private const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
        private static readonly Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int QueryInterfaceMethod(IntPtr self, ref Guid riid, out IntPtr ppv);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int RefCountMethod(IntPtr self);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int AdviseMethod(IntPtr self, IntPtr pUnkSink, out int pdwCookie);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int UnadviseMethod(IntPtr self, int dwCookie);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int NotImplementedMethod(IntPtr self, IntPtr arg);

        // Held here so that the delegates behind the vtable's function pointers stay alive.
        private readonly Delegate[] m_VtableMethods;
        private readonly IntPtr m_pConnectionPoint;
        private readonly Dictionary<int, _IHttpMonEvents> m_Sinks = new Dictionary<int, _IHttpMonEvents>();
        private int m_nLastCookie;
        // Keeps this object, and so its vtable's delegates, alive while COM holds a reference to it.
        private GCHandle m_hSelf;

        /// <summary>The connection point's COM reference count, changed by AddRef and Release.</summary>
        public int RefCount { get; private set; }

        public HttpMonEventSource()
        {
            // IUnknown, then IConnectionPoint: GetConnectionInterface, GetConnectionPointContainer,
            // Advise, Unadvise, EnumConnections.
            m_VtableMethods = new Delegate[]
            {
                new QueryInterfaceMethod(QueryInterface), new RefCountMethod(AddRef), new RefCountMethod(Release),
                new NotImplementedMethod(NotImplemented), new NotImplementedMethod(NotImplemented),
                new AdviseMethod(Advise), new UnadviseMethod(Unadvise), new NotImplementedMethod(NotImplemented)
            };
            IntPtr vtable = Marshal.AllocHGlobal(IntPtr.Size * m_VtableMethods.Length);
            for (int i = 0; i < m_VtableMethods.Length; i++)
            {
                Marshal.WriteIntPtr(vtable, i * IntPtr.Size, Marshal.GetFunctionPointerForDelegate(m_VtableMethods[i]));
            }
            m_pConnectionPoint = Marshal.AllocHGlobal(IntPtr.Size);
            Marshal.WriteIntPtr(m_pConnectionPoint, vtable);
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(_IHttpMonEvents).GUID)
            {
                throw new COMException("No connection point for " + riid, CONNECT_E_NOCONNECTION);
            }
            ppCP = (IConnectionPoint)Marshal.GetObjectForIUnknown(m_pConnectionPoint);
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotImplementedException();
        }

        /// <summary>Calls <paramref name="fire"/> on every advised sink.</summary>
        public void Fire(Action<_IHttpMonEvents> fire)
        {
            foreach (_IHttpMonEvents sink in m_Sinks.Values.ToList())
            {
                fire(sink);
            }
        }

        private int QueryInterface(IntPtr self, ref Guid riid, out IntPtr ppv)
        {
            if (riid == IID_IUnknown || riid == typeof(IConnectionPoint).GUID)
            {
                ppv = self;
                AddRef(self);
                return S_OK;
            }
            ppv = IntPtr.Zero;
            return E_NOINTERFACE;
        }

        private int AddRef(IntPtr self)
        {
            if (RefCount++ == 0)
            {
                m_hSelf = GCHandle.Alloc(this);
            }
            return RefCount;
        }

        private int Release(IntPtr self)
        {
            if (--RefCount == 0)
            {
                m_hSelf.Free();
            }
            return RefCount;
        }

        private int Advise(IntPtr self, IntPtr pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++m_nLastCookie;
            m_Sinks.Add(pdwCookie, (_IHttpMonEvents)Marshal.GetObjectForIUnknown(pUnkSink));
            return S_OK;
        }

        private int Unadvise(IntPtr self, int dwCookie)
        {
            return m_Sinks.Remove(dwCookie) ? S_OK : CONNECT_E_NOCONNECTION;
        }

        private int NotImplemented(IntPtr self, IntPtr arg)
        {
            return E_NOTIMPL;
        }
    }
}
