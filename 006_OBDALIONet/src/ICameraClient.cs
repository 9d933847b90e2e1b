using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace OBDALIO.Net;

/// <summary>The cameras a CVS server publishes on, their settings, and their auto-tune.</summary>
public interface ICameraClient
{
    /// <summary>The cameras a CVS server publishes images for.</summary>
    Task<IReadOnlyList<CameraInfo>> GetCamerasAsync(CancellationToken cancellationToken = default);

    /// <summary>The camera's frames, from subscription to cancellation.</summary>
    /// <param name="cameraId">Which camera to stream.</param>
    IAsyncEnumerable<CameraFrame> StreamPreviewAsync(string? cameraId, PreviewOptions? options = null, CancellationToken cancellationToken = default);

    /// <summary>The camera's current settings.</summary>
    Task<CameraSettings> GetSettingsAsync(string cameraId, CancellationToken cancellationToken = default);

    /// <summary>Sets the camera's settings and returns the settings as the server accepted them.</summary>
    Task<CameraSettings> SetSettingsAsync(string cameraId, CameraSettings settings, CancellationToken cancellationToken = default);

    /// <summary>The status most recently reported for an auto-tune run.</summary>
    AutoTuneStatus AutoTuneStatus { get; }

    /// <summary>Raised when an auto-tune run starts.</summary>
    event EventHandler<AutoTuneStatusEventArgs>? AutoTuneStarted;

    /// <summary>Raised with each auto-tune progress sample while a run is in progress, in order.</summary>
    event EventHandler<AutoTuneStatusEventArgs>? AutoTuneProgressChanged;

    /// <summary>Raised when the auto-tune run in progress ends, whichever way it ends.</summary>
    event EventHandler<AutoTuneEndedEventArgs>? AutoTuneEnded;

    /// <summary>Starts an auto-tune run.</summary>
    Task StartAutoTuneAsync(AutoTuneOptions? options = null, CancellationToken cancellationToken = default);

    /// <summary>Cancels the run in progress.</summary>
    Task CancelAutoTuneAsync(CancellationToken cancellationToken = default);
}
