/*
 * Builds scene components on the Unity main thread through UnityHostFixture.OnMain and drives them
 * from the test thread: the UI through the camera gRPC service and the host's RunOMS switch, the
 * streamer through a loopback TcpListener on a free port. Progress is polled with
 * OmsTests.WaitFor, and each test destroys what it made because the host is shared by the class.
 */
extern alias unity;
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using OBDALIO.Unity.SDK;
using unity::OBDALIO.Unity.SDK;
using unity::OBDALIO.Unity.SDK.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Dgs = OBDALIO.GRPC.DGS;
using Empty = OBDALIO.Core.Empty;

namespace OBDALIO.Tests
{
    /// <summary>
    /// Components that a game places in the scene of examples/UnityHost: the status UI and the
    /// skeleton web streamer. Runs inside sandbox-net.
    /// </summary>
    [Collection("OMS")]
    public class SceneComponentTests : IClassFixture<UnityHostFixture>
    {
        /// <summary>
        /// One host for all tests of the class, as IClassFixture gives; it supplies the device
        /// channel and the manager whose RunOMS is toggled.
        /// </summary>
        readonly UnityHostFixture _host;

        public SceneComponentTests(UnityHostFixture host) => _host = host;

        /// <summary>
        /// The component is added as the object is created, and worldPositionStays false keeps the
        /// child's local transform when it is parented.
        /// </summary>
        static T Child<T>(GameObject parent, string name) where T : Component
        {
            var go = new GameObject(name, typeof(T));
            go.transform.SetParent(parent.transform, false);
            return go.GetComponent<T>();
        }

        [Fact]
        public async Task UIManager_shows_connection_attempts_while_unconnected_the_camera_frame_and_the_recorder_state()
        {
            var ui = await UnityHostFixture.OnMain(() =>
            {
                var canvas = new GameObject("Canvas", typeof(Canvas));
                // Inactive while it is wired, so the manager starts with its references set; a
                // manager without them switches itself off, as the last part of the test shows.
                canvas.SetActive(false);
                var manager = canvas.AddComponent<UIManager>();
                manager.BackgroundCamera = Camera.main;
                manager.Background = Child<RawImage>(canvas, "Background");
                manager.VideoRecordingText = Child<Text>(canvas, "Recording");
                manager.ConnectionAttemptsText = Child<Text>(canvas, "Attempts");
                canvas.SetActive(true);
                return manager;
            });
            Func<Component, bool> shown = c => UnityHostFixture.OnMain(() => c.gameObject.activeSelf).Result;

            // Connected, not streaming, and the desktop camera has no video recorder.
            await OmsTests.WaitFor(() => !shown(ui.ConnectionAttemptsText) && !shown(ui.Background));
            Assert.False(shown(ui.VideoRecordingText));

            // While streaming, the frame that the camera gives is the background.
            var camera = new Dgs.CameraService.CameraServiceClient(_host.Channel);
            // The call is never read; it only switches streaming on, and leaving the using block
            // disposes it.
            using (var feed = camera.StartStreaming(new Dgs.CameraFeedRequest { MaxWidth = 640, MaxHeight = 480, FrameRate = 30, JpgQuality = 80 }))
            {
                await OmsTests.WaitFor(() => camera.GetIsStreaming(new Empty()).Value);
                await Task.Delay(200);
                var (frame, texture, worldCamera) = await UnityHostFixture.OnMain(() => (CameraService.Instance.Frame, ui.Background.texture, ui.Background.canvas.worldCamera));
                Assert.NotNull(frame);
                Assert.True(shown(ui.Background));
                Assert.Same(frame, texture);
                // Only BackgroundCamera was set, so the canvas's worldCamera must have been copied
                // from it by the manager.
                Assert.Same(ui.BackgroundCamera, worldCamera);
                // Stopped on the device side while the call is still open; the lambda returns 0
                // only to give OnMain a value.
                await UnityHostFixture.OnMain(() => { CameraService.Instance.StopStreaming(); return 0; });
            }
            await OmsTests.WaitFor(() => !shown(ui.Background));

            // Without the OMS the device keeps discovering, and the text counts the attempts.
            await UnityHostFixture.OnMain(() => _host.Manager.RunOMS = false);
            await OmsTests.WaitFor(() => shown(ui.ConnectionAttemptsText), 20000);
            await OmsTests.WaitFor(() => ServiceManager.Server.ConnectionAttempts >= 1, 20000);
            // Polled because the count can rise between reads; the expected text, such as
            // "Attempting to connect: 3", is rebuilt from the current count at each poll.
            await OmsTests.WaitFor(() => UnityHostFixture.OnMain(() => ui.ConnectionAttemptsText.text).Result == $"Attempting to connect: {ServiceManager.Server.ConnectionAttempts}");
            await UnityHostFixture.OnMain(() => _host.Manager.RunOMS = true);
            await OmsTests.WaitFor(() => !shown(ui.ConnectionAttemptsText), 20000);
            await UnityHostFixture.OnMain(() => { UnityEngine.Object.Destroy(ui.gameObject); return 0; });

            // Placed without its UI, it switches itself off at Start instead of updating.
            var bare = await UnityHostFixture.OnMain(() => new GameObject("Bare UI").AddComponent<UIManager>());
            await OmsTests.WaitFor(() => !UnityHostFixture.OnMain(() => bare.enabled).Result);
            await UnityHostFixture.OnMain(() => { UnityEngine.Object.Destroy(bare.gameObject); return 0; });
        }

