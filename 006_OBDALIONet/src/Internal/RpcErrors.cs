using Grpc.Core;

namespace OBDALIO.Net.Internal;

/// <summary>
/// Translates gRPC failures into <see cref="AR51Exception"/>.
/// </summary>
internal static class RpcErrors {
    public static AR51Exception ToAR51Exception(RpcException exception, string operation) {
        // Unauthenticated, OK and any code not listed here fall through to Unknown. When reached
        // from Rpc.CallAsync, Cancelled was not caused by the caller's token and counts as a
        // rejection.
        AR51ErrorCode code = exception.StatusCode switch {
            StatusCode.Unavailable => AR51ErrorCode.ServiceUnavailable,
            StatusCode.DeadlineExceeded => AR51ErrorCode.Timeout,
            StatusCode.Aborted => AR51ErrorCode.ConnectionLost,

            StatusCode.Cancelled or StatusCode.InvalidArgument or
            StatusCode.NotFound or StatusCode.AlreadyExists or
            StatusCode.PermissionDenied or StatusCode.FailedPrecondition or
            StatusCode.OutOfRange => AR51ErrorCode.Rejected,

            StatusCode.Unknown or StatusCode.ResourceExhausted or
            StatusCode.Unimplemented or StatusCode.Internal or
            StatusCode.DataLoss => AR51ErrorCode.ServerError,

            _ => AR51ErrorCode.Unknown,
        };

        // Falls back to the status code's name so the message never ends with an empty detail.
        string detail = string.IsNullOrEmpty(exception.Status.Detail)
            ? exception.StatusCode.ToString()
            : exception.Status.Detail;

        // The RpcException is kept as the inner exception, so the original status stays available.
        return new AR51Exception(code, $"{operation} failed: {detail}", exception);
    }

    /// <summary>
    /// Translates the failure of a stream the library was reading.
    /// </summary>
    /// <remarks>
    /// A cancellation that arrives after something was read means the server closed the
    /// stream, and is reported as a lost connection; anything else is translated as
    /// <see cref="ToAR51Exception"/> does.
    /// </remarks>
    public static AR51Exception ToStreamException(RpcException exception, string operation, bool receivedAny) =>
        exception.StatusCode is StatusCode.Cancelled && receivedAny
            ? new AR51Exception(AR51ErrorCode.ConnectionLost, $"{operation} failed: the server closed the stream.", exception)
            : ToAR51Exception(exception, operation);
}
