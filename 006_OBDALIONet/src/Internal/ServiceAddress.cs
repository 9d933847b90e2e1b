namespace OBDALIO.Net.Internal;

/// <summary>
/// Where an OMS service is reached, with the keepalive ping interval used for its channel.
/// </summary>
internal readonly record struct ServiceAddress(string Host, int Port, TimeSpan PingInterval)
{
    /// <summary>
    /// PingInterval takes part in equality, so the same host and port with different intervals get
    /// separate pooled channels.
    /// </summary>
    private static readonly TimeSpan VisionPingInterval = TimeSpan.FromSeconds(10);

    private static readonly TimeSpan DefaultPolicyPingInterval = TimeSpan.FromMinutes(5.5);

    public static ServiceAddress ForVision(string host, int port) => new(host, port, VisionPingInterval);

    public static ServiceAddress ForRegistration(string host, int port) => new(host, port, DefaultPolicyPingInterval);

    public static ServiceAddress ForWatchdog(string host, int port) => new(host, port, DefaultPolicyPingInterval);

    /// <summary>
    /// Leaves out the ping interval; this is the form used in feed log messages.
    /// </summary>
    public override string ToString() => $"{Host}:{Port}";
}
