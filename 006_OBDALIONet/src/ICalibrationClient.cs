using System;
using System.Threading;
using System.Threading.Tasks;

namespace OBDALIO.Net;

/// <summary>Commands a CVS server's <c>CalibrationService</c>.</summary>
public interface ICalibrationClient
{
    /// <summary>The most recently reported status, or <see langword="null"/> if nothing has been reported.</summary>
    CalibrationStatus? Status { get; }

    /// <summary>Raised when a calibration starts.</summary>
    event EventHandler<CalibrationStatusEventArgs>? CalibrationStarted;

    /// <summary>Raised with each calibration progress sample, in order.</summary>
    event EventHandler<CalibrationStatusEventArgs>? CalibrationProgressChanged;

    /// <summary>Raised when the calibration in progress ends, whichever way it ends.</summary>
    event EventHandler<CalibrationEndedEventArgs>? CalibrationEnded;

    /// <summary>Starts a calibration.</summary>
    Task StartCalibrationAsync(CancellationToken cancellationToken = default);

    /// <summary>Stops the calibration in progress.</summary>
    /// <returns>The result of the run.</returns>
    Task<CalibrationResult> StopCalibrationAsync(CancellationToken cancellationToken = default);

    /// <summary>The region of the workspace device alignment uses.</summary>
    Task<CaptureBounds> GetCaptureBoundsAsync(CancellationToken cancellationToken = default);

    /// <summary>Sets the region of the workspace device alignment uses.</summary>
    Task SetCaptureBoundsAsync(CaptureBounds bounds, CancellationToken cancellationToken = default);
}
