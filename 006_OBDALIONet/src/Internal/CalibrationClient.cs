using OBDALIO.Core;
using OBDALIO.GRPC.CVS;
using Grpc.Core;
using Microsoft.Extensions.Logging;

namespace OBDALIO.Net.Internal;

/// <summary>
/// Starts and stops camera calibrations on the vision server and follows its status stream. It
/// raises one start, progress or end event per status change, and it reads and sets the capture
/// bounds.
/// </summary>
internal sealed class CalibrationClient : ICalibrationClient, IComponentObserver, IFeedArea, IAsyncDisposable
{
    /// <summary>
    /// Used only when stopping a calibration this instance did not start: the status is polled at
    /// this pace until the server stops reporting it running.
    /// </summary>
    private static readonly TimeSpan StopPollInterval = TimeSpan.FromMilliseconds(200);

    private readonly IGrpcChannelFactory _channels;
    private readonly EventDispatcher _events;
    private readonly ILogger _logger;
    private readonly ServiceSlot _service = new("calibration service");
    private readonly FeedSet<ServiceAddress> _statusFeed;

    // One command sequence at a time.
    private readonly SemaphoreSlim _operation = new(1, 1);

    /// <summary>
    /// Guards _status, _ownRun, _active, _skipNextFeedEnd and _disposed. Events for the end of a
    /// calibration are raised while it is held.
    /// </summary>
    private readonly object _gate = new();

    // Kept current from the server's status feed, and reset to idle when the service is gone
    // or the client stops. Read from any thread, so it is guarded by the lock.
    private CalibrationStatus _status = CalibrationMath.Idle;

    // The run this instance started, while it runs.
    private OwnRun? _ownRun;

    // Cancelled when the client is deactivated, to stop everything in flight.
    private CancellationTokenSource _active = new();

    // Set when this instance's own run has reported its end while the status feed still saw
    // the calibration running, so the feed does not report the same end a second time.
    private bool _skipNextFeedEnd;

    private bool _disposed;

    public CalibrationClient(IGrpcChannelFactory channels,
                             EventDispatcher events,
                             ILogger logger,
                             TimeSpan retryDelay)
    {
        _channels = channels;
        _events = events;
        _logger = logger;
        _statusFeed = new FeedSet<ServiceAddress>(
            logger, retryDelay, "calibration status", FollowStatusAsync);
    }

    public event EventHandler<CalibrationStatusEventArgs>? CalibrationStarted;
    public event EventHandler<CalibrationStatusEventArgs>? CalibrationProgressChanged;
    public event EventHandler<CalibrationEndedEventArgs>? CalibrationEnded;

    public CalibrationStatus Status
    {
        get { lock (_gate) return _status; }
    }

    public async Task StartCalibrationAsync(CancellationToken cancellationToken = default)
    {
        ThrowIfDisposed();

        // The linked token ends both the wait for the semaphore and the command itself, whether
        // the caller cancels or the client deactivates.
        using var operation = LinkToActivePeriod(cancellationToken);
        await _operation.WaitAsync(operation.Token).ConfigureAwait(false);
        try
        {
            ServiceAddress service = _service.Require();

            // Starting is a toggle on the server, so a running calibration would be stopped
            // instead: refuse while one is running.
            if ((await ReadStatusAsync(service, operation.Token).ConfigureAwait(false)).IsRunning)
            {
                throw new AR51Exception(
                    AR51ErrorCode.Rejected,
                    "A calibration is already running. Stop it first, or wait until it ends.");
            }

            // This source belongs to the run, not to this call, because the stream outlives
            // StartCalibrationAsync. Cancelling it ends the follower with a Cancelled outcome.
            var runStop = new CancellationTokenSource();
            AsyncServerStreamingCall<OBDALIO.GRPC.CVS.CalibrationStatus> call = Calibration(service)
                .RunCameraCalibration(new OBDALIO.GRPC.CVS.DeviceInfo(), cancellationToken: runStop.Token);
            await WaitUntilStartedAsync(call, runStop, operation.Token).ConfigureAwait(false);

            lock (_gate)
            {
                if (_active.IsCancellationRequested)
                {
                    // The client stopped while the start was in flight: undo it rather than
                    // leave a calibration running nobody owns.
                    runStop.Cancel();
                    call.Dispose();
                    throw ClientStopping();
                }
                // The run is stored under the same lock as the _active check above. A deactivation
                // therefore either sees this run and stops it, or makes this check throw. The
                // OwnRun constructor starts FollowOwnRunAsync right away.
                _ownRun = new OwnRun(runStop, run => FollowOwnRunAsync(run, call));
            }
            _logger.LogInformation("Camera calibration started.");
        }
        catch (OperationCanceledException)
            when (!cancellationToken.IsCancellationRequested && operation.IsCancellationRequested)
        {
            // Reached only when deactivation caused the cancellation. A cancellation from the
            // caller's own token propagates unchanged.
            throw ClientStopping();
        }
        finally
        {
            _operation.Release();
        }
    }

