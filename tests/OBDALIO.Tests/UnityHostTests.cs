extern alias unity;
using System;
using System.Linq;
using System.Threading.Tasks;
using Google.Protobuf;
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

        [Fact]
        public async Task AnchorService_keeps_anchors_their_bytes_and_guardians()
        {
            var anchors = new Dgs.AnchorService.AnchorServiceClient(Channel);
            await anchors.CreateAnchorAsync(new Dgs.CreateAnchorRequest { AnchorId = "a1", Position = new Core.Vector3 { X = 1 }, Rotation = new Core.Quaternion { W = 1 }, Visible = true });
            var ids = await anchors.GetAnchorIdsAsync(new Empty());
            Assert.Contains("a1", ids.AnchorIds);
            Assert.Contains("a1", ids.VisibleAnchorIds);
            await anchors.SetAnchorVisibilityAsync(new Dgs.SetAnchorVisiliblityRequest { AnchorId = "a1", Visible = false });
            Assert.False((await anchors.GetAnchorVisibilityAsync(new Core.AnchorRequest { AnchorId = "a1" })).Value);
            await anchors.DeleteAnchorAsync(new Core.AnchorRequest { AnchorId = "a1" });
            Assert.DoesNotContain("a1", (await anchors.GetAnchorIdsAsync(new Empty())).AnchorIds);

            // Uploaded bytes come back from Download in 1 MiB packets.
            var payload = Enumerable.Range(0, 2 << 20).Select(i => (byte)(i * 7)).ToArray();
            using (var upload = anchors.UploadAnchor())
            {
                foreach (var chunk in payload.Chunk(1 << 20))
                    await upload.RequestStream.WriteAsync(new Core.AnchorBytes { AnchorId = "up", Bytes = ByteString.CopyFrom(chunk) });
                await upload.RequestStream.CompleteAsync();
                await upload;
            }
            Assert.Contains("up", (await anchors.GetAnchorIdsAsync(new Empty())).AnchorIds);
            using var download = anchors.DownloadAnchor(new Core.AnchorRequest { AnchorId = "up" });
            var received = new System.Collections.Generic.List<byte>();
            while (await download.ResponseStream.MoveNext())
                received.AddRange(download.ResponseStream.Current.Bytes);
            Assert.Equal(payload, received.ToArray());

            var points = new float[] { 0, 0, 0, 2, 0, 0, 2, 0, 2, 0, 0, 2 };
            await anchors.CreateGuardianAsync(new Dgs.CreateGuardianRequest { GuardianId = "g1", Points = ByteString.CopyFrom(points.SelectMany(BitConverter.GetBytes).ToArray()), Height = 2 });
            Assert.Contains("g1", (await anchors.GetGuardianIdsAsync(new Empty())).GuardianIds);
            var guardian = await anchors.GetGuardianAsync(new Dgs.GuardianRequest { GuardianId = "g1" });
            Assert.Equal(points, guardian.Points.ToByteArray().Chunk(4).Select(b => BitConverter.ToSingle(b)).ToArray());
            Func<Task<bool>> visible = () => UnityHostFixture.OnMain(() => AnchorService.Instance.gameObject.GetComponentsInChildren<BoundaryVisualization>(true).Single(b => b.Id == "g1").Visible);
            await anchors.ShowGuardianAsync(new Dgs.GuardianRequest { GuardianId = "g1" });
            Assert.True(await visible());
            await anchors.HideGuardianAsync(new Dgs.GuardianRequest { GuardianId = "g1" });
            Assert.False(await visible());
            await anchors.DestroyGuardianAsync(new Dgs.GuardianRequest { GuardianId = "g1" });
            Assert.DoesNotContain("g1", (await anchors.GetGuardianIdsAsync(new Empty())).GuardianIds);
        }
    }
}
