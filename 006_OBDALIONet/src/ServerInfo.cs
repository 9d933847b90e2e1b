using System.Diagnostics.CodeAnalysis;

namespace OBDALIO.Net;

/// <summary>
/// An OBDALIO server on the network.
/// </summary>
/// <param name="Name">Human-readable server name.</param>
/// <param name="Host">
/// IP address of the machine the server is running on, as reported by the server itself.
/// </param>
/// <param name="Port">TCP port the server's gRPC services are listening on.</param>
public sealed record ServerInfo(string Name, string Host, int Port);
