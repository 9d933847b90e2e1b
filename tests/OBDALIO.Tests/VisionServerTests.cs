extern alias unity;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using Grpc.Core;
using OBDALIO.Core;
using OBDALIO.GRPC.CVS;
using OBDALIO.GRPC.OMS;
using OBDALIO.Unity.SDK;
using Xunit;
using Dgs = OBDALIO.GRPC.DGS;

namespace OBDALIO.Tests
{
    /// <summary>
    /// The SDK's clients of the vision server as ServiceContainer joins them, against the stand-in
    /// stubs/CvsServer playing its sample file beside a PicoOms. Runs inside sandbox-net.
    /// </summary>
    [Collection("OMS")]
    public class VisionServerTests
    {
        sealed class Listener : ISkeletonListener, ICameraFeedListener
        {
            public readonly ConcurrentDictionary<string, Skeleton> Latest = new ConcurrentDictionary<string, Skeleton>();
            public readonly ConcurrentQueue<CameraFeedEventArgs> Frames = new ConcurrentQueue<CameraFeedEventArgs>();
            public bool OffMainThread;

            public void OnSkeleton(object sender, SkeletonEventArgs e)
            {
                OffMainThread |= !UnityThread.IsMainThread;
                Latest[e.Skeleton.Id] = e.Skeleton;
            }

            public void OnCameraFeedReceived(object sender, CameraFeedEventArgs e)
            {
                OffMainThread |= !UnityThread.IsMainThread;
                Frames.Enqueue(e);
            }
        }

        /// <summary>
        /// An OMS, the vision server registered with it and a started container that has
        /// connected to it; the body gets the container and the server's CVS component.
        /// </summary>
        static Task WithVisionServer(Func<ServiceContainer, ComponentDescriptor, CvsServerProcess, Listener, Task> body) => OmsTests.WithOms(async oms =>
        {
            using var cvs = new CvsServerProcess();
            var listener = new Listener();
            var container = new ServiceContainer("device-1", "Test device", null, null, null, null, null, null, null, listener)
            {
                DiscoveryPort = OmsTests.DiscoveryPort
            };
            container.SkeletonProvider.Register(listener);
            container.Start();
            try
            {
                await cvs.WaitUntilRegistered();
                await OmsTests.WaitFor(() => container.ConnectedComponents.Any(c => c.Type == ComponentType.Cvscomponent));
                await body(container, container.ConnectedComponents.Single(c => c.Type == ComponentType.Cvscomponent), cvs, listener);
            }
            finally { await container.ShutdownAsync(); }
        });

        [Fact]
        public Task Skeleton_stream_brings_the_files_people_and_the_hands_sent_until_the_server_goes() => WithVisionServer(async (container, _, cvs, listener) =>
        {
            await OmsTests.WaitFor(() => listener.Latest.ContainsKey("p1") && listener.Latest.ContainsKey("p2"));
            Assert.False(listener.OffMainThread);
            // The 29 keypoints of 005's Keypoints enum, three floats each.
            Assert.Equal(29 * 3, listener.Latest["p2"].GetPositions<float>().Length);
            // Left and joined again at once, the listener still gets the stream.
            container.SkeletonProvider.Unregister(listener);
            container.SkeletonProvider.Register(listener);
            await Task.Delay(500);
            listener.Latest.Clear();
            await OmsTests.WaitFor(() => listener.Latest.ContainsKey("p1"));
            Assert.Equal("p1", container.SkeletonClient.GetSkeleton().Id);
            container.SkeletonClient.StartRecording("take1");
            Assert.True(container.SkeletonClient.IsRecording);
            container.SkeletonClient.StopRecording();
            Assert.False(container.SkeletonClient.IsRecording);

            container.SkeletonClient.SendHands("p2", new Quaternion { W = 1 }, new Vector3 { X = 1 }, new Vector3 { X = 2 },
                new byte[16], new byte[16], new byte[12], new byte[12], new byte[12], new byte[12], "device-1", "Avatar");
            container.SkeletonClient.SendControllerInfo(new MultiControllerInfoRequest { SkeletonId = "p2", RightController = new ControllerInfoRequest { IsDetected = true } });
            await OmsTests.WaitFor(() => listener.Latest["p2"].HasWristPositions && listener.Latest["p2"].MultiControllerInfo != null);
            var p2 = listener.Latest["p2"];
            Assert.Equal((2f, "device-1", "Avatar", true, 12), (p2.RightWristPosition.X, p2.DeviceId, p2.CharacterPrefab, p2.MultiControllerInfo.RightController.IsDetected, p2.GetLeftHandPositions<byte>().Length));
            Assert.False(listener.Latest["p1"].HasWristPositions);

            // Stopped, the server leaves the OMS and ends once no device streams from it.
            Assert.True(cvs.Stop());
            Assert.DoesNotContain("still open", cvs.Output);
            Assert.DoesNotContain(container.ConnectedComponents, c => c.Type == ComponentType.Cvscomponent);
        });

