extern alias unity;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using OBDALIO.GRPC.CVS;
using unity::OBDALIO.Unity.SDK;
using unity::OBDALIO.Unity.SDK.Playback;
using unity::OBDALIO.Unity.SDK.Recorder;
using Xunit;
using Animation = unity::OBDALIO.Unity.SDK.Recorder.Animation;
using V3 = UnityEngine.Vector3;

namespace OBDALIO.Tests
{
    /// <summary>
    /// Object detection, object transforms, recording and playback in the scene of
    /// examples/UnityHost under the engine stand-in. Runs inside sandbox-net.
    /// </summary>
    [Collection("OMS")]
    public class DetectionPlaybackTests : IClassFixture<UnityHostFixture>
    {
        readonly UnityHostFixture _host;

        public DetectionPlaybackTests(UnityHostFixture host) => _host = host;

        static Task<T> OnMain<T>(Func<T> f) => UnityHostFixture.OnMain(f);
        static Task OnMain(Action a) => UnityHostFixture.OnMain(() => { a(); return 0; });

        static Core.Vector3 C(float x, float y, float z) => new Core.Vector3 { X = x, Y = y, Z = z };

        static ObjectDetectionReply Reply(double time, float x) => new ObjectDetectionReply
        {
            CaptureTime = time,
            Cameras = { "cam0" },
            Markers = { new TrackedMarker { Id = "m1", Type = "red", Position = C(x, 1, 0), Radius = 0.02f } },
            Items =
            {
                new TrackedObject { Id = "7", Name = "Bottle", Position = C(x, 0, 1), Rotation = new Core.Quaternion { W = 1 } },
                new TrackedObject { Id = "8", Name = "Unknown", Position = C(0, 0, 2), Rotation = new Core.Quaternion { W = 1 } },
            },
        };

        [Fact]
        public async Task ObjectDetectionConsumer_shows_markers_and_items_then_hides_and_removes_them()
        {
            await OnMain(() => ObjectDetectionConsumer.Instance.OnObjectDetected(Reply(10, 0.5f)));
            var (markers, items, bottleMesh, cube, camera) = await OnMain(() =>
            {
                var c = ObjectDetectionConsumer.Instance;
                return (c.TrackedMarkers.Select(m => (m.name, m.transform.position)).ToArray(),
                        c.TrackedObjects.Select(m => (m.name, m.transform.position)).ToArray(),
                        c.TrackedObjects.Single(o => o.Id == "7").Prefab?.name,
                        c.TrackedObjects.Single(o => o.Id == "8").transform.localScale,
                        c.CameraIds.Single());
            });
            Assert.Equal(("m1", new V3(0.5f, 1, 0)), markers.Single());
            Assert.Equal(new[] { "7", "8" }, items.Select(i => i.name).OrderBy(n => n));
            Assert.Equal("Bottle", bottleMesh);
            Assert.Equal(0.1f * V3.one, cube);
            Assert.Equal("cam0", camera);

            // Without updates they are hidden, and after InactivePersonMaxSeconds removed.
            await OmsTests.WaitFor(() => OnMain(() => !ObjectDetectionConsumer.Instance.TrackedInstances.Any()).Result, 5000);
        }

        [Fact]
        public async Task ObjectTransformConsumer_makes_a_prefab_per_type_and_hides_then_removes_stale_ones()
        {
            await OnMain(() =>
            {
                ObjectTransformConsumer.Instance.OnObject(new ObjectTransform("a", "Box", new V3(1, 2, 3)));
                ObjectTransformConsumer.Instance.OnObject(new ObjectTransform("b", "Crate", V3.zero));
            });
            var objects = await OnMain(() => ObjectTransformConsumer.Instance.ObjectInfoById.Values.Select(i => (i.GameObject.name, i.Transform.position)).OrderBy(i => i.name).ToArray());
            Assert.Equal(new[] { ("Box: a", new V3(1, 2, 3)), ("Crate: b", V3.zero) }, objects);
            await OmsTests.WaitFor(() => OnMain(() => ObjectTransformConsumer.Instance.ObjectInfoById.Values.All(i => !i.IsVisible)).Result, 2000);
            await OmsTests.WaitFor(() => OnMain(() => ObjectTransformConsumer.Instance.ObjectInfoById.Count == 0).Result, 5000);
        }

        [Fact]
        public async Task RecorderManager_records_each_detection_once_per_recording()
        {
            for (int take = 0; take < 2; take++)
            {
                await OnMain(() => RecorderManager.Instance.StartRecording($"take{take}"));
                for (int i = 0; i < 5; i++)
                {
                    var reply = Reply(20 + i * 0.1, i * 0.1f);
                    await OnMain(() => ObjectDetectionConsumer.Instance.OnObjectDetected(reply));
                    await Task.Delay(50);
                }
                await OnMain(() => RecorderManager.Instance.StopRecording());
                var animation = await OnMain(() => RecorderManager.Instance.CurrentAnimation);
                Assert.Equal(5, animation.ObjectDetections.Count);
                var bottle = animation.AnimationCurvesByItemId["7"];
                Assert.Contains(bottle.Positions, k => Math.Abs(k.Value.x - 0.2f) < 1e-4f);
                Assert.Equal(0.4f, bottle.Positions.Last().Value.x, 3);

                // Resampled at 10 fps over the recording, and reduced to changes only.
                var interpolated = animation.Interpolate(10).AnimationCurves[bottle.Transform];
                Assert.Equal(Math.Ceiling(bottle.Positions.Last().Time * 10), interpolated.Positions.Count);
                var reduced = animation.Reduce().AnimationCurves[bottle.Transform];
                Assert.Single(reduced.LocalScale);
            }
            Assert.Equal(new[] { "take0", "take1" }, await OnMain(() => RecorderManager.Instance.Animations.Select(a => a.Name).ToArray()));
            // Recording keeps inactive persons; the other jobs here prune.
            await OnMain(() => SkeletonConsumer.Instance.DestroyInactivePersons = true);
        }

