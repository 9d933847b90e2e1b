using System.Runtime.CompilerServices;
using OBDALIO.Core;
using OBDALIO.GRPC.CVS;
using CameraFeedServiceClient = OBDALIO.GRPC.CVS.CameraFeedService.CameraFeedServiceClient;
using Grpc.Core;
using Microsoft.Extensions.Logging;

namespace OBDALIO.Net.Internal;

/// <summary>
/// The <see cref="ICameraClient" /> implementation.
/// <para>
/// Every camera call goes to the camera service that owns the camera.
/// </para>
/// <para>
/// The auto-tune status a call reports is the merge over the participating camera
/// services of what those services report over the <c>SubscribeAutoTuneStatus</c>
/// server stream. Right after an auto-tune is started the client reports the estimate
/// of <see cref="AutoTuneEstimate" /> until a camera service reports progress.
/// StartAutoTune and CancelAutoTune fan out to the camera services; a camera service
/// that cannot cancel an auto-tune lets it finish on its own.
/// </para>
/// </summary>
internal sealed class CameraClient : ICameraClient, IComponentObserver, IFeedArea, IAsyncDisposable
{
    /// <summary>
    /// The shared not-running status, with zero progress and no cameras, reported whenever there
    /// are no participants.
    /// </summary>
    private static readonly AutoTuneStatus NoAutoTune =
        new(false, 0, Array.Empty<CameraAutoTuneStatus>());

    /// <summary>
    /// The number of progress steps the estimate raises before it finishes.
    /// </summary>
    private const int EstimateSteps = 10;

    /// <summary>
    /// Guards the status dictionaries, the reported status, the estimate and the disposed flag;
    /// events are raised while it is held.
    /// </summary>
    private readonly object _gate = new();

    private readonly Dictionary<ServiceAddress, OBDALIO.GRPC.CVS.AutoTuneStatus> _autoTuneByServer = new();
    /// <summary>
    /// The services whose statuses make up the reported run.
    /// </summary>
    private readonly HashSet<ServiceAddress> _autoTuneParticipants = new();
    private readonly FeedSet<ServiceAddress> _autoTuneFeed;
    private readonly TimeSpan _estimateDuration;
    private readonly IGrpcChannelFactory _channels;
    private readonly CameraDirectory _directory;
    private readonly EventDispatcher _events;
    private readonly ILogger _logger;

    private AutoTuneStatus _autoTuneStatus = NoAutoTune;
    /// <summary>
    /// Non-null only while an estimate runs.
    /// </summary>
    private CancellationTokenSource? _estimate;
    private bool _disposed;

    public CameraClient(IGrpcChannelFactory channels, CameraDirectory directory,
        EventDispatcher events, ILogger logger, TimeSpan retryDelay, TimeSpan estimateDuration)
    {
        _channels = channels;
        _directory = directory;
        _events = events;
        _logger = logger;
        _estimateDuration = estimateDuration;

        // One SubscribeAutoTuneStatus stream per target service; errors are left to the FeedSet.
        _autoTuneFeed = new FeedSet<ServiceAddress>(logger, retryDelay, "auto-tune status",
            FollowAutoTuneAsync);
    }

    public event EventHandler<AutoTuneStatusEventArgs>? AutoTuneStarted;

    public event EventHandler<AutoTuneStatusEventArgs>? AutoTuneProgressChanged;

    public event EventHandler<AutoTuneEndedEventArgs>? AutoTuneEnded;

    public AutoTuneStatus AutoTuneStatus
    {
        get
        {
            lock (_gate)
            {
                return _autoTuneStatus;
            }
        }
    }

    // ICameraClient -------------------------------------------------------------

    public async Task<IReadOnlyList<CameraInfo>> GetCamerasAsync(CancellationToken cancellationToken = default)
    {
        ThrowIfDisposed();

        var locations = await _directory.RefreshAsync(cancellationToken).ConfigureAwait(false);
        return locations.Select(location => location.Camera).ToList();
    }

