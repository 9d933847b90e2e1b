namespace OBDALIO.Net;

/// <summary>Identity and connection details of a discovered or connected device.</summary>
/// <param name="Id">Device identity.</param>
/// <param name="Name">Device name.</param>
/// <param name="Host">Host or IP address.</param>
/// <param name="Type">Hardware type.</param>
/// <param name="Platform">OS / hardware platform.</param>
/// <param name="BatteryPercent">Battery percentage, or <see langword="null"/> when not available.</param>
public sealed record DeviceInfo(
    string Id,
    string? Name,
    string Host,
    DeviceType Type,
    DevicePlatform Platform,
    int? BatteryPercent);
