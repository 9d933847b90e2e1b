namespace OBDALIO.Net;

/// <summary>
/// Health information reported by the server.
/// </summary>
/// <param name="Server">Server lifecycle state as the server itself reports it.</param>
/// <param name="Tracking">Tracking state as the server reports it.</param>
/// <param name="ProcessId">Operating-system process id of the server, if reported.</param>
/// <param name="Uptime">Uptime, if reported.</param>
/// <param name="Version">Server software version, if reported.</param>
public sealed record ServerStatus(
    ServerState Server,
    TrackingState Tracking,
    int? ProcessId,
    TimeSpan? Uptime,
    string? Version
);