    /// <summary>
    /// Pulls preview frames of a camera from the camera service that owns it until the
    /// consumer breaks out. A break closes the stream cleanly; a cancellation raises
    /// <see cref="OperationCanceledException" />.
    /// </summary>
    public async IAsyncEnumerable<CameraFrame> StreamPreviewAsync(string cameraId, PreviewOptions? options = null,
        [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        // An async iterator runs nothing until the first MoveNextAsync, so a disposed client or an
        // unknown camera shows up at enumeration, not when this method is called.
        ThrowIfDisposed();

        var effective = options ?? new PreviewOptions();

        var location = await _directory.ResolveAsync(cameraId, cancellationToken).ConfigureAwait(false);
        var request = PreviewRequest(location.Camera, effective);
        var call = Feed(location.Server).GetCameraFeed(request, cancellationToken: cancellationToken);

        // Disposing the call when the consumer breaks out or the stream ends closes the server
        // stream.
        using (call)
        {
            // Stays false until a frame has been handed to the consumer, so a stream failure can
            // be reported differently before and after the first frame.
            var requestingFrame = false;

            while (true)
            {
                bool moved;
                try
                {
                    // A yield return cannot sit inside a try that has a catch clause, so only
                    // MoveNext is wrapped and the frame is yielded outside the try.
                    moved = await call.ResponseStream.MoveNext(cancellationToken).ConfigureAwait(false);
                }
                catch (RpcException exception) when (cancellationToken.IsCancellationRequested)
                {
                    throw new OperationCanceledException("The preview was cancelled.", exception,
                        cancellationToken);
                }
                catch (RpcException exception)
                {
                    throw RpcErrors.ToStreamException(exception, "Previewing camera " + cameraId,
                        requestingFrame);
                }

                if (!moved)
                {
                    yield break;
                }

                requestingFrame = true;
                yield return ToFrame(call.ResponseStream.Current, request);
            }
        }
    }

    public async Task<CameraSettings> GetSettingsAsync(string cameraId,
        CancellationToken cancellationToken = default)
    {
        ThrowIfDisposed();

        var location = await _directory.ResolveAsync(cameraId, cancellationToken).ConfigureAwait(false);
        var values = await ReadFieldsAsync(location.Server, cameraId, cancellationToken)
            .ConfigureAwait(false);
        return CameraSettingsCodec.ToSettings(values);
    }

    public async Task<CameraSettings> SetSettingsAsync(string cameraId, CameraSettings settings,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(settings);

        ThrowIfDisposed();

        var location = await _directory.ResolveAsync(cameraId, cancellationToken).ConfigureAwait(false);

        // The service exposes per-field access only. Unchanged fields are not written.
        var current = await ReadFieldsAsync(location.Server, cameraId, cancellationToken)
            .ConfigureAwait(false);

        var wanted = CameraSettingsCodec.ToValues(settings);

        var feed = Feed(location.Server);
        // Fields are written one at a time; a failure stops the loop and leaves the fields written
        // before it in place.
        for (var index = 0; index < CameraSettingsCodec.FieldNames.Count; index++)
        {
            if (current[index] == wanted[index])
            {
                continue;
            }

            var request = new SetCvsCameraField
            {
                Id = cameraId,
                FieldName = CameraSettingsCodec.FieldNames[index],
                Value = wanted[index],
            };

            var reply = await Rpc.CallAsync(callOptions => feed.SetFieldValueAsync(request, callOptions),
                    "Setting " + request.FieldName + " of camera " + cameraId, cancellationToken)
                .ConfigureAwait(false);

            // Keeps the value the service reports back, so the returned settings show what was
            // applied rather than what was asked for.
            current[index] = reply.Value;
        }

        return CameraSettingsCodec.ToSettings(current);
    }

    public async Task StartAutoTuneAsync(AutoTuneOptions? options = null,
        CancellationToken cancellationToken = default)
    {
        ThrowIfDisposed();

        // Null options or an empty camera list means every detected camera; none at all is
        // rejected.
        var cameraIds = options is { CameraIds.Count: > 0 } chosen
            ? (IReadOnlyList<string>)chosen.CameraIds
            : await AllCameraIdsAsync(cancellationToken).ConfigureAwait(false);

        var requests = await ChosenCamerasRequestsAsync(cameraIds, cancellationToken)
            .ConfigureAwait(false);

        // All owning services are started concurrently; if any refuses or fails, the call throws
        // even though others may already have started, and no estimate begins.
        await Task.WhenAll(requests.Select(
            request => StartAutoTuneOnAsync(request.Server, request.Request, cancellationToken)))
            .ConfigureAwait(false);

        // The client estimates the rest of the auto-tune until a camera service
        // reports its own status over the subscription.
        BeginEstimate(cameraIds.Distinct().ToList());
    }

    public async Task CancelAutoTuneAsync(CancellationToken cancellationToken = default)
    {
        ThrowIfDisposed();

        // Cancels on every known camera service, not only those taking part in the run.
        var servers = _directory.RequireServers();

        await Task.WhenAll(servers.Select(
            server => CancelAutoTuneOnAsync(server, cancellationToken))).ConfigureAwait(false);

        // A cancelled run is no longer estimated; the reported status falls back to the merge,
        // and the run ends as cancelled.
        lock (_gate)
        {
            if (_estimate is not null)
            {
                StopEstimateUnderLock();
                _autoTuneStatus = MergeParticipantsUnderLock();

                _events.Raise(AutoTuneEnded, this,
                    new AutoTuneEndedEventArgs(AutoTuneOutcome.Cancelled, _autoTuneStatus),
                    nameof(AutoTuneEnded));
            }
        }
    }

    // IComponentObserver --------------------------------------------------------

    /// <summary>
    /// Forgets the auto-tune statuses of removed camera services, merges the rest
    /// unless an estimate runs, and follows the set of camera services.
    /// </summary>
    public void OnComponentsChanged(SystemComponents components)
    {
        var servers = components.FindVisionServices("CameraFeedService");

        lock (_gate)
        {
            // ToList is needed because Except is lazy; removing from the dictionary while its keys
            // are being enumerated would throw.
            foreach (var removed in _autoTuneByServer.Keys.Except(servers).ToList())
            {
                _autoTuneByServer.Remove(removed);
                _autoTuneParticipants.Remove(removed);
            }

            // While an estimate runs the merged status is not recomputed, so the estimate stays
            // the reported status.
            if (_estimate is not null)
            {
                // The participants reported by the streams replace the cameras tuned
                // by the just-started auto-tune once a stream reports them.
                _logger.LogDebug(
                    "Registration changed during an estimated auto-tune; the estimate keeps running.");
            }
            else
            {
                _autoTuneStatus = MergeParticipantsUnderLock();
            }
        }

        // Called after the lock is released.
        _autoTuneFeed.SetTargets(servers);
    }

    public void Activate()
    {
        lock (_gate)
        {
            if (_disposed)
            {
                _logger.LogDebug("Not activating cameras: the client is disposed.");
                return;
            }
        }

        _autoTuneFeed.Activate();
    }

    public async Task DeactivateAsync()
    {
        // The feed is stopped before the state is cleared; clearing a running status raises no
        // AutoTuneEnded.
        await _autoTuneFeed.DeactivateAsync().ConfigureAwait(false);

        lock (_gate)
        {
            StopEstimateUnderLock();
            _autoTuneByServer.Clear();
            _autoTuneParticipants.Clear();
            _autoTuneStatus = NoAutoTune;
        }
    }

    // Operations ----------------------------------------------------------------

    private CameraFeedServiceClient Feed(ServiceAddress server)
    {
        return new CameraFeedServiceClient(_channels.Get(server));
    }

    /// <summary>
    /// Builds the request for one preview, fitting the picture inside the requested
    /// area and defaulting to the camera's own frame rate. A preview is always JPEG,
    /// with the consumer's quality clamped to 1-100.
    /// </summary>
    private static CvsCameraFeedRequest PreviewRequest(CameraInfo camera, PreviewOptions options)
    {
        var (width, height) = CameraMath.FitInside(camera.Width, camera.Height, options.FitWidth,
            options.FitHeight);

        return new CvsCameraFeedRequest
        {
            CameraId = camera.Id,
            Width = width,
            Height = height,
            FrameRate = Math.Max(1, options.FrameRate ?? camera.FrameRate),
            JpgQuality = Math.Clamp(options.JpegQuality, 1, 100),
        };
    }

    /// <summary>
    /// Converts one feed response into a <see cref="CameraFrame" />. The actual size
    /// comes from the JPEG itself, falling back to the requested size when it cannot
    /// be read.
    /// </summary>
    private CameraFrame ToFrame(CvsCameraFeedResponse response, CvsCameraFeedRequest request)
    {
        var data = response.Jpg.Memory;
        if (!CameraMath.TryGetJpegSize(data.Span, out var width, out var height))
        {
            _logger.LogDebug(
                "Could not read the size of a preview frame from camera {Camera}; reporting the requested size.",
                request.CameraId);

            (width, height) = (request.Width, request.Height);
        }

        // The timestamp is the client's receive time, not the capture time.
        return new CameraFrame(data, width, height, response.ActualFPS, DateTimeOffset.UtcNow);
    }

    /// <summary>
    /// Reads every field of the camera through the service that owns it, in
    /// <see cref="CameraSettingsCodec.FieldNames" /> order.
    /// </summary>
    private async Task<double[]> ReadFieldsAsync(ServiceAddress server, string cameraId,
        CancellationToken cancellationToken)
    {
        var feed = Feed(server);

        // Task.WhenAll keeps input order, so the values line up with FieldNames; any failed read
        // fails the whole read.
        var values = await Task.WhenAll(CameraSettingsCodec.FieldNames.Select(fieldName =>
            {
                var request = new GetCvsCameraField { Id = cameraId, FieldName = fieldName };

                return Rpc.CallAsync(callOptions => feed.GetFieldValueAsync(request, callOptions),
                    "Reading " + fieldName + " of camera " + cameraId, cancellationToken);
            }))
            .ConfigureAwait(false);

        return values.Select(value => value.Value).ToArray();
    }

    /// <summary>
    /// The detected cameras, for when an auto-tune does not choose any.
    /// </summary>
    private async Task<IReadOnlyList<string>> AllCameraIdsAsync(CancellationToken cancellationToken)
    {
        var locations = await _directory.RefreshAsync(cancellationToken).ConfigureAwait(false);
        if (locations.Count == 0)
        {
            throw new AR51Exception(AR51ErrorCode.Rejected, "There is no camera to auto-tune.");
        }

        return locations.Select(location => location.Camera.Id).ToList();
    }

    /// <summary>
    /// Groups the chosen cameras by the camera service that owns them, with the
    /// requests the camera services receive.
    /// </summary>
    private async Task<List<(ServiceAddress Server, StartAutoTuneRequest Request)>>
        ChosenCamerasRequestsAsync(IEnumerable<string> cameraIds, CancellationToken cancellationToken)
    {
        var requestByServer = new Dictionary<ServiceAddress, StartAutoTuneRequest>();

        // A camera listed twice is sent only once.
        foreach (var cameraId in cameraIds.Distinct())
        {
            var location = await _directory.ResolveAsync(cameraId, cancellationToken)
                .ConfigureAwait(false);

            if (!requestByServer.TryGetValue(location.Server, out var request))
            {
                request = new StartAutoTuneRequest
                {
                    ApplyToAllCameras = false,
                    Parameters = AutoTuneMerge.AllParameters(),
                };

                requestByServer[location.Server] = request;
            }

            request.CameraIds.Add(cameraId);
        }

        return requestByServer.Select(pair => (pair.Key, pair.Value)).ToList();
    }

    private async Task StartAutoTuneOnAsync(ServiceAddress server, StartAutoTuneRequest request,
        CancellationToken cancellationToken)
    {
        var response = await Rpc.CallAsync(
                callOptions => Feed(server).StartAutoTuneAsync(request, callOptions), "Starting auto-tune",
                cancellationToken)
            .ConfigureAwait(false);

        // A refusal in the reply becomes a Rejected error naming the service.
        if (!response.Success)
        {
            throw new AR51Exception(AR51ErrorCode.Rejected,
                $"Starting auto-tune on {server} was refused: {response.Error}");
        }
    }

    private async Task CancelAutoTuneOnAsync(ServiceAddress server, CancellationToken cancellationToken)
    {
        try
        {
            // Only an Unimplemented status is swallowed; any other failure fails the whole cancel
            // once every service's call has finished.
            await Rpc.CallAsync(callOptions => Feed(server).CancelAutoTuneAsync(new Empty(), callOptions),
                    "Cancelling auto-tune", cancellationToken)
                .ConfigureAwait(false);
        }
        catch (AR51Exception exception) when (exception.InnerException is RpcException inner
                                              && inner.StatusCode == StatusCode.Unimplemented)
        {
            // A camera service that cannot cancel a running auto-tune lets it finish
            // on its own.
            _logger.LogInformation(
                "The camera server {Server} cannot cancel auto-tune; a running auto-tune finishes on its own.",
                server);
        }
    }

    // Auto-tune status -----------------------------------------------------------

    /// <summary>
    /// Starts reporting the estimate of a just-started auto-tune of the given cameras.
    /// A camera service that reports progress stops the estimate; a status that says
    /// there is no auto-tune does not stop it.
    /// </summary>
    private void BeginEstimate(IReadOnlyList<string> cameraIds)
    {
        CancellationTokenSource estimate;

        lock (_gate)
        {
            if (_disposed)
            {
                _logger.LogDebug("Not estimating auto-tune progress: the client is disposed.");
                return;
            }

            // A run already reported by the streams is not replaced by an estimate; its events
            // keep coming from the streams.
            if (_autoTuneStatus.IsRunning)
            {
                _logger.LogDebug(
                    "Not estimating auto-tune progress: an auto-tune is already being reported.");
                return;
            }

            estimate = _estimate = new CancellationTokenSource();

            _autoTuneStatus = AutoTuneEstimate.Running(cameraIds, 0);

            _events.Raise(AutoTuneStarted, this, new AutoTuneStatusEventArgs(_autoTuneStatus),
                nameof(AutoTuneStarted));
        }

        // Not awaited; the estimate runs outside the lock and handles its own cancellation.
        _ = RunEstimateAsync(estimate, cameraIds);
    }

    /// <summary>
    /// Walks the estimate from its first to its last step, one step per tenth of the
    /// duration. Every step raises the progress, and the last raises the end.
    /// </summary>
    private async Task RunEstimateAsync(CancellationTokenSource estimate,
        IReadOnlyList<string> cameraIds)
    {
        // One tenth of the duration per step: 30 s gives 3 s steps, progress 0.1 to 0.9 on steps 1
        // to 9, and Finished with Completed on step 10.
        var step = _estimateDuration / EstimateSteps;

        try
        {
            for (var stepNumber = 1; stepNumber <= EstimateSteps; stepNumber++)
            {
                await Task.Delay(step, estimate.Token).ConfigureAwait(false);

                lock (_gate)
                {
                    // A camera service's report or the client's stop superseded the
                    // estimate.
                    if (estimate.IsCancellationRequested)
                    {
                        _logger.LogDebug(
                            "The auto-tune estimate stopped: a server reported real progress, or the client stopped.");

                        return;
                    }

                    if (stepNumber < EstimateSteps)
                    {
                        _autoTuneStatus = AutoTuneEstimate.Running(cameraIds,
                            stepNumber / (double)EstimateSteps);

                        _events.Raise(AutoTuneProgressChanged, this,
                            new AutoTuneStatusEventArgs(_autoTuneStatus),
                            nameof(AutoTuneProgressChanged));
                    }
                    else
                    {
                        // Clearing the estimate lets stream reports and component changes merge
                        // again; the finished estimate stays the reported status until then.
                        _estimate = null;
                        _autoTuneStatus = AutoTuneEstimate.Finished(cameraIds);

                        _events.Raise(AutoTuneEnded, this,
                            new AutoTuneEndedEventArgs(AutoTuneOutcome.Completed, _autoTuneStatus),
                            nameof(AutoTuneEnded));
                    }
                }
            }
        }
        catch (OperationCanceledException)
        {
            _logger.LogDebug(
                "The auto-tune estimate stopped: a server reported real progress, or the client stopped.");
        }
    }

    private void StopEstimateUnderLock()
    {
        // Cancelled under the lock, and the estimate checks its token under the same lock, so no
        // step is raised after a stop.
        _estimate?.Cancel();
        _estimate = null;
    }

    /// <summary>
    /// Keeps one camera service's <c>SubscribeAutoTuneStatus</c> stream open and
    /// records what it reports until the feed stops or the stream is closed from
    /// outside.
    /// </summary>
    private async Task FollowAutoTuneAsync(ServiceAddress server, CancellationToken stop)
    {
        using var call = Feed(server).SubscribeAutoTuneStatus(new Empty(), cancellationToken: stop);

        while (await call.ResponseStream.MoveNext(stop).ConfigureAwait(false))
        {
            OnAutoTuneStatus(server, call.ResponseStream.Current);
        }
    }

    /// <summary>
    /// Records a camera service's status, stops an estimate that a server reports
    /// real progress for, and raises the events of the auto-tune as the set of
    /// participating camera services reports it.
    /// </summary>
    private void OnAutoTuneStatus(ServiceAddress server, OBDALIO.GRPC.CVS.AutoTuneStatus status)
    {
        lock (_gate)
        {
            // A report that races the removal of its service is dropped so the removed service is
            // not written back into the dictionaries.
            if (!_directory.Servers.Contains(server))
            {
                _logger.LogDebug(
                    "Ignoring an auto-tune status from {Server}: it is no longer registered.",
                    server);

                return;
            }

            // Recorded even when idle or during an estimate, so a later merge sees it.
            _autoTuneByServer[server] = status;

            if (_estimate is not null)
            {
                // An idle report during an estimate is taken to mean the service has not begun
                // yet, so the estimate keeps running and no event is raised.
                if (status.Mode == AutoTuneMode.Idle)
                {
                    _logger.LogTrace("Auto-tune status from {Server} is idle; keeping the estimate.",
                        server);

                    return;
                }

                _logger.LogInformation(
                    "The camera server {Server} reports auto-tune progress; it replaces the estimate.",
                    server);

                StopEstimateUnderLock();

                // The estimate's status counts as running, so the switch to real reports raises no
                // second AutoTuneStarted; the real run starts with only this service as a
                // participant.
                _autoTuneParticipants.Clear();
                _autoTuneParticipants.Add(server);
            }

            var previous = _autoTuneStatus;

            // A new run starts over with the camera services that report progress;
            // during a run, every camera service that reports progress joins it.
            var participantsTuning = _autoTuneByServer
                .Where(pair => pair.Value.Mode == AutoTuneMode.Running)
                .Select(pair => pair.Key)
                .ToList();

            // A new run starts over with the services now reporting progress; services left over
            // from an earlier run are dropped.
            if (!previous.IsRunning && participantsTuning.Count > 0)
            {
                _autoTuneParticipants.Clear();
            }

            // Participants only accumulate during a run, so a service that has finished stays in
            // the merge until the whole run ends.
            _autoTuneParticipants.UnionWith(participantsTuning);

            var current = _autoTuneStatus = MergeParticipantsUnderLock();

            if (!previous.IsRunning && current.IsRunning)
            {
                _events.Raise(AutoTuneStarted, this, new AutoTuneStatusEventArgs(current),
                    nameof(AutoTuneStarted));
            }
            else if (previous.IsRunning && !current.IsRunning)
            {
                // The outcome is taken from the participants' last statuses.
                var outcome = AutoTuneMerge.Outcome(ParticipantStatusesUnderLock());

                _events.Raise(AutoTuneEnded, this, new AutoTuneEndedEventArgs(outcome, current),
                    nameof(AutoTuneEnded));
            }
            else if (current.IsRunning && !AutoTuneMerge.SameProgress(previous, current))
            {
                _events.Raise(AutoTuneProgressChanged, this, new AutoTuneStatusEventArgs(current),
                    nameof(AutoTuneProgressChanged));
            }
        }
    }

    /// <summary>
    /// The merge of the auto-tune participants' statuses, or no auto-tune when there
    /// are no participants.
    /// </summary>
    private AutoTuneStatus MergeParticipantsUnderLock()
    {
        // No participants means no auto-tune, never an empty merge.
        return _autoTuneParticipants.Count == 0
            ? NoAutoTune
            : AutoTuneMerge.Merge(ParticipantStatusesUnderLock());
    }

    /// <summary>
    /// The statuses the auto-tune participants have reported so far.
    /// </summary>
    private List<OBDALIO.GRPC.CVS.AutoTuneStatus> ParticipantStatusesUnderLock()
    {
        return _autoTuneParticipants
            .Where(_autoTuneByServer.ContainsKey)
            .Select(server => _autoTuneByServer[server])
            .ToList();
    }

    // Disposal -------------------------------------------------------------------

    public async ValueTask DisposeAsync()
    {
        lock (_gate)
        {
            // Set before deactivating so Activate and BeginEstimate refuse from here on and public
            // calls throw ObjectDisposedException.
            _disposed = true;
        }

        await DeactivateAsync().ConfigureAwait(false);
    }

    private void ThrowIfDisposed()
    {
        lock (_gate)
        {
            ObjectDisposedException.ThrowIf(_disposed, this);
        }
    }
}
