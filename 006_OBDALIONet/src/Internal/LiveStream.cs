using System.Runtime.CompilerServices;
using System.Threading.Channels;
using Grpc.Core;
using Grpc.Net.Client;
using Microsoft.Extensions.Logging;

namespace OBDALIO.Net.Internal;

/// The machinery shared by every live listener: opening a streaming RPC against the service and keeping it open
/// for as long as it is started, however often it has to be reopened.
/// 
/// When the stream ends — because the service is shutting down, or because the network dropped — it is reopened
/// after a short delay. When the address of the service changes, the stream is replaced by one opened against the
/// new address.
internal sealed class LiveStream<TReply, TItem> : IAsyncDisposable
{
    /// The channels to the service, and whether this class owns them and so disposes of them.
    readonly IGrpcChannelFactory _channels;
    readonly bool _ownsChannels;
    readonly ILogger _logger;
    readonly TimeSpan _retryDelay;

    /// Asks the service to begin streaming.
    readonly Func<GrpcChannel, CancellationToken, AsyncServerStreamingCall<TReply>> _open;
    /// Turns a message off the wire into the updates it carries, all stamped with the moment it arrived.
    readonly Func<TReply, DateTimeOffset, IEnumerable<TItem>> _decode;
    /// Hands one decoded update on.
    readonly Action<TItem> _deliver;
    /// The name of the service, only for the log messages.
    readonly string _serviceName;

    /// Where the service is, as far as this instance knows right now, or `null` while it does not (yet) know.
    ServiceAddress? _service;

    /// The stream that is open right now, if there is one.
    EventStream? _eventStream;
    /// Whether the stream has been started. It is not opened until then.
    bool _started;
    bool _disposed;

    /// Cancelled by `DisposeAsync`, and by nothing else.
    readonly CancellationTokenSource _disposing = new();
    /// Held whenever the state of the stream is looked at or changed.
    readonly object _gate = new();

    /// Cancelled and replaced by a fresh one every time the stream is stopped.
    CancellationTokenSource _stopping = new();

    /// The readers of `StreamAsync`, each handed every update as it is delivered. Replaced, never changed in place.
    ChannelWriter<TItem>[] _readers = [];

    public LiveStream(
        IGrpcChannelFactory channels,
        bool ownsChannels,
        ILogger logger,
        TimeSpan retryDelay,
        Func<GrpcChannel, CancellationToken, AsyncServerStreamingCall<TReply>> open,
        Func<TReply, DateTimeOffset, IEnumerable<TItem>> decode,
        Action<TItem> deliver,
        string serviceName)
    {
        _channels = channels;
        _ownsChannels = ownsChannels;
        _logger = logger;
        _retryDelay = retryDelay;
        _open = open;
        _decode = decode;
        _deliver = deliver;
        _serviceName = serviceName;
    }

    /// Allows the stream to be opened towards wherever the service is, and opens it if that is already known.
    public void Start(object owner)
    {
        lock (_gate)
        {
            // The exception names the owner's type, not this class.
            ObjectDisposedException.ThrowIf(_disposed, owner);
            _started = true;
            UpdateEventStreamUnderLock();
        }
    }

    /// Whether the service's address is known and this instance is not disposed.
    public bool IsAvailable
    {
        get
        {
            lock (_gate)
            {
                return _service is not null && !_disposed;
            }
        }
    }

    /// Starts the stream and yields every update delivered from then on, until cancelled or disposed.
    public async IAsyncEnumerable<TItem> StreamAsync(object owner, [EnumeratorCancellation] CancellationToken cancellationToken)
    {
        var reader = Channel.CreateUnbounded<TItem>(new UnboundedChannelOptions { SingleReader = true });
        lock (_gate)
        {
            Start(owner);
            _readers = [.. _readers, reader.Writer];
        }
        try
        {
            await foreach (var item in reader.Reader.ReadAllAsync(cancellationToken).ConfigureAwait(false))
            {
                yield return item;
            }
        }
        finally
        {
            lock (_gate)
            {
                _readers = [.. _readers.Where(writer => writer != reader.Writer)];
            }
        }
    }

    /// Stops the stream and waits for it to finish, unless it is called from the task that reads the stream
    /// itself, which would otherwise wait on itself.
    ///
    /// A stream that is stopped may be started again; disposal goes through `DisposeAsync` instead.
    public Task StopAsync(CancellationToken cancellationToken)
    {
        Task finished;
        CancellationTokenSource stopping;
        lock (_gate)
        {
            _started = false;
            UpdateEventStreamUnderLock();
            // This is the stream that was just stopped. It is null only if no stream was ever
            // opened.
            finished = (_eventStream?.Completion) ?? Task.CompletedTask;
            stopping = _stopping;
            _stopping = new CancellationTokenSource();
        }
        stopping.Cancel();

        // Called from the reading task, the stop is only requested and not awaited, since that
        // task cannot finish while it waits on itself. The token only abandons the wait; it does
        // not interrupt the stream.
        return ReferenceEquals(s_delivering.Value, this) ? Task.CompletedTask : finished.WaitAsync(cancellationToken);
    }

