namespace OBDALIO.Net;

/// <summary>A failed SDK operation, with the category of its failure.</summary>
public sealed class AR51Exception : Exception
{
    /// <summary>The category of the failure.</summary>
    public AR51ErrorCode ErrorCode { get; }

    /// <summary>Creates a new instance.</summary>
    public AR51Exception(AR51ErrorCode errorCode, string message, Exception? innerException = null)
        : base(message, innerException) => ErrorCode = errorCode;

    /// <summary>No server known to the OMS offers <paramref name="serviceName"/>.</summary>
    internal static AR51Exception ServiceUnavailable(string serviceName) =>
        new(AR51ErrorCode.ServiceUnavailable, $"No server offers the {serviceName}.");
}
