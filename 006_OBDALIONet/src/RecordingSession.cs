namespace OBDALIO.Net;

/// <summary>
/// Options for <see cref="AR51Device.RecordAsync"/>.
/// </summary>
public sealed record RecordingOptions
{
    /// <summary>Recording name.</summary>
    public required string Name { get; init; }

    /// <summary>IDs of the cameras the recording should include.</summary>
    public IReadOnlyList<string> CameraIds { get; init; } = Array.Empty<string>();
}

/// <summary>
/// Payload for <see cref="AR51Device.RecordingStateChanged"/>, raised when a recording starts or stops.
/// </summary>
public sealed class RecordingStateEventArgs : EventArgs
{
    /// <summary><see langword="true"/> when a recording is in progress.</summary>
    public bool IsRecording { get; }

    /// <summary>Creates a new instance.</summary>
    public RecordingStateEventArgs(bool isRecording) => IsRecording = isRecording;
}
