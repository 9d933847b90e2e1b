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
using AnyWrapper = unity::OBDALIO.Unity.SDK.Playback.AnyWrapper;
using V3 = UnityEngine.Vector3;

namespace OBDALIO.Tests
{
    /// <summary>The vision server stand-in as a process beside a test class's OMS.</summary>
    public sealed class CvsServerFixture : IDisposable
    {
        /// <summary>
        /// xUnit creates one fixture per test class and disposes it after the class's last test,
        /// which also disposes the server process.
        /// </summary>
        public readonly CvsServerProcess Server = new CvsServerProcess();
        public void Dispose() => Server.Dispose();
    }

    /// <summary>
    /// Object detection and recording as a game has them: the scene of examples/UnityHost under
    /// the engine stand-in, the vision server stand-in streaming its sample frames through the OMS
    /// it finds. Runs inside sandbox-net.
    /// </summary>
    [Collection("OMS")]
    public class DetectionRecordingTests : IClassFixture<UnityHostFixture>, IClassFixture<CvsServerFixture>
    {
        /// <summary>
        /// Both tests wait on this process's registration, and one reads its console output to see
        /// that the server took a tracking change.
        /// </summary>
        readonly CvsServerProcess _cvs;

        /// <summary>
        /// Asking for UnityHostFixture makes xUnit create the host fixture for this class; only the
        /// server is kept.
        /// </summary>
        public DetectionRecordingTests(UnityHostFixture host, CvsServerFixture cvs) => _cvs = cvs.Server;

        /// <summary>
        /// Runs f on the engine's main thread and hands its result back as a task, so consumer
        /// state is not touched from the test thread.
        /// </summary>
        static Task<T> OnMain<T>(Func<T> f) => UnityHostFixture.OnMain(f);
        /// <summary>
        /// Wraps an action as a function returning 0 so that the one generic OnMain serves calls
        /// with no result too.
        /// </summary>
        static Task OnMain(Action a) => UnityHostFixture.OnMain(() => { a(); return 0; });
        /// <summary>
        /// True only while an object with this id is tracked and its game object is active, so an
        /// object hidden for staleness does not count.
        /// </summary>
        static Task<bool> Shows(string id) => OnMain(() => ObjectDetectionConsumer.Instance.TrackedObjects.Any(o => o.Id == id && o.gameObject.activeSelf));

        [Fact]
        public async Task ObjectDetectionConsumer_shows_the_servers_markers_and_items_and_tracks_an_object_there()
        {
            // Nothing is read until the server has registered and its frames have shown object
            // "1", which may take up to 20000 ms.
            await _cvs.WaitUntilRegistered();
            await OmsTests.WaitFor(() => Shows("1").Result, 20000);
            // Single throws unless exactly one object "1" and exactly one marker are tracked;
            // Prefab?.name yields null for an object without a prefab.
            var (prefab, marker, camera) = await OnMain(() =>
            {
                var c = ObjectDetectionConsumer.Instance;
                return (c.TrackedObjects.Single(o => o.Id == "1").Prefab?.name, c.TrackedMarkers.Single().Id, c.CameraIds.First());
            });
            Assert.Equal("cart", prefab);
            Assert.Equal("m1", marker);
            Assert.Equal("cam-1", camera);

            // An object made of the green marker; the server finds it where the marker is.
            await OnMain(() => ObjectDetectionConsumer.Instance.AddTrackedObject("crate", ObjectDetectionConsumer.Instance.TrackedMarkers.ToArray()));
            // The server's console output shows that it received the new tracked object before the
            // test looks for it in the scene.
            await OmsTests.WaitFor(() => _cvs.Output.Contains("Tracking crate"));
            await OmsTests.WaitFor(() => Shows("crate").Result);
            // An object built from markers has no prefab, unlike the server's "cart".
            Assert.Null(await OnMain(() => ObjectDetectionConsumer.Instance.TrackedObjects.Single(o => o.Id == "crate").Prefab));
            await OnMain(() => ObjectDetectionConsumer.Instance.RemoveTrackedObject("crate"));
            await OmsTests.WaitFor(() => _cvs.Output.Contains("No longer tracking crate"));
            // After removal the object must leave TrackedObjects within 5000 ms; any leftover
            // entry fails the test.
            await OmsTests.WaitFor(() => OnMain(() => !ObjectDetectionConsumer.Instance.TrackedObjects.Any(o => o.Id == "crate")).Result, 5000);
        }