    public async ValueTask DisposeAsync()
    {
        Task finished;
        lock (_gate)
        {
            // Disposing a second time does nothing.
            if (_disposed)
            {
                return;
            }

            _disposed = true;
            UpdateEventStreamUnderLock();
            finished = (_eventStream?.Completion) ?? Task.CompletedTask;
            // Ends every StreamAsync.
            foreach (var writer in _readers)
            {
                writer.TryComplete();
            }
        }
        _disposing.Cancel();

        // Not waited for when disposing from the task that reads the stream, which would otherwise wait on itself.
        if (!ReferenceEquals(s_delivering.Value, this))
        {
            await finished.ConfigureAwait(false);
        }

        // The owned channels are disposed only after the read has finished, except when disposing
        // from the reading task.
        if (_ownsChannels)
        {
            _channels.Dispose();
        }
    }

    public void SetService(ServiceAddress? service)
    {
        lock (_gate)
        {
            if (_disposed)
            {
                _logger.LogDebug("Ignoring a new address for the {Service}: the client is disposed.", _serviceName);
                return;
            }

            // An address equal to the current one leaves the open stream as it is.
            if (_service == service)
            {
                return;
            }

            _service = service;
            UpdateEventStreamUnderLock();
        }
    }

    void UpdateEventStreamUnderLock()
    {
        // With no known address, or while stopped or disposed, no stream is wanted.
        var wanted = _started && !_disposed ? _service : null;
        // A stream that was asked to stop counts as no stream. Starting again at the same address
        // therefore opens a fresh one.
        var current = _eventStream is { IsStopped: false } s ? s.Service : (ServiceAddress?)null;
        if (wanted == current)
        {
            return;
        }

        // The stopped stream stays in _eventStream so that its Completion can still be awaited and
        // chained to. It is dropped only when a new stream replaces it.
        _eventStream?.Stop();
        if (wanted is { } service)
        {
            // The old stream's Completion is passed on, so the new stream waits for the old one to
            // finish. Two readers never deliver at the same time.
            _eventStream = EventStream.Start(service, _eventStream?.Completion, ReadIntoHandlersAsync);
        }
    }

    async Task ReadIntoHandlersAsync(ServiceAddress service, CancellationToken stop)
    {
        // The AsyncLocal value flows into _deliver and anything it calls. It does not leak back to
        // the code that called Start.
        s_delivering.Value = this; // so that StopAsync and DisposeAsync can tell they are called from here
        while (!stop.IsCancellationRequested)
        {
            try
            {
                await ReadUntilEndAsync(service, stop).ConfigureAwait(false);
                _logger.LogWarning("The {Service} stream from {Address} ended. Reopening.", _serviceName, service);
            }
            catch (Exception) when (stop.IsCancellationRequested)
            {
                break;
            }
            catch (RpcException e)
            {
                _logger.LogWarning(
                    "The {Service} stream from {Address} failed ({Status}: {Detail}). Reopening.",
                    _serviceName, service, e.StatusCode, e.Status.Detail);
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Unexpected error in the {Service} stream. Reopening.", _serviceName);
            }

            // Waited for even after a clean end-of-stream so that a service that keeps closing the stream as soon
            // as it is opened cannot be reopened in a tight loop.
            try
            {
                // A cancelled stop makes the delay throw, which ends the loop without another
                // attempt.
                await Task.Delay(_retryDelay, stop).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                break;
            }
        }
    }

    async Task ReadUntilEndAsync(ServiceAddress service, CancellationToken stop)
    {
        // The channel is asked for again on every reopen.
        var channel = _channels.Get(service);
        // Disposing the call ends the RPC if reading stops early or throws.
        using var call = _open(channel, stop);
        _logger.LogInformation("Receiving from the {Service} at {Address}.", _serviceName, service);

        while (await call.ResponseStream.MoveNext(stop).ConfigureAwait(false))
        {
            // When the message was read off the wire.
            var now = DateTimeOffset.UtcNow;
            foreach (var update in _decode(call.ResponseStream.Current, now))
            {
                _deliver(update);
                foreach (var writer in Volatile.Read(ref _readers))
                {
                    writer.TryWrite(update);
                }
            }
        }
    }

    /// Set on the task that reads the stream, so that stopping or disposing from there does not wait on itself.
    static readonly AsyncLocal<object?> s_delivering = new();

    /// The stream that is open right now: the service it reads from, how it is asked to stop, and when it has
    /// finished.
    private sealed class EventStream
    {
        public ServiceAddress Service { get; }

        /// Whether the stream has been asked to stop reading.
        public bool IsStopped => _stop.IsCancellationRequested;

        /// When the stream has ended — for whatever reason. A stream that replaces this one starts reading only
        /// after this has completed.
        public Task Completion { get; private set; } = Task.CompletedTask;

        private readonly CancellationTokenSource _stop = new();

        private EventStream(ServiceAddress service)
        {
            Service = service;
        }

        public static EventStream Start(ServiceAddress service, Task? after, Func<ServiceAddress, CancellationToken, Task> read)
        {
            var stream = new EventStream(service);
            // Reads only once the stream it replaces has finished.
            stream.Completion = RunAfterAsync(after ?? Task.CompletedTask, () => read(service, stream._stop.Token));
            return stream;
        }

        public void Stop()
        {
            _stop.Cancel();
        }

        private static async Task RunAfterAsync(Task previous, Func<Task> read)
        {
            // Start runs under _gate, so the read must not begin on the caller's thread. Without
            // the yield, opening the call would happen while the lock is held.
            await Task.Yield();
            await previous.ConfigureAwait(false);
            await read().ConfigureAwait(false);
        }
    }
}
