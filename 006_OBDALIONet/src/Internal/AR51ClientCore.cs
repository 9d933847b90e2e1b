using System.Linq;
using System.Net;
using System.Net.Sockets;
using OBDALIO.Net.Internal;
using Grpc.Core;
using Microsoft.Extensions.Logging;
using static OBDALIO.GRPC.OMS.RegistrationService;

namespace OBDALIO.Net.Internal;

/// <summary>
/// The supervisor behind <see cref="AR51Client"/>.
///
/// One run is one active period: from <see cref="StartAsync"/> until <see cref="StopAsync"/> or the
/// client is disposed. The run discovers the system, follows its component list, and points every
/// feed at the services it lists. When the connection drops, the run starts the same over again,
/// until the run is stopped.
///
/// Two starts never overlap: lifecycle operations run one at a time.
/// </summary>
internal sealed class AR51ClientCore : IAR51Client
{
    /// <summary>
    /// _gate guards _state, _connected, _run and _supervisor. _lifecycle serializes start, stop and
    /// dispose, and unlike a lock it can be held across awaits.
    /// </summary>
    readonly object _gate = new();
    readonly SemaphoreSlim _lifecycle = new(1, 1);
    readonly AR51ClientOptions _options;
    readonly ILogger _logger;
    readonly IGrpcChannelFactory _channels;
    readonly EventDispatcher _events;
    readonly SkeletonClient _skeletons;
    readonly ObjectDetectionClient _objects;

    readonly ServerClient _servers;
    readonly CameraDirectory _cameraDirectory;
    readonly CameraClient _cameras;
    readonly CalibrationClient _calibration;
    readonly RecordingClient _recording;
    readonly DeviceClient _devices;
    readonly IComponentObserver[] _componentObservers;
    readonly IFeedArea[] _feedAreas;

    ConnectionState _state = ConnectionState.Disconnected;
    /// <summary>
    /// Completes when the state reaches Connected. It is replaced when a run stops or when the
    /// state falls away from Connected.
    /// </summary>
    TaskCompletionSource _connected = NewSignal();
    CancellationTokenSource? _run;
    Task _supervisor = Task.CompletedTask;
    /// <summary>
    /// 0 or 1. It is set only once, by the Interlocked exchange in DisposeAsync.
    /// </summary>
    int _disposed;

    // Written by the supervisor, read by accessors on other threads; replaced wholesale.
    volatile IPEndPoint? _serverEndPoint;

    public AR51ClientCore(
        AR51ClientOptions options, ILoggerFactory loggerFactory, IGrpcChannelFactory channels,
        ClientTimings? timings = null)
    {
        timings ??= ClientTimings.Default;
        TimeSpan retryDelay = options.ReconnectDelay;

        _options = options;
        _logger = loggerFactory.CreateLogger("OBDALIO.Net.AR51Client");
        _channels = channels;
        _events = new EventDispatcher(_logger);

        // The feeds do not own the channels. The core disposes them once, as the last step of
        // DisposeAsync.
        _skeletons = new SkeletonClient(channels, ownsChannels: false,
                                        loggerFactory.CreateLogger<SkeletonClient>(), retryDelay);
        _objects = new ObjectDetectionClient(channels, ownsChannels: false,
                                             loggerFactory.CreateLogger<ObjectDetectionClient>(), retryDelay);
        _servers = new ServerClient(channels, _events, loggerFactory.CreateLogger("OBDALIO.Net.Servers"));

        _cameraDirectory = new CameraDirectory(channels, loggerFactory.CreateLogger("OBDALIO.Net.Cameras"));
        _cameras = new CameraClient(
            channels, _cameraDirectory, _events, loggerFactory.CreateLogger("OBDALIO.Net.Cameras"),
            retryDelay, timings.AutoTuneEstimate);
        _calibration = new CalibrationClient(
            channels, _events, loggerFactory.CreateLogger("OBDALIO.Net.Calibration"), retryDelay);
        _recording = new RecordingClient(
            channels, _cameraDirectory, _events, loggerFactory.CreateLogger("OBDALIO.Net.Recording"),
            retryDelay, timings.RecordingStatePoll);
        _devices = new DeviceClient(
            channels, _events, loggerFactory.CreateLogger("OBDALIO.Net.Devices"), retryDelay, timings.BatteryRefresh);

        // Observers are notified in this order, so the camera directory sees each list before the
        // camera and recording clients that share it.
        _componentObservers = new IComponentObserver[]
        {
            _servers, _cameraDirectory, _cameras, _calibration, _recording, _devices,
        };
        // The server client and the camera directory only observe components. They are never
        // activated or deactivated.
        _feedAreas = new IFeedArea[] { _cameras, _calibration, _recording, _devices };
    }