        [Fact]
        public Task Object_detection_streams_the_tracked_set_that_the_client_changes() => WithVisionServer(async (container, _, _, _) =>
        {
            var replies = new ConcurrentQueue<ObjectDetectionReply>();
            container.ObjectDetectionClient.OnObjectDetected += (_, reply) => replies.Enqueue(reply);
            await OmsTests.WaitFor(() => !replies.IsEmpty);
            var first = replies.Last();
            Assert.Equal(new[] { "cam-1", "cam-2" }, first.Cameras);
            Assert.Equal(("green", "cart", "m1"), (first.Markers.Single().Type, first.Items.Single().Name, first.Items.Single().MarkerIds.Single()));

            // An object with a green marker 0.27 m above its origin is seen under the file's marker.
            Assert.True(container.ObjectDetectionClient.AddTrackedObject("ball", new[] { "green" }, new[] { new Vector3 { Y = 0.27f } }));
            Assert.True(container.ObjectDetectionClient.RemoveTrackedObject("cart"));
            await OmsTests.WaitFor(() => replies.Last().Items.Select(i => i.Name).SequenceEqual(new[] { "ball" }));
            var reply = replies.Last();
            Assert.Equal(reply.Markers.Single().Position.Y - 0.27f, reply.Items.Single().Position.Y, 4);

            // A client disconnected as soon as it connects stops without throwing.
            for (var i = 0; i < 20; i++)
            {
                var client = new ObjectDetectionClient();
                client.Connect(container.ObjectDetectionClient.Ip, container.ObjectDetectionClient.Port);
                client.Disconnect();
            }
        });

        [Fact]
        public Task Camera_feed_client_lists_the_cameras_streams_frames_and_records() => WithVisionServer(async (container, server, cvs, listener) =>
        {
            // The container lists the server before it makes the server's camera feed client.
            await OmsTests.WaitFor(() => container.GetCameraFeedClient(server.Ip, server.Port) != null);
            var feed = container.GetCameraFeedClient(server.Ip, server.Port);
            var cameras = feed.GetAvailableCameras();
            Assert.Equal(new[] { ("cam-1", 1280, 720, 30), ("cam-2", 1280, 720, 30) }, cameras.Select(c => (c.Id, c.Width, c.Height, c.FrameRate)));

            feed.Register("cam-2", listener);
            await OmsTests.WaitFor(() => listener.Frames.Count >= 3);
            Assert.False(listener.OffMainThread);
            // The client asks for 320x240: the JPEG's start of frame says so.
            var jpg = listener.Frames.First().Jpg;
            var sof = Enumerable.Range(0, jpg.Length - 1).First(i => jpg[i] == 0xFF && jpg[i + 1] == 0xC0);
            Assert.Equal(("cam-2", 240, 320), (listener.Frames.First().CameraId, jpg[sof + 5] << 8 | jpg[sof + 6], jpg[sof + 7] << 8 | jpg[sof + 8]));
            feed.Unregister("cam-2", listener);

            feed.GetRecordingReady("cam-1", "/tmp/take1/cam-1");
            feed.StartRecordingAsync("cam-1");
            await OmsTests.WaitFor(() => cvs.Output.Contains("Camera cam-1 recording to /tmp/take1/cam-1"));
            feed.StopRecording("cam-1");
            // Stopped, it is no longer recording.
            Assert.Equal(StatusCode.FailedPrecondition, Assert.Throws<RpcException>(() => feed.StopRecording("cam-1")).StatusCode);
        });

        static CalibrationVisualizationMessage Visualization(OBDALIO.Unity.SDK.Clients.CalibrationClient calibration)
        {
            using var call = calibration.Client.GetVisualization(new Empty());
            call.ResponseStream.MoveNext().Wait();
            return call.ResponseStream.Current;
        }

