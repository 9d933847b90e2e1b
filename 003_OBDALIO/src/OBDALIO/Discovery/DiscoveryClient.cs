/*
 * Finds a discovery server by UDP broadcast. Each attempt sends the configured version string,
 * first to the local subnet's broadcast address and then to the limited broadcast address, and
 * takes the first reply. Discover repeats attempts with a pause until one gets a reply, then turns
 * a numeric reply into the registration endpoint on the replying host.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using OBDALIO.Core;

namespace OBDALIO.Discovery
{
    public class DiscoveryClient
    {
        /// <summary>
        /// Shared by every instance, it holds the zero-based index of the latest attempt, so it
        /// reads 2 during the third attempt.
        /// </summary>
        public static int ConnectionAttempts = 0;

        public async Task<DiscoveryResponse> Discover(
            int port, 
            CancellationToken? ct = null, 
            int timeoutInMs = 1000, 
            int retryInteralInMs = 1000,
            int retryCount = int.MaxValue
            )
        {
            // The cancellation check runs before each attempt and not during the pause, so a
            // cancel ends the loop at the next check.
            for (int i = 0; i < retryCount && ct?.IsCancellationRequested != true; i++)
            {
                ConnectionAttempts = i;
                var result = await DiscoverOnce(port, ct, timeoutInMs);
                if (result.Success)
                {
                    // The reply text must be the registration port in digits. A version-mismatch
                    // reply is no port: it ends the discovery with its text and no endpoint.
                    if (!int.TryParse(result.Message, out var registrationPort))
                        return new DiscoveryResponse(false, result.Message, null);
                    var registrationEndPoint = new IPEndPoint(result.RemoteEndPoint.Address, registrationPort);
                    return new DiscoveryResponse(true, result.Message, registrationEndPoint);
                }

                // The pause also follows the last failed attempt. With retryCount 3 and the
                // defaults, failure returns after three attempts, each taking up to two one-second
                // timeouts, plus three one-second pauses.
                await Task.Delay(retryInteralInMs);
            }

            return new DiscoveryResponse(false, "Failed to discovery", null);
        }

        internal async Task<DiscoveryResponse> SendToBroadcast(int port, IPAddress broadcastAddress, CancellationToken? ct, int timeoutInMs)
        {
            var ip = new IPEndPoint(broadcastAddress, port);
            using (var client = new UdpClient { EnableBroadcast = true })
            {
                // The one-shot timer disposes the client after timeoutInMs, which aborts the
                // pending receive, and ReceiveStringAsync then returns a failed response instead
                // of throwing. Change(-1, -1) disarms the timer once a reply arrives.
                using (var timer = new Timer(_ => client.Dispose(), null, timeoutInMs, -1))
                {
                    client.Send(ConfigLoader.Instance.Discovery.Version, ip, nameof(DiscoveryClient));
                    var response = await client.ReceiveStringAsync(ct);
                    timer.Change(-1, -1);
                    Console.WriteLine($"Client got response: {response}");
                    return response;
                }
            }
        }
        
        internal async Task<DiscoveryResponse> DiscoverOnce(int port, CancellationToken? ct, int timeoutInMs)
        {
            async Task<DiscoveryResponse> GetSubnetResponse()
            {
                try
                {
                    var localAddress = NetworkUtils.GetLocalIPAddress();
                    var broadcastAddress = NetworkUtils.GetBroadcastAddress(localAddress, null);
                    return await SendToBroadcast(port, broadcastAddress, ct, timeoutInMs);
                }
                catch (Exception e)
                {
                    Console.WriteLine($"Failed in broadcast within the subnet " +
                                      $"{GetType().Name}.{nameof(DiscoverOnce)}. Error: {e.Message}");
                    return new DiscoveryResponse(false, e.Message, null);
                }
            }

            async Task<DiscoveryResponse> GetGeneralResponse()
            {
                try
                {
                    return await SendToBroadcast(port, IPAddress.Broadcast, ct, timeoutInMs);
                }
                catch (Exception e)
                {
                    Console.WriteLine($"Failed in general broadcast " +
                                      $"{GetType().Name}.{nameof(DiscoverOnce)}. Error: {e.Message}");
                    return new DiscoveryResponse(false, e.Message, null);
                }
            }

            // A failed subnet attempt falls through to the general broadcast, so one attempt can
            // take up to two timeouts.
            var response = await GetSubnetResponse();
            if (response.Success)
                return response;

            return await GetGeneralResponse();
        }

    }
}
