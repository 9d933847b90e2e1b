/*
 * Drives the device SDK's remote services end to end. One UnityHostFixture is shared by every fact
 * in the class: it builds the scene, runs the frame loop on a thread of its own and opens a single
 * channel, which each fact wraps in generated DGS clients. Results are checked two ways: through
 * the remote API, and directly in the scene via UnityHostFixture.OnMain, which runs a function on
 * the frame loop's thread. Scene state set by one fact, such as anchors, game state and camera
 * settings, stays for the facts after it, so facts pick ids of their own. The OMS collection keeps
 * these facts from running at once with OmsTests, since the fixture hosts a PicoOms on the same
 * configured ports.
 */
extern alias unity;
using System;
using System.Collections.Generic;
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
        /// <summary>
        /// Built once by xUnit for the whole class, so every fact shares the same host, scene and
        /// channel.
        /// </summary>
        readonly UnityHostFixture _host;
        Channel Channel => _host.Channel;

        public UnityHostTests(UnityHostFixture host) => _host = host;

        [Fact]
        public async Task Start_hosts_the_services_and_registers_with_its_own_oms()
        {
            // Set by the OnStarted handler that the fixture attaches before its frame loop starts.
            Assert.True(_host.Started);
            // The host's own PicoOms answers this discovery.
            var (found, oms) = await OMSUtil.TryGetRegistrationService(OmsTests.DiscoveryPort);
            Assert.True(found);
            // The host's entry is found by the server's DeviceId. Single fails if the host is
            // missing or listed twice.
            var device = oms.GetComponents().Single(c => c.Id == ServiceManager.Server.DeviceId);
            Assert.Equal(_host.Manager.ServicePort, device.Port);
            Assert.Contains("GameService", device.Services);
            oms.Dispose();

            // A call that the adapter hands to the main thread returns once Update drains it.
            var game = new Dgs.GameService.GameServiceClient(Channel);
            // The name is read on the main thread to compare with the remote result, since
            // GameService lives in the scene.
            var name = await UnityHostFixture.OnMain(() => GameService.Instance.PlayerName);
            // The remote call returns only after the main thread has run the work it was handed.
            Assert.Equal(name, (await game.GetPlayerNameAsync(new Empty())).Value);
        }

        [Fact]
        public async Task ServiceManager_serves_again_after_a_pause_and_a_resume_at_once()
        {
            // Disconnect and Reconnect run in one main-thread call, so no frame passes between
            // them.
            await UnityHostFixture.OnMain(() => { _host.Manager.Disconnect(); _host.Manager.Reconnect(); return 0; });
            await Task.Delay(2000);
            var game = new Dgs.GameService.GameServiceClient(Channel);
            // ContinueWith turns a failed or expired call into false instead of an exception, so
            // polling continues until a call succeeds. Each attempt has a 1 s deadline within
            // WaitFor's default 10 s.
            await OmsTests.WaitFor(() => game.GetPlayerNameAsync(new Empty(), deadline: DateTime.UtcNow.AddSeconds(1)).ResponseAsync.ContinueWith(t => t.IsCompletedSuccessfully).Result);
        }

        [Fact]
        public async Task GameService_moves_the_state_streams_it_and_places_through_anchors()
        {
            var game = new Dgs.GameService.GameServiceClient(Channel);
            using var events = game.ListenToEvents(new Empty());
            await Task.Delay(300);

            // Two changes in one frame both reach the stream, in either order.
            await UnityHostFixture.OnMain(() => { GameService.Instance.EnterLobby(); ((IGameService)GameService.Instance).Stop(); return 0; });
            // Both events from the single frame are collected before any check is made.
            var both = new List<GameState>();
            for (int i = 0; i < 2 && await events.ResponseStream.MoveNext(); i++) both.Add(events.ResponseStream.Current.State);
            // Sorting by enum value makes arrival order irrelevant; the expected array is written
            // in that value order.
            Assert.Equal(new[] { GameState.Lobby, GameState.Stopped }, both.OrderBy(state => state));

            // Each remote call has to set the state that GetState then reports, and produce one
            // event carrying it.
            foreach (var (call, state) in new (Func<Task>, GameState)[]
            {
                (() => game.EnterLobbyAsync(new Empty()).ResponseAsync, GameState.Lobby),
                (() => game.StartAsync(new Empty()).ResponseAsync, GameState.Started),
                (() => game.StopAsync(new Empty()).ResponseAsync, GameState.Stopped),
            })
            {
                await call();
                Assert.Equal(state, (await game.GetStateAsync(new Empty())).State);
                // Exactly one event is read per call. An extra event would be read in the next
                // round and fail that round's state check.
                Assert.True(await events.ResponseStream.MoveNext());
                Assert.Equal(state, events.ResponseStream.Current.State);
            }

            // Setup lists one placeable, "Board", and its icon must be valid, non-empty base64.
            var setup = await game.SetupAsync(new Empty());
            Assert.Equal("Board", setup.Placeables.Single().Name);
            Assert.NotEmpty(Convert.FromBase64String(setup.Placeables[0].Icon));

            // Placing completes within the call and makes an anchor whose id starts with the
            // placeable's name and "@"; AnchorService then lists that id.
            var placed = await game.SetPlaceableAsync(new Dgs.SetPlaceableRequest { Name = "Board" });
            Assert.Equal(Dgs.SetPlaceableEvent.PlacingCompleted, placed.Event);
            Assert.StartsWith("Board@", placed.AnchorId);
            var anchors = new Dgs.AnchorService.AnchorServiceClient(Channel);
            Assert.Contains(placed.AnchorId, (await anchors.GetAnchorIdsAsync(new Empty())).AnchorIds);

            // A remote set is followed by a remote get of the same value.
            await game.SetPlayerNameAsync(new StringMessage { Value = "Ada" });
            Assert.Equal("Ada", (await game.GetPlayerNameAsync(new Empty())).Value);
        }

        [Fact]
        public async Task AnchorService_keeps_anchors_their_bytes_and_guardians()
        {
            var anchors = new Dgs.AnchorService.AnchorServiceClient(Channel);
            // Created visible, so its id shows in both the full list and the visible list.
            await anchors.CreateAnchorAsync(new Dgs.CreateAnchorRequest { AnchorId = "a1", Position = new Core.Vector3 { X = 1 }, Rotation = new Core.Quaternion { W = 1 }, Visible = true });
            var ids = await anchors.GetAnchorIdsAsync(new Empty());
            Assert.Contains("a1", ids.AnchorIds);
            Assert.Contains("a1", ids.VisibleAnchorIds);
            // Hiding the anchor and then deleting it are each checked through a read back.
            await anchors.SetAnchorVisibilityAsync(new Dgs.SetAnchorVisiliblityRequest { AnchorId = "a1", Visible = false });
            Assert.False((await anchors.GetAnchorVisibilityAsync(new Core.AnchorRequest { AnchorId = "a1" })).Value);
            await anchors.DeleteAnchorAsync(new Core.AnchorRequest { AnchorId = "a1" });
            Assert.DoesNotContain("a1", (await anchors.GetAnchorIdsAsync(new Empty())).AnchorIds);

            // Uploaded bytes come back from Download in 1 MiB packets, the last one partial.
            var payload = Enumerable.Range(0, (1 << 20) + 300_000).Select(i => (byte)(i * 7)).ToArray();
            // Both pieces go out under the id "up". CompleteAsync ends the client stream, and
            // awaiting the call then waits for the server's reply.
            using (var upload = anchors.UploadAnchor())
            {
                foreach (var chunk in payload.Chunk(1 << 20))
                    await upload.RequestStream.WriteAsync(new Core.AnchorBytes { AnchorId = "up", Bytes = ByteString.CopyFrom(chunk) });
                await upload.RequestStream.CompleteAsync();
                await upload;
            }
            Assert.Contains("up", (await anchors.GetAnchorIdsAsync(new Empty())).AnchorIds);
            // Every packet is appended in order and the whole array is compared, so the check does
            // not depend on packet boundaries.
            using var download = anchors.DownloadAnchor(new Core.AnchorRequest { AnchorId = "up" });
            var received = new System.Collections.Generic.List<byte>();
            while (await download.ResponseStream.MoveNext())
                received.AddRange(download.ResponseStream.Current.Bytes);
            Assert.Equal(payload, received.ToArray());
            // An id never saved ends its download at once, with nothing.
            using var missing = anchors.DownloadAnchor(new Core.AnchorRequest { AnchorId = "none" }, deadline: DateTime.UtcNow.AddSeconds(5));
            Assert.False(await missing.ResponseStream.MoveNext());

            // A primitive coloured and destroyed through UnityService first, as a client does: its
            // instanced material is released a frame later, and the guardian's outline still draws.
            var unity = new Dgs.UnityService.UnityServiceClient(Channel);
            // The cube is made red, recoloured blue, then destroyed, so its instanced material is
            // due for release.
            var cube = (await unity.CreatePrimitiveAsync(new Dgs.CreatePrimitiveRequest { PritmiveType = PrimitiveType.Cube, Instance = new Dgs.InstantiateRequest { Name = "Painted", Position = new Core.Vector3(), Rotation = new Core.Quaternion { W = 1 }, Scale = new Core.Vector3 { X = 1, Y = 1, Z = 1 }, Color = new Core.Color { R = 1, A = 1 } } })).Id;
            await unity.SetMaterialColorAsync(new Dgs.SetMaterialColorRequest { GameObjectId = cube, Name = "_Color", Color = new Core.Color { B = 1, A = 1 } });
            await unity.DestroyAsync(new Dgs.ObjectIdMessage { Id = cube });
            // Two empty main-thread calls wait out that delayed release before the guardian is
            // created.
            await UnityHostFixture.OnMain(() => 0);
            await UnityHostFixture.OnMain(() => 0);

            // Four x, y, z triples: (0,0,0), (2,0,0), (2,0,2), (0,0,2), a 2 by 2 square on the y =
            // 0 plane.
            var points = new float[] { 0, 0, 0, 2, 0, 0, 2, 0, 2, 0, 0, 2 };
            // Packed with BitConverter: 12 floats give 48 bytes.
            await anchors.CreateGuardianAsync(new Dgs.CreateGuardianRequest { GuardianId = "g1", Points = ByteString.CopyFrom(points.SelectMany(BitConverter.GetBytes).ToArray()), Height = 2 });
            Assert.Contains("g1", (await anchors.GetGuardianIdsAsync(new Empty())).GuardianIds);
            var guardian = await anchors.GetGuardianAsync(new Dgs.GuardianRequest { GuardianId = "g1" });
            // Read back 4 bytes per float, the inverse of the packing above.
            Assert.Equal(points, guardian.Points.ToByteArray().Chunk(4).Select(b => BitConverter.ToSingle(b)).ToArray());
            // Looks up the guardian's visualization among children, inactive ones included, on the
            // main thread.
            Func<Task<bool>> visible = () => UnityHostFixture.OnMain(() => AnchorService.Instance.gameObject.GetComponentsInChildren<BoundaryVisualization>(true).Single(b => b.Id == "g1").Visible);
            // The outline's line holds the guardian's points once the visualization has started.
            var outline = typeof(UnityEngine.LineRenderer).GetField("_positions", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            // Polls until the flattened outline positions equal the guardian's points exactly.
            await OmsTests.WaitFor(() => UnityHostFixture.OnMain(() => ((UnityEngine.Vector3[])outline.GetValue(AnchorService.Instance.gameObject.GetComponentsInChildren<BoundaryVisualization>(true)
                .Single(b => b.Id == "g1").GetComponent<UnityEngine.LineRenderer>())).SelectMany(p => new[] { p.x, p.y, p.z }).SequenceEqual(points)).Result);
            // Show and Hide are each checked against the visualization's Visible flag, and Destroy
            // against the id list.
            await anchors.ShowGuardianAsync(new Dgs.GuardianRequest { GuardianId = "g1" });
            Assert.True(await visible());
            await anchors.HideGuardianAsync(new Dgs.GuardianRequest { GuardianId = "g1" });
            Assert.False(await visible());
            await anchors.DestroyGuardianAsync(new Dgs.GuardianRequest { GuardianId = "g1" });
            Assert.DoesNotContain("g1", (await anchors.GetGuardianIdsAsync(new Empty())).GuardianIds);
        }

        /// <summary>
        /// Splits every 4 bytes into a float, the inverse of Bytes below, for transform and field
        /// values.
        /// </summary>
        static float[] Floats(ByteString b) => b.ToByteArray().Chunk(4).Select(x => BitConverter.ToSingle(x)).ToArray();
        static ByteString Bytes(params float[] f) => ByteString.CopyFrom(f.SelectMany(BitConverter.GetBytes).ToArray());

        [Fact]
        public async Task UnityService_builds_and_changes_the_scene()
        {
            var unity = new Dgs.UnityService.UnityServiceClient(Channel);
            var one = new Core.Vector3 { X = 1, Y = 1, Z = 1 };
            // Instantiated at (1, 2, 3) and coloured red; the red is checked near the end of this
            // fact.
            var ball = (await unity.InstantiateAsync(new Dgs.InstantiateRequest { Name = "Ball", Position = new Core.Vector3 { X = 1, Y = 2, Z = 3 }, Rotation = new Core.Quaternion { W = 1 }, Scale = one, Color = new Core.Color { R = 1, A = 1 } })).Id;
            Assert.Equal(new float[] { 1, 2, 3 }, Floats((await unity.GetTransformAsync(new Dgs.GetTransformRequest { GameObjectId = ball, Type = TransformTypes.Position })).Value));
            var box = (await unity.CreatePrimitiveAsync(new Dgs.CreatePrimitiveRequest { PritmiveType = PrimitiveType.Cube, Instance = new Dgs.InstantiateRequest { Name = "Box", Position = new Core.Vector3(), Rotation = new Core.Quaternion { W = 1 }, Scale = one, Color = new Core.Color { G = 1, A = 1 } } })).Id;
            var holder = (await unity.NewGameObjectAsync(new Dgs.NameRequest { Name = "Holder" })).Id;
            // FindGameObject finds the new object by its name and returns the same id.
            Assert.Equal(holder, (await unity.FindGameObjectAsync(new Dgs.NameRequest { Name = "Holder" })).Id);

            await unity.SetParentAsync(new Dgs.SetParentRequest { Id = box, ParentId = holder });
            await unity.SetNameAsync(new Dgs.SetNameRequest { Id = box, Name = "Crate" });
            Assert.Equal("Crate", (await unity.GetNameAsync(new Dgs.ObjectIdMessage { Id = box })).Name);
            // After reparenting and renaming, the box is found by the path "Holder/Crate".
            Assert.Equal(box, (await unity.FindGameObjectAsync(new Dgs.NameRequest { Name = "Holder/Crate" })).Id);
            // SetActive returns the object's new state.
            Assert.False((await unity.SetActiveAsync(new Dgs.ActiveMessage { Id = box, IsActive = false })).IsActive);
            Assert.False((await unity.GetActiveAsync(new Dgs.ObjectIdMessage { Id = box })).IsActive);
            await unity.SetActiveAsync(new Dgs.ActiveMessage { Id = box, IsActive = true });

            // With the holder at the origin and scaled by 2, a local position of (1, 0, 0) puts
            // the box at world (2, 0, 0). Its own scale of 1 gives a lossy scale of (2, 2, 2).
            await unity.SetTransformAsync(new Dgs.SetTransformRequest { GameObjectId = holder, Type = TransformTypes.LocalScale, Value = Bytes(2, 2, 2) });
            await unity.SetTransformAsync(new Dgs.SetTransformRequest { GameObjectId = box, Type = TransformTypes.LocalPosition, Value = Bytes(1, 0, 0) });
            Assert.Equal(new float[] { 2, 0, 0 }, Floats((await unity.GetTransformAsync(new Dgs.GetTransformRequest { GameObjectId = box, Type = TransformTypes.Position })).Value));
            Assert.Equal(new float[] { 2, 2, 2 }, Floats((await unity.GetTransformAsync(new Dgs.GetTransformRequest { GameObjectId = box, Type = TransformTypes.LossyScale })).Value));
            // The first streamed value is the box's current local position.
            using (var stream = unity.StreamTransform(new Dgs.GetTransformRequest { GameObjectId = box, Type = TransformTypes.LocalPosition }))
            {
                Assert.True(await stream.ResponseStream.MoveNext());
                Assert.Equal(new float[] { 1, 0, 0 }, Floats(stream.ResponseStream.Current.Value));
            }

            var camera = (await unity.GetMainCameraAsync(new Empty())).Id;
            // The camera component is fetched by type name, then its fieldOfView is set with a
            // single packed float.
            var lens = (await unity.GetComponentAsync(new Dgs.ComponentRequest { GameObjectId = camera, ComponentType = "Camera" })).Id;
            await unity.SetComponentFieldAsync(new Dgs.ComponentFieldMessage { ComponentId = lens, FieldName = "fieldOfView", Value = Bytes(45) });
            Assert.Equal(new float[] { 45 }, Floats((await unity.GetComponentFieldAsync(new Dgs.ComponentFieldMessage { ComponentId = lens, FieldName = "fieldOfView" })).Value));
            // The floats 1 to 16 are sent. The fifth one, 5, lands at [1, 0]; with Unity's [row,
            // column] indexer, that means the floats fill the matrix row by row.
            var projection = Enumerable.Range(1, 16).Select(i => (float)i).ToArray();
            await unity.SetCameraProjectAsync(new Dgs.TransformMessage { Value = Bytes(projection) });
            Assert.Equal(projection[4], await UnityHostFixture.OnMain(() => UnityEngine.Camera.main.projectionMatrix[1, 0]));

            var blue = new Core.Color { B = 1, A = 1 };
            await unity.SetMaterialColorAsync(new Dgs.SetMaterialColorRequest { GameObjectId = box, Name = "_Color", Color = blue });
            // The box reads back blue while the ball keeps its red, so colouring one object leaves
            // the other's material alone.
            Assert.Equal(blue, await unity.GetMaterialColorAsync(new Dgs.GetMaterialColorRequest { GameObjectId = box, Name = "_Color" }));
            Assert.Equal(new Core.Color { R = 1, A = 1 }, await unity.GetMaterialColorAsync(new Dgs.GetMaterialColorRequest { GameObjectId = ball, Name = "_Color" }));
            // Encodes an 8 by 4 texture; after the set, the material's texture has to be 8 wide.
            var jpg = UnityEngine.ImageConversion.EncodeToJPG(new UnityEngine.Texture2D(8, 4), 90);
            await unity.SetMaterialTextureAsync(new Dgs.SetMaterialTextureRequest { GameObjectId = box, TextureName = "_MainTex", Jpg = ByteString.CopyFrom(jpg) });
            await unity.SetMaterialInt32Async(new Dgs.SetMaterialInt32Request { GameObjectId = box, Name = "_Mode", Value = 2 });
            await unity.SetMaterialFloatAsync(new Dgs.SetMaterialFloatRequest { GameObjectId = box, Name = "_Glossiness", Value = 0.5f });
            await unity.SetRendererEnabledAsync(new Dgs.SetRendererEnabledRequest { GameObjectId = box, Enabled = false });
            // Checked on the main thread on the renamed object: texture width, both set
            // properties, and the renderer now disabled.
            var (width, fields, shown) = await UnityHostFixture.OnMain(() =>
            {
                var renderer = UnityEngine.GameObject.Find("Crate").GetComponent<UnityEngine.Renderer>();
                return (renderer.material.GetTexture("_MainTex").width, renderer.material.HasProperty("_Mode") && renderer.material.HasProperty("_Glossiness"), renderer.enabled);
            });
            Assert.Equal(8, width);
            Assert.True(fields);
            Assert.False(shown);

            // The offset reads back as set, and two successive GetPyTime reads must increase.
            await unity.SetPyTimeOffsetAsync(new Core.Float64Message { Value = 5 });
            Assert.Equal(5, (await unity.GetPyTimeOffsetAsync(new Empty())).Value);
            var t = (await unity.GetPyTimeAsync(new Empty())).Value;
            Assert.True(t < (await unity.GetPyTimeAsync(new Empty())).Value);
        }

        [Fact]
        public async Task CameraService_streams_through_the_picked_adapter_and_keeps_its_settings()
        {
            var camera = new Dgs.CameraService.CameraServiceClient(Channel);
            // The desktop platform's adapter streams the camera device's 1280x720 preview,
            // scaled into the asked size, at the asked rate.
            var feed = camera.StartStreaming(new Dgs.CameraFeedRequest { MaxWidth = 640, MaxHeight = 480, FrameRate = 20, JpgQuality = 80 }, deadline: DateTime.UtcNow.AddSeconds(20));
            var clock = System.Diagnostics.Stopwatch.StartNew();
            // Frame ids have to run 1 to 5 in order, and each frame has to decode as a JPEG of the
            // scaled size.
            for (int id = 1; id <= 5; id++)
            {
                Assert.True(await feed.ResponseStream.MoveNext());
                Assert.Equal(id, feed.ResponseStream.Current.Id);
                var image = new UnityEngine.Texture2D(1, 1);
                Assert.True(UnityEngine.ImageConversion.LoadImage(image, feed.ResponseStream.Current.Jpg.ToByteArray()));
                Assert.Equal((640, 360), (image.width, image.height));
            }
            // At 20 frames a second, five frames span four 50 ms gaps, 0.2 s; the 0.15 s bound
            // leaves slack.
            Assert.True(clock.Elapsed.TotalSeconds > 0.15);
            Assert.True(camera.GetIsStreaming(new Empty()).Value);

            // Settings reach the running camera device.
            await camera.SetExposureBiasAsync(new Core.Float32Message { Value = 0.5f });
            await camera.SetExposureLockAsync(new Core.BoolMessage { Value = true });
            await camera.SetAutoFocusAsync(new Core.BoolMessage { Value = false });
            // The exposure bias minimum has to be -2.
            Assert.Equal(-2f, (await camera.GetExposureBiasMinAsync(new Empty())).Value);
            // The adapter's private camera device is read through reflection, and the settings are
            // polled because they reach it asynchronously.
            var adapter = unity::OBDALIO.Unity.SDK.CameraAdapterFactory.GetAdapter();
            var device = (NatSuite.Devices.CameraDevice)typeof(unity::OBDALIO.Unity.SDK.CameraAdapters.DesktopCameraAdapter)
                .GetField("_device", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(adapter);
            await OmsTests.WaitFor(() => UnityHostFixture.OnMain(() => device.exposureBias == 0.5f && device.exposureLock && device.focusLock).Result);

            // Stopping on the main thread ends the server stream. The loop drains what is left,
            // then polling waits for GetIsStreaming to turn false.
            await UnityHostFixture.OnMain(() => { CameraService.Instance.StopStreaming(); return 0; });
            while (await feed.ResponseStream.MoveNext()) { }
            await OmsTests.WaitFor(() => !camera.GetIsStreaming(new Empty()).Value);
            feed.Dispose();

            // A viewer that cancels ends the stream.
            using (var viewer = camera.StartStreaming(new Dgs.CameraFeedRequest { MaxWidth = 320, MaxHeight = 240, FrameRate = 30, JpgQuality = 80 }, deadline: DateTime.UtcNow.AddSeconds(20)))
                Assert.True(await viewer.ResponseStream.MoveNext());
            await OmsTests.WaitFor(() => !camera.GetIsStreaming(new Empty()).Value);

            // The preview size and hologram flag read back as set. The exposure bias and autofocus
            // set earlier in this fact are still held.
            await camera.SetPreviewWidthAsync(new Core.Int32Message { Value = 640 });
            await camera.SetPreviewHeightAsync(new Core.Int32Message { Value = 360 });
            await camera.SetHologramsEnabledAsync(new Core.BoolMessage { Value = true });
            Assert.Equal(640, (await camera.GetPreviewWidthAsync(new Empty())).Value);
            Assert.Equal(360, (await camera.GetPreviewHeightAsync(new Empty())).Value);
            Assert.True((await camera.GetHologramsEnabledAsync(new Empty())).Value);
            Assert.Equal(0.5f, (await camera.GetExposureBiasAsync(new Empty())).Value);
            Assert.False((await camera.GetAutoFocusAsync(new Empty())).Value);
            // The desktop adapter has no recorder.
            Assert.False((await camera.GetIsRecordingAsync(new Empty())).Value);
            Assert.Empty((await camera.GetVideoRecordingSettingAsync(new Empty())).Settings);
        }

        [Fact]
        public async Task DrawService_draws_under_its_root_and_clears()
        {
            var draw = new Dgs.DrawService.DrawServiceClient(Channel);
            // A red line with a default, all-zero fill colour. The text names a line's object and
            // labels a rectangle or circle; empty text gives no label.
            Dgs.DrawRequest Settings(string text) => new Dgs.DrawRequest { Text = text, LineWidth = 0.01f, Color = new Core.Color { R = 1, A = 1 }, FillColor = new Core.Color() };
            Core.Vector2 V2(float x, float y) => new Core.Vector2 { X = x, Y = y };
            Core.Vector3 V3(float x, float y, float z) => new Core.Vector3 { X = x, Y = y, Z = z };
            await draw.Line2DAsync(new Dgs.DrawLine2DRequest { Settings = Settings("l2"), From = V2(0.1f, 0.1f), To = V2(0.9f, 0.9f) });
            await draw.Line3DAsync(new Dgs.DrawLine3DRequest { Settings = Settings("l3"), From = V3(0, 0, 1), To = V3(1, 0, 1) });
            await draw.RectAsync(new Dgs.DrawRectRequest { Settings = Settings("area"), Center = V2(0.5f, 0.5f), Size = V2(0.2f, 0.1f) });
            // Only this rectangle has a non-zero fill, so it alone gets a "rect_fill" child.
            var filled = Settings("");
            filled.FillColor = new Core.Color { G = 1, A = 1 };
            await draw.RectAsync(new Dgs.DrawRectRequest { Settings = filled, Center = V2(0.3f, 0.6f), Size = V2(0.2f, 0.1f) });
            await draw.CircleAsync(new Dgs.DrawCircleRequest { Settings = Settings("ring"), Center = V2(0.5f, 0.5f), Radius = 0.1f, Segments = 12 });
            await draw.CubeAsync(new Dgs.DrawCubeRequest { Settings = Settings(""), Center = V3(0, 0, 2), Size = V3(1, 1, 1) });
            await draw.SphereAsync(new Dgs.DrawSphereRequest { Settings = Settings(""), Center = V3(0, 1, 2), Radius = 0.5f });

            // Reads the names of DrawRoot's direct children in order, and the texts of every
            // TextMesh under it.
            Func<Task<(string[] Drawn, string[] Labels)>> scene = () => UnityHostFixture.OnMain(() =>
            {
                var root = DrawService.Instance.transform.Find("DrawRoot");
                return (Enumerable.Range(0, root.childCount).Select(i => root.GetChild(i).name).ToArray(),
                        root.GetComponentsInChildren<UnityEngine.TextMesh>().Select(t => t.text).ToArray());
            });
            var (drawn, labels) = await scene();
            // Two "rect" children, one per rectangle, then the single fill. Lines are named by
            // their text, and no label is made for them.
            Assert.Equal(new[] { "l2", "l3", "rect", "rect", "rect_fill", "circle", "Cube", "Sphere" }, drawn);
            Assert.Equal(new[] { "area", "ring" }, labels);
            // A circle drawn with 12 segments has 12 line positions.
            Assert.Equal(12, await UnityHostFixture.OnMain(() => DrawService.Instance.transform.Find("DrawRoot/circle").GetComponent<UnityEngine.LineRenderer>().positionCount));
            // The fill runs through the rectangle's middle from its left edge to its right, as wide as it is high.
            var (fill, ends, width) = await UnityHostFixture.OnMain(() =>
            {
                var line = DrawService.Instance.transform.Find("DrawRoot/rect_fill").GetComponent<UnityEngine.LineRenderer>();
                return (new[] { line.GetPosition(0), line.GetPosition(1) }, new[] { DrawHelper.ViewToWorldPoint(0.2f, 0.6f), DrawHelper.ViewToWorldPoint(0.4f, 0.6f) }, line.widthMultiplier);
            });
            Assert.All(fill.Zip(ends), p => Assert.True((p.First - p.Second).magnitude < 1e-5f, $"{p.First} is not {p.Second}"));
            Assert.Equal(0.1f, width, 5);
            // A sphere is as wide as twice its radius.
            Assert.Equal(UnityEngine.Vector3.one, await UnityHostFixture.OnMain(() => DrawService.Instance.transform.Find("DrawRoot/Sphere").localScale));

            await draw.ClearAsync(new Empty());
            // Removal after Clear is polled rather than expected at once.
            await OmsTests.WaitFor(() => scene().Result.Drawn.Length == 0);
        }

        [Fact]
        public async Task HandSkeletonService_streams_a_pair_of_hands_each_frame_from_the_hands_adapter()
        {
            var hands = new Dgs.HandSkeletonService.HandSkeletonServiceClient(Channel);
            // Each of the three frames has to report both hands as untracked while streaming stays
            // on.
            using (var stream = hands.StartStreaming(new Empty()))
            {
                // Nothing registers a hands adapter, so EmptyHandsAdapter reports no tracked hand.
                for (int i = 0; i < 3; i++)
                {
                    Assert.True(await stream.ResponseStream.MoveNext());
                    Assert.False(stream.ResponseStream.Current.LeftHandInfo.IsTracked);
                    Assert.False(stream.ResponseStream.Current.RightHandInfo.IsTracked);
                }
                Assert.True(HandSkeletonService.Instance.IsStreaming);
            }
            // Disposing the stream ends streaming on the host; this is polled.
            await OmsTests.WaitFor(() => !HandSkeletonService.Instance.IsStreaming);
        }

        [Fact]
        public async Task XRHeadsetTracker_follows_a_registered_headset_camera_in_its_anchor_space()
        {
            // A headset registers with the OMS; its services are this host's own.
            var quest = OmsTests.Descriptor("quest", _host.Manager.ServicePort);
            quest.Ip = ServiceManager.Server.LocalAddress.ToString();
            quest.Platform = Core.PlatformType.MetaQuest;
            var registration = new OMS.Core.RegistrationClient(System.Net.IPAddress.Loopback, ConfigLoader.Instance.Discovery.RegistrationPort);
            _ = registration.Register(quest);
            // The anchor is created at the origin, with no rotation.
            await new Dgs.AnchorService.AnchorServiceClient(Channel).CreateAnchorAsync(new Dgs.CreateAnchorRequest { AnchorId = "xr", Position = new Core.Vector3(), Rotation = new Core.Quaternion { W = 1 } });
            var (xr, expected) = await UnityHostFixture.OnMain(() =>
            {
                // The tracker follows the headset's first anchor.
                var anchor = AnchorService.Instance.GetAnchorById(AnchorService.Instance.AnchorIds.First()).transform;
                // The anchor is at (1, 0, 0), turned 90° about y, and the camera is at (1, 2, 3).
                // The camera's offset from the anchor is (0, 2, 3), which in anchor space comes to
                // about (-3, 2, 0).
                anchor.SetPositionAndRotation(new UnityEngine.Vector3(1, 0, 0), UnityEngine.Quaternion.AngleAxis(90, UnityEngine.Vector3.up));
                UnityEngine.Camera.main.transform.position = new UnityEngine.Vector3(1, 2, 3);
                var go = new UnityEngine.GameObject("XR");
                // The consumer gets one prefab to spawn tracked objects from, and the tracker is
                // added beside it.
                go.AddComponent<ObjectTransformConsumer>().Prefabs = new[] { UnityEngine.EngineLoop.MakePrefab(new UnityEngine.GameObject("XR")) };
                go.AddComponent<unity::OBDALIO.Unity.SDK.Tracker.XRHeadsetTracker>();
                return (go, anchor.InverseTransformPoint(UnityEngine.Camera.main.transform.position));
            });
            // Polls until the object tracked under "quest" sits within 1e-4 of the camera's
            // anchor-space position.
            await OmsTests.WaitFor(() => UnityHostFixture.OnMain(() =>
                ObjectTransformConsumer.Instance.ObjectInfoById.TryGetValue("quest", out var headset) && (headset.Transform.position - expected).magnitude < 1e-4f).Result);

            // Disposing the registration removes the headset from the server's devices, and the
            // tracker object is destroyed after that.
            registration.Dispose();
            await OmsTests.WaitFor(() => !ServiceManager.Server.Devices.Any(d => d.Id == "quest"));
            await UnityHostFixture.OnMain(() => { UnityEngine.Object.Destroy(xr); return 0; });
        }

        [Fact]
        public async Task DebugService_lists_the_services_public_fields_and_sets_one()
        {
            var debug = new Dgs.DebugService.DebugServiceClient(Channel);
            // Every field is listed with its service as category, its type and its value as a
            // string.
            var fields = (await debug.GetAllFieldsAsync(new Empty())).Fields;
            Assert.Contains(fields, f => f.Category == "GameService" && f.Name == "PlayerName" && f.Type == Dgs.FieldTypeEnum.StringType);
            Assert.Contains(fields, f => f.Category == "AnchorService" && f.Name == "BoundaryToggleTimeout" && f.Type == Dgs.FieldTypeEnum.Float32Type);
            Assert.Contains(fields, f => f.Category == "SkeletonConsumer" && f.Name == "ShowModel" && f.Type == Dgs.FieldTypeEnum.BooleanType);
            Assert.Contains(fields, f => f.Category == "RenderService" && f.Name == "LogDroppedFrames" && f.Value == "False");

            // The value is sent as the string "True", then checked both on the main thread and in
            // the next listing.
            await debug.SetFieldAsync(new Dgs.FieldInfo { Category = "RenderService", Name = "LogDroppedFrames", Type = Dgs.FieldTypeEnum.BooleanType, Value = "True" });
            Assert.True(await UnityHostFixture.OnMain(() => RenderService.Instance.LogDroppedFrames));
            Assert.Contains((await debug.GetAllFieldsAsync(new Empty())).Fields, f => f.Name == "LogDroppedFrames" && f.Value == "True");
        }
    }
}
