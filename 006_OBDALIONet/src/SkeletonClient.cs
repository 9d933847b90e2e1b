using OBDALIO.Net.Internal;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using System.Runtime.CompilerServices;
using static OBDALIO.GRPC.CVS.SkeletonService;

namespace OBDALIO.Net;

/// <summary>
/// The skeleton tracking feed: the people the server is tracking, as 3-D joints in the tracking volume.
/// Constructing one opens no connection. How this one finds its server is the <c>host</c>/<c>port</c>
/// constructor or <see cref="IAR51Client.Skeletons"/>, which keeps it connected through an
/// <see cref="AR51Client"/>'s outages while leaving <see cref="IsAvailable"/> to say when there is a
/// server. Observe the feed through <see cref="SkeletonReceived"/> or <see cref="StreamAsync"/>.
/// </summary>
public sealed class SkeletonClient : ISkeletonClient
{
    /// <summary>
    /// The retry delay used by the host/port constructor. Feeds built by the supervisor are given
    /// the configured reconnect delay instead.
    /// </summary>
    static readonly TimeSpan DefaultRetryDelay = TimeSpan.FromSeconds(1);

    readonly ILogger _logger;
    readonly LiveStream<OBDALIO.GRPC.CVS.SkeletonReply, Skeleton> _stream;

    /// <summary>Whether there is a server to listen to and this feed is not switched off.</summary>
    public bool IsAvailable => _stream.IsAvailable;

    /// <summary>Raised for every skeleton the server reports.</summary>
    public event EventHandler<SkeletonEventArgs>? SkeletonReceived;

    /// <summary>Follows one server's skeleton feed. Built via <see cref="IAR51Client.Skeletons"/>
    /// instead, the feed finds its servers through <see cref="AR51Client"/> as they come and go.</summary>
    /// <param name="host">IP address or host name of the AR 51 server.</param>
    /// <param name="port">Port of the server's vision service.</param>
    /// <param name="loggerFactory">Optional logger factory.</param>
    public SkeletonClient(string host, int port, ILoggerFactory? loggerFactory = null)
        : this(new GrpcChannelPool(), ownsChannels: true,
               (loggerFactory ?? NullLoggerFactory.Instance).CreateLogger<SkeletonClient>(),
               DefaultRetryDelay)
    {
        // These checks run after the chained constructor has already built the stream. Valid ports
        // are 1 to 65535, so 0 and negative values are rejected.
        ArgumentException.ThrowIfNullOrWhiteSpace(host);
        ArgumentOutOfRangeException.ThrowIfLessThan(port, 1);
        ArgumentOutOfRangeException.ThrowIfGreaterThan(port, 65535);
        // A client built this way is given its single server here, once.
        _stream.SetService(ServiceAddress.ForVision(host, port));
    }

    /// <summary>Test seam: channels are supplied, nothing listens, and the retry is shortened.</summary>
    internal SkeletonClient(IGrpcChannelFactory channels, bool ownsChannels, ILogger logger,
                            TimeSpan retryDelay)
    {
        _logger = logger;
        // Each reply decodes to exactly one skeleton, wrapped in a one-element collection. The
        // event is raised through EventRaiser, with this client as the sender.
        _stream = new LiveStream<OBDALIO.GRPC.CVS.SkeletonReply, Skeleton>(
            channels, ownsChannels, logger, retryDelay,
            open: OpenStream,
            decode: (reply, receivedTime) => [SkeletonDecoder.Decode(reply, receivedTime)],
            deliver: skeleton => EventRaiser.Raise(
                SkeletonReceived, this, new SkeletonEventArgs(skeleton), _logger, nameof(SkeletonReceived)),
            serviceName: "skeleton service");
    }

    /// <summary>Starts the feed listening. Idempotent; awaiting <see cref="StreamAsync"/> starts it as
    /// well.</summary>
    public Task StartAsync(CancellationToken cancellationToken = default)
    {
        // Start is synchronous, so the returned task has already completed. The cancellation token
        // is not consulted.
        _stream.Start(this);
        return Task.CompletedTask;
    }

    /// <summary>Stops the feed and waits for it. No-op unless started.</summary>
    public Task StopAsync(CancellationToken cancellationToken = default) => _stream.StopAsync(cancellationToken);

    /// <summary>
    /// Streams skeletons as they are reported. The connection opens while the sequence starts; it
    /// tracks its server until cancelled.
    /// </summary>
    public async IAsyncEnumerable<Skeleton> StreamAsync(
        [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        // The EnumeratorCancellation attribute lets a token passed through WithCancellation reach
        // the inner stream, too.
        await foreach (Skeleton skeleton in _stream.StreamAsync(this, cancellationToken).ConfigureAwait(false))
            yield return skeleton;
    }

    /// <summary>Stops the feed and releases everything it holds.</summary>
    public ValueTask DisposeAsync() => _stream.DisposeAsync();

    /// <summary>Redirects the feed at a server, or to nowhere. Test seam: the supervisor does this from a
    /// server's registration.</summary>
    internal void SetService(ServiceAddress? service) => _stream.SetService(service);

    /// <summary>
    /// Static, so it captures no client state. Register takes an empty request, and the returned
    /// call is the server stream.
    /// </summary>
    static AsyncServerStreamingCall<OBDALIO.GRPC.CVS.SkeletonReply> OpenStream(
        Grpc.Net.Client.GrpcChannel channel, CancellationToken cancellationToken)
    {
        var client = new SkeletonServiceClient(channel);
        return client.Register(new OBDALIO.Core.Empty(), cancellationToken: cancellationToken);
    }
}
