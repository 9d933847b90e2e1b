/*
 * Each test makes a ServiceContainer with NewContainer, starts it, polls its state or the OMS's
 * registered components with OmsTests.WaitFor, and shuts it down in a finally block. Most run
 * inside OmsTests.WithOms; the reconnect test starts and stops its own PicoOms, and the lookup
 * test adds a DiscoveryServer of another version on a port of its own. Most ports come from
 * ConfigLoader and OmsTests, and the OMS collection keeps these tests from running alongside the
 * others in it. DeviceRulesTests needs no network: it builds a Device from a descriptor and reads
 * its two flags.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;
using OBDALIO.Core;
using OBDALIO.Discovery;
using OBDALIO.GRPC.CVS;
using OBDALIO.GRPC.DGS;
using OBDALIO.GRPC.OMS;
using OBDALIO.Unity.SDK;
using OMS.Core;
using Xunit;
using Device = OBDALIO.Unity.SDK.Clients.Device;
using Empty = OBDALIO.Core.Empty;

namespace OBDALIO.Tests
{
    /// <summary>
    /// ServiceContainer as 005's ServiceManager creates and starts it, against a PicoOms and, for
    /// the vision server, the stand-in stubs/CvsServer. It binds
    /// the address NetworkUtils picks, so these run inside sandbox-net.
    /// </summary>
    [Collection("OMS")]
    public class ServiceContainerTests
    {
        /// <summary>
        /// Registration id of the container under test; each test finds the container's own entry
        /// by it.
        /// </summary>
        const string DeviceId = "device-1";
        static int RegistrationPort => ConfigLoader.Instance.Discovery.RegistrationPort;

        /// <summary>
        /// Only id, name and the optional skeleton listener are given; discovery goes to
        /// OmsTests.DiscoveryPort, where WithOms answers.
        /// </summary>
        static ServiceContainer NewContainer(ISkeletonListener skeletonConsumer = null) =>
            new ServiceContainer(DeviceId, "Test device", null, null, null, null, null, null, null, skeletonConsumer)
            {
                DiscoveryPort = OmsTests.DiscoveryPort
            };

        /// <summary>
        /// Takes OmsTests.Descriptor and changes its type; callers pass a port of their own, as
        /// 7001 for the second registrant.
        /// </summary>
        static ComponentDescriptor Component(string id, ComponentType type, int port = 7000)
        {
            var component = OmsTests.Descriptor(id, port);
            component.Type = type;
            return component;
        }

        /// <summary>
        /// Runs a call with a two-second deadline and returns its gRPC status: OK on success, the
        /// RpcException's code otherwise, so a streaming call that sends nothing ends as
        /// DeadlineExceeded instead of hanging. Other exceptions propagate.
        /// </summary>
        static async Task<StatusCode> StatusOf(Func<CallOptions, Task> call)
        {
            try { await call(new CallOptions(deadline: DateTime.UtcNow.AddSeconds(2))); }
            catch (RpcException ex) { return ex.StatusCode; }
            return StatusCode.OK;
        }

        [Fact]
        public async Task Start_hosts_the_eight_device_services_and_shutdown_frees_the_port()
        {
            var container = NewContainer();
            container.Start();
            // Plain-text channel to the address and port the container serves on.
            var channel = new Channel(container.LocalAddress.ToString(), ConfigLoader.Instance.Discovery.UnitySDKPort, ChannelCredentials.Insecure);
            try
            {
                // One call per hosted service; any status but Unimplemented, even DeadlineExceeded
                // or a handler error, shows the service is bound.
                var calls = new Func<CallOptions, Task>[]
                {
                    o => new GameService.GameServiceClient(channel).GetStateAsync(new Empty(), o).ResponseAsync,
                    o => new AnchorService.AnchorServiceClient(channel).GetAnchorIdsAsync(new Empty(), o).ResponseAsync,
                    o => new UnityService.UnityServiceClient(channel).GetMainCameraAsync(new Empty(), o).ResponseAsync,
                    o => new CameraService.CameraServiceClient(channel).GetIsStreamingAsync(new Empty(), o).ResponseAsync,
                    o => new DrawService.DrawServiceClient(channel).ClearAsync(new Empty(), o).ResponseAsync,
                    o => new RenderService.RenderServiceClient(channel).StartRendering(new RenderingRequest(), o).ResponseStream.MoveNext(),
                    o => new HandSkeletonService.HandSkeletonServiceClient(channel).StartStreaming(new Empty(), o).ResponseStream.MoveNext(),
                    o => new DebugService.DebugServiceClient(channel).GetAllFieldsAsync(new Empty(), o).ResponseAsync,
                };
                foreach (var call in calls)
                    Assert.NotEqual(StatusCode.Unimplemented, await StatusOf(call));
                // A service the device does not host is refused as unimplemented.
                Assert.Equal(StatusCode.Unimplemented, await StatusOf(o => new SkeletonService.SkeletonServiceClient(channel).GetSkeletonAsync(new Empty(), o).ResponseAsync));
            }
            finally
            {
                await channel.ShutdownAsync();
                await container.ShutdownAsync();
            }

            // Binding the same address and port succeeds only once the container has let go of
            // them; otherwise Start throws a SocketException.
            var listener = new TcpListener(container.LocalAddress, ConfigLoader.Instance.Discovery.UnitySDKPort);
            listener.Start();
            listener.Stop();
        }

        /// <summary>
        /// The expected type follows the mode: DeviceComponent when the OMS is discovered,
        /// Dgscomponent with a dedicated address.
        /// </summary>
        [Theory]
        [InlineData(false, ComponentType.DeviceComponent)]
        [InlineData(true, ComponentType.Dgscomponent)]
        public Task Registers_with_the_OMS_it_discovers_or_at_the_dedicated_address(bool dedicated, ComponentType type) => OmsTests.WithOms(async oms =>
        {
            var container = NewContainer();
            container.PlatformType = PlatformType.MetaQuest;
            if (dedicated)
            {
                container.IsDedicatedGameServer = true;
                container.DedicatedServerAddress = "127.0.0.1";
            }
            container.Start();
            try
            {
                // Connected alone is not enough: the container's own entry must also be among its
                // connected components.
                await OmsTests.WaitFor(() => container.IsConnected && container.ConnectedComponents.Any(c => c.Id == DeviceId));

                var registered = oms.RegistrationServer.Service.Components.Single(c => c.Id == DeviceId);
                // One tuple, so a mismatch shows all five fields side by side.
                Assert.Equal((type, "Test device", container.LocalAddress.ToString(), ConfigLoader.Instance.Discovery.UnitySDKPort, PlatformType.MetaQuest),
                    (registered.Type, registered.Name, registered.Ip, registered.Port, registered.Platform));
                // Compared in order, so the service list must come in this order.
                Assert.Equal(new[] { "GameService", "UnityService", "DrawService", "AnchorService", "CameraService", "RenderService", "HandSkeletonService", "DebugService" },
                    registered.Services);
                Assert.Equal(RegistrationPort, container.RegistrationServiceEndpoint.Port);
                // Behind a dedicated server every component is reached at the server's address.
                Assert.Equal(dedicated ? "127.0.0.1" : container.LocalAddress.ToString(), container.ConnectedComponents.Single().Ip);
            }
            finally { await container.ShutdownAsync(); }
        });

        [Fact]
        public Task Follows_the_game_devices_that_others_register_and_remove() => OmsTests.WithOms(async oms =>
        {
            var early = new RegistrationClient(IPAddress.Loopback, RegistrationPort);
            var late = new RegistrationClient(IPAddress.Loopback, RegistrationPort);
            // The Register task is dropped; registration is confirmed by polling the OMS instead.
            _ = early.Register(Component("early", ComponentType.DeviceComponent));
            // Waited for before Start so that "early" is already in the first snapshot the
            // container receives.
            await OmsTests.WaitFor(() => oms.RegistrationServer.Service.Components.Any());
            var container = NewContainer();
            var changes = 0;
            // Counted with Interlocked, since the event may be raised off the test thread.
            container.OnRegistrationChanged += (_, _) => Interlocked.Increment(ref changes);
            container.Start();
            try
            {
                // "early" comes in the OMS's first snapshot, "late" as an addition.
                await OmsTests.WaitFor(() => container.Devices.Length == 2);
                // Ordered by id, "device-1" before "early"; of the two, only the container's own
                // entry is local.
                Assert.Equal(new[] { (DeviceId, true), ("early", false) },
                    container.Devices.Select(d => (d.Id, d.IsLocalDevice)).OrderBy(d => d.Id));
                _ = late.Register(Component("late", ComponentType.Dgscomponent, 7001));
                await OmsTests.WaitFor(() => container.Devices.Any(d => d.Id == "late") && container.ConnectedComponents.Any(c => c.Id == "late"));
                // Changes so far, so the removal must raise at least one more.
                var seen = changes;

                late.Shutdown();
                await OmsTests.WaitFor(() => !container.Devices.Any(d => d.Id == "late") && !container.ConnectedComponents.Any(c => c.Id == "late"));
                Assert.True(changes > seen);
                // Removing "late" leaves the other registrant connected.
                Assert.Contains(container.ConnectedComponents, c => c.Id == "early");
            }
            finally
            {
                early.Shutdown();
                await container.ShutdownAsync();
            }
        });

        [Fact]
        public Task Vision_server_connects_the_skeleton_and_object_detection_clients_and_cameras_get_feed_clients() => OmsTests.WithOms(async oms =>
        {
            using var cvs = new CvsServerProcess();
            var listener = new SkeletonListener();
            var container = NewContainer(listener);
            var detections = 0;
            container.ObjectDetectionClient.OnObjectDetected += (_, _) => Interlocked.Increment(ref detections);
            // As ServiceManager does before Start.
            container.SkeletonProvider.Register(listener);
            container.Start();
            try
            {
                await cvs.WaitUntilRegistered();
                // Both clients have delivered: a skeleton with id "p1" and at least one detection.
                await OmsTests.WaitFor(() => listener.SkeletonIds.Contains("p1") && detections > 0);

                var registered = oms.RegistrationServer.Service.Components;
                // Single: exactly one vision server is registered.
                var server = registered.Single(c => c.Type == ComponentType.Cvscomponent);
                Assert.Equal($"{server.Ip}:{server.Port}", container.ObjectDetectionClient.Endpoint);
                // The server and each of its cameras (on ports of their own) get a feed client.
                Assert.Equal(registered.Where(c => c.Type == ComponentType.Cvscomponent || c.Type == ComponentType.CvscameraComponent).Select(c => $"{c.Ip}:{c.Port}").OrderBy(e => e),
                    container.CameraFeedClients.Select(c => c.EndPoint).OrderBy(e => e));
            }
            finally
            {
                await container.ShutdownAsync();
            }
        });

        [Fact]
        public async Task Registers_again_when_the_OMS_goes_away_and_comes_back()
        {
            var container = NewContainer();
            var oms = new PicoOms();
            await oms.Start();
            container.Start();
            try
            {
                await OmsTests.WaitFor(() => oms.RegistrationServer.Service.Components.Any(c => c.Id == DeviceId));
                await oms.Stop();
                // After the OMS stops, the container must drop both its connection flag and its
                // list of connected components.
                await OmsTests.WaitFor(() => !container.IsConnected && !container.ConnectedComponents.Any());

                // A new OMS in place of the stopped one; the container must register with it
                // unaided.
                oms = new PicoOms();
                await oms.Start();
                await OmsTests.WaitFor(() => oms.RegistrationServer.Service.Components.Any(c => c.Id == DeviceId) && container.IsConnected, 20000);
            }
            finally
            {
                await container.ShutdownAsync();
                // oms now refers to the second instance, so this stops the one still running.
                await oms.Stop();
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public async Task A_failed_lookup_of_the_OMS_does_not_end_the_reconnect_loop(bool dedicated)
        {
            // An OMS of another version answers discovery with a mismatch and no endpoint; a
            // dedicated address may not resolve.
            var other = new DiscoveryServer();
            // Answers discovery on port 1600 with version 2.0.0, so the container's lookup fails
            // there.
            await other.Start(new Config.DiscoveryConfig { Version = "2.0.0", DiscoveryPort = 1600 }, false);
            var container = NewContainer();
            container.DiscoveryPort = 1600;
            // A malformed name fails at once, without a query.
            if (dedicated) container.DedicatedServerAddress = "oms..invalid";
            // Counted per OnRegistrationChanged, which this test expects even from rounds that
            // fail.
            var rounds = 0;
            container.OnRegistrationChanged += (_, _) => Interlocked.Increment(ref rounds);
            container.Start();
            try
            {
                // Two rounds show the loop went on after a failed lookup.
                await OmsTests.WaitFor(() => rounds >= 2);

                // The next round looks where an OMS answers.
                await OmsTests.WithOms(async oms =>
                {
                    // Changed on the running container; the next round uses the new port and
                    // address.
                    container.DiscoveryPort = OmsTests.DiscoveryPort;
                    if (dedicated) container.DedicatedServerAddress = "127.0.0.1";
                    await OmsTests.WaitFor(() => oms.RegistrationServer.Service.Components.Any(c => c.Id == DeviceId));
                });
            }
            finally
            {
                await container.ShutdownAsync();
                await other.Stop();
            }
        }

        sealed class SkeletonListener : ISkeletonListener
        {
            /// <summary>
            /// A concurrent bag, as OnSkeleton may run on another thread than the polling test.
            /// </summary>
            public readonly ConcurrentBag<string> SkeletonIds = new ConcurrentBag<string>();
            public void OnSkeleton(object sender, SkeletonEventArgs e) => SkeletonIds.Add(e.Skeleton.Id);
        }
    }

    /// <summary>
    /// The rows show the name matters as well as the platform: on MetaQuest, "Quest 3" is XR but
    /// "Galaxy XR" is mobile.
    /// </summary>
    public class DeviceRulesTests
    {
        [Theory]
        [InlineData(PlatformType.MetaQuest, "Quest 3", true, false)]
        [InlineData(PlatformType.MetaQuest, "Galaxy XR", false, true)]
        [InlineData(PlatformType.Android, "Pixel", false, true)]
        [InlineData(PlatformType.Desktop, "Workstation", false, false)]
        public void A_device_is_XR_on_an_XR_platform_unless_it_is_mobile(PlatformType platform, string name, bool isXR, bool isMobile)
        {
            var descriptor = OmsTests.Descriptor("other");
            descriptor.Platform = platform;
            descriptor.Name = name;

            var device = new Device(false, descriptor);

            Assert.Equal((isXR, isMobile), (device.IsXRDevice, device.IsMobileDevice));
        }
    }
}
