using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using Microsoft.Extensions.Logging;

namespace OBDALIO.Net.Internal;

/// <summary>Finds the AR 51 server on the local network.</summary>
/// <remarks>
/// Each probe is a UDP broadcast that carries this library's protocol version
/// (<see cref="ProtocolVersion"/>). The server answers with the port of its registration
/// service, or with text that says why it declines.
/// </remarks>
internal static class RegistrationDiscovery {
    /// <summary>The protocol version this library speaks, sent with every probe.</summary>
    internal const string ProtocolVersion = "1.0.0";

    /// <summary>Asks the local network where the registration service is listening.</summary>
    /// <param name="discoveryPort">The UDP port to ask.</param>
    /// <param name="timeout">How long to wait for one subnet's answer.</param>
    /// <param name="logger">Where to report.</param>
    /// <param name="cancellationToken">Cancels the caller.</param>
    public static async Task<IPEndPoint?> DiscoverAsync(
        int discoveryPort, TimeSpan timeout, ILogger logger, CancellationToken cancellationToken) {
        // The first subnet to answer wins; the rest of the round is abandoned.
        using var round = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
        // Each up IPv4 subnet gets a probe bound to its own address, plus one to the limited
        // broadcast address on an unbound socket. All share the round token, so a winner can
        // cancel the rest.
        List<Task<IPEndPoint?>> probes = [
            ..BroadcastTargets().Select(target =>
                ProbeAsync(target.LocalAddress, target.BroadcastAddress, discoveryPort, timeout, logger,
                round.Token)),
            ProbeAsync(local: null, IPAddress.Broadcast, discoveryPort, timeout, logger, round.Token)];

        try {
            // Probes that were declined, timed out or hit a socket error return null and are
            // dropped. The round returns null only after every probe has finished that way.
            while (probes.Count > 0) {
                Task<IPEndPoint?> finished = await Task.WhenAny(probes).ConfigureAwait(false);
                // Removing the finished probe keeps WhenAny from returning it again. It also
                // leaves only unfinished probes for the finally block to cancel and await.
                probes.Remove(finished);

                // The task is already complete. If the caller cancelled, the probe's
                // OperationCanceledException is rethrown here and ends the round.
                IPEndPoint? server = await finished.ConfigureAwait(false);
                if (server is not null) {
                    logger.LogInformation("Found the AR 51 server at {EndPoint}.", server);
                    return server;
                }
            }

            logger.LogDebug("No AR 51 server answered discovery on port {Port} this round.", discoveryPort);
            return null;
        } finally {
            // Cancelling the round makes every losing probe rethrow its cancellation instead of
            // waiting out its own timeout.
            round.Cancel();
            // Awaiting the abandoned probes means none of their sockets outlive this call or the
            // round's token source.
            await AwaitCancelledAsync(probes).ConfigureAwait(false);
        }
    }

    /// <summary>
    /// With an empty list, WhenAll completes at once and nothing is thrown.
    /// </summary>
    private static async Task AwaitCancelledAsync(List<Task<IPEndPoint?>> probes) {
        try {
            // WhenAll throws once if any probe was cancelled. That is the expected end for the
            // probes that lost the race.
            await Task.WhenAll(probes).ConfigureAwait(false);
        } catch (OperationCanceledException) {
            // The probe we were waiting for won; the ones it beat are here, being cancelled.
        }
    }

    /// <summary>
    /// Sends one probe and waits for the answer.
    /// </summary>
    /// <remarks>
    /// <paramref name="local"/> binds the socket to one subnet so each interface gets its own
    /// probe; <see langword="null"/> binds to any, for destinations that need a default route.
    /// </remarks>
    private static async Task<IPEndPoint?> ProbeAsync(
        IPAddress? local, IPAddress broadcast, int port, TimeSpan timeout,
        ILogger logger, CancellationToken cancellationToken) {
        // IPv4 only, because every target, including IPAddress.Broadcast, is an IPv4 address.
        // Sending to a broadcast address needs EnableBroadcast.
        using var udp = new UdpClient(AddressFamily.InterNetwork) { EnableBroadcast = true };
        try {
            if (local is not null) {
                // Port 0 lets the system choose the source port. Binding to the subnet's address
                // sends the datagram out through that interface.
                udp.Client.Bind(new IPEndPoint(local, 0));
            }

            byte[] request = Encoding.UTF8.GetBytes(ProtocolVersion);
            await udp.SendAsync(request, new IPEndPoint(broadcast, port), cancellationToken)
                     .ConfigureAwait(false);

            // The timeout covers only the wait for an answer and starts after the send. The first
            // datagram received decides the probe, and later ones are ignored.
            using var answerTimeout = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            answerTimeout.CancelAfter(timeout);
            UdpReceiveResult answer = await udp.ReceiveAsync(answerTimeout.Token).ConfigureAwait(false);

            string reply = Encoding.UTF8.GetString(answer.Buffer);
            // Any reply that is not an integer is taken as the server's reason for declining and
            // is logged as it came.
            if (!int.TryParse(reply, out int replyPort)) {
                logger.LogWarning("The AR 51 server at {Address} declined discovery: {Reply}",
                    answer.RemoteEndPoint.Address, reply);
                return null;
            }

            // The answer is the service's registration port; the address is wherever it answered from.
            return new IPEndPoint(answer.RemoteEndPoint.Address, replyPort);
        } catch (OperationCanceledException) when (!cancellationToken.IsCancellationRequested) {
            // Silence means this subnet just has no AR 51 server on it.
            logger.LogTrace("Nobody answered discovery via {Broadcast} within {Timeout}.", broadcast, timeout);
            // Reached only when the answer timeout fired. Cancellation by the caller or by a
            // winning probe sets the shared token, so it propagates instead.
            return null;
        } catch (SocketException ex) {
            // An unusable adapter is normal: no route, address already in use, no connectivity.
            logger.LogDebug("Discovery via {Broadcast} failed: {Error}", broadcast, ex.Message);
            return null;
        }
    }

    /// <summary>
    /// Every up, non-loopback IPv4 subnet's address and its directed-broadcast address.
    /// </summary>
    private static IEnumerable<(IPAddress LocalAddress, IPAddress BroadcastAddress)> BroadcastTargets() {
        foreach (NetworkInterface network in NetworkInterface.GetAllNetworkInterfaces()) {
            if (network.OperationalStatus is not OperationalStatus.Up ||
                network.NetworkInterfaceType is NetworkInterfaceType.Loopback) {
                continue;
            }

            foreach (UnicastIPAddressInformation unicast in network.GetIPProperties().UnicastAddresses) {
                // IPv6 addresses are skipped because the probe sockets are IPv4. An address
                // without a mask has no broadcast address to compute.
                if (unicast.Address.AddressFamily is not AddressFamily.InterNetwork ||
                    unicast.IPv4Mask is null)
                {
                    continue;
                }

                yield return (unicast.Address, BroadcastAddress(unicast.Address, unicast.IPv4Mask));
            }
        }
    }

    private static IPAddress BroadcastAddress(IPAddress address, IPAddress mask) {
        byte[] host = address.GetAddressBytes();
        byte[] subnet = mask.GetAddressBytes();
        var broadcast = new byte[host.Length];
        for (int i = 0; i < broadcast.Length; i++) {
            broadcast[i] = (byte) (host[i] | ~subnet[i]);
        }
        return new IPAddress(broadcast);
    }
}
