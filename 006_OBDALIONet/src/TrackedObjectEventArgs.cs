namespace OBDALIO.Net;

/// <summary>
/// Payload for <see cref="AR51Device.TrackedObjectDetected"/> and
/// <see cref="AR51Device.TrackedObjectUpdated"/>.
/// </summary>
public sealed class TrackedObjectEventArgs : EventArgs
{
    /// <summary>The tracked object.</summary>
    public TrackedObject Object { get; }

    /// <summary>Creates a new instance.</summary>
    public TrackedObjectEventArgs(TrackedObject trackedObject) =>
        Object = trackedObject ?? throw new ArgumentNullException(nameof(trackedObject));
}
