namespace OBDALIO.Net.Internal;

/// <summary>
/// Local tuning progress for the cameras. These values are estimates and are marked as such.
/// </summary>
internal static class AutoTuneEstimate
{
    public static AutoTuneStatus Running(IReadOnlyList<string> cameraIds, double progress)
        => new(IsRunning: true, progress, Cameras(cameraIds, progress)) { IsEstimated = true };

    /// <summary>
    /// Always reports progress 1.0 and not running, still marked as an estimate.
    /// </summary>
    public static AutoTuneStatus Finished(IReadOnlyList<string> cameraIds)
        => new(IsRunning: false, 1.0, Cameras(cameraIds, 1.0)) { IsEstimated = true };

    /// <summary>
    /// Every listed camera gets the same progress and no error. An empty id list gives an empty
    /// camera list.
    /// </summary>
    private static List<CameraAutoTuneStatus> Cameras(IReadOnlyList<string> cameraIds, double progress) =>
        [.. cameraIds.Select(cameraId => new CameraAutoTuneStatus(cameraId, progress, Error: null))];
}
