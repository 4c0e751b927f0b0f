// Stand-in for the connection points of the two native COM components (IConnectionPointContainer
// and IConnectionPoint), as the interop's event providers and AxHost's ConnectionPointCookie use
// them. Only FindConnectionPoint, Advise and Unadvise do anything.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Stubs
{
    public class ConnectionPointContainer : UCOMIConnectionPointContainer
    {
        private readonly Dictionary<Guid, ConnectionPoint> points = new Dictionary<Guid, ConnectionPoint>();

        /// <summary>
        /// One connection point per event interface IID, made when it is first asked for.
        /// </summary>
        public void FindConnectionPoint(ref Guid riid, out UCOMIConnectionPoint ppCP)
        {
            ConnectionPoint point;
            if (!points.TryGetValue(riid, out point))
            {
                points[riid] = point = new ConnectionPoint();
            }
            ppCP = point;
        }

        public void EnumConnectionPoints(out UCOMIEnumConnectionPoints ppEnum)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// What AxHost's ConnectionPointCookie does on Windows, and Mono's doesn't: advises sink on
        /// the connection point of the event interface events.
        /// </summary>
        public int Advise(object sink, Type events)
        {
            int cookie;
            PointOf(events).Advise(sink, out cookie);
            return cookie;
        }

        /// <summary>
        /// The sinks advised on the connection point of T, in the order they were advised.
        /// </summary>
        public T[] Sinks<T>()
        {
            return PointOf(typeof(T)).sinks.Values.Cast<T>().ToArray();
        }

        private ConnectionPoint PointOf(Type events)
        {
            Guid iid = events.GUID;
            UCOMIConnectionPoint point;
            FindConnectionPoint(ref iid, out point);
            return (ConnectionPoint)point;
        }
    }

    public class ConnectionPoint : UCOMIConnectionPoint
    {
        internal readonly SortedDictionary<int, object> sinks = new SortedDictionary<int, object>();
        private int lastCookie;

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++lastCookie;
            sinks.Add(pdwCookie, pUnkSink);
        }

        /// <summary>
        /// A cookie that no advised sink holds fails as it does on a COM connection point.
        /// </summary>
        public void Unadvise(int dwCookie)
        {
            if (!sinks.Remove(dwCookie))
            {
                throw new COMException("No sink is advised with this cookie.", unchecked((int)0x80040200));
            }
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            throw new NotImplementedException();
        }

        public void GetConnectionPointContainer(out UCOMIConnectionPointContainer ppCPC)
        {
            throw new NotImplementedException();
        }

        public void EnumConnections(out UCOMIEnumConnections ppEnum)
        {
            throw new NotImplementedException();
        }
    }
}