    public event EventHandler<ConnectionStateChangedEventArgs>? ConnectionStateChanged;

    public ConnectionState State
    {
        get
        {
            lock (_gate)
                return _state;
        }
    }

    public IPEndPoint? ServerEndPoint => _serverEndPoint;

    public ISkeletonClient Skeletons => _skeletons;

    public IObjectDetectionClient ObjectDetection => _objects;

    public IServerClient Servers => _servers;

    public ICameraClient Cameras => _cameras;

    public ICalibrationClient Calibration => _calibration;

    public IRecordingClient Recording => _recording;

    public IDeviceClient Devices => _devices;

    /// <summary>Starts an active period. Returns when the system is connected, or when cancellation is
    /// requested or the run is stopped. Lifecycle operations never overlap.</summary>
    public async Task StartAsync(CancellationToken cancellationToken = default)
    {
        // An early exit before waiting on the semaphore. The check is repeated under the gate
        // because disposal can begin during that wait.
        ObjectDisposedException.ThrowIf(Volatile.Read(ref _disposed) != 0, this);

        // One lifecycle operation at a time: with two, both could read "not running", and the
        // loser's background run would outlive the client.
        await _lifecycle.WaitAsync(cancellationToken).ConfigureAwait(false);
        Task connected;
        try
        {
            lock (_gate)
            {
                ObjectDisposedException.ThrowIf(Volatile.Read(ref _disposed) != 0, this);
                if (_run is null)
                    BeginRunUnderLock();
                // Taken under the gate so the wait below is on this run's signal.
                connected = _connected.Task;
            }
            // The feeds are started only after the run exists. The lifecycle lock keeps a
            // concurrent stop from interleaving with this step.
            await _skeletons.StartAsync(cancellationToken).ConfigureAwait(false);
            await _objects.StartAsync(cancellationToken).ConfigureAwait(false);
            foreach (IFeedArea feed in _feedAreas)
                feed.Activate();
        }
        finally
        {
            _lifecycle.Release();
        }

        // Outside the lifecycle lock, so that StopAsync or DisposeAsync can end this wait.
        await connected.WaitAsync(cancellationToken).ConfigureAwait(false);
    }

    /// <summary>Ends the active period. Idempotent; no-op when no run is active.</summary>
    public Task StopAsync(CancellationToken cancellationToken = default) =>
        StopRunAsync(null).WaitAsync(cancellationToken);

    public async ValueTask DisposeAsync()
    {
        // Second and concurrent disposals are no-ops.
        if (Interlocked.Exchange(ref _disposed, 1) != 0)
            return;

        // Waiters still in StartAsync fail with ObjectDisposedException here rather than being
        // cancelled.
        await StopRunAsync(new ObjectDisposedException(nameof(IAR51Client))).ConfigureAwait(false);
        await _skeletons.DisposeAsync().ConfigureAwait(false);
        await _objects.DisposeAsync().ConfigureAwait(false);
        foreach (IFeedArea feed in _feedAreas)
            await feed.DisposeAsync().ConfigureAwait(false);
        await _servers.DisposeAsync().ConfigureAwait(false);

        // After the feeds are disposed, the final state is reported before the dispatcher closes.
        SetState(ConnectionState.Disconnected);
        await _events.DisposeAsync().ConfigureAwait(false);
        // The channels are disposed last, after every client that uses them has stopped.
        _channels.Dispose();
    }

    /// <summary>
    /// The caller holds _gate. Task.Run keeps the supervisor itself from running under that lock.
    /// </summary>
    void BeginRunUnderLock()
    {
        var run = new CancellationTokenSource();
        // Runs are strictly sequential: the new run waits for the previous supervisor to finish.
        Task previous = _supervisor;
        _run = run;
        _supervisor = Task.Run(async () =>
        {
            await previous.ConfigureAwait(false);
            await SuperviseAsync(run.Token).ConfigureAwait(false);
        });
    }

