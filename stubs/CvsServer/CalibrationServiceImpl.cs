// Stands in for the vision server's Calibration service: one calibration at a time that advances
// with a clock. RunCameraCalibration starts a camera calibration, or stops the one running;
// RunCVtoDeviceCalibration runs the device's; GetVisualization reports the run's state; the
// capture bounds start as the space the file's people move in and are kept as set.
using Grpc.Core;
using OBDALIO.Core;
using OBDALIO.GRPC.CVS;

namespace CvsServer;

sealed class CalibrationServiceImpl : Calibration.CalibrationBase
{
    /// <summary>Steps of a run, and the time between them.</summary>
    const int Steps = 10;
    static readonly TimeSpan StepTime = TimeSpan.FromMilliseconds(300);

    sealed class Run
    {
        public readonly CancellationTokenSource Stop = new();
        public CalibrationStatus Status;
    }

    readonly object _gate = new();
    Run _run;
    CalibrationStatus _last = new();
    BoundInfo _bounds;

    public CalibrationServiceImpl(Frames frames)
    {
        var points = frames.Items.SelectMany(f => f.Skeletons).SelectMany(s => s.Positions.Chunk(3)).ToArray();
        if (points.Length == 0) points = [[0f, 0f, 0f]];
        float Min(int axis) => points.Min(p => p[axis]);
        float Max(int axis) => points.Max(p => p[axis]);
        _bounds = new BoundInfo
        {
            Center = new Vector3 { X = (Min(0) + Max(0)) / 2, Y = (Min(1) + Max(1)) / 2, Z = (Min(2) + Max(2)) / 2 },
            Extents = new Vector3 { X = (Max(0) - Min(0)) / 2, Y = (Max(1) - Min(1)) / 2, Z = (Max(2) - Min(2)) / 2 }
        };
    }

    /// <summary>
    /// Streams the run's progress until it completes; the error falls as it goes. The run ends
    /// as cancelled when it is stopped or its caller goes.
    /// </summary>
    async Task Calibrate(Run run, CalibrationModes mode, IServerStreamWriter<CalibrationStatus> responseStream, ServerCallContext context)
    {
        using var stop = CancellationTokenSource.CreateLinkedTokenSource(run.Stop.Token, context.CancellationToken);
        try
        {
            for (var step = 0; step <= Steps; step++)
            {
                var progress = (double)step / Steps;
                var status = new CalibrationStatus
                {
                    Mode = mode, Progress = progress, Quality = progress * 0.95, ReprojectionError = 0.25 + 1.5 * (1 - progress),
                    Result = step == Steps ? "Completed" : "Running"
                };
                lock (_gate) run.Status = status;
                await responseStream.WriteAsync(status);
                if (step < Steps) await Task.Delay(StepTime, stop.Token);
            }
            Console.WriteLine($"Calibration {mode} completed");
        }
        catch (OperationCanceledException)
        {
            Console.WriteLine($"Calibration {mode} stopped");
            throw new RpcException(new Status(StatusCode.Cancelled, "The calibration was stopped."));
        }
        finally
        {
            lock (_gate)
            {
                _last = run.Status;
                if (_run == run) _run = null;
            }
        }
    }

    public override Task RunCameraCalibration(DeviceInfo request, IServerStreamWriter<CalibrationStatus> responseStream, ServerCallContext context)
    {
        Run run;
        lock (_gate)
        {
            if (_run != null)
            {
                _run.Stop.Cancel();
                _run = null;
                throw new RpcException(new Status(StatusCode.Cancelled, "The running calibration was stopped."));
            }
            run = _run = new Run();
        }
        Console.WriteLine("Camera calibration started");
        return Calibrate(run, CalibrationModes.CalibrationModeCamera, responseStream, context);
    }

    public override Task RunCVtoDeviceCalibration(DeviceInfo request, IServerStreamWriter<CalibrationStatus> responseStream, ServerCallContext context)
    {
        Run run;
        lock (_gate)
        {
            if (_run != null)
                throw new RpcException(new Status(StatusCode.FailedPrecondition, "A calibration is running."));
            run = _run = new Run();
        }
        Console.WriteLine($"Device calibration of {request.Name} ({request.IpAddress}:{request.Port}) started");
        return Calibrate(run, CalibrationModes.CalibrationModeDevice, responseStream, context);
    }

    CalibrationVisualizationMessage Visualization()
    {
        lock (_gate)
        {
            var status = _run?.Status ?? _last;
            return new CalibrationVisualizationMessage
            {
                Mode = _run == null ? CalibrationModes.CalibrationModeIdle : status?.Mode ?? CalibrationModes.CalibrationModeIdle,
                Progress = status?.Progress ?? 0, Quality = status?.Quality ?? 0, ReprojectionError = status?.ReprojectionError ?? 0,
                Title = _run == null ? "Idle" : "Calibrating", Message = status?.Result ?? ""
            };
        }
    }

    public override Task GetVisualization(Empty request, IServerStreamWriter<CalibrationVisualizationMessage> responseStream, ServerCallContext context) =>
        Wire.Changes(Visualization, responseStream, context.CancellationToken);

    public override Task<BoundInfo> GetCaptureBounds(Empty request, ServerCallContext context)
    {
        lock (_gate) return Task.FromResult(_bounds.Clone());
    }

    public override Task<Empty> SetCaptureBounds(BoundInfo request, ServerCallContext context)
    {
        lock (_gate) _bounds = request.Clone();
        return Task.FromResult(new Empty());
    }
}
