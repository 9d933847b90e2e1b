using System.Numerics;

namespace OBDALIO.Net;

/// <summary>The state of a camera calibration as the server reports it.</summary>
/// <param name="IsRunning">Whether a calibration is running.</param>
/// <param name="Progress">Progress from 0 to 1.</param>
/// <param name="ReprojectionErrorPixels">The reprojection error in pixels, 0 when there is none.</param>
/// <param name="Message">The server's message to the operator, if any.</param>
public sealed record CalibrationStatus(bool IsRunning, double Progress, double ReprojectionErrorPixels, string? Message);

/// <summary>How a calibration run ended.</summary>
/// <param name="Outcome">The outcome of the run.</param>
/// <param name="ReprojectionErrorPixels">The last reprojection error in pixels, 0 when there is none.</param>
public sealed record CalibrationResult(CalibrationOutcome Outcome, double ReprojectionErrorPixels);

/// <summary>The box of the workspace that device alignment uses.</summary>
/// <param name="Center">The centre of the box.</param>
/// <param name="Size">The full size of the box on each axis.</param>
public sealed record CaptureBounds(Vector3 Center, Vector3 Size);

/// <summary>Payload for <see cref="ICalibrationClient.CalibrationStarted"/> and
/// <see cref="ICalibrationClient.CalibrationProgressChanged"/>.</summary>
public sealed class CalibrationStatusEventArgs : EventArgs
{
    /// <summary>The status reported.</summary>
    public CalibrationStatus Status { get; }

    /// <summary>Creates a new instance.</summary>
    public CalibrationStatusEventArgs(CalibrationStatus status) => Status = status;
}

/// <summary>Payload for <see cref="ICalibrationClient.CalibrationEnded"/>.</summary>
public sealed class CalibrationEndedEventArgs : EventArgs
{
    /// <summary>How the run ended.</summary>
    public CalibrationResult Result { get; }

    /// <summary>Creates a new instance.</summary>
    public CalibrationEndedEventArgs(CalibrationResult result) => Result = result;
}
