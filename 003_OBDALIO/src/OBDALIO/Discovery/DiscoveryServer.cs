/*
 * Answers discovery broadcasts on the configured port. Start first probes the network for another
 * responder and refuses to run if one replies. It then binds a UDP socket and loops on a
 * background task, comparing each datagram's text to the configured version and answering with
 * either the registration port or a mismatch message. Stop cancels the loop and closes the socket.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using OBDALIO.Core;

namespace OBDALIO.Discovery
{
    public class DiscoveryServer
    {
        public const int ViveDaemonPort = 50054;

        private CancellationTokenSource _cancellationTokenSource;
        private UdpClient _client;
        private Task _listeningTask;

        public static IPEndPoint CvsMockEndpoint = new IPEndPoint(IPAddress.Parse("127.0.0.1"), 50053);

        public async Task Start(Config.DiscoveryConfig config, bool isExitUponOtherDiscovery = true)
        {
            int port = config.DiscoveryPort;
            // Any reply counts, including a version-mismatch message, because DiscoverOnce only
            // checks that a datagram arrived.
            await CheckForOtherDiscovery(port, isExitUponOtherDiscovery);

            _client = new UdpClient(port);
            _cancellationTokenSource = new CancellationTokenSource();

            // _listeningTask holds the logging continuation, not the loop itself, so awaiting it
            // in Stop completes without rethrowing a loop fault.
            _listeningTask = Task.Run(async () =>
                {
                    Console.WriteLine($"Starting discovery server on port {port}");
                    while (!_cancellationTokenSource.IsCancellationRequested)
                    {
                        var result = await _client.ReceiveStringAsync(_cancellationTokenSource.Token);
                        if (!result.Success)
                        {
                            Console.WriteLine($"Failed in receving string from discovery server. Error: {result.Message}");
                            // A failed receive, such as one ended by Stop closing the socket, goes
                            // back to the cancellation check.
                            continue;
                        }

                        string clientVersion = result.Message;
                        bool versionMatches = clientVersion == config.Version;
                        Console.WriteLine($"{nameof(DiscoveryServer)} received: {result.Message}. Version matches: {versionMatches}");

                        // With the default config, a matching client receives "1501", which
                        // DiscoveryClient parses as the registration port.
                        string output = versionMatches
                            ? $"{config.RegistrationPort}"
                            : "Version mismatch. Server version is: " + config.Version + ". Client version is: " + clientVersion;

                        await _client.SendAsync(output, result.RemoteEndPoint, nameof(DiscoveryServer));
                    }
                }
            ).ContinueWith(t =>
                {
                    if (t.IsFaulted)
                        Console.WriteLine($"Failed in Listen to incoming discovery messages. Error: {t.Exception.Message}");
                }
            );
        }

        private static async Task CheckForOtherDiscovery(int port, bool isExitUponOtherDiscovery)
        {
            var discoveryClient = new DiscoveryClient();
            // Each broadcast uses a 2000 ms timeout, so when nobody answers the probe can delay
            // Start by about four seconds.
            var response = await discoveryClient.DiscoverOnce(port, null, 2000);
            var otherDiscoveryNotFound = !response.Success;
            if (otherDiscoveryNotFound)
            {
                return;
            }

            if (isExitUponOtherDiscovery)
            {
                Console.WriteLine("Another discovery process is alive on the LAN. Cannot start discovery process. " +
                                  "Make sure to close the other process before starting another one.");

                Environment.Exit(1);
            }
            else
            {
                throw new ApplicationException(
                    "Another discovery process is alive on the LAN. Cannot start discovery process. " +
                     "Make sure to close the other process before starting another one.");
            }
        }

        /// <summary>
        /// Closing the socket ends a receive that is still waiting, which the token alone does not
        /// interrupt once the receive has started.
        /// </summary>
        public async Task Stop()
        {
            _cancellationTokenSource?.Cancel();
            _client?.Close();
            await _listeningTask;
        }
    }
}
