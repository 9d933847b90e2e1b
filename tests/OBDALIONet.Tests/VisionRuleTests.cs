using System.Numerics;
using Grpc.Core;
using OBDALIO.GRPC.CVS;
using OBDALIO.GRPC.Watchdog;
using OBDALIO.Net;
using OBDALIO.Net.Internal;
using Xunit;
using WireAutoTuneStatus = OBDALIO.GRPC.CVS.AutoTuneStatus;
using WireCameraAutoTuneStatus = OBDALIO.GRPC.CVS.CameraAutoTuneStatus;

namespace OBDALIONet.Tests;

/// <summary>The rules the camera, calibration and server jobs rest on: settings encoding, auto-tune
/// merging, calibration math and watchdog status parsing.</summary>
public class VisionRuleTests
{
    // Settings go out as ten doubles in the wire order, flags as 1 or 0; they come back with whole
    // numbers rounded half to even and any non-zero flag as true.
    [Theory]
    [InlineData(new double[] { 8000, 1.5, 0.8, 2.5, 3.5, 100.4, 110.5, 120.6, 1, 0 }, 2, 4, 100, 110, 121, true, false)]
    [InlineData(new double[] { 0, 0, 1, -1.4, 7, 0, 0, 0, 0, -2 }, -1, 7, 0, 0, 0, false, true)]
    public void Settings_are_encoded_in_the_wire_order(double[] values, int contrast, int saturation,
        int red, int green, int blue, bool rotate, bool excluded)
    {
        CameraSettings settings = CameraSettingsCodec.ToSettings(values);

        Assert.Equal(new CameraSettings(values[0], values[1], values[2], contrast, saturation, red, green, blue, rotate, excluded),
                     settings);
        Assert.Equal([values[0], values[1], values[2], contrast, saturation, red, green, blue, rotate ? 1 : 0, excluded ? 1 : 0],
                     CameraSettingsCodec.ToValues(settings));
    }

    static WireAutoTuneStatus Tune(AutoTuneMode mode, float progress, params string[] cameras)
    {
        var status = new WireAutoTuneStatus { Mode = mode, Progress = progress };
        status.CameraStatus.AddRange(cameras.Select(id => new WireCameraAutoTuneStatus { CameraId = id, Progress = progress }));
        return status;
    }

    // Modes by their wire number: 1 Running, 2 Completed, 3 Failed, 4 Cancelled.
    // While any server runs only the running ones are averaged; the cameras of all are listed.
    // The outcome: Failed over Cancelled over Completed.
    [Theory]
    [InlineData(new[] { 1, 1, 2 }, new[] { 0.4f, 0.6f, 1f }, true, 0.5, AutoTuneOutcome.Completed)]
    [InlineData(new[] { 2, 4 }, new[] { 1f, 0.5f }, false, 0.75, AutoTuneOutcome.Cancelled)]
    [InlineData(new[] { 4, 3, 1 }, new[] { 0.2f, 0.3f, 0.9f }, true, 0.9, AutoTuneOutcome.Failed)]
    [InlineData(new int[0], new float[0], false, 0.0, AutoTuneOutcome.Completed)]
    public void Auto_tune_statuses_merge_over_the_servers(int[] modes, float[] progress,
        bool running, double expectedProgress, AutoTuneOutcome outcome)
    {
        var statuses = modes.Select((mode, i) => Tune((AutoTuneMode)mode, progress[i], $"cam{i}")).ToList();

        OBDALIO.Net.AutoTuneStatus merged = AutoTuneMerge.Merge(statuses);

        Assert.Equal((running, expectedProgress), (merged.IsRunning, Math.Round(merged.Progress, 5)));
        Assert.Equal(modes.Select((_, i) => $"cam{i}"), merged.Cameras.Select(camera => camera.CameraId));
        Assert.All(merged.Cameras, camera => Assert.Null(camera.Error));
        Assert.Equal(outcome, AutoTuneMerge.Outcome(statuses));
    }

