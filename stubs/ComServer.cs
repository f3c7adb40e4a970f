// Stand-in for the COM servers that the event plumbing talks to (the player application and its
// conversion-status object, the QTO control and its objects): no COM server runs here. It is a
// connection point container whose connection points keep the advised sinks, and Fire calls them
// as the server does when its event happens. Events plays the runtime's part for a COM object.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Stubs
{
    public class ComServer : IConnectionPointContainer
    {
        private readonly Dictionary<Guid, ConnectionPoint> m_connectionPoints = new Dictionary<Guid, ConnectionPoint>();
        private readonly Dictionary<Type, object> m_eventProviders = new Dictionary<Type, object>();

        /// <summary>
        /// As the runtime does on a subscription: the provider that the event interface's
        /// [ComEventInterface] names, constructed with this server, once per event interface.
        /// </summary>
        public TEvents Events<TEvents>()
        {
            object provider;
            if (!m_eventProviders.TryGetValue(typeof(TEvents), out provider))
            {
                ComEventInterfaceAttribute attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(TEvents), typeof(ComEventInterfaceAttribute));
                provider = Activator.CreateInstance(attribute.EventProvider, this);
                m_eventProviders.Add(typeof(TEvents), provider);
            }
            return (TEvents)provider;
        }

        /// <summary>
        /// Calls every sink advised on the connection point of the sink interface, in advise order.
        /// </summary>
        public void Fire<TSink>(Action<TSink> call)
        {
            ConnectionPoint connectionPoint;
            if (m_connectionPoints.TryGetValue(typeof(TSink).GUID, out connectionPoint))
            {
                foreach (object sink in new List<object>(connectionPoint.Sinks.Values))
                {
                    call((TSink)sink);
                }
            }
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            ConnectionPoint connectionPoint;
            if (!m_connectionPoints.TryGetValue(riid, out connectionPoint))
            {
                connectionPoint = new ConnectionPoint();
                m_connectionPoints.Add(riid, connectionPoint);
            }
            ppCP = connectionPoint;
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotSupportedException();
        }

        private class ConnectionPoint : IConnectionPoint
        {
            public readonly SortedDictionary<int, object> Sinks = new SortedDictionary<int, object>();
            private int m_lastCookie;

            public void Advise(object pUnkSink, out int pdwCookie)
            {
                pdwCookie = ++m_lastCookie;
                Sinks.Add(pdwCookie, pUnkSink);
            }

            public void Unadvise(int dwCookie)
            {
                Sinks.Remove(dwCookie);
            }

            public void GetConnectionInterface(out Guid pIID)
            {
                throw new NotSupportedException();
            }

            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
            {
                throw new NotSupportedException();
            }

            public void EnumConnections(out IEnumConnections ppEnum)
            {
                throw new NotSupportedException();
            }
        }
    }
}