        /// <summary>
        /// Waits until exactly count bytes arrive; a closed stream throws EndOfStreamException and
        /// a stall of 10 seconds throws TimeoutException.
        /// </summary>
        static async Task<byte[]> Read(NetworkStream stream, int count)
        {
            var bytes = new byte[count];
            await stream.ReadExactlyAsync(bytes).AsTask().WaitAsync(TimeSpan.FromSeconds(10));
            return bytes;
        }

        /// <summary>A frame: its length, then the person count and 7 floats a bone, 93 bones a person.</summary>
        static async Task<(int Persons, float[] Values)> ReadFrame(NetworkStream stream)
        {
            var length = BitConverter.ToInt32(await Read(stream, 4));
            var bytes = await Read(stream, length);
            // The first byte is the person count and each person takes 93 × 7 × 4 = 2604 bytes:
            // two persons give a length of 5209, and the rest splits into 1302 floats.
            Assert.Equal(bytes[0] * 93 * 7 * 4 + 1, length);
            return (bytes[0], bytes.Skip(1).Chunk(4).Select(b => BitConverter.ToSingle(b)).ToArray());
        }

        [Fact]
        public async Task SkeletonWebStreamer_sends_the_visible_persons_bones_to_its_host_and_starts_over_after_a_drop_or_a_restart()
        {
            var port = NetworkUtils.GetFreeTcpPort();
            // Created inactive and switched on once HostUri and Port are set, so it connects to
            // this test's port from the start.
            var streamer = await UnityHostFixture.OnMain(() =>
            {
                var go = new GameObject("SkeletonWebStreamer");
                go.SetActive(false);
                var s = go.AddComponent<unity::SkeletonWebStreamer>();
                s.HostUri = "127.0.0.1";
                s.Port = port;
                go.SetActive(true);
                return s;
            });
            // The first attempts find nobody listening.
            await Task.Delay(2500);
            // Listening starts only after the delay, so the streamer must retry until the listener
            // appears.
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            try
            {
                using (var client = await listener.AcceptTcpClientAsync().WaitAsync(TimeSpan.FromSeconds(10)))
                {
                    var stream = client.GetStream();
                    Assert.Equal(0UL, BitConverter.ToUInt64(await Read(stream, 8)));
                    var (persons, values) = await ReadFrame(stream);
                    // No vision server runs yet, so the first frame is just the count byte 0, a
                    // length of 1.
                    Assert.Equal(0, persons);
                    Assert.Empty(values);
                }
                // The host drops the link: the streamer connects again and starts with the token.
                using (var client = await listener.AcceptTcpClientAsync().WaitAsync(TimeSpan.FromSeconds(10)))
                {
                    var stream = client.GetStream();
                    Assert.Equal(0UL, BitConverter.ToUInt64(await Read(stream, 8)));

                    // The vision server's two walkers become visible persons, each sent as its
                    // bones in RootBoneDFS order, mirrored across the YZ plane. End bones keep
                    // the rig's local pose; slots past the rig's bones stay zero.
                    using var cvs = new CvsServerProcess();
                    await cvs.WaitUntilRegistered();
                    // Skips frames until one has the wanted person count, failing after about 5000
                    // others; it reads the stream variable, so it follows the reassignment made in
                    // the reconnect loop.
                    Func<int, Task<float[]>> frameOf = async persons =>
                    {
                        for (var read = 0; ; read++)
                        {
                            var (count, values) = await ReadFrame(stream);
                            if (count == persons) return values;
                            Assert.True(read < 5000, $"no frame with {persons} persons");
                        }
                    };
                    var values = await frameOf(2);
                    var (visible, bones, ends) = await UnityHostFixture.OnMain(() =>
                    {
                        // The bone order and End indices of the first visible person are used for
                        // both persons, so both must share one rig layout.
                        var dfs = SkeletonConsumer.Instance.Persons.First(p => p.IsModelVisible).RootBoneDFS;
                        return (SkeletonConsumer.Instance.Persons.Count(p => p.IsModelVisible), dfs.Length,
                                dfs.Select((b, i) => (b, i)).Where(x => x.b.name == "End").Select(x => (x.i, x.b.localPosition)).ToArray());
                    });
                    Assert.Equal(2, visible);
                    Assert.NotEmpty(ends);
                    for (var k = 0; k < 2; k++)
                    {
                        foreach (var (i, p) in ends)
                            Assert.Equal(new[] { -p.x, p.y, p.z, 0f, 0f, 0f, 1f }, values.Skip(k * 651 + i * 7).Take(7).Select(v => (float)Math.Round(v, 5)));
                        // The remaining 651 − bones × 7 floats of each person must be zero.
                        Assert.All(values.Skip(k * 651 + bones * 7).Take(651 - bones * 7), v => Assert.Equal(0f, v));
                    }

                    // Hidden models are not sent.
                    await UnityHostFixture.OnMain(() => SkeletonConsumer.Instance.ShowModel = false);
                    await frameOf(0);
                    await UnityHostFixture.OnMain(() => SkeletonConsumer.Instance.ShowModel = true);

                    // SkeletonConsumer switches web streaming off and on: each new connection gets
                    // the token once, then whole frames.
                    TcpClient again = null;
                    for (var i = 0; i < 3; i++)
                    {
                        await UnityHostFixture.OnMain(() => SkeletonConsumer.Instance.StreamToWeb = false);
                        // Closed only once switched off, or the streamer would reconnect by itself.
                        again?.Dispose();
                        await Task.Delay(500);
                        await UnityHostFixture.OnMain(() => SkeletonConsumer.Instance.StreamToWeb = true);
                        again = await listener.AcceptTcpClientAsync().WaitAsync(TimeSpan.FromSeconds(10));
                        // Reassigning stream also redirects frameOf, which captured this variable.
                        stream = again.GetStream();
                        Assert.Equal(0UL, BitConverter.ToUInt64(await Read(stream, 8)));
                        await frameOf(2);
                        // ReadFrame checks every length, so 100 more frames in a row show that no
                        // token or partial frame slips in between.
                        for (var n = 0; n < 100; n++) await ReadFrame(stream);
                    }
                    again.Dispose();
                }
            }
            finally
            {
                // Runs even when an assertion fails, so the streamer is not left in the shared
                // host; the listener is stopped after it.
                await UnityHostFixture.OnMain(() => { UnityEngine.Object.Destroy(streamer.gameObject); return 0; });
                listener.Stop();
            }
        }
    }
}
