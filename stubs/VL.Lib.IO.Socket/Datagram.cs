// Stand-in for VL.Lib.IO.Socket (VL's socket types): Datagram, one UDP packet with its remote end point
// and its payload bytes.
using System.Net;
using VL.Lib.Collections;

namespace VL.Lib.IO.Socket
{
    public class Datagram
    {
        public Datagram(IPEndPoint remoteEndPoint, Spread<byte> payload)
        {
            RemoteEndPoint = remoteEndPoint;
            Payload = payload;
        }

        public IPEndPoint RemoteEndPoint { get; }
        public Spread<byte> Payload { get; }

        public void Split(out IPEndPoint remoteEndPoint, out Spread<byte> payload)
        {
            remoteEndPoint = RemoteEndPoint;
            payload = Payload;
        }
    }
}
