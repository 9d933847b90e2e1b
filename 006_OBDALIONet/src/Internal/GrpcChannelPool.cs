using System.Collections.Concurrent;
using System.Threading;
using Grpc.Net.Client;

namespace OBDALIO.Net.Internal;

/// <summary>
/// Owns one HTTP/2 channel per OMS address, creating each lazily and disposing them all when the
/// pool is disposed. Calls to the same address share one channel.
/// </summary>
internal sealed class GrpcChannelPool : IGrpcChannelFactory, IDisposable
{
    private static readonly TimeSpan PingTimeout = TimeSpan.FromSeconds(5);

    private readonly ConcurrentDictionary<ServiceAddress, Lazy<GrpcChannel>> _channels = new();
    private int _disposed;

    /// <inheritdoc />
    public GrpcChannel Get(ServiceAddress address)
    {
        // Get throws after Dispose.
        ObjectDisposedException.ThrowIf(Volatile.Read(ref _disposed) != 0, this);

        // Lazy keeps two racing callers from creating two channels for one address, one of which would
        // then linger unused until the pool is disposed.
        return _channels.GetOrAdd(address, key => new Lazy<GrpcChannel>(() => Create(key))).Value;
    }

    public void Dispose()
    {
        // Only the first call disposes; later calls return at once.
        if (Interlocked.Exchange(ref _disposed, 1) != 0)
            return;

        foreach (Lazy<GrpcChannel> channel in _channels.Values)
        {
            // Reading Value on an uncreated Lazy would create a channel only to dispose it.
            if (channel.IsValueCreated)
                channel.Value.Dispose();
        }

        _channels.Clear();
    }

    private static GrpcChannel Create(ServiceAddress address)
    {
        var handler = new SocketsHttpHandler
        {
            EnableMultipleHttp2Connections = true,

            // Keepalive pings are sent at the address's interval, also while no call is active.
            KeepAlivePingDelay = address.PingInterval,
            KeepAlivePingTimeout = PingTimeout,
            KeepAlivePingPolicy = HttpKeepAlivePingPolicy.Always,
        };

        return GrpcChannel.ForAddress(
            new UriBuilder(Uri.UriSchemeHttp, address.Host, address.Port).Uri,
            new GrpcChannelOptions { HttpHandler = handler });
    }
}
