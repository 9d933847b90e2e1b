using System;

namespace OBDALIO.Net.Internal;

/// <summary>Hands out the gRPC channel for a service address.</summary>
internal interface IGrpcChannelFactory : IDisposable
{
    /// <summary>
    /// Addresses come as ServiceAddress, the type that SystemComponents lookups return.
    /// </summary>
    Grpc.Net.Client.GrpcChannel Get(ServiceAddress address);
}
