/*
 * Drives a real AR51Client against an in-process PicoOms that a device joins through its
 * RegistrationClient, and checks the client's connection states and its device list.
 * StartOmsWithDevice must run first and returns the OMS with the registered peer, so each test can
 * shut the peer down and stop the OMS in its finally block. The OMS ports come from the shared
 * ConfigLoader settings, which is why the tests run one at a time.
 */
extern alias oms;
using System.Collections.Concurrent;
using oms::OBDALIO.Discovery;
using oms::OBDALIO.GRPC.OMS;
using oms::OMS.Core;
using OBDALIO.Net;
using Xunit;

namespace OBDALIONet.Tests;

/// <summary>
/// AR51Client against a PicoOms (003), with devices registered through 003's RegistrationClient.
/// The OMS ports are fixed, so these run one at a time, inside sandbox-net.
/// </summary>
[Collection("OMS")]
public class ClientTests
{
    internal static readonly TimeSpan Patience = TimeSpan.FromSeconds(20);

    internal static async Task WaitFor(Func<bool> condition)
    {
        // Polls every 50 ms and adds up only the delays, so the condition gets about 20 s of
        // sleeps (Patience), plus the time the checks themselves take, before the assert fails.
        for (var waited = TimeSpan.Zero; !condition(); waited += TimeSpan.FromMilliseconds(50))
        {
            Assert.True(waited < Patience, "condition not met in time");
            await Task.Delay(50);
        }
    }

    static async Task<(PicoOms, RegistrationClient)> StartOmsWithDevice(ComponentDescriptor device)
    {
        var oms = new PicoOms();
        await oms.Start();
        var (found, peer) = await OMSUtil.TryGetRegistrationService(ConfigLoader.Instance.Discovery.DiscoveryPort);
        Assert.True(found);
        // The registration call is not awaited. The wait below finds out when the OMS actually
        // lists the component instead.
        _ = peer.Register(device);
        await WaitFor(() => oms.RegistrationServer.Service.Components.Any());
        return (oms, peer);
    }

    static ComponentDescriptor Device(string id, float battery) => new()
    {
        Id = id, Name = id, Ip = "127.0.0.1", Port = 7000, Type = ComponentType.DeviceComponent,
        Platform = oms::OBDALIO.Core.PlatformType.Android, BatteryLevel = battery,
    };

    [Fact]
    public async Task Connects_by_discovery_reconnects_when_the_OMS_returns_and_stops()
    {
        var (oms, peer) = await StartOmsWithDevice(Device("phone", 50));
        var states = new ConcurrentQueue<ConnectionState>();
        var client = new AR51Client();
        client.ConnectionStateChanged += (_, e) => states.Enqueue(e.State);
        try
        {
            // The default options find the OMS by discovery. The assert after it checks that the
            // endpoint the client found is the configured registration port.
            await client.StartAsync().WaitAsync(Patience);
            Assert.Equal(ConnectionState.Connected, client.State);
            Assert.Equal(ConfigLoader.Instance.Discovery.RegistrationPort, client.ServerEndPoint!.Port);

            peer.Shutdown();
            await oms.Stop();
            // With the OMS gone, the client falls back to Connecting rather than Disconnected. It
            // connects again once a new OMS with the same device appears.
            await WaitFor(() => client.State == ConnectionState.Connecting);
            (oms, peer) = await StartOmsWithDevice(Device("phone", 50));
            await WaitFor(() => client.State == ConnectionState.Connected);

            await client.StopAsync();
            Assert.Equal(ConnectionState.Disconnected, client.State);
            await client.DisposeAsync();
            // Only StopAsync leads to Disconnected. Each drop and reconnect adds one
            // Connecting/Connected pair to the queue.
            Assert.Equal(new[]
            {
                ConnectionState.Connecting, ConnectionState.Connected, ConnectionState.Connecting,
                ConnectionState.Connected, ConnectionState.Disconnected,
            }, states);
        }
        finally
        {
            // Runs on failure too. DisposeAsync is called again here after the one in the try
            // block.
            await client.DisposeAsync();
            peer.Shutdown();
            await oms.Stop();
        }
    }

    [Fact]
    public async Task Devices_follow_the_registered_components_with_platform_and_battery()
    {
        var phone = Device("phone", 87.6f);
        var (oms, peer) = await StartOmsWithDevice(phone);
        var changes = new ConcurrentQueue<DevicesChangedEventArgs>();
        await using var client = new AR51Client(new AR51ClientOptions { Host = "127.0.0.1" });
        client.Devices.DevicesChanged += (_, e) => changes.Enqueue(e);
        try
        {
            await client.StartAsync().WaitAsync(Patience);
            var device = Assert.Single(client.Devices.Devices);
            // A battery level of 87.6 is reported as the rounded 88.
            Assert.Equal(("phone", DevicePlatform.Android, DeviceType.Phone, (int?)88),
                         (device.Id, device.Platform, device.Type, device.BatteryPercent));

            // The OMS takes the new level with the next keep-alive; the client reads it on its poll.
            phone.BatteryLevel = 40;
            await WaitFor(() => client.Devices.Devices.Single().BatteryPercent == 40);

            peer.Shutdown();
            await WaitFor(() => client.Devices.Devices.Count == 0);
            await WaitFor(() => changes.Count == 3);
            // The three events are the first add of the phone, the battery change (nothing added
            // or removed) and the removal after the peer shut down.
            Assert.Equal(new[] { (1, 0), (0, 0), (0, 1) }, changes.Select(e => (e.Added.Count, e.Removed.Count)));
        }
        finally
        {
            peer.Shutdown();
            await oms.Stop();
        }
    }
}
