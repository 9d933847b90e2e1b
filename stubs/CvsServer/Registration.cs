// Part of the vision server stand-in: finds the OMS as 003's DiscoveryClient does (the version
// text "1.0.0" broadcast to the discovery port, the registration port answered as digits) and
// registers its components with keep-alive as 003's RegistrationClient does, again after a loss.
using System.Net;
using System.Net.Sockets;
using System.Text;
using Grpc.Core;
using OBDALIO;
using OBDALIO.GRPC.OMS;

namespace CvsServer;

static class Registration
{
    /// <summary>The registration endpoint, from the first OMS that answers with a port.</summary>
    public static async Task<IPEndPoint> Discover(int port, CancellationToken token)
    {
        while (!token.IsCancellationRequested)
        {
            foreach (var broadcast in Broadcasts())
            {
                using var client = new UdpClient { EnableBroadcast = true };
                var data = Encoding.UTF8.GetBytes(GlobalConsts.Version);
                try
                {
                    await client.SendAsync(data, data.Length, new IPEndPoint(broadcast, port));
                    using var timeout = CancellationTokenSource.CreateLinkedTokenSource(token);
                    timeout.CancelAfter(1000);
                    var reply = await client.ReceiveAsync(timeout.Token);
                    if (int.TryParse(Encoding.UTF8.GetString(reply.Buffer), out var registrationPort))
                        return new IPEndPoint(reply.RemoteEndPoint.Address, registrationPort);
                    Console.WriteLine($"Discovery answered: {Encoding.UTF8.GetString(reply.Buffer)}");
                }
                catch (Exception e) when (e is OperationCanceledException or SocketException) { }
            }
            await Task.Delay(1000, token).ContinueWith(_ => { });
        }
        return null;
    }

    static IEnumerable<IPAddress> Broadcasts()
    {
        IPAddress subnet = null;
        try { subnet = NetworkUtils.GetBroadcastAddress(NetworkUtils.GetLocalIPAddress()); }
        catch (Exception e) { Console.WriteLine($"No subnet broadcast: {e.Message}"); }
        if (subnet != null) yield return subnet;
        yield return IPAddress.Broadcast;
    }

    /// <summary>
    /// Discovers the OMS and keeps the components registered, answering each keep-alive query
    /// with the full list, until the token is cancelled; a lost OMS is looked for again.
    /// </summary>
    public static async Task KeepRegistered(int discoveryPort, ComponentDescriptor[] components, CancellationToken token)
    {
        var list = new ComponentList { Components = { components } };
        while (!token.IsCancellationRequested)
        {
            var oms = await Discover(discoveryPort, token);
            if (oms == null) return;
            var channel = new Channel(oms.Address.ToString(), oms.Port, ChannelCredentials.Insecure);
            try
            {
                using var call = new RegistrationService.RegistrationServiceClient(channel).Register(cancellationToken: token);
                await call.RequestStream.WriteAsync(list);
                Console.WriteLine($"Registered with the OMS at {oms}: {string.Join(", ", components.Select(c => $"{c.Type} {c.Id}@{c.Ip}:{c.Port}"))}");
                while (await call.ResponseStream.MoveNext(token))
                    await call.RequestStream.WriteAsync(list);
                Console.WriteLine("The OMS ended the registration.");
            }
            catch (Exception e) when (!token.IsCancellationRequested)
            {
                Console.WriteLine($"Registration lost: {e.Message}");
            }
            catch (Exception) { }
            await channel.ShutdownAsync();
        }
    }
}
