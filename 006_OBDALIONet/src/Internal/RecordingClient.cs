/*
 * Starts and stops a recording across camera feed servers and a skeleton tracking service over
 * gRPC, and keeps a local recording flag that raises RecordingStateChanged when it flips. Start
 * and stop run one at a time under _operation, while _gate guards the fields shared with the
 * background poll. OnComponentsChanged supplies the skeleton service address that start and stop
 * require and that the state feed polls; Activate starts that polling and DeactivateAsync ends it
 * and clears the flag. Each poll passes the version it read before its call to SetRecording, so a
 * start or stop that replies meanwhile makes that poll's answer ignored.
 */
using System.Runtime.ExceptionServices;

using OBDALIO.Core;

using OBDALIO.GRPC.CVS;

using Grpc.Core;

using Microsoft.Extensions.Logging;

namespace OBDALIO.Net.Internal;

/// <summary>
/// pollInterval is the wait between reads of the skeleton service's recording flag; retryDelay is
/// only handed on to the state feed.
/// </summary>
internal sealed class RecordingClient(
    IGrpcChannelFactory channels,
    CameraDirectory directory,
    EventDispatcher events,
    ILogger logger,
    TimeSpan retryDelay,
    TimeSpan pollInterval) : IRecordingClient, IComponentObserver, IFeedArea, IAsyncDisposable
{
    /// <summary>
    /// Each camera records to VideoRoot/name/cameraId, so recording "take1" on camera "cam3" writes
    /// to "~/Videos/take1/cam3".
    /// </summary>
    private const string VideoRoot = "~/Videos";

    /// <summary>
    /// Filled by OnComponentsChanged; start and stop read the current address from it through
    /// Require.
    /// </summary>
    private readonly ServiceSlot _skeletonService = new("skeleton service");
    /// <summary>
    /// Keeps the already-recording check and the start it guards from interleaving with another
    /// start or stop.
    /// </summary>
    private readonly SemaphoreSlim _operation = new(1, 1);
    /// <summary>
    /// Guards _recordingCameras, _isRecording, _stateVersion and _disposed.
    /// </summary>
    private readonly object _gate = new();
    private FeedSet<ServiceAddress>? _stateFeedInstance;
    /// <summary>Made on first use, since a field initializer cannot name the instance method it runs.</summary>
    private FeedSet<ServiceAddress> _stateFeed => LazyInitializer.EnsureInitialized(ref _stateFeedInstance,
        () => new(logger, retryDelay, "recording state", FollowRecordingStateAsync));
    /// <summary>
    /// The cameras of the last successful start, which stop targets; it is empty after a successful
    /// stop or when this client did not start the running recording.
    /// </summary>
    private IReadOnlyList<RecordingCamera> _recordingCameras = [];
    private bool _isRecording;
    /// <summary>
    /// Bumped by every explicit start or stop and by ForgetRecordingState; a poll's reply counts
    /// only if this is unchanged since the poll began.
    /// </summary>
    private int _stateVersion;
    private bool _disposed;

    /// <inheritdoc/>
    public event EventHandler<RecordingStateEventArgs>? RecordingStateChanged;

    /// <inheritdoc/>
    public bool IsRecording
    {
        get
        {
            lock (_gate) return _isRecording;
        }
    }

    /// <inheritdoc/>
    public async Task StartRecordingAsync(RecordingOptions options, CancellationToken cancellationToken = default)
    {
        // Arguments are checked before waiting on _operation, so bad input fails without queueing;
        // Validate rejects blank names and names unusable as folder names.
        ArgumentNullException.ThrowIfNull(options);
        RecordingNames.Validate(options.Name);
        ThrowIfDisposed();

        // The wait sits outside the try, so a wait canceled here never reaches the Release in
        // finally.
        await _operation.WaitAsync(cancellationToken).ConfigureAwait(false);
        try
        {
            var skeletons = _skeletonService.Require();
            // Checked before any camera is touched, so a running recording is rejected with
            // nothing to undo.
            await ThrowIfAlreadyRecordingAsync(skeletons, cancellationToken).ConfigureAwait(false);
            var cameras = await ResolveCamerasAsync(options.CameraIds, cancellationToken).ConfigureAwait(false);

            List<RecordingCamera> started = [];
            var trackingStarted = false;
            try
            {
                // Cameras are prepared one by one; a failing prepare ends the loop while started
                // is still empty.
                foreach (var camera in cameras)
                    await PrepareCameraAsync(camera, options.Name, cancellationToken).ConfigureAwait(false);

                // Starts run together, and each camera joins started only after its own call
                // returns, so started holds exactly the cameras an undo must stop.
                await Task.WhenAll(cameras.Select(camera => StartCameraAsync(camera, started, cancellationToken))).ConfigureAwait(false);

                var trackingRequest = new StringMessage { Value = options.Name };
                // Tracking starts last, and trackingStarted turns true only once it has replied,
                // so an undo stops the tracker only if it began.
                _ = await Rpc.CallAsync(
                        callOptions => Skeletons(skeletons).StartRecordingAsync(trackingRequest, callOptions),
                        "Starting to record tracking data",
                        cancellationToken)
                    .ConfigureAwait(false);
                trackingStarted = true;
            }
            catch
            {
                // The undo uses no cancellation token, so a canceled start still stops what began;
                // the original exception is then rethrown.
                await UndoStartAsync(skeletons, started, trackingStarted).ConfigureAwait(false);
                throw;
            }

            lock (_gate) _recordingCameras = started;
            // An explicit change bumps the version, so a poll begun before this start cannot
            // report the old state.
            SetRecording(true, true);
            logger.LogInformation("Recording \"{Name}\" with {Count} camera(s).", options.Name, started.Count);
        }
        finally
        {
            _operation.Release();
        }
    }

    /// <inheritdoc/>
    public async Task StopRecordingAsync(CancellationToken cancellationToken = default)
    {
        ThrowIfDisposed();

        await _operation.WaitAsync(cancellationToken).ConfigureAwait(false);
        try
        {
            var skeletons = _skeletonService.Require();
            IReadOnlyList<RecordingCamera> cameras;
            lock (_gate) cameras = _recordingCameras;
            // With the service not recording and no known cameras there is nothing to stop; if
            // cameras are still known they are stopped even though the service reports no
            // recording.
            if (!(await Rpc.CallAsync(
                        callOptions => Skeletons(skeletons).GetIsRecordingAsync(new Empty(), callOptions),
                        "Reading the recording state",
                        cancellationToken)
                    .ConfigureAwait(false)).Value
                && cameras.Count == 0)
            {
                logger.LogInformation("Stop recording: nothing is recording.");
                SetRecording(false, true);
                return;
            }

            // Nothing of ours is still running after a restart, so the cameras are found again.
            if (cameras.Count == 0)
                cameras = await AllCamerasAsync(cancellationToken).ConfigureAwait(false);

            // Task i belongs to cameras[i], and the tracker task is appended after them, so the
            // index lookup below pairs each camera with its own stop.
            var stops = cameras.Select(camera => StopCameraAsync(camera, cancellationToken)).ToList();
            // The tracker is always stopped too, also when a camera server is gone.
            stops.Add(StopTrackingAsync(skeletons, cancellationToken));
            try
            {
                await Task.WhenAll(stops).ConfigureAwait(false);
            }
            catch (AR51Exception)
            {
                // The cameras that stopped are forgotten, so a later stop only tries the others.
                var remaining = cameras.Where((_, index) => !stops[index].IsCompletedSuccessfully).ToList();
                lock (_gate) _recordingCameras = remaining;
                // The catch is entered only when the first exception was an AR51Exception, so
                // First finds one; it is rethrown with its original stack trace, and the recording
                // flag is left unchanged.
                var failure = stops.Select(stop => stop.Exception?.InnerException).OfType<AR51Exception>().First();
                ExceptionDispatchInfo.Throw(failure);
            }

            lock (_gate) _recordingCameras = [];
            SetRecording(false, true);
        }
        finally
        {
            _operation.Release();
        }
    }

    /// <inheritdoc/>
    public void OnComponentsChanged(SystemComponents components)
    {
        // When the skeleton service disappears, IsRecording drops to false and the feed gets no
        // targets, so polling stops.
        var skeletons = components.FindSkeletonService();
        _skeletonService.Set(skeletons);
        if (skeletons is null) ForgetRecordingState();
        _stateFeed.SetTargets(skeletons is { } service ? [service] : []);
    }

    /// <inheritdoc/>
    public void Activate()
    {
        lock (_gate)
        {
            // DisposeAsync sets _disposed under the same lock before deactivating, so an Activate
            // after disposal cannot restart polling.
            if (_disposed)
            {
                logger.LogDebug("Not activating recording: the client is disposed.");
                return;
            }
        }

        _stateFeed.Activate();
    }

    /// <inheritdoc/>
    public async Task DeactivateAsync()
    {
        await _stateFeed.DeactivateAsync().ConfigureAwait(false);
        // Runs after the feed has stopped; the flag goes false without raising
        // RecordingStateChanged, and the version bump voids any late poll reply.
        ForgetRecordingState();
    }

    /// <inheritdoc/>
    public async ValueTask DisposeAsync()
    {
        lock (_gate)
            _disposed = true;

        await DeactivateAsync().ConfigureAwait(false);
    }

    private void ThrowIfDisposed()
    {
        lock (_gate)
            ObjectDisposedException.ThrowIf(_disposed, this);
    }

    private async Task ThrowIfAlreadyRecordingAsync(ServiceAddress skeletons, CancellationToken cancellationToken)
    {
        var state = await Rpc.CallAsync(
                callOptions => Skeletons(skeletons).GetIsRecordingAsync(new Empty(), callOptions),
                "Reading the recording state",
                cancellationToken)
            .ConfigureAwait(false);
        // A true reply means a recording is running, which start rejects with Rejected.
        if (state.Value)
            throw new AR51Exception(AR51ErrorCode.Rejected, "A recording is already running. Stop it first.");
    }

    private async Task<List<RecordingCamera>> ResolveCamerasAsync(IEnumerable<string> cameraIds, CancellationToken cancellationToken)
    {
        List<RecordingCamera> cameras = [];
        // Duplicate IDs give one camera; IDs are resolved in turn, and a resolve failure ends the
        // start before any camera is prepared.
        foreach (var cameraId in cameraIds.Distinct())
        {
            var location = await directory.ResolveAsync(cameraId, cancellationToken).ConfigureAwait(false);
            cameras.Add(new RecordingCamera(location.Server, cameraId));
        }

        return cameras;
    }

    private async Task<IReadOnlyList<RecordingCamera>> AllCamerasAsync(CancellationToken cancellationToken)
    {
        try
        {
            // Used by stop when this client knows no cameras: every registered camera gets a stop,
            // and ServiceUnavailable yields an empty list so the tracker is still stopped.
            var locations = await directory.RefreshAsync(cancellationToken).ConfigureAwait(false);
            return locations.Select(location => new RecordingCamera(location.Server, location.Camera.Id)).ToList();
        }
        catch (AR51Exception ex) when (ex.ErrorCode == AR51ErrorCode.ServiceUnavailable)
        {
            logger.LogInformation("No camera server is registered: stopping the tracking data only.");
            return [];
        }
    }

    private async Task PrepareCameraAsync(RecordingCamera camera, string recordingName, CancellationToken cancellationToken)
    {
        var request = new CvsCameraGetRecordingReadyRequest
        {
            CameraId = camera.CameraId,
            FileName = $"{VideoRoot}/{recordingName}/{camera.CameraId}"
        };
        await Rpc.CallAsync(
                callOptions => Feed(camera.Server).GetRecordingReadyAsync(request, callOptions),
                "Preparing camera " + camera.CameraId + " to record",
                cancellationToken)
            .ConfigureAwait(false);
    }

    private async Task StartCameraAsync(RecordingCamera camera, List<RecordingCamera> started, CancellationToken cancellationToken)
    {
        var request = new CvsCameraIdRequest { CameraId = camera.CameraId };
        await Rpc.CallAsync(
                callOptions => Feed(camera.Server).StartRecordingAsync(request, callOptions),
                "Starting camera " + camera.CameraId,
                cancellationToken)
            .ConfigureAwait(false);
        // Starts finish concurrently and List is not thread-safe, so each add is locked.
        lock (started) started.Add(camera);
    }

    private async Task StopCameraAsync(RecordingCamera camera, CancellationToken cancellationToken)
    {
        var request = new CvsCameraIdRequest { CameraId = camera.CameraId };
        // Rejected is taken to mean the camera was not recording, so stop and undo do not fail on
        // it.
        try
        {
            await Rpc.CallAsync(
                    callOptions => Feed(camera.Server).StopRecordingAsync(request, callOptions),
                    "Stopping camera " + camera.CameraId,
                    cancellationToken)
                .ConfigureAwait(false);
        }
        catch (AR51Exception ex) when (ex.ErrorCode == AR51ErrorCode.Rejected)
        {
            logger.LogDebug("Camera {Camera} was not recording: {Error}", camera.CameraId, ex.Message);
        }
    }

    private async Task StopTrackingAsync(ServiceAddress skeletons, CancellationToken cancellationToken)
    {
        // As for cameras, Rejected here means the tracker was not recording and is only logged.
        try
        {
            _ = await Rpc.CallAsync(
                    callOptions => Skeletons(skeletons).StopRecordingAsync(new Empty(), callOptions),
                    "Stopping the tracking data recording",
                    cancellationToken)
                .ConfigureAwait(false);
        }
        catch (AR51Exception ex) when (ex.ErrorCode == AR51ErrorCode.Rejected)
        {
            logger.LogDebug("Tracking data was not recording: {Error}", ex.Message);
        }
    }

    private async Task UndoStartAsync(ServiceAddress skeletons, IEnumerable<RecordingCamera> started, bool trackingStarted)
    {
        // The list is built eagerly, so every stop has begun before the first is awaited.
        List<Task> stops = [.. started.Select(camera => StopCameraAsync(camera, CancellationToken.None))];
        if (trackingStarted) stops.Add(StopTrackingAsync(skeletons, CancellationToken.None));
        try
        {
            await Task.WhenAll(stops).ConfigureAwait(false);
        }
        catch (AR51Exception ex)
        {
            // An undo failure is only logged, so the caller sees the exception that broke the
            // start.
            logger.LogWarning("Could not undo a partly started recording: {Error}", ex.Message);
        }
    }

    private async Task FollowRecordingStateAsync(ServiceAddress service, CancellationToken stop)
    {
        // The loop has no exit of its own: it ends when the call or the delay throws, as
        // Task.Delay does once stop is canceled.
        while (true)
        {
            var version = 0;
            // For example, a poll reads version 4, a stop replies and bumps it to 5, and the
            // poll's late true reply is then dropped in SetRecording.
            lock (_gate) version = _stateVersion;
            var reply = await Rpc.CallAsync(
                    callOptions => Skeletons(service).GetIsRecordingAsync(new Empty(), callOptions),
                    "Reading the recording state",
                    stop)
                .ConfigureAwait(false);
            SetRecording(reply.Value, explicitChange: false, version);
            await Task.Delay(pollInterval, stop).ConfigureAwait(false);
        }
    }

    private void ForgetRecordingState()
    {
        lock (_gate)
        {
            _stateVersion++;
            _isRecording = false;
        }
    }

    // A poll that was already answering when Start or Stop replied must not undo that reply.
    private void SetRecording(bool isRecording, bool explicitChange, int pollVersion = 0)
    {
        lock (_gate)
        {
            if (explicitChange) _stateVersion++;
            else if (pollVersion != _stateVersion)
            {
                logger.LogDebug("Ignoring a recording-state poll that began before the last start or stop.");
                return;
            }

            // An unchanged value raises nothing, though an explicit change has already bumped the
            // version above.
            if (_isRecording == isRecording) return;
            _isRecording = isRecording;
            // The event is raised while holding _gate, and only when the flag actually changed.
            events.Raise(RecordingStateChanged, this, new RecordingStateEventArgs(isRecording), "RecordingStateChanged");
        }
    }

    /// <summary>
    /// A new gRPC client is made for each call, over the channel that channels returns for that
    /// server.
    /// </summary>
    private CameraFeedService.CameraFeedServiceClient Feed(ServiceAddress server) => new(channels.Get(server));

    private SkeletonService.SkeletonServiceClient Skeletons(ServiceAddress service) => new(channels.Get(service));

    /// <summary>
    /// A camera is addressed by the server that hosts it and its ID on that server.
    /// </summary>
    private readonly record struct RecordingCamera(ServiceAddress Server, string CameraId);
}