    // Modes: 0 idle, 1 camera, 2 device. A visualization message is running unless its mode is idle; progress is clamped, a
    // non-finite or negative error reads as 0 and the message falls back to the title.
    [Theory]
    [InlineData(0, 0.5, 1.2, "", "", false, 0.5, 1.2, null)]
    [InlineData(1, 1.3, double.NaN, " ", "Calibrating", true, 1.0, 0.0, "Calibrating")]
    [InlineData(2, -0.2, -3, "Move the wand", "Calibrating", true, 0.0, 0.0, "Move the wand")]
    public void Calibration_status_reads_the_visualization(int mode, double progress, double error,
        string message, string title, bool running, double expectedProgress, double expectedError, string? text)
    {
        var status = CalibrationMath.ToStatus(new CalibrationVisualizationMessage
        {
            Mode = (CalibrationModes)mode, Progress = progress, ReprojectionError = error, Message = message, Title = title,
        });

        Assert.Equal(new OBDALIO.Net.CalibrationStatus(running, expectedProgress, expectedError, text), status);
    }

    // A failed stream: "Failed" as the last result wins, a cancelled call is Cancelled, else Unknown.
    [Theory]
    [InlineData("Failed", StatusCode.Cancelled, CalibrationOutcome.Failed)]
    [InlineData("failed", StatusCode.Cancelled, CalibrationOutcome.Cancelled)]
    [InlineData("", StatusCode.Unavailable, CalibrationOutcome.Unknown)]
    public void A_failed_calibration_stream_gives_its_outcome(string lastResult, StatusCode status, CalibrationOutcome outcome) =>
        Assert.Equal(outcome, CalibrationMath.OutcomeOfFailedCall(lastResult, status));

    // The wire carries half extents; a box needs a finite size above 0 on every axis.
    [Theory]
    [InlineData(0, 1, 0, 4, 2, 6, true)]
    [InlineData(1, 1, 1, 2, 0, 2, false)]
    [InlineData(0, 0, 0, 2, -1, 2, false)]
    [InlineData(0, 0, 0, 1e20f, 1, 1, false)]
    [InlineData(float.NaN, 0, 0, 1, 1, 1, false)]
    public void Capture_bounds_go_out_as_half_extents(float cx, float cy, float cz, float sx, float sy, float sz, bool valid)
    {
        var bounds = new CaptureBounds(new Vector3(cx, cy, cz), new Vector3(sx, sy, sz));

        Assert.Equal(valid, CalibrationMath.HasVolume(bounds));
        if (!valid)
            return;
        BoundInfo wire = CalibrationMath.ToBoundInfo(bounds);
        Assert.Equal((sx / 2, sy / 2, sz / 2), (wire.Extents.X, wire.Extents.Y, wire.Extents.Z));
        Assert.Equal(bounds, CalibrationMath.ToCaptureBounds(wire));
    }

    // Process states: 0 unknown, 1 dead, 2 alive; system states: 0 unknown, 1 idle, 2 running,
    // 3 shutting down, 4 warming up. Process and system states map to server and tracking states; pid and uptime count only for a
    // live process, in either of their written forms.
    [Theory]
    [InlineData(2, 2, "pid: 4242", "1 day, 5:18:57.908849", " 1.2.3 ", ServerState.Running, TrackingState.Running, 4242, 105537.908849, "1.2.3")]
    [InlineData(2, 1, "77", "4681.9s", "", ServerState.Running, TrackingState.Idle, 77, 4681.9, null)]
    [InlineData(2, 4, "PID:12 (python)", "0:00:05", null, ServerState.Running, TrackingState.Unknown, 12, 5.0, null)]
    [InlineData(2, 2, "-5", "5 minutes", null, ServerState.Running, TrackingState.Running, null, null, null)]
    [InlineData(1, 0, "4242", "0:10:00", "1.2.3", ServerState.NotRunning, TrackingState.Unknown, null, null, "1.2.3")]
    [InlineData(0, 3, "", "", "", ServerState.Unknown, TrackingState.Unknown, null, null, null)]
    public void Watchdog_status_is_parsed(int process, int system, string pid, string uptime, string? version,
        ServerState server, TrackingState tracking, int? processId, double? uptimeSeconds, string? expectedVersion)
    {
        ServerStatus status = WatchdogStatus.ToServerStatus(new GetStatusResponse
        {
            ProcessState = (ProcessState)process, SystemState = (SystemState)system, Pid = pid, Uptime = uptime, Version = version ?? "",
        });

        Assert.Equal((server, tracking, processId, expectedVersion), (status.Server, status.Tracking, status.ProcessId, status.Version));
        Assert.Equal(uptimeSeconds, status.Uptime?.TotalSeconds is double seconds ? Math.Round(seconds, 6) : null);
    }
}
