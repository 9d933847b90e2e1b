using System.Collections.Generic;

namespace OBDALIO.Net;

/// <summary>
/// Provides data for <see cref="IAR51Client.ServersChanged"/>.
/// </summary>
public sealed class ServersChangedEventArgs : EventArgs
{
    /// <summary>
    /// Gets the servers that appeared since the previous notification, if any.
    /// </summary>
    public IReadOnlyList<ServerInfo> Added { get; }

    /// <summary>
    /// Gets the servers that disappeared since the previous notification, if any.
    /// </summary>
    public IReadOnlyList<ServerInfo> Removed { get; }

    /// <summary>
    /// Gets the complete list of servers on the network at this moment.
    /// </summary>
    public IReadOnlyList<ServerInfo> Servers { get; }

    /// <summary>
    /// The lists are stored as given, without copies or null checks, so callers pass empty lists
    /// rather than null when nothing was added or removed.
    /// </summary>
    public ServersChangedEventArgs(
        IReadOnlyList<ServerInfo> added,
        IReadOnlyList<ServerInfo> removed,
        IReadOnlyList<ServerInfo> servers)
    {
        Added = added;
        Removed = removed;
        Servers = servers;
    }
}
