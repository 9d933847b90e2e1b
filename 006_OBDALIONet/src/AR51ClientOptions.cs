namespace OBDALIO.Net;

/// <summary>Where an <see cref="AR51Client"/> finds its OMS, and how it waits.</summary>
public sealed record AR51ClientOptions
{
    /// <summary>Host name or address of the OMS; empty finds the OMS by network discovery.</summary>
    public string? Host { get; init; }

    /// <summary>The UDP port the OMS answers discovery on.</summary>
    public int DiscoveryPort { get; init; } = 1500;

    /// <summary>How long one discovery round waits for an answer.</summary>
    public TimeSpan DiscoveryTimeout { get; init; } = TimeSpan.FromSeconds(2);

    /// <summary>The port of the OMS registration service when <see cref="Host"/> is given.</summary>
    public int RegistrationPort { get; init; } = 1501;

    /// <summary>How long to wait before connecting again after a loss.</summary>
    public TimeSpan ReconnectDelay { get; init; } = TimeSpan.FromSeconds(2);
}