    public async Task<CalibrationResult> StopCalibrationAsync(
        CancellationToken cancellationToken = default)
    {
        ThrowIfDisposed();

        using var operation = LinkToActivePeriod(cancellationToken);
        await _operation.WaitAsync(operation.Token).ConfigureAwait(false);
        try
        {
            ServiceAddress service = _service.Require();
            OwnRun? run;
            // The run is read before the status. A run that exists here is stopped and awaited
            // even if the server already reports idle.
            lock (_gate) run = _ownRun;

            CalibrationStatus status = await ReadStatusAsync(service, operation.Token).ConfigureAwait(false);
            if (!status.IsRunning && run is null)
            {
                // Nothing to stop: stopping is idempotent.
                _logger.LogInformation("Stop calibration: none is running.");
                return new CalibrationResult(CalibrationOutcome.Unknown, status.ReprojectionErrorPixels);
            }

            // The toggle stops the running calibration.
            await SendToggleAsync(service, operation.Token).ConfigureAwait(false);

            // The wait on the result ends with the operation token, but the run is still followed
            // afterwards and its end is still reported.
            if (run is not null)
            {
                // Our own run resolves with its real outcome (and its end is reported by
                // FollowOwnRunAsync).
                return await run.Result.Task.WaitAsync(operation.Token).ConfigureAwait(false);
            }

            // A calibration started elsewhere: wait until the server no longer reports it
            // running, and report the outcome as unknown.
            do
            {
                // The delay comes before each read, so the first read after the toggle is 200 ms
                // later. The loop has no bound but the operation token.
                await Task.Delay(StopPollInterval, operation.Token).ConfigureAwait(false);
                status = await ReadStatusAsync(service, operation.Token).ConfigureAwait(false);
            }
            while (status.IsRunning);
            return new CalibrationResult(CalibrationOutcome.Unknown, status.ReprojectionErrorPixels);
        }
        catch (OperationCanceledException)
            when (!cancellationToken.IsCancellationRequested && operation.IsCancellationRequested)
        {
            throw ClientStopping();
        }
        finally
        {
            _operation.Release();
        }
    }

    public async Task<CaptureBounds> GetCaptureBoundsAsync(CancellationToken cancellationToken = default)
    {
        ThrowIfDisposed();
        OBDALIO.GRPC.CVS.Calibration.CalibrationClient calibration = Calibration(_service.Require());
        BoundInfo response = await Rpc.CallAsync(
                callOptions => calibration.GetCaptureBoundsAsync(new Empty(), callOptions),
                "Reading the capture bounds",
                cancellationToken)
            .ConfigureAwait(false);
        return CalibrationMath.ToCaptureBounds(response);
    }

