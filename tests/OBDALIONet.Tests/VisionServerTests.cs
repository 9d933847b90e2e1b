/*
 * Integration tests that start a PicoOms, the vision server as a separate process and an
 * AR51Client. They drive the client's skeleton, object, server, camera, calibration and recording
 * jobs against them, and check the results against the sample frames file, the server's console
 * output and the client's events. Each test builds its own VisionSystem and disposes it with
 * `await using`, so nothing carries over between tests. Events arrive on other threads and are
 * gathered in concurrent queues. WaitFor polls those queues until the condition holds. The last
 * test kills the server mid-stream and starts a new one to show the client finds it again.
 */
extern alias oms;
using System.Collections.Concurrent;
using System.Numerics;
using System.Runtime.InteropServices;
using System.Text.Json;
using Google.Protobuf;
using Grpc.Net.Client;
using oms::OBDALIO.Discovery;
using HandsInfoRequest = OBDALIO.GRPC.CVS.HandsInfoRequest;
using SkeletonService = OBDALIO.GRPC.CVS.SkeletonService;
using OBDALIO.Net;
using OBDALIO.Tests;
using Xunit;

namespace OBDALIONet.Tests;

/// <summary>
/// AR51Client's vision jobs against the vision server stand-in (stubs/CvsServer, its own process)
/// and a PicoOms, both peers found by discovery, inside sandbox-net.
/// </summary>
[Collection("OMS")]
public class VisionServerTests
{
    /// <summary>
    /// Patience and WaitFor come from ClientTests, so these tests wait with the same limits as the
    /// other client tests.
    /// </summary>
    static TimeSpan Patience => ClientTests.Patience;
    static Task WaitFor(Func<bool> condition) => ClientTests.WaitFor(condition);

    /// <summary>An OMS, the vision server registered with it, and a connected client.</summary>
    sealed class VisionSystem : IAsyncDisposable
    {
        public readonly PicoOms Oms = new();
        /// <summary>
        /// Nullable and writable because StopServer clears it and the reconnect test puts a fresh
        /// process here.
        /// </summary>
        public CvsServerProcess? Server;
        public readonly AR51Client Client = new();

        /// <summary>
        /// The order matters. The OMS must run before the server can find it by discovery. The
        /// server must be registered before the client starts, or the client would see no vision
        /// services. WaitAsync(Patience) makes a hung client start fail with a TimeoutException.
        /// </summary>
        public static async Task<VisionSystem> Start()
        {
            var system = new VisionSystem();
            await system.Oms.Start();
            system.Server = new CvsServerProcess();
            await system.Server.WaitUntilRegistered();
            await system.Client.StartAsync().WaitAsync(Patience);
            return system;
        }

        /// <summary>The address the vision server registered its skeleton service under.</summary>
        public string SkeletonServiceUri()
        {
            var cvs = Oms.RegistrationServer.Service.Components.First(c => c.Services.Contains("SkeletonService"));
            return $"http://{cvs.Ip}:{cvs.Port}";
        }

        /// <summary>
        /// Can be called more than once: after the first call Server is null and the `?.` skips
        /// Dispose. DisposeAsync relies on this after a test has already stopped the server.
        /// </summary>
        public void StopServer()
        {
            Server?.Dispose();
            Server = null;
        }

