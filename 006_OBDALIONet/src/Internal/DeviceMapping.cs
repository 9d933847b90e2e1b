using OBDALIO.Core;
using OBDALIO.GRPC.OMS;

namespace OBDALIO.Net.Internal;

/// <summary>
/// Converts the Registration service's component list into <see cref="DeviceInfo"/> values.
/// </summary>
internal static class DeviceMapping
{
    private static bool IsDevice(ComponentDescriptor component) => component.Type is ComponentType.DeviceComponent;

    /// <summary>
    /// Converts the device components, one per id.
    /// </summary>
    public static List<DeviceInfo> ToDevices(IEnumerable<ComponentDescriptor> components) =>
        [.. components.Where(IsDevice).Select(ToDeviceInfo).DistinctBy(device => device.Id)];

    /// <summary>
    /// Converts one device component.
    /// </summary>
    public static DeviceInfo ToDeviceInfo(ComponentDescriptor component)
    {
        DevicePlatform platform = ToPlatform(component.Platform);
        // Zero or below means no reading. Values are capped at 100 and rounded, e.g. 87.6 becomes
        // 88 and 130 becomes 100.
        int? battery = component.BatteryLevel > 0 ? (int)Math.Round(Math.Min(component.BatteryLevel, 100)) : null;
        return new DeviceInfo(component.Id, component.Name, component.Ip, ToDeviceType(platform), platform, battery);
    }

    /// <summary>
    /// The device family a platform belongs to.
    /// </summary>
    public static DeviceType ToDeviceType(DevicePlatform platform) => platform switch
    {
        DevicePlatform.Pc => DeviceType.Computer,
        DevicePlatform.Android => DeviceType.Phone,
        DevicePlatform.MocapStudioWindows or DevicePlatform.MocapStudioLinux or DevicePlatform.MocapStudioMac => DeviceType.MocapStudio,
        _ => DeviceType.Headset,
    };

    /// <summary>
    /// The cast keeps the numeric value; values DevicePlatform does not define become Pc.
    /// </summary>
    private static DevicePlatform ToPlatform(PlatformType platform) =>
        Enum.IsDefined((DevicePlatform)platform)
        ? (DevicePlatform)platform
        : DevicePlatform.Pc;
}