    public async Task SetCaptureBoundsAsync(CaptureBounds bounds, CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(bounds);
        // Arguments are checked before the disposed check, so a bad argument is reported even on a
        // disposed instance.
        if (!CalibrationMath.HasVolume(bounds))
        {
            throw new ArgumentException(
                $"The capture bounds must have a size above 0 on every axis; got {bounds.Size}.", nameof(bounds));
        }

        ThrowIfDisposed();
        OBDALIO.GRPC.CVS.Calibration.CalibrationClient calibration = Calibration(_service.Require());
        BoundInfo request = CalibrationMath.ToBoundInfo(bounds);
        await Rpc.CallAsync(
                callOptions => calibration.SetCaptureBoundsAsync(request, callOptions),
                "Setting the capture bounds",
                cancellationToken)
            .ConfigureAwait(false);
    }

    public void OnComponentsChanged(SystemComponents components)
    {
        ServiceAddress? calibrationService = components.FindVisionService("CalibrationService");
        _service.Set(calibrationService);

        lock (_gate)
        {
            // No service: that is idle, not a stale running status a caller would wait on.
            if (calibrationService is null) _status = CalibrationMath.Idle;
        }

        // An empty target list makes the feed stop following any server.
        _statusFeed.SetTargets(calibrationService is { } service ? [service] : []);
    }

    public void Activate()
    {
        lock (_gate)
        {
            if (_disposed)
            {
                _logger.LogDebug("Not activating calibration: the client is disposed.");
                return;
            }
            // A cancelled source is never reused: tokens linked to it would be cancelled from the
            // start.
            if (_active.IsCancellationRequested)
            {
                // Re-activated after a deactivation: the future calls run against a fresh
                // token.
                _active = new CancellationTokenSource();
            }
        }
        _statusFeed.Activate();
    }

    public async Task DeactivateAsync()
    {
        OwnRun? run;
        lock (_gate)
        {
            run = _ownRun;
            // Cancelled under the lock, so no start can store a new run after this point.
            _active.Cancel();
        }
        run?.Stop.Cancel();
        await _statusFeed.DeactivateAsync().ConfigureAwait(false);

        // Let a command in flight notice and finish, so the instance comes back quiet.
        await _operation.WaitAsync().ConfigureAwait(false);
        try
        {
            lock (_gate) run = _ownRun;
            run?.Stop.Cancel();
            // Waiting for the follower lets its end event be raised before the status and skip
            // flag are reset below.
            if (run is not null) await run.Completion.ConfigureAwait(false);
        }
        finally
        {
            _operation.Release();
        }

        lock (_gate)
        {
            _status = CalibrationMath.Idle;
            _skipNextFeedEnd = false;
        }
    }

    public async ValueTask DisposeAsync()
    {
        // Set before deactivating, so a concurrent Activate refuses and new commands throw.
        lock (_gate) _disposed = true;
        await DeactivateAsync().ConfigureAwait(false);
    }

    private void ThrowIfDisposed()
    {
        lock (_gate) ObjectDisposedException.ThrowIf(_disposed, this);
    }