        [Fact]
        public async Task RecorderManager_records_each_live_skeleton_and_detection_once()
        {
            await _cvs.WaitUntilRegistered();
            await OmsTests.WaitFor(() => Shows("1").Result, 20000);
            int detections = 0, skeletons = 0;
            await OnMain(() =>
            {
                // The handlers stay subscribed for the rest of the run; they count only events
                // that arrive while a recording is running.
                ObjectDetectionConsumer.Instance.OnObjectDetectionReceived += (_, _) => { if (RecorderManager.Instance.IsRecording) detections++; };
                SkeletonConsumer.Instance.OnSkeletonReceived += (_, _) => { if (RecorderManager.Instance.IsRecording) skeletons++; };
            });
            try
            {
                for (int take = 0; take < 2; take++)
                {
                    // The reset and the start run in one main-thread call, so no event can fall
                    // between them and each take is counted on its own.
                    await OnMain(() => { detections = skeletons = 0; RecorderManager.Instance.StartRecording($"take{take}"); });
                    await Task.Delay(1000);
                    // Stopping and reading CurrentAnimation in one call keeps further frames out
                    // of the animation that is checked.
                    var animation = await OnMain(() => { RecorderManager.Instance.StopRecording(); return RecorderManager.Instance.CurrentAnimation; });
                    // One second of the streamed sample should give more than ten of each; the
                    // message shows both counts on failure.
                    Assert.True(detections > 10 && skeletons > 10, $"{detections} detections, {skeletons} skeletons");
                    // Each counted event must match exactly one stored entry: none dropped and
                    // none stored twice.
                    Assert.Equal(detections, animation.ObjectDetections.Count);
                    Assert.Equal(skeletons, animation.Skeletons.Count);

                    // The cart moves along x; its curve holds the moves, and resamples at 30 fps.
                    // Each person the recording saw has its humanoid bones' curves; the walkers' hips move.
                    var hips = Array.IndexOf(RecorderManager.AllHumanBodyBones, UnityEngine.HumanBodyBones.Hips);
                    // For each person in the take, the first and last hip positions must differ.
                    Assert.All(animation.AnimationCurvesByPersonId.Values, bones => Assert.NotEqual(bones[hips].Positions.First().Value, bones[hips].Positions.Last().Value));
                    var cart = animation.AnimationCurvesByItemId["1"];
                    Assert.True(cart.Positions.Last().Value.x != cart.Positions.First().Value.x);
                    // Resampling at 30 fps gives ceil(lastTime × 30) keys; a last key at 0.95 s,
                    // for example, gives ceil(28.5) = 29.
                    var interpolated = animation.Interpolate(30).AnimationCurves[cart.Transform];
                    Assert.Equal(Math.Ceiling(cart.Positions.Last().Time * 30), interpolated.Positions.Count);
                    // Reduce must keep the final position and collapse the unchanging scale to a
                    // single key.
                    var reduced = animation.Reduce().AnimationCurves[cart.Transform];
                    Assert.Equal(cart.Positions.Last().Value, reduced.Positions.Last().Value);
                    Assert.Single(reduced.LocalScale);
                }
                // Each StartRecording adds one animation under the name it was given, in the order
                // they were taken.
                Assert.Equal(new[] { "take0", "take1" }, await OnMain(() => RecorderManager.Instance.Animations.Select(a => a.Name).ToArray()));

                // Played back, the take reaches the consumers in place of the live stream, each once.
                var last = await OnMain(() => RecorderManager.Instance.CurrentAnimation);
                // The recorded skeletons and detection replies; the playback handlers below count
                // an event only when its payload is in this set.
                var recorded = new System.Collections.Generic.HashSet<object>(last.Skeletons.Concat<object>(last.ObjectDetections));
                int played = 0;
                await OnMain(() =>
                {
                    // Detection events carry the reply itself, skeleton events carry it in
                    // e.Skeleton, which is why the two lookups differ.
                    ObjectDetectionConsumer.Instance.OnObjectDetectionReceived += (_, e) => { if (recorded.Contains(e)) played++; };
                    SkeletonConsumer.Instance.OnSkeletonReceived += (_, e) => { if (recorded.Contains(e.Skeleton)) played++; };
                    PlaybackManager.Instance.Play(last);
                });
                // Passes once every recorded entry has been counted, within 5000 ms.
                await OmsTests.WaitFor(() => played == recorded.Count, 5000);
            }
            finally
            {
                // Recording keeps inactive persons; the other jobs here prune.
                await OnMain(() => SkeletonConsumer.Instance.DestroyInactivePersons = true);
            }
        }
    }

