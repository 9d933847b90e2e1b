using System.Globalization;
using System.Text.RegularExpressions;
using OBDALIO.GRPC.OMS;
using OBDALIO.GRPC.Watchdog;

namespace OBDALIO.Net.Internal;

/// <summary>
/// Builds <see cref="ServerStatus"/> from the watchdog's <see cref="GetStatusResponse"/>.
/// </summary>
internal static partial class WatchdogStatus
{
    /// <summary>The AR 51 servers among the system's components.</summary>
    /// <remarks>
    /// The watchdogs among the components are the servers. Components that report the same
    /// address are listed once.
    /// </remarks>
    public static List<ServerInfo> ToServers(IEnumerable<ComponentDescriptor> components) =>
        [.. components
            .Where(component => component.Type == ComponentType.WatchdogComponent)
            .Select(component => new ServerInfo(
                string.IsNullOrEmpty(component.Name) ? component.Ip : component.Name,
                component.Ip,
                component.Port))
            .DistinctBy(server => (server.Host, server.Port))];

    public static ServerStatus ToServerStatus(GetStatusResponse response) {
        ServerState serverState = response.ProcessState switch {
            ProcessState.Alive => ServerState.Running,
            ProcessState.Dead => ServerState.NotRunning,
            _ => ServerState.Unknown,
        };
        TrackingState trackingState = response.SystemState switch {
            SystemState.Running => TrackingState.Running,
            SystemState.Idle => TrackingState.Idle,
            _ => TrackingState.Unknown,
        };

        // A process ID or uptime reported for a process that is not alive is ignored.
        int? processId = serverState == ServerState.Running ? ParseProcessId(response.Pid) : null;
        TimeSpan? uptime = serverState == ServerState.Running ? ParseUptime(response.Uptime) : null;
        // A blank version becomes null; any other version is trimmed.
        string? version = string.IsNullOrWhiteSpace(response.Version) ? null : response.Version.Trim();

        return new ServerStatus(serverState, trackingState, processId, uptime, version);
    }

    /// <summary>
    /// The process ID, or <see langword="null"/> when none is reported.
    /// </summary>
    /// <remarks>
    /// Both "pid: N" and the bare number are accepted.
    /// </remarks>
    public static int? ParseProcessId(string? text) {
        // Null is treated as empty, which does not match and gives null. NumberStyles.None rejects
        // signs and spaces. A number too large for int gives null rather than an error.
        Match match = ProcessIdPattern().Match(text ?? "");
        return match.Success && int.TryParse(match.Groups[1].Value, NumberStyles.None,
            CultureInfo.InvariantCulture, out int pid)
            ? pid
            : null;
    }

    /// <summary>
    /// The uptime, or <see langword="null"/> when it cannot be read.
    /// </summary>
    /// <remarks>
    /// Read as a clock ("5:18:57.9088490") with an optional leading day count ("1 day, ");
    /// a bare seconds count ("4681.9s") is accepted too.
    /// </remarks>
    public static TimeSpan? ParseUptime(string? text) {
        // Trimmed so surrounding whitespace does not break the anchored patterns.
        string value = (text ?? "").Trim();

        Match clock = TimeDeltaPattern().Match(value);
        if (clock.Success) {
            return FromTimeDelta(clock);
        }

        Match seconds = SecondsPattern().Match(value);
        // A match always parses. For example, "4681.9s" is 4681.9 seconds, which is 1:18:01.9.
        return seconds.Success
            ? TimeSpan.FromSeconds(double.Parse(seconds.Groups[1].Value, CultureInfo.InvariantCulture))
            : null;
    }

    private static TimeSpan FromTimeDelta(Match match) {
        // For example, "1 day, 5:18:57.9088490" is 1 day, 5 h, 18 min and 57 s, plus 0.908849 s.
        // Hours above 23 are carried into days by the TimeSpan constructor.
        int days = match.Groups["d"].Success ? ParseInt(match.Groups["d"].Value) : 0;
        int hours = ParseInt(match.Groups["h"].Value);
        int minutes = ParseInt(match.Groups["m"].Value);
        int wholeSeconds = ParseInt(match.Groups["s"].Value);
        // Fractions are read as fractions of a second rather than as the elapsed ticks, so
        // ".5" means half a second however the reporter pads it.
        double fraction = match.Groups["f"].Success
            ? double.Parse($"0.{match.Groups["f"].Value}", CultureInfo.InvariantCulture)
            : 0;
        return new TimeSpan(days, hours, minutes, wholeSeconds)
            + TimeSpan.FromSeconds(fraction);
    }

    private static int ParseInt(string digits) =>
        int.Parse(digits, CultureInfo.InvariantCulture);

    /// <summary>
    /// Case-insensitive and anchored only at the start, so any text after the number is ignored.
    /// </summary>
    [GeneratedRegex(@"^(?:pid:\s*)?(\d+)", RegexOptions.IgnoreCase)]
    private static partial Regex ProcessIdPattern();

    /// <summary>
    /// Minutes and seconds must be exactly two digits. "day" and "days" are both accepted, followed
    /// by exactly ", ".
    /// </summary>
    [GeneratedRegex(@"^(?:(?<d>\d+) days?, )?(?<h>\d+):(?<m>\d{2}):(?<s>\d{2})(?:\.(?<f>\d+))?$")]
    private static partial Regex TimeDeltaPattern();

    /// <summary>
    /// No sign or exponent is allowed. Spaces may come between the number and the "s".
    /// </summary>
    [GeneratedRegex(@"^(\d+(?:\.\d+)?)\s*s$")]
    private static partial Regex SecondsPattern();
}
