// Stands in for the vision server's CameraFeedService: the file's cameras, placeholder JPEG feeds
// at the asked size and rate, camera fields kept as set, auto-tune as state that its start and
// cancel move and a clock advances, and each camera's recording state.
using System.Collections.Concurrent;
using System.Diagnostics;
using Grpc.Core;
using OBDALIO.Core;
using OBDALIO.GRPC.CVS;

namespace CvsServer;

sealed class CameraFeedServiceImpl : CameraFeedService.CameraFeedServiceBase
{
    /// <summary>How long an auto-tune of the stand-in's cameras takes.</summary>
    static readonly TimeSpan AutoTuneTime = TimeSpan.FromSeconds(3);

    readonly Frames _frames;
    readonly ConcurrentDictionary<string, ConcurrentDictionary<string, double>> _fields = new();
    readonly ConcurrentDictionary<string, string> _readyFile = new();
    readonly ConcurrentDictionary<string, string> _recordingFile = new();
    readonly object _autoTuneGate = new();
    AutoTuneMode _autoTuneMode = AutoTuneMode.Idle;
    string[] _autoTuneCameras = [];
    readonly Stopwatch _autoTuneClock = new();

    public CameraFeedServiceImpl(Frames frames)
    {
        _frames = frames;
        foreach (var camera in frames.Cameras)
            _fields[camera.Id] = new ConcurrentDictionary<string, double>(camera.Fields ?? []);
    }

    CameraLine Camera(string id) =>
        _frames.Cameras.FirstOrDefault(c => c.Id == id) ?? throw new RpcException(new Status(StatusCode.NotFound, $"No camera {id}"));

    public override Task<GetAvailableCamerasResponse> GetAvailableCameras(Empty request, ServerCallContext context) =>
        Task.FromResult(new GetAvailableCamerasResponse
        {
            CameraInfos =
            {
                _frames.Cameras.Select(c => new CvsCameraInfo
                {
                    Id = c.Id, Width = c.Width, Height = c.Height, FrameRate = c.Fps, IsConnected = true,
                    Intrisic = Wire.Bytes(c.Intrinsic), Extrensic = Wire.Bytes(c.Extrinsic), Distortion = Wire.Bytes(c.Distortion),
                    Fields = { _fields[c.Id].OrderBy(f => f.Key).Select(f => new SetCvsCameraField { Id = c.Id, FieldName = f.Key, Value = f.Value }) }
                })
            }
        });

    /// <summary>
    /// Flat grey frames of the asked size (the camera's own where none is asked) at the asked
    /// rate, each camera a grey of its own, until the caller stops; the end is logged.
    /// </summary>
    public override async Task GetCameraFeed(CvsCameraFeedRequest request, IServerStreamWriter<CvsCameraFeedResponse> responseStream, ServerCallContext context)
    {
        var camera = Camera(request.CameraId);
        var width = request.Width > 0 ? request.Width : camera.Width;
        var height = request.Height > 0 ? request.Height : camera.Height;
        var rate = request.FrameRate > 0 ? request.FrameRate : camera.Fps;
        var jpg = Google.Protobuf.ByteString.CopyFrom(Jpeg.Flat(width, height, (byte)(64 + 128 * Array.IndexOf(_frames.Cameras, camera) / Math.Max(1, _frames.Cameras.Length - 1))));
        var clock = Stopwatch.StartNew();
        try
        {
            for (long sent = 0; !context.CancellationToken.IsCancellationRequested; sent++)
            {
                await responseStream.WriteAsync(new CvsCameraFeedResponse { Jpg = jpg, ActualFPS = sent == 0 ? rate : (float)(sent / clock.Elapsed.TotalSeconds) });
                var next = TimeSpan.FromSeconds((sent + 1.0) / rate) - clock.Elapsed;
                if (next > TimeSpan.Zero) await Task.Delay(next, context.CancellationToken).ContinueWith(_ => { });
            }
        }
        finally { Console.WriteLine($"Camera {request.CameraId} feed ended"); }
    }

    public override Task<Float64Message> GetFieldValue(GetCvsCameraField request, ServerCallContext context)
    {
        Camera(request.Id);
        if (!_fields[request.Id].TryGetValue(request.FieldName, out var value))
            throw new RpcException(new Status(StatusCode.NotFound, $"Camera {request.Id} has no field {request.FieldName}"));
        return Task.FromResult(new Float64Message { Value = value });
    }