    /// <summary>Stops the run, serialized with the other lifecycle operations.</summary>
    async Task StopRunAsync(Exception? waiterError)
    {
        // This wait cannot be cancelled. StopAsync's token only ends the caller's wait; the stop
        // itself carries on.
        await _lifecycle.WaitAsync().ConfigureAwait(false);
        try
        {
            await StopRunUnderLifecycleAsync(waiterError).ConfigureAwait(false);
        }
        finally
        {
            _lifecycle.Release();
        }
    }

    async Task StopRunUnderLifecycleAsync(Exception? waiterError)
    {
        CancellationTokenSource? run;
        Task supervisor;
        lock (_gate)
        {
            run = _run;
            _run = null;
            supervisor = _supervisor;
            // Waiters on this signal end with the run; the fault is observed here in case nobody
            // is waiting.
            TaskCompletionSource signal = _connected;
            // TrySet fails when the run already reached Connected. In that case there is no fault
            // to observe.
            if (waiterError is null ? signal.TrySetCanceled() : signal.TrySetException(waiterError))
                _ = signal.Task.Exception;
            // A next run reports Connected afresh.
            _connected = NewSignal();
        }
        // The run is cancelled and awaited outside the gate, because the supervisor's final
        // SetState takes the gate.
        run?.Cancel();
        await supervisor.ConfigureAwait(false);
        // The feeds stop only after the supervisor has published no components and reported
        // Disconnected.
        await _skeletons.StopAsync().ConfigureAwait(false);
        await _objects.StopAsync().ConfigureAwait(false);
        await Task.WhenAll(_feedAreas.Select(area => area.DeactivateAsync())).ConfigureAwait(false);
        // The source is disposed only once the supervisor, the sole user of its token, has
        // finished.
        run?.Dispose();
    }

    async Task SuperviseAsync(CancellationToken stop)
    {
        while (!stop.IsCancellationRequested)
        {
            // This has no effect when the state is already Connecting, because equal states return
            // early in SetState.
            SetState(ConnectionState.Connecting);
            try
            {
                IPEndPoint? endPoint = await FindServerAsync(stop).ConfigureAwait(false);
                if (endPoint is not null)
                {
                    // Set before following the stream, so ServerEndPoint is visible during the
                    // whole connection.
                    _serverEndPoint = endPoint;
                    await FollowComponentsAsync(endPoint, stop).ConfigureAwait(false);
                    // A stream the server closed normally also ends up here and leads to another
                    // attempt.
                    _logger.LogWarning("The connection to the AR 51 server at {EndPoint} closed. Reconnecting.", endPoint);
                }
            }
            catch (OperationCanceledException) when (stop.IsCancellationRequested)
            {
                // Only a cancellation caused by stop ends the loop. Any other cancellation falls
                // through to the general catch and is retried.
                break;
            }
            catch (RpcException ex) when (stop.IsCancellationRequested
                                          && ex.StatusCode == StatusCode.Cancelled)
            {
                // The call ended up cancelled.
                break;
            }
            catch (RpcException ex)
            {
                // Any other RPC failure is logged and retried after the delay.
                _logger.LogWarning("Lost the AR 51 server ({Status}: {Detail}). Reconnecting.",
                                   ex.StatusCode, ex.Status.Detail);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Unexpected error in the AR 51 connection. Reconnecting.");
            }

            // The loss is reported however the connection ended: cancelled, dropped, or never got up.
            Publish(SystemComponents.None);
            _serverEndPoint = null;
            // Between attempts the state stays Connecting. Disconnected is reported only after the
            // loop ends.
            if (!stop.IsCancellationRequested)
                SetState(ConnectionState.Connecting);
            // DelayAsync swallows the cancellation, so a stop during the wait is seen by the loop
            // condition.
            await DelayAsync(_options.ReconnectDelay, stop).ConfigureAwait(false);
        }

        // The breaks skip the clearing inside the loop, so it is repeated here.
        Publish(SystemComponents.None);
        _serverEndPoint = null;
        SetState(ConnectionState.Disconnected);
    }

