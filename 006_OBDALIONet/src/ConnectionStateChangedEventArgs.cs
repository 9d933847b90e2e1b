namespace OBDALIO.Net;

/// <summary>Payload for <see cref="IAR51Client.ConnectionStateChanged"/>.</summary>
public sealed class ConnectionStateChangedEventArgs : EventArgs
{
    /// <summary>The state before the change.</summary>
    public ConnectionState Previous { get; }

    /// <summary>The new state.</summary>
    public ConnectionState State { get; }

    /// <summary>Creates a new instance.</summary>
    public ConnectionStateChangedEventArgs(ConnectionState previous, ConnectionState state)
    {
        Previous = previous;
        State = state;
    }
}
