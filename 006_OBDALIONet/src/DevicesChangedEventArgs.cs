namespace OBDALIO.Net;

/// <summary>
/// Payload for <see cref="AR51Devices.Changed"/>, delivered when the set of reachable devices changes.
/// </summary>
public sealed class DevicesChangedEventArgs : EventArgs
{
    /// <summary>Devices that were not present in the previous sweep.</summary>
    public IReadOnlyList<DeviceInfo> Added { get; }

    /// <summary>Devices that were present in the previous sweep but not in this one.</summary>
    public IReadOnlyList<DeviceInfo> Removed { get; }

    /// <summary>All reachable devices.</summary>
    public IReadOnlyList<DeviceInfo> Devices { get; }

    /// <summary>Creates a new instance.</summary>
    public DevicesChangedEventArgs(
        IReadOnlyList<DeviceInfo> added,
        IReadOnlyList<DeviceInfo> removed,
        IReadOnlyList<DeviceInfo> devices)
    {
        // The three lists are kept by reference, not copied, so any later change the raiser makes
        // to them shows through to handlers. An empty list means no device in that group.
        Added = added;
        Removed = removed;
        Devices = devices;
    }
}
