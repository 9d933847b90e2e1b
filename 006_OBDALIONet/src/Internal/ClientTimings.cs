namespace OBDALIO.Net.Internal;

/// <summary>
/// How often the background work polls the servers.
/// </summary>
internal sealed record ClientTimings(TimeSpan RecordingStatePoll, TimeSpan BatteryRefresh)
{
    /// <summary>
    /// A shared instance. Variants are made with a with expression, since a record with init
    /// properties cannot be changed in place.
    /// </summary>
    public static readonly ClientTimings Default = new(RecordingStatePoll: TimeSpan.FromSeconds(1), BatteryRefresh: TimeSpan.FromSeconds(10));

    /// <summary>
    /// How often the client estimates auto-tune progress while it waits; the values are
    /// marked as estimates.
    /// </summary>
    public TimeSpan AutoTuneEstimate { get; init; } = TimeSpan.FromSeconds(2);
}
