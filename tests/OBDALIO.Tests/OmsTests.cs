/*
 * Tests the OMS back end end to end. Each networked fact goes through WithOms, which starts a
 * PicoOms, runs the body and stops the server afterwards, so the next fact finds the fixed ports
 * free. Clients find the registration endpoint through discovery on the configured discovery port,
 * then register descriptors and watch either the server-side service's Components or the
 * ComponentListChanged events. WaitFor polls these because adding and dropping components happens
 * asynchronously on the server. ComponentRegistrationRulesTests calls ComponentRegistrationService
 * directly, with no network, and reuses Descriptor.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Grpc.Core;
using OBDALIO.Discovery;
using OBDALIO.GRPC.OMS;
using OMS.Core;
using Xunit;

namespace OBDALIO.Tests
{
    /// <summary>
    /// The OMS back end as PicoOms hosts it: discovery, registration with keep-alive and the
    /// component list. The ports are fixed, so these run one at a time, inside sandbox-net.
    /// </summary>
    [Collection("OMS")]
    public class OmsTests
    {
        /// <summary>
        /// Read from the shared config on each use, so the tests and PicoOms agree on the port.
        /// </summary>
        internal static int DiscoveryPort => ConfigLoader.Instance.Discovery.DiscoveryPort;

        /// <summary>
        /// A loopback device descriptor whose id doubles as its name. The default port of 7000 is
        /// what lets the rules test tell apart two entries that share the id "a".
        /// </summary>
        internal static ComponentDescriptor Descriptor(string id, int port = 7000) => new()
        {
            Id = id, Name = id, Ip = "127.0.0.1", Port = port, Type = ComponentType.DeviceComponent
        };

        /// <summary>
        /// The condition is checked before any delay, so one that already holds returns at once.
        /// With the default of 10000 the assertion fails on the check made after 200 delays of 50
        /// ms. Only the delays are counted, so a condition that blocks makes the real wait longer.
        /// </summary>
        internal static async Task WaitFor(Func<bool> condition, int timeoutMs = 10000)
        {
            for (int waited = 0; !condition(); waited += 50)
            {
                Assert.True(waited < timeoutMs, "condition not met in time");
                await Task.Delay(50);
            }
        }

        /// <summary>
        /// The finally stops the server even when the body's assertion throws, so a failed fact
        /// does not keep the ports bound for the rest of the collection.
        /// </summary>
        internal static async Task WithOms(Func<PicoOms, Task> body)
        {
            var oms = new PicoOms();
            await oms.Start();
            try { await body(oms); }
            finally { await oms.Stop(); }
        }

        [Fact]
        public Task Discovery_returns_the_registration_endpoint() => WithOms(async oms =>
        {
            // Goes through discovery rather than the known port, so the check on client.Port shows
            // that discovery hands back the configured registration port.
            var (found, client) = await OMSUtil.TryGetRegistrationService(DiscoveryPort);

            Assert.True(found);
            Assert.Equal(ConfigLoader.Instance.Discovery.RegistrationPort, client.Port);
            // A freshly started PicoOms holds no components.
            Assert.Empty(client.GetComponents());
            client.Dispose();
        });

        [Fact]
        public async Task Discovery_of_another_version_reports_the_mismatch_without_endpoint()
        {
            // A standalone server that advertises version 2.0.0 on port 1600, apart from PicoOms.
            // The assertions below show that the client's own version differs from it.
            var server = new DiscoveryServer();
            await server.Start(new Config.DiscoveryConfig { Version = "2.0.0", DiscoveryPort = 1600 }, false);
            try
            {
                var response = await new DiscoveryClient().Discover(1600, retryCount: 1);

                Assert.False(response.Success);
                Assert.StartsWith("Version mismatch", response.Message);
                // On a mismatch the response carries nothing to connect to.
                Assert.Null(response.RemoteEndPoint);
            }
            finally { await server.Stop(); }
        }

        [Fact]
        public Task Registered_component_stays_while_it_answers_and_goes_on_shutdown() => WithOms(async oms =>
        {
            // The server's own service is read directly, so the checks see what the OMS holds
            // rather than what a client reports.
            var service = oms.RegistrationServer.Service;
            var (_, client) = await OMSUtil.TryGetRegistrationService(DiscoveryPort);

            // Register returns a task that lasts as long as the registration stream does; it
            // completes only after Shutdown below.
            var keepAlive = client.Register(Descriptor("device"));
            await WaitFor(() => service.Components.Any(c => c.Id == "device"));
            // A second registration through the same client keeps a stream of its own.
            var second = client.Register(Descriptor("second", 7001));
            // Two keep-alive rounds of 3 s each.
            await Task.Delay(7000);
            // Both components are still listed after two keep-alive rounds, which shows that the
            // client's answers keep them. OrderBy makes the check indifferent to the service's
            // ordering.
            Assert.Equal(new[] { "device", "second" }, service.Components.Select(c => c.Id).OrderBy(id => id));

            // Shutdown ends both of the client's streams, so both awaited tasks complete and the
            // service then drops both entries.
            client.Shutdown();
            await keepAlive;
            await second;
            await WaitFor(() => !service.Components.Any());
        });

        [Fact]
        public Task Component_that_stops_answering_is_removed() => WithOms(async oms =>
        {
            var service = oms.RegistrationServer.Service;
            // A raw gRPC channel and Register call are used instead of RegistrationClient, so
            // nothing answers the server's keep-alive queries.
            var channel = new Channel("127.0.0.1", ConfigLoader.Instance.Discovery.RegistrationPort, ChannelCredentials.Insecure);
            var call = new RegistrationService.RegistrationServiceClient(channel).Register();
            var list = new ComponentList();
            list.Components.Add(Descriptor("silent"));

            // Sends its list once, then answers no query.
            await call.RequestStream.WriteAsync(list);
            await WaitFor(() => service.Components.Any(c => c.Id == "silent"));
            // The silent component has to be dropped within 5 s, half the default wait.
            await WaitFor(() => !service.Components.Any(), 5000);

            call.Dispose();
            await channel.ShutdownAsync();
        });

        [Fact]
        public Task Component_list_delivers_current_state_then_changes() => WithOms(async oms =>
        {
            // Three separate clients are created through discovery: two that register and one that
            // only listens.
            var (_, first) = await OMSUtil.TryGetRegistrationService(DiscoveryPort);
            var (_, second) = await OMSUtil.TryGetRegistrationService(DiscoveryPort);
            var (_, listener) = await OMSUtil.TryGetRegistrationService(DiscoveryPort);
            _ = first.Register(Descriptor("first"));
            // The first component is registered before anyone subscribes, so the listener's first
            // event carries it as current state.
            await WaitFor(() => oms.RegistrationServer.Service.Components.Any());

            var events = new ConcurrentQueue<ComponentListEventArgs>();
            listener.ComponentListChanged += (_, e) => events.Enqueue(e);
            // Subscribing alone produces the first event, a ComponentCurrentState with the
            // components already present.
            await WaitFor(() => events.Count == 1);
            _ = second.Register(Descriptor("second"));
            await WaitFor(() => events.Count == 2);
            Assert.Equal(new[] { "first", "second" }, listener.GetComponents().Select(c => c.Id).OrderBy(id => id));
            second.Shutdown();
            await WaitFor(() => events.Count == 3);

            // Each event is flattened to its type and its comma-joined ids, so the whole sequence
            // compares at once.
            var seen = events.Select(e => (e.Type, string.Join(",", e.ComponentList.Select(c => c.Id)))).ToArray();
            Assert.Equal(new[]
            {
                (ComponentChangedType.ComponentCurrentState, "first"),
                (ComponentChangedType.ComponentAdded, "second"),
                (ComponentChangedType.ComponentRemoved, "second"),
            }, seen);
            // After the removal, the listener's own list holds only "first".
            Assert.Equal("first", Assert.Single(listener.GetComponents()).Id);
            first.Shutdown();
            listener.Shutdown();
        });

        [Fact]
        public async Task PicoOms_stop_frees_both_ports()
        {
            // Starts and stops a server with an empty body.
            await WithOms(_ => Task.CompletedTask);

            // Binding the UDP discovery port and the TCP registration port throws if either is
            // still held, so the fact passes only if Stop released both.
            using (var udp = new UdpClient(DiscoveryPort)) { }
            var tcp = new TcpListener(IPAddress.Any, ConfigLoader.Instance.Discovery.RegistrationPort);
            tcp.Start();
            tcp.Stop();
        }
    }

    public class ComponentRegistrationRulesTests
    {
        [Fact]
        public void Components_are_keyed_by_id_address_and_port_and_a_repeat_only_updates_the_battery()
        {
            var service = new ComponentRegistrationService();
            var added = 0;
            // Sums the components over all CollectionChanged events, counting each addition.
            service.CollectionChanged += (_, e) => added += e.Components.Count();

            var list = new ComponentList();
            list.Components.Add(OmsTests.Descriptor("a"));
            // Same id and address but a different port, so it is kept as a second component.
            list.Components.Add(OmsTests.Descriptor("a", port: 7001));
            service.Add(list);

            // Has the same key as the first entry. The new name is not taken; the battery level
            // is.
            var repeat = OmsTests.Descriptor("a");
            repeat.Name = "renamed";
            repeat.BatteryLevel = 42;
            var again = new ComponentList();
            again.Components.Add(repeat);
            service.Add(again);

            // Two in total across both Add calls: the repeat added nothing.
            Assert.Equal(2, added);
            var kept = service.Components.Single(c => c.Port == 7000);
            // The port-7000 entry keeps its name "a" but now carries the repeat's battery level of
            // 42.
            Assert.Equal(("a", 42f), (kept.Name, kept.BatteryLevel));
        }
    }
}
