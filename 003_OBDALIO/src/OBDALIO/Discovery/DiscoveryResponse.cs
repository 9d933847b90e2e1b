/*
 * Immutable value holding the outcome of a UDP receive or of a discovery: a success flag, a text
 * message and an endpoint. The endpoint is the sender for raw receives and the registration
 * endpoint for Discover results.
 */
using System.Net;

namespace OBDALIO.Discovery
{
    public struct DiscoveryResponse
    {
        public readonly bool Success;
        public readonly string Message;
        public readonly IPEndPoint RemoteEndPoint;

        public DiscoveryResponse(bool success, string message, IPEndPoint remoteAddress)
        {
            Success = success;
            Message = message;
            RemoteEndPoint = remoteAddress;
        }

        public static readonly DiscoveryResponse FailResponse = new DiscoveryResponse(false, string.Empty, null);

        public override string ToString()
        {
            var s = Success ? "succeeded" : "failed";
            return $"{nameof(DiscoveryResponse)} {s}. {nameof(RemoteEndPoint)}:{RemoteEndPoint}. Message: {Message}.";
        }
    }
}
