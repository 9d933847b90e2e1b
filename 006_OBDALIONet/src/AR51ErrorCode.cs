namespace OBDALIO.Net;

/// <summary>The category of an <see cref="AR51Exception"/>.</summary>
public enum AR51ErrorCode
{
    /// <summary>No more specific category applies.</summary>
    Unknown = 0,

    /// <summary>The service could not be reached, for example because no one is listening.</summary>
    ServiceUnavailable,

    /// <summary>The connection dropped while a call or stream was in flight.</summary>
    ConnectionLost,

    /// <summary>The operation exceeded its deadline.</summary>
    Timeout,

    /// <summary>The service accepted the request but reported an error.</summary>
    ServerError,

    /// <summary>The service refused the request, for example an invalid device mode.</summary>
    Rejected
}
