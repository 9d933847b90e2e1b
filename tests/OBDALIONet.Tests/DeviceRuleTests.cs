/*
 * Unit checks of the rules that map OMS components to devices, with no OMS running. Platform and
 * battery map to device fields, only device components count and each id counts once, and
 * ComponentChanges.Apply handles snapshot, add and remove messages against an id-keyed index.
 */
using OBDALIO.Core;
using OBDALIO.GRPC.OMS;
using OBDALIO.Net;
using OBDALIO.Net.Internal;
using Xunit;

namespace OBDALIONet.Tests;

/// <summary>The rules that turn the OMS component list into devices.</summary>
public class DeviceRuleTests
{
    static ComponentDescriptor Component(string id, ComponentType type = ComponentType.DeviceComponent,
                                         PlatformType platform = PlatformType.Pc, float battery = 0, int port = 7000) =>
        new() { Id = id, Name = id, Ip = "127.0.0.1", Port = port, Type = type, Platform = platform, BatteryLevel = battery };

    // Platforms by their wire number: 3 Android, 0 PC, 2 HoloLens2, 14 MocapStudioLinux, 99 none.
    [Theory]
    [InlineData(3, 87.6f, DevicePlatform.Android, DeviceType.Phone, 88)]
    [InlineData(0, 130f, DevicePlatform.Pc, DeviceType.Computer, 100)]
    [InlineData(2, 0f, DevicePlatform.HoloLens2, DeviceType.Headset, null)]
    [InlineData(14, -1f, DevicePlatform.MocapStudioLinux, DeviceType.MocapStudio, null)]
    [InlineData(99, 50f, DevicePlatform.Pc, DeviceType.Computer, 50)]
    public void A_device_takes_its_type_from_the_platform_and_a_rounded_capped_battery(
        int platform, float battery, DevicePlatform expectedPlatform, DeviceType expectedType, int? expectedBattery)
    {
        // Rounding and capping: 87.6 gives 88 and 130 gives 100. A level of 0 or -1 gives no
        // percentage. The unknown platform 99 falls back to Pc/Computer.
        DeviceInfo device = DeviceMapping.ToDeviceInfo(Component("d", platform: (PlatformType)platform, battery: battery));

        Assert.Equal((expectedPlatform, expectedType, expectedBattery), (device.Platform, device.Type, device.BatteryPercent));
    }

    [Fact]
    public void Only_device_components_are_devices_one_per_id()
    {
        // The two "phone" entries differ only in port and count as one device. The vision and
        // watchdog components are dropped.
        var devices = DeviceMapping.ToDevices([
            Component("phone"), Component("phone", port: 7001),
            Component("vision", ComponentType.Cvscomponent), Component("watchdog", ComponentType.WatchdogComponent)]);

        Assert.Equal("phone", Assert.Single(devices).Id);
    }

    [Fact]
    public void A_snapshot_replaces_the_index_an_addition_upserts_and_a_removal_matches_id_address_and_port()
    {
        var index = new Dictionary<string, ComponentDescriptor>();
        void Apply(ComponentChangedType type, params ComponentDescriptor[] components)
        {
            var change = new ComponentsChanged { Type = type };
            change.Components.AddRange(components);
            ComponentChanges.Apply(index, change);
        }

        // Trace: "stale" is added, then the snapshot replaces everything with a and b. The
        // addition updates a and adds c. The removal of b on port 7001 does not match b on port
        // 7000, so b stays. Removing c matches it, which leaves a and b.
        Apply(ComponentChangedType.ComponentAdded, Component("stale"));
        Apply(ComponentChangedType.ComponentCurrentState, Component("a"), Component("b"));
        Apply(ComponentChangedType.ComponentAdded, Component("a"), Component("c"));
        Apply(ComponentChangedType.ComponentRemoved, Component("b", port: 7001));
        Apply(ComponentChangedType.ComponentRemoved, Component("c"));

        Assert.Equal(["a", "b"], index.Values.Select(component => component.Id).Order());
    }
}