    /// <summary>The registration service of the configured server, or of whichever one answers the
    /// network query when none is configured. Null when nothing answers or resolves.</summary>
    async Task<IPEndPoint?> FindServerAsync(CancellationToken stop)
    {
        // An empty or whitespace-only host means the server is found by network discovery instead.
        if (string.IsNullOrWhiteSpace(_options.Host))
            return await RegistrationDiscovery.DiscoverAsync(
                       _options.DiscoveryPort, _options.DiscoveryTimeout, _logger, stop).ConfigureAwait(false);

        try
        {
            IPAddress? address = await ResolveHostAsync(_options.Host, stop).ConfigureAwait(false);
            if (address is not null)
                return new IPEndPoint(address, _options.RegistrationPort);
            _logger.LogWarning("The host name {Host} did not resolve to an address.", _options.Host);
        }
        catch (SocketException ex)
        {
            _logger.LogWarning("Could not resolve {Host}: {Error}", _options.Host, ex.Message);
        }
        return null;
    }

    /// <summary>
    /// The address of a host name or IP address text, preferring IPv4 among resolved addresses.
    /// </summary>
    static async Task<IPAddress?> ResolveHostAsync(string host, CancellationToken cancellationToken)
    {
        // A literal IP address skips the DNS lookup.
        if (IPAddress.TryParse(host, out IPAddress? address))
            return address;
        IReadOnlyList<IPAddress> addresses =
            await Dns.GetHostAddressesAsync(host, cancellationToken).ConfigureAwait(false);
        // This is null when DNS returns no addresses, and the caller then logs a warning.
        return HostAddresses.PreferIPv4(addresses);
    }

    /// <summary>
    /// Follows the server's components stream until it closes, publishing the component list each time
    /// it changes. Returns when the stream closes; throws when the call fails.
    /// </summary>
    async Task FollowComponentsAsync(IPEndPoint endPoint, CancellationToken stop)
    {
        ServiceAddress registration = ServiceAddress.ForRegistration(
            endPoint.Address.ToString(), endPoint.Port);

        var service = new RegistrationServiceClient(_channels.Get(registration));
        using AsyncServerStreamingCall<OBDALIO.GRPC.OMS.ComponentsChanged> call =
            service.ListenToComponents(new OBDALIO.Core.Empty(), cancellationToken: stop);

        // A fresh map for each connection. Every message is applied on top of what earlier
        // messages built.
        var components = new Dictionary<string, OBDALIO.GRPC.OMS.ComponentDescriptor>();
        while (await call.ResponseStream.MoveNext(stop).ConfigureAwait(false))
        {
            ComponentChanges.Apply(components, call.ResponseStream.Current);
            // The feeds are addressed through the registration's host rather than each advertised one.
            var snapshot = new SystemComponents(components.Values.ToList(), registration);
            Publish(snapshot);
            // Connected is reported only once the first message arrives. An open call alone does
            // not count as connected.
            SetState(ConnectionState.Connected);
        }
    }

    void Publish(SystemComponents components)
    {
        // Skeletons and object detection are both pointed at the same service address.
        ServiceAddress? service = components.FindSkeletonService();
        _skeletons.SetService(service);
        _objects.SetService(service);
        foreach (IComponentObserver observer in _componentObservers)
            observer.OnComponentsChanged(components);
    }

    void SetState(ConnectionState state)
    {
        lock (_gate)
        {
            ConnectionState previous = _state;
            // Repeated states raise no event and leave the signal untouched.
            if (previous == state)
                return;
            _state = state;

            if (state == ConnectionState.Connected)
            {
                // TrySetResult, because the signal may already have completed.
                _connected.TrySetResult();
            }
            else if (_connected.Task.IsCompletedSuccessfully && Volatile.Read(ref _disposed) == 0)
            {
                // A fall opens a fresh signal for the next waiter, except while disposing.
                _connected = NewSignal();
            }

            _logger.LogInformation("Connection state: {Previous} -> {State}.", previous, state);
            var args = new ConnectionStateChangedEventArgs(previous, state);
            // The event is raised while holding the gate, so state changes reach the dispatcher in
            // the order they happen.
            _events.Raise(ConnectionStateChanged, this, args, nameof(ConnectionStateChanged));
        }
    }

    /// <summary>
    /// Continuations run asynchronously, so waiters in StartAsync do not resume inside the gate
    /// when SetState completes the signal.
    /// </summary>
    static TaskCompletionSource NewSignal() =>
        new(TaskCreationOptions.RunContinuationsAsynchronously);

    static async Task DelayAsync(TimeSpan delay, CancellationToken cancellationToken)
    {
        try
        {
            await Task.Delay(delay, cancellationToken).ConfigureAwait(false);
        }
        catch (OperationCanceledException)
        {
        }
    }
}