    /// <summary>
    /// Object detection, object transforms and playback in the scene of examples/UnityHost under
    /// the engine stand-in, fed as their callers feed them. Runs inside sandbox-net.
    /// </summary>
    [Collection("OMS")]
    public class DetectionPlaybackTests : IClassFixture<UnityHostFixture>
    {
        /// <summary>
        /// Asking for UnityHostFixture makes xUnit create the host fixture for this class; the
        /// class keeps no state of its own.
        /// </summary>
        public DetectionPlaybackTests(UnityHostFixture host) { }

        static Task<T> OnMain<T>(Func<T> f) => UnityHostFixture.OnMain(f);
        static Task OnMain(Action a) => UnityHostFixture.OnMain(() => { a(); return 0; });

        /// <summary>
        /// Builds the protobuf vector used in replies, as opposed to the engine's V3.
        /// </summary>
        static Core.Vector3 C(float x, float y, float z) => new Core.Vector3 { X = x, Y = y, Z = z };

        /// <summary>
        /// One reply from camera "cam0": red marker "m1" at (x, 1, 0) with one ray along +z, item
        /// "7" named cart at (x, 0, 1) and item "8" named Unknown at (0, 0, 2), both with identity
        /// rotation; x moves the marker and the cart together.
        /// </summary>
        static ObjectDetectionReply Reply(double time, float x) => new ObjectDetectionReply
        {
            CaptureTime = time,
            Cameras = { "cam0" },
            Markers = { new TrackedMarker { Id = "m1", Type = "red", Position = C(x, 1, 0), Radius = 0.02f, Rays = { C(0, 0, 1) } } },
            Items =
            {
                new TrackedObject { Id = "7", Name = "cart", Position = C(x, 0, 1), Rotation = new Core.Quaternion { W = 1 } },
                new TrackedObject { Id = "8", Name = "Unknown", Position = C(0, 0, 2), Rotation = new Core.Quaternion { W = 1 } },
            },
        };

        [Fact]
        public async Task ObjectDetectionConsumer_smooths_small_moves_snaps_large_ones_then_hides_and_removes()
        {
            // The first reply, at capture time 10, creates the marker and both items.
            await OnMain(() => ObjectDetectionConsumer.Instance.OnObjectDetected(Reply(10, 0.5f)));
            var (marker, ray, cart, cube) = await OnMain(() =>
            {
                var c = ObjectDetectionConsumer.Instance;
                var m = c.TrackedMarkers.Single();
                return ((m.name, m.transform.position), m.Rays.Value.Single(), c.TrackedObjects.Single(o => o.Id == "7").Prefab?.name,
                        c.TrackedObjects.Single(o => o.Id == "8").transform.localScale);
            });
            // The marker takes its id as its name and its reported position; the item named
            // Unknown is expected at a scale of 0.1 on each axis.
            Assert.Equal(("m1", new V3(0.5f, 1, 0)), marker);
            Assert.Equal(V3.forward, ray);
            Assert.Equal("cart", cart);
            Assert.Equal(0.1f * V3.one, cube);

            // Within SmoothPositionalThreshold (0.03) an item closes 80% of the gap; beyond, it snaps.
            Func<Task<float>> x = () => OnMain(() => ObjectDetectionConsumer.Instance.TrackedObjects.Single(o => o.Id == "7").transform.position.x);
            // From 0.5 to 0.52 is a 0.02 move, under the threshold, so the cart goes to 0.5 + 0.8
            // × 0.02 = 0.516.
            await OnMain(() => ObjectDetectionConsumer.Instance.OnObjectDetected(Reply(10.1, 0.52f)));
            Assert.Equal(0.516f, await x(), 4);
            // From 0.516 to 1 is 0.484, beyond the threshold, so the cart lands on 1 exactly.
            await OnMain(() => ObjectDetectionConsumer.Instance.OnObjectDetected(Reply(10.2, 1f)));
            Assert.Equal(1f, await x(), 4);

            // Without updates they are hidden, and after InactivePersonMaxSeconds removed.
            await OmsTests.WaitFor(() => OnMain(() => !ObjectDetectionConsumer.Instance.TrackedInstances.Any(i => i.gameObject.activeSelf)).Result, 500);
            // Removal must follow within 5000 ms once the reply stream has stopped.
            await OmsTests.WaitFor(() => OnMain(() => !ObjectDetectionConsumer.Instance.TrackedInstances.Any()).Result, 5000);
        }