    // A command is cancelled when either the caller says so or the client stops.
    private CancellationTokenSource LinkToActivePeriod(CancellationToken cancellationToken)
    {
        lock (_gate)
        {
            // Created under the lock because Activate may replace _active.
            return CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, _active.Token);
        }
    }

    private static OperationCanceledException ClientStopping()
    {
        return new OperationCanceledException("The AR 51 client is stopping.");
    }

    private OBDALIO.GRPC.CVS.Calibration.CalibrationClient Calibration(ServiceAddress service)
    {
        return new OBDALIO.GRPC.CVS.Calibration.CalibrationClient(_channels.Get(service));
    }

    // The server confirms the start with the stream's first message and keeps the stream
    // open until the calibration ends. The wait for that message is bounded by the caller's
    // token and by CallTimeout; either one cancels the run.
    private static async Task WaitUntilStartedAsync(
        AsyncServerStreamingCall<OBDALIO.GRPC.CVS.CalibrationStatus> call,
        CancellationTokenSource runStop,
        CancellationToken cancellationToken)
    {
        // A separate source, not linked, so the catch filters below can tell a timeout apart from
        // the caller's cancellation.
        using var timeout = new CancellationTokenSource(Rpc.CallTimeout);
        try
        {
            using CancellationTokenRegistration callerGaveUp = cancellationToken.Register(() => runStop.Cancel());
            using CancellationTokenRegistration serverTooSlow = timeout.Token.Register(() => runStop.Cancel());
            bool any = await call.ResponseStream.MoveNext(runStop.Token).ConfigureAwait(false);
            // The bare catch below also disposes the call for this throw.
            if (!any)
                // The server ended the stream without starting.
                throw new AR51Exception(AR51ErrorCode.Rejected, "The server did not start the calibration.");
        }
        catch (RpcException ex) when (cancellationToken.IsCancellationRequested)
        {
            call.Dispose();
            throw new OperationCanceledException("Starting the calibration was cancelled.", ex, cancellationToken);
        }
        catch (RpcException ex) when (timeout.IsCancellationRequested)
        {
            call.Dispose();
            throw new AR51Exception(
                AR51ErrorCode.Timeout, "The calibration service did not confirm the start in time.", ex);
        }
        catch (RpcException ex) when (ex.StatusCode == StatusCode.Cancelled)
        {
            // Neither the caller nor the timeout had cancelled, so this Cancelled status came from
            // the server.
            call.Dispose();
            throw new AR51Exception(
                AR51ErrorCode.Rejected,
                "The server refused to start the calibration: it is not ready " +
                "(another calibration may be running or ending).",
                ex);
        }
        catch (RpcException ex)
        {
            call.Dispose();
            throw RpcErrors.ToAR51Exception(ex, "Starting the calibration");
        }
        catch
        {
            // Any other failure still releases the call.
            call.Dispose();
            throw;
        }
    }

    private async Task<CalibrationStatus> ReadStatusAsync(ServiceAddress service, CancellationToken cancellationToken)
    {
        using CancellationTokenSource timeout = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
        // The filters below check the caller's token first. A cancellation is reported as a
        // timeout only when the caller did not cancel.
        timeout.CancelAfter(Rpc.CallTimeout);
        try
        {
            using AsyncServerStreamingCall<CalibrationVisualizationMessage> call = Calibration(service)
                .GetVisualization(new Empty(), cancellationToken: timeout.Token);
            // Only the first message is read. Disposing the call then ends the stream.
            return await call.ResponseStream.MoveNext(timeout.Token).ConfigureAwait(false)
                ? CalibrationMath.ToStatus(call.ResponseStream.Current)
                : CalibrationMath.Idle; // an empty stream reads as idle
        }
        catch (RpcException ex) when (cancellationToken.IsCancellationRequested)
        {
            throw new OperationCanceledException(
                "Reading the calibration status was cancelled.", ex, cancellationToken);
        }
        catch (RpcException ex) when (timeout.IsCancellationRequested)
        {
            throw new AR51Exception(
                AR51ErrorCode.Timeout, "The calibration service did not report its status in time.", ex);
        }
        catch (RpcException ex)
        {
            throw RpcErrors.ToAR51Exception(ex, "Reading the calibration status");
        }
    }

    private async Task SendToggleAsync(ServiceAddress service, CancellationToken cancellationToken)
    {
        using CancellationTokenSource timeout = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
        timeout.CancelAfter(Rpc.CallTimeout);
        try
        {
            using AsyncServerStreamingCall<OBDALIO.GRPC.CVS.CalibrationStatus> call = Calibration(service)
                .RunCameraCalibration(new OBDALIO.GRPC.CVS.DeviceInfo(), cancellationToken: timeout.Token);
            // A normal stop shows up as a Cancelled call from the server, caught below. A stream
            // that ends without any message is also taken as stopped.
            if (await call.ResponseStream.MoveNext(timeout.Token).ConfigureAwait(false))
            {
                // The calibration had ended by itself between the status read and the toggle,
                // so the toggle started a new calibration instead of stopping one. Undo it.
                await UndoAccidentalStartAsync(service, timeout.Token).ConfigureAwait(false);
            }
        }
        catch (RpcException ex)
            when (ex.StatusCode == StatusCode.Cancelled && !cancellationToken.IsCancellationRequested
                  && !timeout.IsCancellationRequested)
        {
            // A cancelled toggle call is the server's confirmation of the stop.
            _logger.LogDebug("The server confirmed the calibration stop.");
        }
        catch (RpcException ex) when (cancellationToken.IsCancellationRequested)
        {
            throw new OperationCanceledException(
                "Stopping the calibration was cancelled.", ex, cancellationToken);
        }
        catch (RpcException ex) when (timeout.IsCancellationRequested)
        {
            throw new AR51Exception(
                AR51ErrorCode.Timeout, "The calibration service did not confirm the stop in time.", ex);
        }
        catch (RpcException ex)
        {
            throw RpcErrors.ToAR51Exception(ex, "Stopping the calibration");
        }
    }

    // The toggle had started a new calibration (see SendToggleAsync): stop it with a second
    // toggle. A failure here is logged, not thrown.
    private async Task UndoAccidentalStartAsync(ServiceAddress service, CancellationToken cancellationToken)
    {
        _logger.LogWarning(
            "The calibration had already ended, so the stop request started a new one; stopping it again.");

        using AsyncServerStreamingCall<OBDALIO.GRPC.CVS.CalibrationStatus> undo = Calibration(service)
            .RunCameraCalibration(new OBDALIO.GRPC.CVS.DeviceInfo(), cancellationToken: cancellationToken);
        try
        {
            await undo.ResponseStream.MoveNext(cancellationToken).ConfigureAwait(false);
        }
        catch (RpcException ex)
        {
            _logger.LogDebug("The accidental calibration was stopped ({Status}).", ex.StatusCode);
        }
    }

    // Follows this instance's own calibration until it ends: the outcome comes from the
    // stream, and the end is reported once, to the subscribers and to whoever awaits the
    // result.
    private async Task FollowOwnRunAsync(OwnRun run, AsyncServerStreamingCall<OBDALIO.GRPC.CVS.CalibrationStatus> call)
    {
        await Task.Yield(); // the start path still holds the lock when this begins

        // The start confirmation was already read by WaitUntilStartedAsync.
        OBDALIO.GRPC.CVS.CalibrationStatus last = call.ResponseStream.Current;
        CalibrationOutcome outcome;
        try
        {
            while (await call.ResponseStream.MoveNext(run.Stop.Token).ConfigureAwait(false))
            {
                last = call.ResponseStream.Current;
            }
            // A stream that ends normally counts as a success whatever the last result text says.
            outcome = CalibrationOutcome.Succeeded;
        }
        catch (RpcException) when (run.Stop.IsCancellationRequested)
        {
            outcome = CalibrationOutcome.Cancelled;
        }
        catch (RpcException ex)
        {
            outcome = CalibrationMath.OutcomeOfFailedCall(last.Result, ex.StatusCode);
            if (outcome is CalibrationOutcome.Unknown)
            {
                _logger.LogWarning(
                    "Lost the calibration before it ended ({Status}: {Detail}).",
                    ex.StatusCode, ex.Status.Detail);
            }
        }
        catch (Exception ex)
        {
            outcome = CalibrationOutcome.Unknown;
            _logger.LogError(ex, "Unexpected error while following the calibration.");
        }
        finally
        {
            call.Dispose();
        }

        double error = CalibrationMath.FiniteError(last.ReprojectionError);
        var result = new CalibrationResult(outcome, error);
        _logger.LogInformation(
            "Camera calibration ended: {Outcome}, reprojection error {Error:F3} px.",
            outcome, error);

        // The run is cleared and the skip flag set under the same lock the status feed uses,
        // so the feed does not report this end again.
        lock (_gate)
        {
            if (ReferenceEquals(_ownRun, run)) _ownRun = null;
            // If the feed still reports this run as running, its next change to idle is this run's
            // end and must be skipped. If it already saw idle, it skipped that end because _ownRun
            // was still set.
            _skipNextFeedEnd = _status.IsRunning;
            _events.Raise(CalibrationEnded, this, new CalibrationEndedEventArgs(result), nameof(CalibrationEnded));
        }
        // Set after the event and outside the lock. Awaiters of Result are resumed asynchronously
        // (see 539), not on this thread.
        run.Result.TrySetResult(result);
    }

    // The status feed: follows the server's calibration status stream and republishes it as
    // events.
    private async Task FollowStatusAsync(ServiceAddress service, CancellationToken stop)
    {
        using AsyncServerStreamingCall<CalibrationVisualizationMessage> call = Calibration(service)
            .GetVisualization(new Empty(), cancellationToken: stop);
        while (await call.ResponseStream.MoveNext(stop).ConfigureAwait(false))
        {
            // Runs until the stop token fires or the server ends the stream. A failure propagates
            // to the feed.
            OnStatus(CalibrationMath.ToStatus(call.ResponseStream.Current));
        }
    }

    private void OnStatus(CalibrationStatus status)
    {
        lock (_gate)
        {
            if (_active.IsCancellationRequested)
            {
                // A status read in flight while the client stops is not reported.
                _logger.LogTrace("Ignoring a calibration status that arrived while the client was stopping.");
                return;
            }
            CalibrationStatus previous = _status;
            // A status equal to the current one raises nothing, not even progress.
            if (previous == status) return;
            _status = status;

            // Idle to running: started. Running to running: progress. Idle to idle: nothing.
            // Running to idle: ended.
            if (!previous.IsRunning && status.IsRunning)
            {
                _events.Raise(CalibrationStarted, this, new CalibrationStatusEventArgs(status), nameof(CalibrationStarted));
                return;
            }
            if (status.IsRunning)
            {
                _events.Raise(CalibrationProgressChanged, this, new CalibrationStatusEventArgs(status), nameof(CalibrationProgressChanged));
                return;
            }
            if (!previous.IsRunning)
            {
                _logger.LogTrace("The idle calibration status changed; nothing to report.");
                return;
            }

            // A calibration just ended. This instance's own run reports its end itself.
            if (_ownRun is not null || _skipNextFeedEnd)
            {
                // The flag is consumed by one end only.
                _skipNextFeedEnd = false;
                _logger.LogDebug("The status feed saw the end of this client's own calibration; it is reported by that run.");
                return;
            }

            // The feed cannot know the outcome. The error is taken from the last running status
            // because the idle status may carry 0.
            var result = new CalibrationResult(CalibrationOutcome.Unknown, previous.ReprojectionErrorPixels);
            _events.Raise(CalibrationEnded, this, new CalibrationEndedEventArgs(result), nameof(CalibrationEnded));
        }
    }

    // One run this instance started, and its end.
    private sealed class OwnRun
    {
        public CancellationTokenSource Stop { get; }
        public Task Completion { get; }
        /// <summary>
        /// Keeps the awaiter of StopCalibrationAsync from running inline inside TrySetResult.
        /// </summary>
        public TaskCompletionSource<CalibrationResult> Result { get; } =
            new(TaskCreationOptions.RunContinuationsAsynchronously);

        public OwnRun(CancellationTokenSource stop, Func<OwnRun, Task> follow)
        {
            Stop = stop;
            // The follower starts here, so Completion is set before the constructor returns.
            Completion = follow(this);
        }
    }
}