    public override Task<Float64Message> SetFieldValue(SetCvsCameraField request, ServerCallContext context)
    {
        Camera(request.Id);
        _fields[request.Id][request.FieldName] = request.Value;
        return Task.FromResult(new Float64Message { Value = request.Value });
    }

    public override Task<Empty> GetRecordingReady(CvsCameraGetRecordingReadyRequest request, ServerCallContext context)
    {
        Camera(request.CameraId);
        _readyFile[request.CameraId] = request.FileName;
        Console.WriteLine($"Camera {request.CameraId} ready to record to {request.FileName}");
        return Task.FromResult(new Empty());
    }

    /// <summary>Records to the file that GetRecordingReady named; refused without one.</summary>
    public override Task<Empty> StartRecording(CvsCameraIdRequest request, ServerCallContext context)
    {
        Camera(request.CameraId);
        if (_recordingFile.ContainsKey(request.CameraId))
            throw new RpcException(new Status(StatusCode.FailedPrecondition, $"Camera {request.CameraId} is already recording"));
        if (!_readyFile.TryRemove(request.CameraId, out var file))
            throw new RpcException(new Status(StatusCode.FailedPrecondition, $"Camera {request.CameraId} is not ready to record"));
        _recordingFile[request.CameraId] = file;
        Console.WriteLine($"Camera {request.CameraId} recording to {file}");
        return Task.FromResult(new Empty());
    }

    public override Task<Empty> StopRecording(CvsCameraIdRequest request, ServerCallContext context)
    {
        Camera(request.CameraId);
        if (!_recordingFile.TryRemove(request.CameraId, out var file))
            throw new RpcException(new Status(StatusCode.FailedPrecondition, $"Camera {request.CameraId} is not recording"));
        Console.WriteLine($"Camera {request.CameraId} stopped recording to {file}");
        return Task.FromResult(new Empty());
    }

    /// <summary>The auto-tune now: a running one completes once its time is up.</summary>
    AutoTuneStatus AutoTuneNow()
    {
        lock (_autoTuneGate)
        {
            var progress = (float)Math.Min(1, _autoTuneClock.Elapsed / AutoTuneTime);
            if (_autoTuneMode == AutoTuneMode.Running && progress >= 1)
            {
                _autoTuneMode = AutoTuneMode.Completed;
                _autoTuneClock.Stop();
            }
            var status = new AutoTuneStatus { Mode = _autoTuneMode, Progress = _autoTuneMode == AutoTuneMode.Idle ? 0 : progress };
            status.CameraStatus.AddRange(_autoTuneCameras.Select(id => new CameraAutoTuneStatus { CameraId = id, Progress = status.Progress }));
            return status;
        }
    }

    public override Task<AutoTuneResponse> StartAutoTune(StartAutoTuneRequest request, ServerCallContext context)
    {
        var cameras = request.ApplyToAllCameras ? _frames.Cameras.Select(c => c.Id).ToArray() : request.CameraIds.Distinct().ToArray();
        var unknown = cameras.Where(id => _frames.Cameras.All(c => c.Id != id)).ToArray();
        lock (_autoTuneGate)
        {
            string error = AutoTuneNow().Mode == AutoTuneMode.Running ? "An auto-tune is already running."
                : cameras.Length == 0 ? "No camera to tune."
                : unknown.Length > 0 ? $"No camera {string.Join(", ", unknown)}."
                : null;
            if (error == null)
            {
                _autoTuneMode = AutoTuneMode.Running;
                _autoTuneCameras = cameras;
                _autoTuneClock.Restart();
            }
            return Task.FromResult(new AutoTuneResponse { Success = error == null, Error = error ?? "" });
        }
    }

    public override Task<AutoTuneResponse> CancelAutoTune(Empty request, ServerCallContext context)
    {
        lock (_autoTuneGate)
        {
            var running = AutoTuneNow().Mode == AutoTuneMode.Running;
            if (running)
            {
                _autoTuneMode = AutoTuneMode.Cancelled;
                _autoTuneClock.Stop();
            }
            return Task.FromResult(new AutoTuneResponse { Success = running, Error = running ? "" : "No auto-tune is running." });
        }
    }

    public override Task SubscribeAutoTuneStatus(Empty request, IServerStreamWriter<AutoTuneStatus> responseStream, ServerCallContext context) =>
        Wire.Changes(AutoTuneNow, responseStream, context.CancellationToken);
}