        [Fact]
        public Task Calibration_client_starts_and_stops_camera_calibration_keeps_bounds_and_device_calibration_progresses() => WithVisionServer(async (container, _, _, _) =>
        {
            var calibration = container.GetCalibrationClient();
            calibration.StartCameraCalibration();
            await OmsTests.WaitFor(() => Visualization(calibration).Mode == CalibrationModes.CalibrationModeCamera);
            // The same call again stops the run before it completes.
            calibration.StopCameraCalibration();
            await OmsTests.WaitFor(() => Visualization(calibration).Mode == CalibrationModes.CalibrationModeIdle);
            Assert.True(Visualization(calibration).Progress < 1);

            // At first the bounds hold the space the file's people walk in: up to the eyes of the
            // taller, who is 1.78 m.
            var (center, extents) = calibration.GetCaptureBounds();
            Assert.InRange(center.Y + extents.Y, 1.6f, 1.75f);
            calibration.SetCaptureBoundsAsync(new Vector3 { X = 1, Y = 1, Z = 1 }, new Vector3 { X = 2, Y = 1, Z = 3 });
            await OmsTests.WaitFor(() => calibration.GetCaptureBounds().c.X == 1);
            Assert.Equal((1f, 2f, 1f, 3f), (calibration.GetCaptureBounds().c.Z, calibration.GetCaptureBounds().ext.X, calibration.GetCaptureBounds().ext.Y, calibration.GetCaptureBounds().ext.Z));

            container.StartDeviceCalibration();
            await OmsTests.WaitFor(() => container.CalibrationProgress > 0 && container.CalibrationProgress < 1);
            await OmsTests.WaitFor(() => container.CalibrationProgress == 1);
        });
    }
}

namespace OBDALIO.Tests
{
    /// <summary>
    /// 005's RenderService under the engine stand-in (examples/UnityHost's scene) rendering from a
    /// camera of the vision server stand-in, as a remote caller asks it.
    /// </summary>
    [Collection("OMS")]
    public class RenderOverVisionServerTests : IClassFixture<UnityHostFixture>
    {
        readonly UnityHostFixture _host;

        public RenderOverVisionServerTests(UnityHostFixture host) => _host = host;

        static Task<UnityEngine.GameObject> Renderer() => UnityHostFixture.OnMain(() => UnityEngine.GameObject.Find("CameraRenderer: cam-1"));

        [Fact]
        public async Task RenderService_streams_frames_from_a_vision_server_camera_until_the_caller_stops()
        {
            using var cvs = new CvsServerProcess();
            await cvs.WaitUntilRegistered();
            ComponentDescriptor server = null;
            await OmsTests.WaitFor(() => (server = unity::OBDALIO.Unity.SDK.ServiceManager.Server.ConnectedComponents.FirstOrDefault(c => c.Type == ComponentType.Cvscomponent)) != null);

            var render = new Dgs.RenderService.RenderServiceClient(_host.Channel);
            using (var call = render.StartRendering(new Dgs.RenderingRequest { CameraId = "cam-1", IpAddress = server.Ip, Port = server.Port, Width = 640, Height = 480, FrameRate = 30, JpgQuality = 50 }))
            {
                Assert.True(await call.ResponseStream.MoveNext());
                // Composed at the size of the camera's feed, which the feed client asks as 320x240.
                var jpg = call.ResponseStream.Current.Jpg.ToByteArray();
                var sof = Enumerable.Range(0, jpg.Length - 1).First(i => jpg[i] == 0xFF && jpg[i + 1] == 0xC0);
                Assert.Equal((240, 320), (jpg[sof + 5] << 8 | jpg[sof + 6], jpg[sof + 7] << 8 | jpg[sof + 8]));
                // The render camera stands where the file's extrinsic puts cam-1.
                var position = await UnityHostFixture.OnMain(() => UnityEngine.GameObject.Find("CameraRenderer: cam-1").transform.position);
                Assert.Equal((-3.5f, 2.6f, -3.2f), (MathF.Round(position.x, 2), MathF.Round(position.y, 2), MathF.Round(position.z, 2)));
            }
            // The caller's end of the stream stops the rendering, and with it the camera's feed.
            await OmsTests.WaitFor(() => Renderer().Result == null);
            await OmsTests.WaitFor(() => cvs.Output.Contains("Camera cam-1 feed ended"));
        }

        [Fact]
        public async Task ServiceManager_IsCalibrationConnected_follows_the_vision_server_coming_and_going()
        {
            using (var cvs = new CvsServerProcess())
            {
                await cvs.WaitUntilRegistered();
                await OmsTests.WaitFor(() => unity::OBDALIO.Unity.SDK.ServiceManager.IsCalibrationConnected);
                Assert.True(cvs.Stop());
            }
            await OmsTests.WaitFor(() => !unity::OBDALIO.Unity.SDK.ServiceManager.IsCalibrationConnected);
        }
    }
}
