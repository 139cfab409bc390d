// Stand-in for VL's CoreLib IO socket nodes (_VL_CoreLib_IO_.IO.Socket): the reactive UDP server, which
// binds a local address and port and pushes every received packet as a Datagram, and the reactive UDP
// client, which sends every Datagram of an observable to the Datagram's end point. Both run over
// System.Net.Sockets.UdpClient.
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using VL.Core;
using VL.Lib.Collections;
using VL.Lib.IO.Socket;

namespace _VL_CoreLib_IO_.IO.Socket
{
    /// <summary>Receives UDP packets on a local address and port while enabled.</summary>
    public class UdpServer_Reactive_DVOunIaysXuOsl2X0gaBGw : VLObject, IDisposable
    {
        readonly Subject<Datagram> received = new Subject<Datagram>();
        readonly IObservable<Datagram> output;
        volatile UdpClient socket;
        string boundAddress;
        int boundPort;
        bool tried;
        bool enabled = true;

        public UdpServer_Reactive_DVOunIaysXuOsl2X0gaBGw(NodeContext context, uint identity) : base(context, identity)
        {
            output = received.AsObservable();
        }

        public static UdpServer_Reactive_DVOunIaysXuOsl2X0gaBGw Create(NodeContext context) =>
            new UdpServer_Reactive_DVOunIaysXuOsl2X0gaBGw(context, NewIdentity());

        public static UdpServer_Reactive_DVOunIaysXuOsl2X0gaBGw CreateDefault() => Create(NodeContext.Default);

        /// <summary>(Re)binds when the address or port changed; Datagrams are the packets received from then on.</summary>
        public UdpServer_Reactive_DVOunIaysXuOsl2X0gaBGw Update(string localAddress, int port, ref IObservable<Datagram> datagrams, ref bool success)
        {
            if (enabled && (!tried || localAddress != boundAddress || port != boundPort))
                Open(localAddress, port);
            datagrams = output;
            success = socket != null;
            return this;
        }

        public UdpServer_Reactive_DVOunIaysXuOsl2X0gaBGw SetEnabled(bool enabled)
        {
            if (this.enabled != enabled)
            {
                this.enabled = enabled;
                if (enabled && tried)
                    Open(boundAddress, boundPort);
                else
                    Close();
            }
            return this;
        }

        void Open(string localAddress, int port)
        {
            Close();
            tried = true;
            boundAddress = localAddress;
            boundPort = port;
            try
            {
                var s = new UdpClient(new IPEndPoint(Resolve(localAddress), port));
                socket = s;
                var thread = new Thread(() => Receive(s)) { IsBackground = true, Name = "UdpServer " + port };
                thread.Start();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine($"UdpServer: cannot bind {localAddress}:{port}: {e.Message}");
                socket = null;
            }
        }

        void Receive(UdpClient s)
        {
            while (ReferenceEquals(s, socket))
            {
                byte[] bytes;
                IPEndPoint remote = null;
                try
                {
                    // Poll first so that closing the socket ends this loop on every platform.
                    if (!s.Client.Poll(100000, SelectMode.SelectRead))
                        continue;
                    bytes = s.Receive(ref remote);
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                catch (SocketException)
                {
                    continue; // e.g. "port unreachable" from an earlier send; closing ends the loop above
                }
                catch (NullReferenceException)
                {
                    return; // closed: the UdpClient has no socket any more
                }
                received.OnNext(new Datagram(remote, Spread.ToSpread<byte>(bytes)));
            }
        }

        internal static IPAddress Resolve(string address)
        {
            if (string.IsNullOrWhiteSpace(address))
                return IPAddress.Any;
            if (IPAddress.TryParse(address, out var ip))
                return ip;
            if (string.Equals(address, "localhost", StringComparison.OrdinalIgnoreCase))
                return IPAddress.Loopback;
            var all = Dns.GetHostAddresses(address);
            return all.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork) ?? all.First();
        }

        void Close()
        {
            var s = socket;
            socket = null;
            s?.Close();
        }

        public void Dispose()
        {
            enabled = false;
            Close();
        }
    }

    /// <summary>Sends each Datagram pushed by the input observable to its end point.</summary>
    public class UdpClient_Reactive_BOd1NI2Q70rNLdxNE7z8jj : VLObject, IDisposable
    {
        readonly object gate = new object();
        volatile UdpClient socket;
        IObservable<Datagram> source;
        IDisposable subscription;
        bool failed;

        public UdpClient_Reactive_BOd1NI2Q70rNLdxNE7z8jj(NodeContext context, uint identity) : base(context, identity)
        {
        }

        public static UdpClient_Reactive_BOd1NI2Q70rNLdxNE7z8jj Create(NodeContext context) =>
            new UdpClient_Reactive_BOd1NI2Q70rNLdxNE7z8jj(context, NewIdentity());

        public static UdpClient_Reactive_BOd1NI2Q70rNLdxNE7z8jj CreateDefault() => Create(NodeContext.Default);

        /// <summary>Success is false once a send failed (until the next one succeeds).</summary>
        public UdpClient_Reactive_BOd1NI2Q70rNLdxNE7z8jj Update(IObservable<Datagram> datagrams, ref bool success)
        {
            if (!ReferenceEquals(datagrams, source))
            {
                subscription?.Dispose();
                source = datagrams;
                subscription = datagrams?.Subscribe(Send);
            }
            lock (gate)
                success = !failed;
            return this;
        }

        void Send(Datagram datagram)
        {
            if (datagram?.RemoteEndPoint == null)
                return;
            var bytes = datagram.Payload?.ToArray() ?? new byte[0];
            lock (gate)
            {
                try
                {
                    if (socket == null)
                        socket = new UdpClient(AddressFamily.InterNetwork) { EnableBroadcast = true };
                    socket.Send(bytes, bytes.Length, datagram.RemoteEndPoint);
                    failed = false;
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine($"UdpClient: cannot send to {datagram.RemoteEndPoint}: {e.Message}");
                    failed = true;
                }
            }
        }

        public void Dispose()
        {
            subscription?.Dispose();
            subscription = null;
            source = null;
            lock (gate)
            {
                socket?.Close();
                socket = null;
            }
        }
    }
}
