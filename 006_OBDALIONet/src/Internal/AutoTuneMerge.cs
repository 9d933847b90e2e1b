/*
 * Combines the auto-tune statuses of several servers into one client status and one outcome. Merge
 * gathers the cameras of every server. It reports running while any server runs. Outcome ranks
 * Failed above Cancelled above Completed. SameProgress compares the overall progress and the
 * camera lists of two merged statuses.
 */
using OBDALIO.GRPC.CVS;

namespace OBDALIO.Net.Internal;

/// <summary>
/// Combines the per-server auto-tune answers into one. While any server is still running
/// the call has not finished, so a terminal answer from another server is not a result.
/// </summary>
internal static class AutoTuneMerge
{
    public static AutoTuneParameters AllParameters() => new()
    {
        EnableGamma = true,
        EnableGain = true,
        EnableContrast = true,
        EnableSaturation = true,
        EnableGainR = true,
        EnableGainG = true,
        EnableGainB = true
    };

    public static AutoTuneStatus Merge(IReadOnlyList<OBDALIO.GRPC.CVS.AutoTuneStatus> statuses)
    {
        List<OBDALIO.GRPC.CVS.AutoTuneStatus> running = [.. statuses.Where(status => status.Mode == AutoTuneMode.Running)];
        List<CameraAutoTuneStatus> cameras = [.. statuses.SelectMany(status => status.CameraStatus).Select(ToCameraStatus)];

        IReadOnlyList<OBDALIO.GRPC.CVS.AutoTuneStatus> waiting = running.Count > 0 ? running : statuses;
        // Finished servers are left out of the average while any server runs. For example, one
        // server running at 0.2 and one finished at 1.0 gives 0.2, not 0.6. An empty list gives 0.
        double progress = waiting.Count > 0 ? waiting.Average(status => (double)status.Progress) : 0;

        return new AutoTuneStatus(IsRunning: running.Count > 0, progress, cameras);
    }

    public static AutoTuneOutcome Outcome(IReadOnlyList<OBDALIO.GRPC.CVS.AutoTuneStatus> statuses)
    {
        List<AutoTuneMode> modes = [.. statuses.Select(status => status.Mode)];
        if (modes.Contains(AutoTuneMode.Failed))
            return AutoTuneOutcome.Failed;
        if (modes.Contains(AutoTuneMode.Cancelled))
            return AutoTuneOutcome.Cancelled;
        // Reached when no status is Failed or Cancelled, including when the list is empty.
        return AutoTuneOutcome.Completed;
    }

    public static bool SameProgress(AutoTuneStatus before, AutoTuneStatus after) =>
        before.Progress == after.Progress && before.Cameras.SequenceEqual(after.Cameras);

    private static CameraAutoTuneStatus ToCameraStatus(OBDALIO.GRPC.CVS.CameraAutoTuneStatus status)
    {
        // An empty error string from the wire becomes null.
        string? error = string.IsNullOrEmpty(status.Error) ? null : status.Error;
        return new(status.CameraId, status.Progress, error);
    }
}