        /// <summary>A tab-separated keyframe log: one box "a" at x = t every 0.1 s for 2 s, and a skeleton.</summary>
        static MemoryStream KeyframeLog()
        {
            var text = string.Concat(Enumerable.Range(0, 21).Select(i =>
            {
                var t = (i * 0.1).ToString(System.Globalization.CultureInfo.InvariantCulture);
                return $"{100 + i * 0.1}\t{t}\tcvs\t10.51.0.1\t{{\"objects\": [{{\"id\": \"a\", \"type\": \"Box\", \"position\": [{t}, 0, 0], \"rotation\": [0, 0, 0, 1]}}]}}\n"
                     + $"{100 + i * 0.1}\t{t}\tcvs\t10.51.0.1\t{{\"skeletons\": [{{\"skeleton_id\": \"p1\", \"positions\": [{Pose(i * 0.1f)}]}}]}}\n";
            }));
            return new MemoryStream(System.Text.Encoding.UTF8.GetBytes(text));
        }

        /// <summary>The 29 keypoints of a person standing at x, in the order of 005's Keypoints.</summary>
        static string Pose(float x) => string.Join(", ", new[]
        {
            (0, 1.6f, 0.1f), (0, 1.45f, 0), (-0.18f, 1.42f, 0), (-0.2f, 1.15f, 0), (-0.2f, 0.9f, 0), (0.18f, 1.42f, 0), (0.2f, 1.15f, 0), (0.2f, 0.9f, 0),
            (0, 0.95f, 0), (-0.1f, 0.95f, 0), (-0.1f, 0.5f, 0), (-0.1f, 0.08f, 0), (0.1f, 0.95f, 0), (0.1f, 0.5f, 0), (0.1f, 0.08f, 0),
            (-0.03f, 1.63f, 0.08f), (0.03f, 1.63f, 0.08f), (-0.07f, 1.6f, 0), (0.07f, 1.6f, 0),
            (0.1f, 0, 0.15f), (0.13f, 0, 0.13f), (0.1f, 0, -0.05f), (-0.1f, 0, 0.15f), (-0.13f, 0, 0.13f), (-0.1f, 0, -0.05f),
            (0, 1.3f, 0), (0, 1.1f, 0), (-0.05f, 1.43f, 0), (0.05f, 1.43f, 0),
        }.Select(p => FormattableString.Invariant($"{p.Item1 + x}, {p.Item2}, {p.Item3}")));

        static Task<float> BoxX() => OnMain(() => ObjectTransformConsumer.Instance.ObjectInfoById.TryGetValue("a", out var a) ? a.Transform.position.x : -1);

        [Fact]
        public async Task PlaybackManager_pauses_steps_seeks_resumes_and_stops_a_keyframe_log()
        {
            var skeletons = new System.Collections.Concurrent.ConcurrentBag<string>();
            await OnMain(() =>
            {
                SkeletonConsumer.Instance.OnSkeletonReceived += (_, e) => skeletons.Add(e.Skeleton.Id);
                PlaybackManager.Instance.StartCoroutine(PlaybackManager.Instance.LoadJsonText(new Stream[] { KeyframeLog() }));
            });
            await OmsTests.WaitFor(() => BoxX().Result > 0.25f);
            Assert.Contains("p1", skeletons);
            var pm = PlaybackManager.Instance;
            Assert.Equal(42, pm.FrameCount);

            pm.Pause();
            await Task.Delay(300);
            var paused = await BoxX();
            await Task.Delay(300);
            Assert.Equal(paused, await BoxX());

            pm.Seek(1.0);
            await OmsTests.WaitFor(() => Math.Abs(BoxX().Result - 1.0f) < 1e-4f, 2000);
            pm.NextFrame();
            await OmsTests.WaitFor(() => Math.Abs(BoxX().Result - 1.1f) < 1e-4f, 2000);
            pm.NextFrame();
            await OmsTests.WaitFor(() => Math.Abs(BoxX().Result - 1.2f) < 1e-4f, 2000);
            pm.PrevFrame();
            await OmsTests.WaitFor(() => Math.Abs(BoxX().Result - 1.1f) < 1e-4f, 2000);

            pm.Resume();
            await OmsTests.WaitFor(() => BoxX().Result > 1.5f, 2000);
            pm.Stop();
            Assert.False(pm._isPlaying);
        }
    }
}
