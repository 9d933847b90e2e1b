namespace OBDALIO.Net;

/// <summary>Options controlling auto-tuning.</summary>
public sealed record AutoTuneOptions
{
    /// <summary>IDs of the cameras to calibrate.</summary>
    public IReadOnlyList<string> CameraIds { get; init; } = Array.Empty<string>();
}
