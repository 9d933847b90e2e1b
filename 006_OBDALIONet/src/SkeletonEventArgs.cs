namespace OBDALIO.Net;

/// <summary>
/// Provides data for the <see cref="IPoseEstimationClient.SkeletonReceived"/> event.
/// </summary>
public sealed class SkeletonEventArgs : EventArgs
{
    /// <summary>
    /// Gets the full-body skeleton reported by the server.
    /// </summary>
    public Skeleton Skeleton { get; }

    public SkeletonEventArgs(Skeleton skeleton)
    {
        // Rejecting null here lets handlers read Skeleton without checking it.
        ArgumentNullException.ThrowIfNull(skeleton);
        Skeleton = skeleton;
    }
}
