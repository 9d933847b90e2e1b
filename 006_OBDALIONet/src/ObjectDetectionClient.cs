using System.Runtime.CompilerServices;
using OBDALIO.GRPC.CVS;
using OBDALIO.Net.Internal;
using Grpc.Core;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace OBDALIO.Net;

/// <summary>
/// Client for the server's object detection gRPC stream.
/// </summary>
/// <remarks>
/// <para>
/// Incoming detections are raised both as the <see cref="ObjectReceived"/> event and as an element
/// of <see cref="StreamAsync"/>.
/// </para>
/// </remarks>
public sealed class ObjectDetectionClient : IObjectDetectionClient, IAsyncDisposable
{
    /// <summary>
    /// Retry delay used by the public constructor; the internal constructor takes its own.
    /// </summary>
    static readonly TimeSpan DefaultRetryDelay = TimeSpan.FromSeconds(1);

    readonly ILogger _logger;
    readonly LiveStream<ObjectDetectionReply, TrackedObject> _stream;

    /// <summary>
    /// Creates an object detection client for a known host and port.
    /// </summary>
    /// <param name="host">Host name or IP address of the object detection service.</param>
    /// <param name="port">TCP port of the object detection service.</param>
    /// <param name="loggerFactory">Optional logger factory for connection diagnostics.</param>
    public ObjectDetectionClient(string host, int port, ILoggerFactory? loggerFactory = null)
        : this(new GrpcChannelPool(), ownsChannels: true, logger: (loggerFactory ?? NullLoggerFactory.Instance).CreateLogger<ObjectDetectionClient>(), retryDelay: DefaultRetryDelay)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(host);
        // Port must lie in the TCP range 1 to 65535; zero and negatives throw.
        ArgumentOutOfRangeException.ThrowIfLessThan(port, 1);
        ArgumentOutOfRangeException.ThrowIfGreaterThan(port, 65535);

        // The public constructor binds its service at once, while the internal one stays unbound
        // until SetService is called.
        _stream.SetService(ServiceAddress.ForVision(host, port));
    }

    /// <summary>
    /// Creates the object detection client without binding a service; the service is set later
    /// through <see cref="SetService"/>.
    /// </summary>
    internal ObjectDetectionClient(IGrpcChannelFactory channels, bool ownsChannels, ILogger logger, TimeSpan retryDelay)
    {
        _logger = logger;
        // The handler reads ObjectReceived each time an object arrives, so subscribers added after
        // construction still receive objects.
        _stream = new LiveStream<ObjectDetectionReply, TrackedObject>(
            channels,
            ownsChannels,
            logger,
            retryDelay,
            OpenStream,
            ObjectDetectionDecoder.Decode,
            trackedObject => EventRaiser.Raise(ObjectReceived, this, new TrackedObjectEventArgs(trackedObject), _logger, nameof(ObjectReceived)),
            "object detection service");
    }

    /// <inheritdoc />
    public event EventHandler<TrackedObjectEventArgs>? ObjectReceived;

    /// <inheritdoc />
    public bool IsAvailable => _stream.IsAvailable;

    /// <inheritdoc />
    public Task StartAsync(CancellationToken cancellationToken = default)
    {
        // Start returns synchronously and ignores the token, so the returned task is always
        // already complete.
        _stream.Start(this);
        return Task.CompletedTask;
    }

    /// <inheritdoc />
    public Task StopAsync(CancellationToken cancellationToken = default) => _stream.StopAsync(cancellationToken);

    /// <inheritdoc />
    public async IAsyncEnumerable<TrackedObject> StreamAsync([EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        // EnumeratorCancellation lets a token supplied through WithCancellation reach the
        // underlying stream along with this client as owner.
        await foreach (TrackedObject trackedObject in _stream.StreamAsync(this, cancellationToken).ConfigureAwait(false))
        {
            yield return trackedObject;
        }
    }

    /// <inheritdoc />
    public ValueTask DisposeAsync() => _stream.DisposeAsync();

    internal void SetService(ServiceAddress? service) => _stream.SetService(service);

    static AsyncServerStreamingCall<ObjectDetectionReply> OpenStream(Grpc.Net.Client.GrpcChannel channel, CancellationToken cancellationToken)
    {
        // A generated client is built for each opened stream over whatever channel the live stream
        // supplies. Register takes an empty request, and the token ends the call.
        ObjectDetectionService.ObjectDetectionServiceClient client = new(channel);
        return client.Register(new OBDALIO.Core.Empty(), cancellationToken: cancellationToken);
    }
}