        /// <summary>
        /// Tears down in reverse of Start: client first, then the server process, then the OMS.
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            await Client.DisposeAsync();
            StopServer();
            await Oms.Stop();
        }
    }

    /// <summary>The sample file's values for each skeleton or object id, frame by frame.</summary>
    static List<float[]> FileValues(string list, string id, string field) =>
        File.ReadLines(CvsServerProcess.SampleFrames)
            .Select(line => JsonDocument.Parse(line).RootElement)
            .Where(line => line.TryGetProperty(list, out _))
            .SelectMany(line => line.GetProperty(list).EnumerateArray())
            .Where(item => item.GetProperty("id").GetString() == id)
            .Select(item => item.GetProperty(field).EnumerateArray().Select(v => v.GetSingle()).ToArray())
            .ToList();

    /// <summary>
    /// The absolute difference accepts a timestamp up to ten seconds either side of now, so a small
    /// clock skew in either direction still passes.
    /// </summary>
    static bool Recent(DateTimeOffset time) => Math.Abs((DateTimeOffset.UtcNow - time).TotalSeconds) < 10;

    [Fact]
    public async Task Skeletons_arrive_decoded_with_the_hands_a_device_sent_and_stop_when_asked()
    {
        await using var system = await VisionSystem.Start();
        var skeletons = system.Client.Skeletons;
        var received = new ConcurrentQueue<Skeleton>();
        skeletons.SkeletonReceived += (_, e) => received.Enqueue(e.Skeleton);
        Assert.True(skeletons.IsAvailable);

        // A device tells the server its hands for p1, as 002's SkeletonClient does.
        Vector3[] leftHand = Enumerable.Range(0, 23).Select(i => new Vector3(i * 0.01f, 1.2f, -0.5f)).ToArray();
        // Opens its own channel straight to the registered skeleton service, bypassing the client.
        // MemoryMarshal.AsBytes sends the 23 Vector3 values as raw floats, 23 × 12 = 276 bytes,
        // with no copy into a float array.
        using (var channel = GrpcChannel.ForAddress(system.SkeletonServiceUri()))
            await new SkeletonService.SkeletonServiceClient(channel).SendHandsAsync(new HandsInfoRequest
            {
                SkeletonId = "p1", DeviceId = "phone-1",
                LeftHandRawPositions = ByteString.CopyFrom(MemoryMarshal.AsBytes(leftHand.AsSpan())),
            });

        Skeleton? withHand = null;
        // The token bounds the read to Patience. The loop ends on the first p1 frame that carries
        // a left hand, because frames before the hands were sent have none.
        using (var reading = new CancellationTokenSource(Patience))
            await foreach (Skeleton skeleton in skeletons.StreamAsync(reading.Token))
                if (skeleton.Id == "p1" && skeleton.LeftHand is not null)
                {
                    withHand = skeleton;
                    break;
                }
        Assert.NotNull(withHand);
        // Only the left hand was sent, so the right hand must stay null and the device id must be
        // the one in the request.
        Assert.Equal(("phone-1", null), (withHand.DeviceId, withHand.RightHand));
        Assert.Equal(leftHand, withHand.LeftHand!.Positions);
        // Positions are flattened to x, y, z per joint. They must equal some frame of the sample
        // file, not a particular one, since the server replays the file while the test waits.
        Assert.Contains(FileValues("skeletons", "p1", "positions"),
                        frame => frame.SequenceEqual(withHand.Positions.SelectMany(p => new[] { p.X, p.Y, p.Z })));
        Assert.Contains(FileValues("skeletons", "p1", "confidence"), frame => frame.SequenceEqual(withHand.Confidences));
        Assert.True(Recent(withHand.CaptureTime) && Recent(withHand.ReceivedTime));

        // Waiting for p2 gives time for several p1 frames. Their capture times must already be in
        // ascending order, since Order sorts them and the result must equal the list as received.
        await WaitFor(() => received.Any(s => s.Id == "p2"));
        var p1Times = received.Where(s => s.Id == "p1").Select(s => s.CaptureTime).ToList();
        Assert.Equal(p1Times.Order(), p1Times);

        await skeletons.StopAsync();
        // The 200 ms lets frames already in flight land. The count is taken only after that, and
        // must not grow over the next 500 ms.
        await Task.Delay(200);
        int count = received.Count;
        await Task.Delay(500);
        Assert.Equal(count, received.Count);
        // Restarting the stream on the same object must deliver new frames to the same handler.
        await skeletons.StartAsync();
        await WaitFor(() => received.Count > count);
    }

    [Fact]
    public async Task Tracked_objects_arrive_decoded()
    {
        await using var system = await VisionSystem.Start();
        var objects = system.Client.ObjectDetection;
        var received = new ConcurrentQueue<TrackedObject>();
        objects.ObjectReceived += (_, e) => received.Enqueue(e.Object);
        Assert.True(objects.IsAvailable);

        // The first object the stream yields is expected to be the cart, id "1".
        TrackedObject? cart = null;
        using (var reading = new CancellationTokenSource(Patience))
            await foreach (TrackedObject item in objects.StreamAsync(reading.Token))
            {
                cart = item;
                break;
            }

        Assert.NotNull(cart);
        Assert.Equal(("1", "cart"), (cart.Id, cart.Name));
        Assert.Contains(FileValues("objects", "1", "position"), position => position.SequenceEqual([cart.Position.X, cart.Position.Y, cart.Position.Z]));
        // The rotation must have length 1 to three decimal places.
        Assert.Equal(1, cart.Rotation.Length(), 3);
        Assert.True(Recent(cart.CaptureTime));
        // At least three objects through the event shows the stream keeps running after the first
        // item.
        await WaitFor(() => received.Count >= 3);
        await objects.StopAsync();
    }

    [Fact]
    public async Task Servers_follow_the_watchdog_whose_commands_change_the_status_it_reports()
    {
        await using var system = await VisionSystem.Start();
        var servers = system.Client.Servers;
        ServerInfo server = Assert.Single(servers.Servers);
        Assert.Equal("watchdog", server.Name);

        // Besides returning the states, this checks one rule on every call: pid and uptime are
        // present exactly when the server reports Running.
        async Task<(ServerState, TrackingState)> Status()
        {
            ServerStatus status = await servers.GetStatusAsync(server);
            Assert.Equal(status.Server == ServerState.Running, status.ProcessId is not null && status.Uptime is not null);
            return (status.Server, status.Tracking);
        }

        Assert.Equal((ServerState.Running, TrackingState.Running), await Status());
        // Stopping and starting tracking moves only the tracking state; the server process stays
        // Running.
        await servers.StopTrackingAsync(server);
        Assert.Equal((ServerState.Running, TrackingState.Idle), await Status());
        await servers.StartTrackingAsync(server);
        Assert.Equal((ServerState.Running, TrackingState.Running), await Status());
        await servers.QuitServerAsync(server);
        Assert.Equal(ServerState.NotRunning, (await Status()).Item1);
        // With the process quit, starting tracking is refused with Rejected rather than
        // relaunching it.
        var refused = await Assert.ThrowsAsync<AR51Exception>(() => servers.StartTrackingAsync(server));
        Assert.Equal(AR51ErrorCode.Rejected, refused.ErrorCode);
        await servers.LaunchServerAsync(server);
        Assert.Equal(ServerState.Running, (await Status()).Item1);
        // Launching a server that already runs is refused too.
        refused = await Assert.ThrowsAsync<AR51Exception>(() => servers.LaunchServerAsync(server));
        Assert.Equal(AR51ErrorCode.Rejected, refused.ErrorCode);
        await servers.ForceQuitServerAsync(server);
        Assert.Equal(ServerState.NotRunning, (await Status()).Item1);
        // Relaunch starts it again from the NotRunning left by the force quit.
        await servers.RelaunchServerAsync(server);
        Assert.Equal(ServerState.Running, (await Status()).Item1);
    }

    [Fact]
    public async Task Cameras_list_with_calibration_preview_keep_settings_and_auto_tune()
    {
        await using var system = await VisionSystem.Start();
        var cameras = system.Client.Cameras;

        var list = await cameras.GetCamerasAsync();
        // The cameras come back in id order, and the checks below rely on cam-1 being first.
        Assert.Equal(["cam-1", "cam-2"], list.Select(camera => camera.Id));
        CameraInfo cam1 = list[0];
        Assert.Equal(("cam-1", 1280, 720, 30, true), (cam1.Name, cam1.Width, cam1.Height, cam1.FrameRate, cam1.IsConnected));
        Assert.Equal((900f, 900f, 640f, 360f), (cam1.Calibration.Fx, cam1.Calibration.Fy, cam1.Calibration.Cx, cam1.Calibration.Cy));
        Assert.Equal(new LensDistortion(0.012f, -0.031f, 0, 0, 0.004f), cam1.Calibration.Distortion);
        // The extrinsic's translation (row ends 0, -0.9475, 5.3247) lands in the view's last row.
        Assert.Equal(new Vector3(0, -0.9475f, 5.3247f), cam1.Calibration.WorldToCamera.Translation);

        var frames = new List<CameraFrame>();
        // FitWidth 320 scales the 1280×720 camera down keeping its aspect: 720 × 320 / 1280 = 180,
        // hence 320×180. The loop adds three frames, then breaks on the fourth.
        await foreach (CameraFrame frame in cameras.StreamPreviewAsync("cam-1", new PreviewOptions { FitWidth = 320, FrameRate = 10 }))
            if (frames.Count < 3) frames.Add(frame); else break;
        Assert.All(frames, frame => Assert.Equal((320, 180), (frame.Width, frame.Height)));

        CameraSettings settings = await cameras.GetSettingsAsync("cam-2");
        // These are cam-2's values before any change; cam-1 is checked against the same values
        // after the change.
        Assert.Equal(new CameraSettings(8000, 1, 1, 0, 100, 100, 100, 100, false, false), settings);
        // `with` copies the settings and changes only gain, contrast and rotation.
        CameraSettings wanted = settings with { Gain = 2.5, Contrast = 3, Rotate180 = true };
        Assert.Equal(wanted, await cameras.SetSettingsAsync("cam-2", wanted));
        Assert.Equal(wanted, await cameras.GetSettingsAsync("cam-2"));
        // Setting cam-2 must leave cam-1 as it was, so settings are kept per camera.
        Assert.Equal(settings, await cameras.GetSettingsAsync("cam-1"));

        var events = new ConcurrentQueue<string>();
        var ended = new ConcurrentQueue<AutoTuneEndedEventArgs>();
        cameras.AutoTuneStarted += (_, e) => events.Enqueue("started");
        // Progress events are labelled by whether the status is an estimate or came from the
        // server. The test below needs at least one server-reported one.
        cameras.AutoTuneProgressChanged += (_, e) => events.Enqueue(e.Status.IsEstimated ? "estimate" : "progress");
        cameras.AutoTuneEnded += (_, e) => ended.Enqueue(e);

        await cameras.StartAutoTuneAsync(new AutoTuneOptions { CameraIds = ["cam-1"] });
        // The status reads running as soon as the start call returns, before any progress event.
        Assert.True(cameras.AutoTuneStatus.IsRunning);
        await WaitFor(() => !ended.IsEmpty);
        var completed = Assert.Single(ended);
        // A finished run reports progress 1.0 from the server, not an estimate, and is no longer
        // running.
        Assert.Equal((AutoTuneOutcome.Completed, false, 1.0, false), (completed.Outcome, completed.Status.IsRunning, completed.Status.Progress, completed.Status.IsEstimated));
        Assert.Equal(["cam-1"], completed.Status.Cameras.Select(camera => camera.CameraId));
        Assert.Equal("started", events.First());
        Assert.Contains("progress", events);

        await cameras.StartAutoTuneAsync(new AutoTuneOptions { CameraIds = ["cam-1", "cam-2"] });
        // Waits until the server itself reports both cameras, not an estimate, so the cancel
        // reaches a run the server knows about.
        await WaitFor(() => cameras.AutoTuneStatus is { IsRunning: true, IsEstimated: false, Cameras.Count: 2 });
        await cameras.CancelAutoTuneAsync();
        // Two ended events in all: the completed run and the cancelled one.
        await WaitFor(() => ended.Count == 2);
        Assert.Equal(AutoTuneOutcome.Cancelled, ended.Last().Outcome);
        Assert.False(cameras.AutoTuneStatus.IsRunning);
    }

    [Fact]
    public async Task Calibration_runs_are_followed_to_their_end_and_bounds_are_kept()
    {
        await using var system = await VisionSystem.Start();
        var calibration = system.Client.Calibration;
        var events = new ConcurrentQueue<string>();
        var results = new ConcurrentQueue<CalibrationResult>();
        calibration.CalibrationStarted += (_, e) => events.Enqueue("started");
        calibration.CalibrationProgressChanged += (_, e) => events.Enqueue("progress");
        calibration.CalibrationEnded += (_, e) => results.Enqueue(e.Result);
        Assert.False(calibration.Status!.IsRunning);

        // Stopped while it runs: cancelled.
        await calibration.StartCalibrationAsync();
        // Waits for a progress event so the stop below hits a run that is really under way.
        await WaitFor(() => calibration.Status!.IsRunning && events.Contains("progress"));
        // A second start while one runs is refused rather than restarting it.
        var refused = await Assert.ThrowsAsync<AR51Exception>(() => calibration.StartCalibrationAsync());
        Assert.Equal(AR51ErrorCode.Rejected, refused.ErrorCode);
        // The stop call returns the run's result itself; the same result also comes through
        // CalibrationEnded.
        CalibrationResult stopped = await calibration.StopCalibrationAsync();
        Assert.Equal(CalibrationOutcome.Cancelled, stopped.Outcome);
        await WaitFor(() => !calibration.Status!.IsRunning);

        // Left to run: it succeeds with the server's last reprojection error.
        await calibration.StartCalibrationAsync();
        await WaitFor(() => results.Count == 2);
        // The ended results arrive in run order: the cancelled one, then a success carrying the
        // server's last reprojection error.
        Assert.Equal(new[] { stopped, new CalibrationResult(CalibrationOutcome.Succeeded, 0.25) }, results);
        Assert.Equal(2, events.Count(e => e == "started"));
        // Stopping with no run going gives Unknown rather than throwing.
        Assert.Equal(CalibrationOutcome.Unknown, (await calibration.StopCalibrationAsync()).Outcome);
        await WaitFor(() => !calibration.Status!.IsRunning);

        CaptureBounds bounds = await calibration.GetCaptureBoundsAsync();
        // The server starts with a box of real size on each axis.
        Assert.True(bounds.Size is { X: > 0, Y: > 1, Z: > 0 });
        // The bounds must come back equal after the round trip through the server.
        var wanted = new CaptureBounds(new Vector3(0.5f, 1, -1), new Vector3(4, 2.5f, 3));
        await calibration.SetCaptureBoundsAsync(wanted);
        Assert.Equal(wanted, await calibration.GetCaptureBoundsAsync());
    }

    [Fact]
    public async Task Recording_starts_and_stops_the_cameras_and_the_tracking_data()
    {
        await using var system = await VisionSystem.Start();
        var recording = system.Client.Recording;
        var states = new ConcurrentQueue<bool>();
        recording.RecordingStateChanged += (_, e) => states.Enqueue(e.IsRecording);

        await recording.StartRecordingAsync(new RecordingOptions { Name = "take1", CameraIds = ["cam-1", "cam-2"] });
        Assert.True(recording.IsRecording);
        // The recording state flips at once, but the server logs its skeleton recording
        // asynchronously, so the test waits for the line.
        await WaitFor(() => system.Server!.Output.Contains("Skeleton recording started: take1"));
        // Each camera records into a folder under the take's name.
        Assert.Contains("Camera cam-2 recording to ~/Videos/take1/cam-2", system.Server!.Output);
        // A second recording while one runs is refused.
        var refused = await Assert.ThrowsAsync<AR51Exception>(() => recording.StartRecordingAsync(new RecordingOptions { Name = "take2" }));
        Assert.Equal(AR51ErrorCode.Rejected, refused.ErrorCode);

        await recording.StopRecordingAsync();
        Assert.False(recording.IsRecording);
        await WaitFor(() => system.Server!.Output.Contains("Camera cam-1 stopped recording") && system.Server!.Output.Contains("Skeleton recording stopped: take1"));
        // A second stop finds nothing to stop.
        await recording.StopRecordingAsync();

        // A recording started by someone else shows through the poll.
        using (var channel = GrpcChannel.ForAddress(system.SkeletonServiceUri()))
            await new SkeletonService.SkeletonServiceClient(channel).StartRecordingAsync(new OBDALIO.Core.StringMessage { Value = "elsewhere" });
        // No client call here: IsRecording turns true only through the client's poll of the
        // server.
        await WaitFor(() => recording.IsRecording);
        // Three changes: the test's start, its stop, and the outside start. The second stop raised
        // none.
        Assert.Equal([true, false, true], states);
    }

    [Fact]
    public async Task The_streams_and_the_server_list_come_back_when_the_vision_server_returns()
    {
        await using var system = await VisionSystem.Start();
        var client = system.Client;
        var skeletons = new ConcurrentQueue<Skeleton>();
        var objects = new ConcurrentQueue<TrackedObject>();
        var changes = new ConcurrentQueue<ServersChangedEventArgs>();
        client.Skeletons.SkeletonReceived += (_, e) => skeletons.Enqueue(e.Skeleton);
        client.ObjectDetection.ObjectReceived += (_, e) => objects.Enqueue(e.Object);
        client.Servers.ServersChanged += (_, e) => changes.Enqueue(e);
        // Both streams must be delivering before the server is killed, so the loss below is
        // mid-stream.
        await WaitFor(() => !skeletons.IsEmpty && !objects.IsEmpty);
        ServerInfo before = Assert.Single(client.Servers.Servers);

        // The server's process ends mid-stream; a new one registers at other ports.
        system.StopServer();
        // Both streams report unavailable once the process is gone.
        await WaitFor(() => !client.Skeletons.IsAvailable && !client.ObjectDetection.IsAvailable);
        system.Server = new CvsServerProcess();
        await system.Server.WaitUntilRegistered();
        await WaitFor(() => client.Skeletons.IsAvailable && client.ObjectDetection.IsAvailable);
        // The queues are cleared so the counts below come only from the new server.
        skeletons.Clear();
        objects.Clear();
        await WaitFor(() => skeletons.Count > 5 && objects.Count > 5);

        Assert.Equal(ConnectionState.Connected, client.State);
        // ServersChanged fired twice: first a removal, when the old server left, then an addition
        // for the new one.
        Assert.Equal(new[] { (0, 1), (1, 0) }, changes.Select(e => (e.Added.Count, e.Removed.Count)));
        // The new server's entry differs from the old one, since it registered at other ports.
        Assert.NotEqual(before, Assert.Single(client.Servers.Servers));
    }
}
