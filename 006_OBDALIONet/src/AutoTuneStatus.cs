namespace OBDALIO.Net;

/// <summary>Progress of an in-flight calibration, with one entry per camera.</summary>
/// <param name="IsRunning">Whether calibration is currently running.</param>
/// <param name="Progress">Overall progress.</param>
/// <param name="Cameras">Progress broken down by camera.</param>
public sealed record AutoTuneStatus(
    bool IsRunning,
    double Progress,
    IReadOnlyList<CameraAutoTuneStatus> Cameras)
{
    /// <summary>Whether the progress values are an estimate.</summary>
    public bool IsEstimated { get; init; }
}

/// <summary>Calibration progress for a single camera.</summary>
public sealed record CameraAutoTuneStatus(
    string CameraId,
    double Progress,
    string? Error);