        [Fact]
        public async Task ObjectTransformConsumer_makes_a_prefab_per_type_and_hides_then_removes_stale_ones()
        {
            await OnMain(() =>
            {
                // Two transforms of differing type names, each creating its own game object.
                ObjectTransformConsumer.Instance.OnObject(new ObjectTransform("t1", "cart", new V3(1, 2, 3)));
                ObjectTransformConsumer.Instance.OnObject(new ObjectTransform("t2", "Crate", V3.zero));
            });
            // Only ids starting with 't' are kept, which leaves out objects of other tests; names
            // read "type: id", and ordinal order puts "Crate" before "cart" because 'C' sorts
            // before 'c'.
            var objects = await OnMain(() => ObjectTransformConsumer.Instance.ObjectInfoById.Values.Where(i => i.Id[0] == 't').Select(i => (i.GameObject.name, i.Transform.position)).OrderBy(i => i.name, StringComparer.Ordinal).ToArray());
            // An unknown type gets the first prefab.
            Assert.Equal(new[] { ("Crate: t2", V3.zero), ("cart: t1", new V3(1, 2, 3)) }, objects);
            // Every object held by the consumer, not only these two, must be hidden within 2000 ms
            // and then gone within 5000 ms.
            await OmsTests.WaitFor(() => OnMain(() => ObjectTransformConsumer.Instance.ObjectInfoById.Values.All(i => !i.IsVisible)).Result, 2000);
            await OmsTests.WaitFor(() => OnMain(() => ObjectTransformConsumer.Instance.ObjectInfoById.Count == 0).Result, 5000);
        }

