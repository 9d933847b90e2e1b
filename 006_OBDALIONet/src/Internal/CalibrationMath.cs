using System.Numerics;
using OBDALIO.GRPC.CVS;
using Grpc.Core;

namespace OBDALIO.Net.Internal;

/// <summary>
/// Converts between wire messages and client types and validates their values.
/// </summary>
internal static class CalibrationMath
{
    // The status when there is no calibration service or no calibration.
    public static readonly CalibrationStatus Idle =
        new(false, 0, 0, null);

    // Any draw mode other than the default one means a calibration is running.
    public static CalibrationStatus ToStatus(CalibrationVisualizationMessage message)
    {
        // Mode 0 is the default draw mode and means idle.
        bool running = message.Mode != 0;

        // Out-of-range progress is clamped, for example 1.3 to 1 and -0.2 to 0.
        double progress = Math.Clamp(message.Progress, 0d, 1d);
        double error = FiniteError(message.ReprojectionError);

        return new CalibrationStatus(running, progress, error, OperatorText(message));
    }

    // NaN/infinity/negative mean "no figure", same as zero.
    public static double FiniteError(double error)
    {
        return double.IsFinite(error) && error >= 0 ? error : 0;
    }

    // A run whose stream failed: the last result text decides a failure; a cancelled call
    // reads as cancelled; anything else is unknown.
    public static CalibrationOutcome OutcomeOfFailedCall(string finalResult, StatusCode status)
    {
        // Exact, case-sensitive match. "Failed" wins even if the call was cancelled.
        if (finalResult == "Failed") return CalibrationOutcome.Failed;
        if (status == StatusCode.Cancelled) return CalibrationOutcome.Cancelled;
        return CalibrationOutcome.Unknown;
    }

    // The wire carries half-extents; the bounds hold the full size.
    public static CaptureBounds ToCaptureBounds(BoundInfo bounds)
    {
        Vector3 center = Wire.ToVector3(bounds.Center);
        Vector3 extents = Wire.ToVector3(bounds.Extents);
        // Extents (1, 0.5, 2) give a size of (2, 1, 4). ToBoundInfo halves it back.
        return new CaptureBounds(center, 2 * extents);
    }

    public static BoundInfo ToBoundInfo(CaptureBounds bounds)
    {
        return new BoundInfo
        {
            Center = Wire.ToCore(bounds.Center),
            Extents = Wire.ToCore(bounds.Size / 2),
        };
    }

    // A collapsed, inverted or non-finite box is not a valid capture volume.
    public static bool HasVolume(CaptureBounds bounds)
    {
        // A NaN axis already fails the > 0 checks. Length() also rejects huge finite sizes: an
        // axis of 1e20 squares past float.MaxValue, so the length becomes infinite.
        return bounds.Size.X > 0 && bounds.Size.Y > 0 && bounds.Size.Z > 0
            && float.IsFinite(bounds.Size.Length()) && float.IsFinite(bounds.Center.Length());
    }

    // The message to show the operator: the server's message, with the title as the
    // fallback.
    private static string? OperatorText(CalibrationVisualizationMessage message)
    {
        // A whitespace-only message falls back to the title.
        if (!string.IsNullOrWhiteSpace(message.Message)) return message.Message;
        if (!string.IsNullOrWhiteSpace(message.Title)) return message.Title;
        return null;
    }
}
