using System.Net.Sockets;

namespace OBDALIO.Net.Internal;

/// <summary>Which of a host's addresses to contact.</summary>
internal static class HostAddresses
{
    /// <summary>The first IPv4 address, else the first address.</summary>
    public static System.Net.IPAddress? PreferIPv4(IReadOnlyList<System.Net.IPAddress> addresses) =>
        addresses.FirstOrDefault(address => address.AddressFamily == AddressFamily.InterNetwork)
        ?? addresses.FirstOrDefault();
}
