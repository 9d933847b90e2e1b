/*
 * Helpers that send and receive UTF-8 strings over a UdpClient and log each send, plus a string
 * key for component descriptors. The receive helpers wrap every outcome in a DiscoveryResponse
 * instead of throwing.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using OBDALIO.GRPC.OMS;

namespace OBDALIO.Discovery
{
    public static class Extensions
    {
        public static Task<int> SendAsync(this UdpClient client, string s, IPEndPoint endPoint, object sender = null, Encoding encoding = null)
        {
            // A null encoding falls back to UTF-8, which matches the decoding in
            // ReceiveStringAsync.
            var data = (encoding ?? Encoding.UTF8).GetBytes(s);
            Console.WriteLine($"{sender} sent: {s} ");
            return client.SendAsync(data, data.Length, endPoint);
        }

        /// <summary>
        /// Blocks the calling thread until the datagram has been handed to the socket.
        /// </summary>
        public static int Send(
            this UdpClient client, 
            string s, 
            IPEndPoint endPoint, 
            object sender) => SendAsync(client, s, endPoint, sender).GetAwaiter().GetResult();

        /// <summary>
        /// For Id "a", Ip "host" and Port 7000 this yields "a@host:7000".
        /// </summary>
        public static string GetUniqueId(this ComponentDescriptor c) => $"{c.Id}@{c.Ip}:{c.Port}";

        public static async Task<DiscoveryResponse> ReceiveStringAsync(
            this UdpClient client,
            CancellationToken? ct = default
            )
        {
            try
            {
                ct = ct ?? CancellationToken.None;
                // The token is honoured only before the receive starts. A receive that is already
                // waiting ends when the client is closed or disposed, and lands in the socket or
                // disposed handlers below.
                var result = await Task.Run(async () => await client.ReceiveAsync(), ct.Value);
                return result.RemoteEndPoint == null
                    ? DiscoveryResponse.FailResponse
                    : new DiscoveryResponse(true, Encoding.UTF8.GetString(result.Buffer), result.RemoteEndPoint);
            }
            catch (TaskCanceledException e)
            {
                return new DiscoveryResponse(false, $"Receive cancel by token. Error: {e.Message}", null);
            }
            catch (SocketException)
            {
                return new DiscoveryResponse(false, $"SocketException (socket is probably closed)", null);
            }
            catch (ObjectDisposedException)
            {
                return new DiscoveryResponse(false, $"SocketException (socket is probably disposed)", null);
            }
            catch (Exception e)
            {
                Console.WriteLine($"Unexpected exception in {nameof(DiscoveryServer)}: {e}");
                return new DiscoveryResponse(false, e.ToString(), null);
            }
        }

        /// <summary>
        /// Blocks until a datagram arrives or the client is closed.
        /// </summary>
        public static DiscoveryResponse ReceiveString(this UdpClient client) => ReceiveStringAsync(client).GetAwaiter().GetResult();
        
    }
}
