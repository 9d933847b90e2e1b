using Grpc.Core;

namespace OBDALIO.Net.Internal;

/// <summary>Runs gRPC calls with uniform cancellation and error behavior.</summary>
internal static class Rpc {
    /// <summary>
    /// How long a call may take before the library gives up on it.
    /// </summary>
    /// <remarks>
    /// A deadline is a timeout, not a cancellation: a peer that accepts the connection and
    /// then says nothing would otherwise park the call forever.
    /// Generous on purpose; a busy server does take its time.
    /// </remarks>
    public static readonly TimeSpan CallTimeout = TimeSpan.FromSeconds(30);

    /// <summary>The call options for a request/response call.</summary>
    public static CallOptions Options(CancellationToken cancellationToken) =>
        new(deadline: DateTime.UtcNow + CallTimeout, cancellationToken: cancellationToken);

    /// <summary>
    /// Awaits a unary call, translating failures into <see cref="AR51Exception"/>.
    /// </summary>
    /// <remarks>
    /// A cancellation that the caller requested surfaces as
    /// <see cref="OperationCanceledException"/> rather than as a gRPC error.
    /// </remarks>
    public static async Task<T> CallAsync<T>(Func<CallOptions, AsyncUnaryCall<T>> call,
        string operation, CancellationToken cancellationToken) {
        try {
            // The options are built per call, and the deadline is fixed from the current UTC time,
            // so each call gets its own 30 seconds.
            CallOptions options = Options(cancellationToken);
            using AsyncUnaryCall<T> unary = call(options);
            return await unary.ResponseAsync.ConfigureAwait(false);
        } catch (RpcException ex) when (cancellationToken.IsCancellationRequested) {
            // The test is on the caller's token, not the status code. A deadline that expires
            // while the caller has not cancelled still maps to Timeout.
            throw new OperationCanceledException($"{operation} was cancelled.", ex, cancellationToken);
        } catch (RpcException ex) {
            throw RpcErrors.ToAR51Exception(ex, operation);
        }
    }
}
