extern alias unity;
using System;
using System.Linq;
using System.Threading.Tasks;
using Grpc.Core;
using OBDALIO.Discovery;
using OBDALIO.Unity.SDK;
using unity::OBDALIO.Unity.SDK;
using Xunit;
using Dgs = OBDALIO.GRPC.DGS;
using Empty = OBDALIO.Core.Empty;
using StringMessage = OBDALIO.Core.StringMessage;

namespace OBDALIO.Tests
{
    /// <summary>
    /// The jobs of the device SDK, as a remote caller reaches them: the scene of examples/UnityHost
    /// under the engine stand-in, ServiceManager hosting the services and PicoOms, calls through
    /// the generated DGS clients. Runs inside sandbox-net.
    /// </summary>
    [Collection("OMS")]
    public class UnityHostTests : IClassFixture<UnityHostFixture>
    {
        readonly UnityHostFixture _host;
        Channel Channel => _host.Channel;

        public UnityHostTests(UnityHostFixture host) => _host = host;

        [Fact]
        public async Task Start_hosts_the_services_and_registers_with_its_own_oms()
        {
            Assert.True(_host.Started);
            var (found, oms) = await OMSUtil.TryGetRegistrationService(OmsTests.DiscoveryPort);
            Assert.True(found);
            var device = oms.GetComponents().Single(c => c.Id == ServiceManager.Server.DeviceId);
            Assert.Equal(_host.Manager.ServicePort, device.Port);
            Assert.Contains("GameService", device.Services);
            oms.Dispose();

            // A call that the adapter hands to the main thread returns once Update drains it.
            var game = new Dgs.GameService.GameServiceClient(Channel);
            var name = await UnityHostFixture.OnMain(() => GameService.Instance.PlayerName);
            Assert.Equal(name, (await game.GetPlayerNameAsync(new Empty())).Value);
        }

        [Fact]
        public async Task GameService_moves_the_state_streams_it_and_places_through_anchors()
        {
            var game = new Dgs.GameService.GameServiceClient(Channel);
            using var events = game.ListenToEvents(new Empty());
            await Task.Delay(300);

            foreach (var (call, state) in new (Func<Task>, GameState)[]
            {
                (() => game.EnterLobbyAsync(new Empty()).ResponseAsync, GameState.Lobby),
                (() => game.StartAsync(new Empty()).ResponseAsync, GameState.Started),
                (() => game.StopAsync(new Empty()).ResponseAsync, GameState.Stopped),
            })
            {
                await call();
                Assert.Equal(state, (await game.GetStateAsync(new Empty())).State);
                Assert.True(await events.ResponseStream.MoveNext());
                Assert.Equal(state, events.ResponseStream.Current.State);
            }

            var setup = await game.SetupAsync(new Empty());
            Assert.Equal("Board", setup.Placeables.Single().Name);
            Assert.NotEmpty(Convert.FromBase64String(setup.Placeables[0].Icon));

            var placed = await game.SetPlaceableAsync(new Dgs.SetPlaceableRequest { Name = "Board" });
            Assert.Equal(Dgs.SetPlaceableEvent.PlacingCompleted, placed.Event);
            Assert.StartsWith("Board@", placed.AnchorId);
            var anchors = new Dgs.AnchorService.AnchorServiceClient(Channel);
            Assert.Contains(placed.AnchorId, (await anchors.GetAnchorIdsAsync(new Empty())).AnchorIds);

            await game.SetPlayerNameAsync(new StringMessage { Value = "Ada" });
            Assert.Equal("Ada", (await game.GetPlayerNameAsync(new Empty())).Value);
        }
    }
}