        [Fact]
        public async Task PlaybackManager_plays_a_keyframe_log_from_Resources_into_the_avatars_and_objects()
        {
            // A concurrent dictionary because the handler writes on the main thread while the test
            // thread reads.
            var skeletons = new System.Collections.Concurrent.ConcurrentDictionary<string, V3>();
            await OnMain(() =>
            {
                // Keeps each skeleton's first keypoint, the nose in the keypoint order, under its
                // id; later events overwrite earlier ones.
                SkeletonConsumer.Instance.OnSkeletonReceived += (_, e) => skeletons[e.Skeleton.Id] = e.Skeleton.GetPositions<V3>()[0];
                // The log that examples/UnityHost ships, made from the vision server's sample frames.
                PlaybackManager.Instance.Play("walk");
            });
            // The log's cart "1" must appear, named after its type and id.
            await OmsTests.WaitFor(() => OnMain(() => ObjectTransformConsumer.Instance.ObjectInfoById.TryGetValue("1", out var cart) && cart.GameObject.name == "cart: 1").Result);
            await OmsTests.WaitFor(() => skeletons.ContainsKey("p1") && skeletons.ContainsKey("p2"));
            // __file_name holds the name of the log being played.
            Assert.Equal("walk", PlaybackManager.Instance.__file_name);
            // The keypoints are the log's: p1's nose is at one of its nose positions.
            var noses = File.ReadLines(Path.Combine(AppContext.BaseDirectory, "Resources", "walk.txt")).Where(l => l.Contains("\"p1\""))
                .Select(l => l.Substring(l.IndexOf("\"positions\": [") + 14).Split(',').Take(3).Select(v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray())
                .Select(v => new V3(v[0], v[1], v[2]));
            // Each line naming p1 gives its first three numbers after "positions": [ (14
            // characters), which is one nose position; the received nose must equal one of them
            // exactly.
            Assert.Contains(skeletons["p1"], noses);
            // Stops the looping log so it plays under no later test.
            PlaybackManager.Instance.Stop();
        }

        [Theory]
        [InlineData("grpc")]
        [InlineData("recording")]
        public async Task PlaybackManager_plays_a_grpc_dump_and_a_recording_into_the_detections(string source)
        {
            // Written by the handlers on the main thread and read by the wait below.
            int detections = 0;
            string skeleton = null;
            if (source == "grpc")
            {
                // As the vision server records: each message in an AnyWrapper, after its length.
                var dump = new MemoryStream();
                var writer = new BinaryWriter(dump);
                // Pose(0) holds 29 keypoints × 3 = 87 floats; BitConverter turns each into 4
                // bytes, 348 bytes of packed positions in all.
                var positions = Pose(0).Split(", ").Select(v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).SelectMany(BitConverter.GetBytes).ToArray();
                // Ten replies at capture times 100.0 to 100.9 with x from 0 to 0.9, then one
                // skeleton "p9" at 100.05.
                var messages = Enumerable.Range(0, 10).Select(i => (IMessage)Reply(100 + i * 0.1, i * 0.1f))
                    .Append(new SkeletonReply { Id = "p9", CaptureTime = 100.05, Positions = ByteString.CopyFrom(positions) });
                foreach (var message in messages)
                {
                    // Each record is the 4-byte little-endian length that BinaryWriter writes for
                    // an int, then the packed AnyWrapper bytes.
                    var bytes = new AnyWrapper { Any = Any.Pack(message) }.ToByteArray();
                    writer.Write(bytes.Length);
                    writer.Write(bytes);
                }
                // The dump was cut off in the middle of the next length; what came before plays.
                writer.Write((short)7);
                // Rewinds the dump so the loader reads it from the first length.
                dump.Position = 0;
                await OnMain(() =>
                {
                    SkeletonConsumer.Instance.OnSkeletonReceived += (_, e) => skeleton = e.Skeleton.Id;
                    ObjectDetectionConsumer.Instance.OnObjectDetectionReceived += (_, _) => detections++;
                    // LoadGrpcBinary is a coroutine, so the PlaybackManager has to run it.
                    PlaybackManager.Instance.StartCoroutine(PlaybackManager.Instance.LoadGrpcBinary(new Stream[] { dump }));
                });
                // At least ten detections and the p9 skeleton must arrive, showing that the stray
                // two-byte tail does not stop the records before it.
                await OmsTests.WaitFor(() => detections >= 10 && skeleton == "p9");
                PlaybackManager.Instance.Stop();
            }
            else
            {
                // Five replies, 50 ms apart, are recorded with the cart at x = 0, 0.1, … 0.4.
                await OnMain(() => RecorderManager.Instance.StartRecording("take"));
                for (int i = 0; i < 5; i++)
                {
                    var reply = Reply(20 + i * 0.1, i * 0.1f);
                    await OnMain(() => ObjectDetectionConsumer.Instance.OnObjectDetected(reply));
                    await Task.Delay(50);
                }
                await OnMain(() =>
                {
                    RecorderManager.Instance.StopRecording();
                    // Recording keeps inactive persons, so pruning is switched back on for later
                    // tests.
                    SkeletonConsumer.Instance.DestroyInactivePersons = true;
                    // Subscribed only after the recording ends, so just the played-back replies
                    // are counted.
                    ObjectDetectionConsumer.Instance.OnObjectDetectionReceived += (_, _) => detections++;
                    PlaybackManager.Instance.Play(RecorderManager.Instance.CurrentAnimation);
                });
                // Waits for the clip to finish, at which point it must have given each recorded
                // reply once.
                await OmsTests.WaitFor(() => !PlaybackManager.Instance._isPlaying);
                Assert.Equal(5, detections);
                // The last reply puts the cart at 4 × 0.1 = 0.4; moves of 0.1 exceed the smoothing
                // threshold, so the cart lands there to three decimals.
                Assert.Equal(0.4f, await OnMain(() => ObjectDetectionConsumer.Instance.TrackedObjects.Single(o => o.Id == "7").transform.position.x), 3);
            }
        }

        [Fact]
        public async Task RecorderManager_records_each_frame_once_as_it_ends()
        {
            // The object exists at the origin before recording starts.
            await OnMain(() => ObjectTransformConsumer.Instance.OnObject(new ObjectTransform("r", "cart", V3.zero)));
            // Moved in the frame that the recording starts in; that frame is recorded as it ends.
            await OnMain(() =>
            {
                // Starting and moving in the same main-thread call puts the move in the
                // recording's first frame.
                RecorderManager.Instance.StartRecording("frames");
                ObjectTransformConsumer.Instance.OnObject(new ObjectTransform("r", "cart", V3.right));
            });
            // Gives the engine time to end that frame and a few more.
            await Task.Delay(100);
            var keys = await OnMain(() =>
            {
                RecorderManager.Instance.StopRecording();
                SkeletonConsumer.Instance.DestroyInactivePersons = true;
                // The recorded position keys for "r", taken right after stopping.
                return RecorderManager.Instance.CurrentAnimation.AnimationCurves[ObjectTransformConsumer.Instance.ObjectInfoById["r"].Transform].Positions.ToArray();
            });
            // The first key, at time 0, holds the moved position V3.right rather than the origin,
            // because the frame is recorded as it ends.
            Assert.Equal((0f, V3.right), (keys[0].Time, keys[0].Value));
            // Exactly one key at time 0: the first frame is not recorded twice.
            Assert.Single(keys, k => k.Time == 0);
        }

        /// <summary>A tab-separated keyframe log: one box "a" at x = t every 0.1 s for 2 s, and a skeleton.</summary>
        static MemoryStream KeyframeLog()
        {
            // 21 steps, i = 0 to 20, so t runs 0, 0.1, … 2.0; each step gives two tab-separated
            // lines, one JSON object line and one skeleton line, 42 lines in all.
            var text = string.Concat(Enumerable.Range(0, 21).Select(i =>
            {
                // Formatted with the invariant culture so that the JSON numbers use a '.' decimal
                // point.
                var t = (i * 0.1).ToString(System.Globalization.CultureInfo.InvariantCulture);
                return $"{100 + i * 0.1}\t{t}\tcvs\t10.51.0.1\t{{\"objects\": [{{\"id\": \"a\", \"type\": \"Box\", \"position\": [{t}, 0, 0], \"rotation\": [0, 0, 0, 1]}}]}}\n"
                     + $"{100 + i * 0.1}\t{t}\tcvs\t10.51.0.1\t{{\"skeletons\": [{{\"skeleton_id\": \"p1\", \"positions\": [{Pose(i * 0.1f)}]}}]}}\n";
            }));
            // The stream starts at position 0, ready for the loader.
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

        /// <summary>
        /// Yields -1 while box "a" does not exist, so a wait for a positive x also waits for the
        /// box to appear.
        /// </summary>
        static Task<float> BoxX() => OnMain(() => ObjectTransformConsumer.Instance.ObjectInfoById.TryGetValue("a", out var a) ? a.Transform.position.x : -1);

        [Fact]
        public async Task PlaybackManager_pauses_steps_seeks_resumes_and_stops_a_keyframe_log()
        {
            // A concurrent bag because the handler adds on the main thread while the test thread
            // reads.
            var skeletons = new System.Collections.Concurrent.ConcurrentBag<string>();
            await OnMain(() =>
            {
                SkeletonConsumer.Instance.OnSkeletonReceived += (_, e) => skeletons.Add(e.Skeleton.Id);
                // A held keyframe is not played again, so the box ages while paused; it is not to
                // be removed (after 1 s) before the checks that follow have read it.
                ObjectTransformConsumer.Instance.InactiveObjectMaxSeconds = 10;
                // LoadJsonText is a coroutine, so the PlaybackManager has to run it.
                PlaybackManager.Instance.StartCoroutine(PlaybackManager.Instance.LoadJsonText(new Stream[] { KeyframeLog() }));
            });
            try
            {
                // x equals the log's time, so x above 0.25 means playback has gone past about 0.25
                // s.
                await OmsTests.WaitFor(() => BoxX().Result > 0.25f);
                Assert.Contains("p1", skeletons);
                var pm = PlaybackManager.Instance;
                // 42 equals the 21 object lines plus the 21 skeleton lines.
                Assert.Equal(42, pm.FrameCount);

                // Two reads 300 ms apart must agree while paused.
                pm.Pause();
                await Task.Delay(300);
                var paused = await BoxX();
                await Task.Delay(300);
                Assert.Equal(paused, await BoxX());

                // Because x equals the time, seeking to 1.0 s puts the box at x = 1.0.
                pm.Seek(1.0);
                await OmsTests.WaitFor(() => Math.Abs(BoxX().Result - 1.0f) < 1e-4f, 2000);
                // Each NextFrame moves the box to the next 0.1 s keyframe, here 1.1, then 1.2;
                // PrevFrame goes back one to 1.1.
                pm.NextFrame();
                await OmsTests.WaitFor(() => Math.Abs(BoxX().Result - 1.1f) < 1e-4f, 2000);
                pm.NextFrame();
                await OmsTests.WaitFor(() => Math.Abs(BoxX().Result - 1.2f) < 1e-4f, 2000);
                pm.PrevFrame();
                await OmsTests.WaitFor(() => Math.Abs(BoxX().Result - 1.1f) < 1e-4f, 2000);

                // Once resumed, the box must pass x = 1.5 within 2000 ms.
                pm.Resume();
                await OmsTests.WaitFor(() => BoxX().Result > 1.5f, 2000);
                pm.Stop();
                // _isPlaying has to read false straight after Stop.
                Assert.False(pm._isPlaying);
            }
            finally
            {
                // A failed check leaves no clip playing under the next test.
                if (PlaybackManager.Instance._isPlaying) PlaybackManager.Instance.Stop();
                // Restores the one-second limit that the other tests rely on.
                await OnMain(() => ObjectTransformConsumer.Instance.InactiveObjectMaxSeconds = 1);
            }
        }

        /// <summary>
        /// One line per time t for object id, of type cart, with x equal to t; both time columns
        /// hold t.
        /// </summary>
        static MemoryStream Log(string id, params double[] times) => new MemoryStream(System.Text.Encoding.UTF8.GetBytes(string.Concat(times.Select(t =>
            FormattableString.Invariant($"{t}\t{t}\tcvs\t10.51.0.1\t{{\"objects\": [{{\"id\": \"{id}\", \"type\": \"cart\", \"position\": [{t}, 0, 0], \"rotation\": [0, 0, 0, 1]}}]}}\n")))));

        [Fact]
        public async Task PlaybackManager_Stop_ends_the_clip_so_the_next_plays_alone()
        {
            // The first clip waits 5 s for its second keyframe when it is stopped.
            await OnMain(() => PlaybackManager.Instance.StartCoroutine(PlaybackManager.Instance.LoadJsonText(new Stream[] { Log("z", 0, 5) })));
            // Waits until the first clip has played its keyframe at 0.
            await OmsTests.WaitFor(() => OnMain(() => ObjectTransformConsumer.Instance.ObjectInfoById.ContainsKey("z")).Result);
            await OnMain(() =>
            {
                PlaybackManager.Instance.Stop();
                // A frame step with nothing playing is refused and holds up no later clip.
                Assert.False(PlaybackManager.Instance.NextFrame());
                // The second clip's keyframes are at 0, 0.5 and 1 s.
                PlaybackManager.Instance.StartCoroutine(PlaybackManager.Instance.LoadJsonText(new Stream[] { Log("y", 0, 0.5, 1) }));
            });
            // The next clip loops; its middle keyframe holds for half a second.
            await OmsTests.WaitFor(() => OnMain(() => ObjectTransformConsumer.Instance.ObjectInfoById.TryGetValue("y", out var y) && y.Transform.position.x == 0.5f).Result);
            // Object "z" must still be at 0, or absent: the first clip never reached its keyframe
            // at 5 s.
            Assert.Equal(0, await OnMain(() => ObjectTransformConsumer.Instance.ObjectInfoById.TryGetValue("z", out var z) ? z.Transform.position.x : 0));
            // Stops the looping second clip.
            PlaybackManager.Instance.Stop();
        }

        [Fact]
        public async Task PlaybackManager_starts_a_clip_at_its_offset()
        {
            // Its keyframes at 0 and 1 s; the third, 30 s on, keeps it from looping under the check.
            await OnMain(() =>
            {
                // The offset must be set before the coroutine starts reading the clip.
                PlaybackManager.Instance.offset = 1;
                PlaybackManager.Instance.StartCoroutine(PlaybackManager.Instance.LoadJsonText(new Stream[] { Log("o", 0, 1, 30) }));
            });
            try
            {
                var x = -1f;
                // Keeps the first non-negative x it sees for "o"; a missing object leaves the wait
                // polling.
                await OmsTests.WaitFor(() => OnMain(() => ObjectTransformConsumer.Instance.ObjectInfoById.TryGetValue("o", out var o) && (x = o.Transform.position.x) >= 0).Result);
                // With offset 1 the first position shown is the 1 s keyframe's, so x = 1 rather
                // than 0.
                Assert.Equal(1f, x);
            }
            finally
            {
                // Puts the shared offset back to 0 for the clips of later tests.
                PlaybackManager.Instance.offset = 0;
                PlaybackManager.Instance.Stop();
            }
        }

        [Theory]
        [InlineData(true, true)]
        [InlineData(false, false)]
        public async Task ObjectDetectionConsumer_filtering_shows_a_moving_item_ahead_of_its_noisy_measurements(bool acceleration, bool discreteWhiteNoise)
        {
            // The item moves 1 m/s along x, measured 10 times a second with ±2 cm of noise.
            var shown = new float[30];
            // All 30 replies go in one main-thread call, so the filter sees capture times 0.1 s
            // apart regardless of engine frames.
            await OnMain(() =>
            {
                var c = ObjectDetectionConsumer.Instance;
                (c.EnabledFiltering, c.UseAcceleration, c.UseDiscreteWhiteNoise, c.FutureDeltaTime) = (true, acceleration, discreteWhiteNoise, 0.1);
                for (int i = 0; i < shown.Length; i++)
                {
                    // Noise alternates +0.02 for even i and -0.02 for odd i: i = 10 is measured at
                    // 1.02 and i = 11 at 1.08.
                    var reply = Reply(50 + i * 0.1, i * 0.1f + (i % 2 == 0 ? 0.02f : -0.02f));
                    // A separate id for each theory case, so the two runs do not share one
                    // filtered item.
                    reply.Items[0].Id = $"filtered{acceleration}";
                    c.OnObjectDetected(reply);
                    // Read straight after each update, which is the position shown for that
                    // measurement.
                    shown[i] = c.TrackedObjects.Single(o => o.Id == $"filtered{acceleration}").transform.position.x;
                }
                // Turns filtering back off for the tests that follow.
                c.EnabledFiltering = false;
            });
            // Settled, it is shown where the item is 0.1 s after each measurement, within the
            // noise (unfiltered, it would lag 0.1 m behind that).
            for (int i = 10; i < shown.Length; i++)
                Assert.InRange(shown[i] - (i * 0.1f + 0.1f), -0.02f, 0.02f);
            // The item must be gone within 5000 ms so that no later test finds it.
            await OmsTests.WaitFor(() => OnMain(() => !ObjectDetectionConsumer.Instance.TrackedInstances.Any()).Result, 5000);
        }
    }
}
