/*
 * Runs the consumer of skeletons against the Unity host and checks the avatars it builds. A test
 * either starts a CvsServerProcess and waits for its streamed people to appear as persons, or
 * feeds built 29-keypoint skeletons, optionally with 23-joint hands, straight to the consumer.
 * Every read and write of the consumer goes through the host's OnMain, and every test shares the
 * one static SkeletonConsumer.Instance. So each test puts back, in a finally block, any setting it
 * changed. It then ends by resetting characters or by waiting until no persons remain. Solved
 * waits until a skeleton has been solved before bones are compared with keypoints by angles,
 * distances and ratios within tolerances.
 */
extern alias unity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Google.Protobuf;
using OBDALIO.GRPC.CVS;
using OBDALIO.Unity.SDK;
using unity::OBDALIO.Unity.SDK;
using Xunit;
using Xunit.Abstractions;
using HumanBodyBones = UnityEngine.HumanBodyBones;
using Mathf = UnityEngine.Mathf;
using V = UnityEngine.Vector3;

namespace OBDALIO.Tests
{
    /// <summary>
    /// Skeletons to avatars: SkeletonConsumer of examples/UnityHost's scene (its blank placeholder
    /// humanoid as the one character prefab), fed by the vision server stand-in's sample stream of
    /// two people walking, or directly with skeletons of 004's contract for the rules.
    /// </summary>
    [Collection("OMS")]
    public class AvatarTests : IClassFixture<UnityHostFixture>
    {
        readonly ITestOutputHelper _out;
        /// <summary>
        /// The fixture parameter is there only so xUnit supplies it; just the output helper is
        /// kept, for logging.
        /// </summary>
        public AvatarTests(UnityHostFixture host, ITestOutputHelper output) => _out = output;

        /// <summary>
        /// All helpers reach this single shared instance, so anything a test changes on it stays
        /// changed for the next test unless put back.
        /// </summary>
        static SkeletonConsumer Consumer => SkeletonConsumer.Instance;
        /// <summary>
        /// Wraps f in UnityHostFixture.OnMain and returns its result. Lambdas that need no result
        /// return 0 because the helper takes a Func&lt;T&gt;.
        /// </summary>
        static Task<T> Main<T>(Func<T> f) => UnityHostFixture.OnMain(f);
        /// <summary>
        /// Gives null when no person has the id; with duplicates the first in Persons wins.
        /// </summary>
        static Person Find(string id) => Consumer.Persons.FirstOrDefault(p => p.Id == id);
        static V Bone(Person p, HumanBodyBones b) => p.Character.Animator.GetBoneTransform(b).position;
        /// <summary>
        /// Unsigned angle in degrees, 0 to 180, so the direction of a deviation is not told apart.
        /// </summary>
        static float Angle(V a, V b) => V.Angle(a, b);

        /// <summary>
        /// Polls every 50 ms. The counter only adds up the delays, not the time spent in condition,
        /// so real time can run past timeoutMs. With the default there are 301 checks: the assert
        /// fails on the one where waited reaches 15000.
        /// </summary>
        static async Task WaitFor(Func<Task<bool>> condition, int timeoutMs = 15000)
        {
            for (var waited = 0; !await condition(); waited += 50)
            {
                Assert.True(waited < timeoutMs, "condition not met in time");
                await Task.Delay(50);
            }
        }

        /// <summary>Reads a person once the skeleton it last got has been solved (a frame later).</summary>
        static async Task<T> Solved<T>(string id, Func<Person, T> read)
        {
            // Starts at null, so at least two polls happen before a value is returned.
            object last = null;
            while (true)
            {
                // The skeleton and the value are taken in the same OnMain call, so they belong
                // together. While the person is missing, polling simply continues.
                var (skeleton, value) = await Main(() => Find(id) is Person p ? (p.LastSkeleton, read(p)) : (null, default(T)));
                // Reference equality: the same skeleton on two polls in a row means none arrived
                // in between, so this read comes after the consumer had a frame to solve it.
                if (skeleton != null && skeleton == last) return value;
                last = skeleton;
                await Task.Delay(12);
            }
        }


        /// <summary>A person of height 1.75 * s standing at x, z facing +z, in the order of the 29 keypoints.</summary>
        static V[] Pose(float x, float z, float s = 1f, float feetY = 0.01f)
        {
            // Offsets are scaled by s, and x and z are added to them, so y starts from the ground.
            // For example, s = 1.2 puts point 0 at y 1.944.
            var p = new V[29];
            void P(int i, float px, float py, float pz) => p[i] = new V(x + s * px, s * py, z + s * pz);
            P(0, 0, 1.62f, 0.08f); P(1, 0, 1.45f, 0);
            // Points 2 to 4 are the right arm at +x and 5 to 7 the left arm at −x, matching how
            // the limbs table below pairs them with bones.
            P(2, 0.18f, 1.42f, 0); P(3, 0.22f, 1.14f, 0.02f); P(4, 0.23f, 0.88f, 0.06f);
            P(5, -0.18f, 1.42f, 0); P(6, -0.22f, 1.14f, 0.02f); P(7, -0.23f, 0.88f, 0.06f);
            // Point 8 is the midpoint of 9 and 12, which the hips checks compare with the middle
            // of the two upper-leg bones. Points 9 to 11 are the right leg and 12 to 14 the left
            // leg.
            P(8, 0, 0.95f, 0); P(9, 0.1f, 0.95f, 0); P(10, 0.1f, 0.52f, 0.03f); P(11, 0.1f, 0.1f, 0);
            P(12, -0.1f, 0.95f, 0); P(13, -0.1f, 0.52f, 0.03f); P(14, -0.1f, 0.1f, 0);
            // Point 0 sits 8 cm in front of the midpoint of 17 and 18, which the bone test uses as
            // the facing direction, +z.
            P(15, 0.03f, 1.66f, 0.07f); P(16, -0.03f, 1.66f, 0.07f); P(17, 0.07f, 1.64f, 0); P(18, -0.07f, 1.64f, 0);
            // Points 19 to 21 are the left foot and 22 to 24 the right foot. Point 19 is compared
            // with the LeftToes bone.
            P(19, -0.1f, 0, 0.17f); P(20, -0.14f, 0, 0.15f); P(21, -0.1f, 0, -0.05f);
            P(22, 0.1f, 0, 0.17f); P(23, 0.14f, 0, 0.15f); P(24, 0.1f, 0, -0.05f);
            P(25, 0, 1.29f, 0); P(26, 0, 1.11f, 0); P(27, 0.06f, 1.47f, 0); P(28, -0.06f, 1.47f, 0);
            // Foot points get feetY unscaled, after the scaling, so contact tests can lift the
            // feet without changing the person's height.
            for (var i = 19; i <= 24; i++) p[i].y = feetY;
            return p;
        }

        /// <summary>
        /// Three floats per point in BitConverter's byte order, so 29 points take 348 bytes.
        /// </summary>
        static ByteString Bytes(V[] v) => ByteString.CopyFrom(v.SelectMany(p => new[] { p.x, p.y, p.z }).SelectMany(BitConverter.GetBytes).ToArray());

        static Skeleton Skeleton(string id, V[] positions, V[] leftHand = null, V[] rightHand = null)
        {
            // Capture time is in seconds with millisecond resolution. Confidence gets one 0.9
            // float per position.
            var reply = new SkeletonReply
            {
                Id = id,
                CaptureTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0,
                Positions = Bytes(positions),
                Confidence = ByteString.CopyFrom(positions.SelectMany(_ => BitConverter.GetBytes(0.9f)).ToArray()),
            };
            // Both hands are set only when leftHand is given, so rightHand must come with it.
            if (leftHand != null) (reply.LeftHandPositions, reply.RightHandPositions) = (Bytes(leftHand), Bytes(rightHand));
            return new Skeleton(reply);
        }

        /// <summary>Hands the skeletons to SkeletonConsumer as SkeletonClient does, one every intervalMs.</summary>
        static async Task Feed(string id, Func<int, V[]> pose, int count, int intervalMs = 20, Func<int, (V[], V[])> hands = null)
        {
            // Each skeleton is built fresh, so it carries its own capture time and is a new
            // object, which Solved relies on.
            for (var i = 0; i < count; i++)
            {
                // Without a hands function both hands stay null and the reply carries no hand
                // data.
                var (left, right) = hands?.Invoke(i) ?? (null, null);
                var skeleton = Skeleton(id, pose(i), left, right);
                // Delivered through the listener interface with a null sender, on the path a
                // client would take.
                await Main(() => { ((ISkeletonListener)Consumer).OnSkeleton(null, new SkeletonEventArgs(skeleton)); return 0; });
                // The spacing sets the rate the consumer sees, which the birth test depends on.
                await Task.Delay(intervalMs);
            }
        }

        /// <summary>
        /// Clears the characters so persons fed by one test do not carry into the next.
        /// </summary>
        async Task Reset() => await Main(() => { Consumer.ResetCharacters(); return 0; });

        /// <summary>
        /// Waits until the persons from a stopped server have been removed.
        /// </summary>
        async Task NoPersons() => await WaitFor(() => Main(() => !Consumer.Persons.Any()));

        [Fact]
        public async Task Streamed_ids_get_persons_with_characters_from_the_prefab_and_lose_them_when_the_stream_stops()
        {
            // Disposing the process at the end of the using block stops the stream, after which
            // NoPersons waits for the persons to go.
            using (var cvs = new CvsServerProcess())
            {
                await cvs.WaitUntilRegistered();
                // Ids are sorted so the order in which people arrived does not matter.
                await WaitFor(() => Main(() => Consumer.Persons.Select(p => p.Id).OrderBy(i => i).SequenceEqual(new[] { "p1", "p2" })));
                // Collected in one call so all the fields describe the same moment.
                var characters = await Main(() => Consumer.Persons.Select(p => (p.Id, p.CharacterPrefab, p.Character, p.Model.name, p.Character.Person == p)).ToArray());
                var prefab = await Main(() => Consumer.CharacterPrefabs[0]);
                foreach (var (id, fromPrefab, character, name, owned) in characters)
                {
                    Assert.Same(prefab, fromPrefab);
                    // Each character is its own instance made from the prefab, named after the
                    // skeleton id, and pointing back to its person.
                    Assert.NotSame(prefab, character);
                    Assert.Equal("Skeleton Id: " + id, name);
                    Assert.True(owned);
                }
            }
            await NoPersons();
        }

        [Fact]
        public async Task Each_frame_the_bones_follow_the_streamed_keypoints()
        {
            // The parameters object is kept so the finally block can write its fields back even if
            // an assertion fails.
            var contact = await Main(() => Consumer.FootContactParameters);
            try
            {
                using var cvs = new CvsServerProcess();
                await cvs.WaitUntilRegistered();
                await WaitFor(() => Main(() => Find("p1") != null));
                // Each entry pairs a parent and a child bone with the two keypoint indices of the
                // same limb segment, so their directions can be compared.
                var limbs = new[]
                {
                    (HumanBodyBones.LeftUpperArm, HumanBodyBones.LeftLowerArm, 5, 6), (HumanBodyBones.LeftLowerArm, HumanBodyBones.LeftHand, 6, 7),
                    (HumanBodyBones.RightUpperArm, HumanBodyBones.RightLowerArm, 2, 3), (HumanBodyBones.RightLowerArm, HumanBodyBones.RightHand, 3, 4),
                    (HumanBodyBones.LeftUpperLeg, HumanBodyBones.LeftLowerLeg, 12, 13), (HumanBodyBones.LeftLowerLeg, HumanBodyBones.LeftFoot, 13, 14),
                    (HumanBodyBones.RightUpperLeg, HumanBodyBones.RightLowerLeg, 9, 10), (HumanBodyBones.RightLowerLeg, HumanBodyBones.RightFoot, 10, 11),
                };
                var limbAngles = new List<float>();
                var feet = new List<(bool Contact, V Foot, V Raw)>();
                // 150 frames: the first 50 use the scene's settings, and the rest run with foot
                // contact on.
                for (var i = 0; i < 150; i++)
                {
                    // The pose as the scene has it first, then with foot contact on, as the
                    // sample's walk has it: its stance feet slide at up to about 0.4 m/s.
                    if (i == 50)
                        await Main(() => (contact.EnableFootContactPrediction, contact.InThresholdFootY, contact.InFootVelocity, contact.OutFootVelocity, Consumer.FootSolver, Consumer.FootUpBias) = (true, 0.03f, 0.5f, 0.8f, SkeletonConsumer.FootSolvers.Advanced, 0f));
                    // All measures come from one Solved call, so they describe the same solved
                    // frame.
                    var (hips, limb, head, arm, wrists, left) = await Solved("p1", p =>
                    {
                        var raw = p.RawPositions;
                        var legs = 0.5f * (Bone(p, HumanBodyBones.LeftUpperLeg) + Bone(p, HumanBodyBones.RightUpperLeg));
                        // The worst of the eight limbs in this frame.
                        var limbAngle = limbs.Max(l => Angle(Bone(p, l.Item2) - Bone(p, l.Item1), raw[l.Item4] - raw[l.Item3]));
                        var face = raw[0] - 0.5f * (raw[17] + raw[18]);
                        var headForward = p.HeadJoint.forward;
                        // Both directions are flattened onto the ground plane, so only heading is
                        // compared and head pitch is ignored.
                        var headAngle = Angle(new V(face.x, 0, face.z), new V(headForward.x, 0, headForward.z));
                        // Left upper-arm bone length over keypoint length. Near 1 means the arm
                        // was scaled to the person.
                        var armRatio = (Bone(p, HumanBodyBones.LeftLowerArm) - Bone(p, HumanBodyBones.LeftUpperArm)).magnitude / (raw[6] - raw[5]).magnitude;
                        // Contact counts only when the first three slots are all true. `== true`
                        // makes a missing FootContactSticky count as no contact.
                        var inContact = p.Character.FootContactSticky?.IsContact.Take(3).All(c => c) == true;
                        // The larger of the two gaps between a hand bone and its wrist keypoint, 4
                        // or 7.
                        var wrists = Mathf.Max((Bone(p, HumanBodyBones.RightHand) - raw[4]).magnitude, (Bone(p, HumanBodyBones.LeftHand) - raw[7]).magnitude);
                        return ((legs - raw[8]).magnitude, limbAngle, headAngle, armRatio, wrists, (inContact, Bone(p, HumanBodyBones.LeftToes), raw[19]));
                    });
                    // Feet are recorded only after contact was switched on.
                    if (i > 50) feet.Add(left);
                    // The first frames come before the character's Start has built its solver.
                    if (i < 5) continue;
                    // With contact on, the hips (and so the arms) follow planted feet by up to
                    // MaxFootToAnkleDistance (0.15 m).
                    Assert.True(hips < (i < 50 ? 0.06f : 0.16f), $"hips {hips}");
                    // Limb angles are collected rather than checked each frame, because some
                    // frames jump; the share under 20° is checked after the loop.
                    limbAngles.Add(limb);
                    Assert.True(head < 20f, $"head {head}");
                    // The placeholder's upper arm is 0.28 m, the walker's 0.33 m.
                    Assert.InRange(arm, 0.95f, 1.05f);
                    // The shoulders sit where the character's torso puts them, the arms hang from there.
                    Assert.True(wrists < (i < 50 ? 0.12f : 0.2f), $"wrists {wrists}");
                }
                // Limbs lag the keypoints by the knee smoothing and jump when the walk starts over.
                Assert.True(limbAngles.Count(a => a < 20f) >= 0.8 * limbAngles.Count, string.Join(" ", limbAngles));
                // The left foot stays where it touched down while the tracked ankle slides on.
                var held = feet.Zip(feet.Skip(1), (a, b) => (a.Contact && b.Contact, (b.Foot - a.Foot).magnitude, (b.Raw - a.Raw).magnitude)).Where(h => h.Item1).ToArray();
                // (A pair may also span one stance ending and the next one starting.)
                var still = held.Where(h => h.Item2 < 0.01f).ToArray();
                // Needs at least 3 held pairs, and 80% of them with the toes moving under 1 cm.
                // For example, 10 held pairs need 8 still ones.
                Assert.True(held.Length >= 3 && still.Length >= 0.8 * held.Length, string.Join(" ", held));
                // Shows the bone stayed put while its keypoint moved more than 5 cm in total over
                // those same pairs.
                Assert.True(still.Sum(h => h.Item3) > 0.05f, "the tracked toes slid " + still.Sum(h => h.Item3));
            }
            finally
            {
                // Writes fixed contact settings back whatever happened, since the consumer is
                // shared with the other tests.
                await Main(() => (contact.EnableFootContactPrediction, contact.InThresholdFootY, contact.InFootVelocity, contact.OutFootVelocity, Consumer.FootSolver, Consumer.FootUpBias) = (false, 0.02f, 0.1f, 0.2f, SkeletonConsumer.FootSolvers.Default, 1f));
            }
            await NoPersons();
        }

        [Fact]
        public async Task The_person_whose_head_is_at_the_main_camera_is_active_and_gets_this_devices_hands_and_controllers()
        {
            // A headset's start switches sending the active person's hands on.
            var sendHands = typeof(SkeletonConsumer).GetField("SendActivePersonHands", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            // The field is private, so reflection sets it. The finally block clears it and moves
            // the camera back to the origin.
            await Main(() => { sendHands.SetValue(Consumer, true); return 0; });
            try
            {
                using var cvs = new CvsServerProcess();
                await cvs.WaitUntilRegistered();
                await WaitFor(() => Main(() => Find("p1") != null && Find("p2") != null));
                // The camera goes where p1's head is, as a headset worn by p1.
                await WaitFor(() => Main(() =>
                {
                    // The camera is moved again on each poll, because p1's head moves with the
                    // stream.
                    UnityEngine.Camera.main.transform.position = Find("p1").HeadJoint.position;
                    var echoed = Find("p1").LastSkeleton.skeletonReply;
                    // Passes once p1 is active, and its echoed reply carries controller info for
                    // p1 and this server's device id.
                    return Consumer.ActivePerson?.Id == "p1" && echoed.MultiControllerInfo?.SkeletonId == "p1" && echoed.DeviceId == ServiceManager.Server.DeviceId;
                }));
                // The other person's reply gets no controller info.
                Assert.Null(await Main(() => Find("p2").LastSkeleton.skeletonReply.MultiControllerInfo));
                Assert.Equal("p1", await Main(() => Consumer.GetDevicePerson(ServiceManager.Server.DeviceId).Id));
                Assert.Equal(3, await Main(() => Find("p1").Character.GetAllButtonStatus(isLeft: true).Count));
            }
            finally
            {
                await Main(() => { sendHands.SetValue(Consumer, false); UnityEngine.Camera.main.transform.position = V.zero; return 0; });
            }
            await NoPersons();
        }

        [Fact]
        public async Task SetCharacter_OverrideCharacter_and_ResetCharacter_change_a_persons_character()
        {
            // Copies the first prefab, marks the copy as a prefab and renames it. It then replaces
            // the prefab array with one that has the copy appended.
            var (first, second) = await Main(() =>
            {
                var copy = UnityEngine.Object.Instantiate(Consumer.CharacterPrefabs[0]);
                UnityEngine.EngineLoop.MakePrefab(copy.gameObject);
                copy.name = "RiggedSecond";
                Consumer.CharacterPrefabs = Consumer.CharacterPrefabs.Append(copy).ToArray();
                return (Consumer.CharacterPrefabs[0], copy);
            });
            try
            {
                using var cvs = new CvsServerProcess();
                await cvs.WaitUntilRegistered();
                // Both persons start on the first prefab.
                await WaitFor(() => Main(() => Find("p1")?.CharacterPrefab == first && Find("p2")?.CharacterPrefab == first));

                // Switches every person to the prefab named RiggedSecond; the call must report
                // true.
                Assert.True(await Main(() => Consumer.SetCharacter("RiggedSecond")));
                await WaitFor(() => Main(() => Find("p1")?.CharacterPrefab == second && Find("p2")?.CharacterPrefab == second));

                // A per-id override wins over the global choice: p1 takes the prefab named
                // "Character", expected to be the first, while p2 keeps the second.
                await Main(() => { Consumer.OverrideCharacter("p1", "Character"); return 0; });
                await WaitFor(() => Main(() => Find("p1")?.CharacterPrefab == first && Find("p2")?.CharacterPrefab == second));

                // p2's model is kept to show ResetCharacter builds a new one from the same prefab.
                var model = await Main(() => Find("p2").Model);
                await Main(() => { Consumer.ResetCharacter("p2"); return 0; });
                await WaitFor(() => Main(() => Find("p2") is Person p && p.Model != model && p.CharacterPrefab == second));

                var models = await Main(() => Consumer.Persons.Select(p => p.Model).ToArray());
                // The returned count is not used.
                await Main(() => { Consumer.ResetCharacters(); return Consumer.Persons.Count(); });
                // Both persons must come back, each with a model not seen before the reset.
                await WaitFor(() => Main(() => Consumer.Persons.Count() == 2 && Consumer.Persons.All(p => !models.Contains(p.Model))));
            }
            finally
            {
                await Main(() =>
                {
                    // Clears overrides, selects "Character" again and restores the single-prefab
                    // list, so the copy is no longer offered.
                    Consumer.CharacterPrefabOverrideBySkeletonId.Clear();
                    Consumer.SetCharacter("Character");
                    Consumer.CharacterPrefabs = new[] { first };
                    return 0;
                });
            }
            await NoPersons();
        }
        /// <summary>A hand hanging from the wrist, in HandJointType order: the knuckles in a row, each finger going down and curling forward.</summary>
        static V[] Hand(V wrist, float side)
        {
            // Joint 0 is the wrist. The fingers start at 1, 6, 10, 14 and 18, with 5 joints for
            // the first and last finger and 4 for the others, 23 in all.
            var hand = new V[23];
            hand[0] = wrist;
            var starts = new[] { 1, 6, 10, 14, 18 };
            for (var f = 0; f < 5; f++)
            {
                var last = f == 0 || f == 4 ? 5 : 4;
                // Knuckles are 1.5 cm apart along x, mirrored by side, 6 cm below and 1 cm before
                // the wrist. With side 1, finger 0 is at x 0.03 and finger 4 at −0.03. Each joint
                // with step j from the knuckle sits 2.5·j cm lower and 2·j² cm forward; the little
                // finger's j starts at −1, so its knuckle is index 19.
                var knuckle = wrist + new V(side * (0.03f - 0.015f * f), -0.06f, 0.01f);
                // The little finger's first joint is its metacarpal, above the knuckle line.
                for (int k = 0, j = f == 4 ? -1 : 0; k < last; k++, j++)
                    hand[starts[f] + k] = knuckle + new V(0, -0.025f * j, 0.02f * j * j);
            }
            return hand;
        }

        [Fact]
        public void The_hand_plane_of_a_wrist_and_knuckles_in_a_row_is_theirs_and_a_line_has_none()
        {
            var hand = Hand(V.zero, 1);
            // The knuckles lie in a row 6 cm below and 1 cm before the wrist.
            var normal = Utils.ComputeBestFitPlaneNormal(new[] { hand[0], hand[6], hand[10], hand[14], hand[19] });
            // The knuckle row runs along x and the direction to it is (0, −0.06, 0.01), which is
            // perpendicular to (0, 1, 6). A dot product of 1 to four places also fixes the
            // normal's sign.
            Assert.Equal(1, V.Dot(normal, new V(0, 1, 6).normalized), 4);
            // Points at t = 0..3 along one direction lie on a line, and the expected result then
            // is exactly V.up.
            Assert.Equal(V.up, Utils.ComputeBestFitPlaneNormal(Enumerable.Range(0, 4).Select(t => t * new V(0.1f, 0.7f, 0.3f)).ToArray()));
        }

        [Fact]
        public async Task The_wrists_and_fingers_follow_the_hand_data_that_comes_with_a_skeleton()
        {
            var pose = Pose(0, 3);
            // The left hand hangs from keypoint 7 mirrored with side −1, the right hand from
            // keypoint 4.
            var (left, right) = (Hand(pose[7], -1), Hand(pose[4], 1));
            await Feed("hands", _ => pose, 10, hands: _ => (left, right));
            var (index, across, up) = await Solved("hands", p =>
            {
                // Builds the bone name by prefixing "Left", so each name must match a
                // HumanBodyBones member.
                V B(string bone) => Bone(p, Enum.Parse<HumanBodyBones>("Left" + bone));
                // Compares three directions: the index segment 6→7, the knuckle row from little to
                // index, and the wrist to the knuckles' midpoint.
                return (Angle(B("IndexIntermediate") - B("IndexProximal"), left[7] - left[6]),
                        Angle(B("IndexProximal") - B("LittleProximal"), left[6] - left[19]),
                        Angle(0.5f * (B("IndexProximal") + B("LittleProximal")) - B("Hand"), 0.5f * (left[6] + left[19]) - left[0]));
            });
            Assert.True(index < 3f, $"index {index}");
            Assert.True(across < 5f, $"across {across}");
            Assert.True(up < 10f, $"up {up}");
            await Reset();
        }

        [Fact]
        public async Task Skeletons_without_a_vision_server_reply_as_playback_gives_them_are_solved_too()
        {
            var pose = Pose(0.5f, 3);
            var bytes = Bytes(pose).ToByteArray();
            for (var i = 0; i < 10; i++)
            {
                // Built from a timestamp, id and raw bytes without a SkeletonReply, and passed to
                // the public OnSkeleton.
                var skeleton = new Skeleton(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0, "played", null, bytes);
                await Main(() => { Consumer.OnSkeleton(skeleton); return 0; });
                await Task.Delay(20);
            }
            var legs = await Solved("played", p => 0.5f * (Bone(p, HumanBodyBones.LeftUpperLeg) + Bone(p, HumanBodyBones.RightUpperLeg)));
            // The hips must land within 2 cm of keypoint 8.
            Assert.True((legs - pose[8]).magnitude < 0.02f, $"legs {legs}");
            await Reset();
        }

        [Theory]
        [InlineData(20, 10, true)]    // 50 a second: born after MinSkeletonUpdateBeforeBirth (5) net skeletons
        [InlineData(400, 6, false)]   // 2.5 a second, below 5 a second: never born
        public async Task A_person_is_born_once_its_id_arrives_faster_than_MinSkeletonUpdateBeforeBirth_a_second(int intervalMs, int count, bool born)
        {
            // 10 skeletons at 20 ms take about 0.2 s; 6 at 400 ms take about 2.4 s.
            await Feed("birth", _ => Pose(0, 3), count, intervalMs);
            Assert.Equal(born, await Main(() => Find("birth") != null));
            if (born)
            {
                // Once born, a slower stream keeps it.
                await Feed("birth", _ => Pose(0, 3), 4, 400);
                // Four more skeletons 400 ms apart must not make the person disappear.
                Assert.NotNull(await Main(() => Find("birth")));
            }
            await Reset();
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public async Task A_person_without_skeletons_is_hidden_then_removed_unless_DestroyInactivePersons_is_off(bool destroy)
        {
            await Main(() => Consumer.DestroyInactivePersons = destroy);
            try
            {
                // Eight skeletons at 20 ms, then nothing more arrives.
                await Feed("gone", _ => Pose(0, 3), 8);
                // HidePersonMaxSeconds is 1/60 s.
                await Task.Delay(200);
                // The person must still exist here, with its model hidden.
                Assert.False(await Main(() => Find("gone").IsModelGameObjectActive));
                // About 1.4 s after the last skeleton, removal depends on the flag.
                await Task.Delay(1200);
                Assert.Equal(destroy, await Main(() => Find("gone") == null));
            }
            finally
            {
                await Main(() => Consumer.DestroyInactivePersons = true);
            }
            await Reset();
        }

        [Theory]
        [InlineData(0.2f, "near")]
        [InlineData(0.5f, null)]
        public async Task The_active_person_is_the_one_whose_head_is_nearest_the_main_camera_within_MaxCameraDistanceThreshold(float distance, string active)
        {
            // Started without awaiting, so the two ids interleave on the shared consumer.
            var both = Feed("near", _ => Pose(0, 3), 10);
            await Feed("far", _ => Pose(0.6f, 3), 10);
            await both;
            // The camera sits `distance` along −x from near's head, and far's head is 0.6 m
            // further away. The expected results put the threshold between 0.2 and 0.5 m.
            await Main(() => UnityEngine.Camera.main.transform.position = Find("near").HeadJoint.position + new V(-distance, 0, 0));
            // New frames after the camera moved, so the active person is chosen with the camera in
            // place.
            await Feed("near", _ => Pose(0, 3), 3);
            Assert.Equal(active, await Main(() => Consumer.ActivePerson?.Id));
            await Main(() => UnityEngine.Camera.main.transform.position = V.zero);
            await Reset();
        }

        [Theory]
        [InlineData(0.01f, 0f, true)]     // on the ground and still
        [InlineData(0.1f, 0f, false)]     // lifted above InThresholdFootY
        [InlineData(0.01f, 0.05f, false)] // sliding at 2.5 m/s, above InFootVelocity
        public async Task Feet_are_in_contact_when_low_and_slow(float feetY, float stepPerSkeleton, bool contact)
        {
            var parameters = await Main(() => Consumer.FootContactParameters);
            await Main(() => parameters.EnableFootContactPrediction = true);
            try
            {
                // Skeleton i moves z by i·stepPerSkeleton. At 20 ms apart, 0.05 per skeleton is
                // 2.5 m/s.
                await Feed("feet", i => Pose(0, 3 + i * stepPerSkeleton, 1, feetY), 30);
                var slots = await Solved("feet", p => p.Character.FootContactSticky.IsContact.ToArray());
                // Every contact slot must match the expected value.
                Assert.All(slots, c => Assert.Equal(contact, c));
            }
            finally
            {
                await Main(() => parameters.EnableFootContactPrediction = false);
            }
            await Reset();
        }

        [Theory]
        [InlineData(AutoScaleMode.NonUniform, 1.2f)]
        [InlineData(AutoScaleMode.Uniform, 1f)]   // samples past MaxAutoScale (1.17) are dropped
        [InlineData(AutoScaleMode.AdvancedNonUniform, 1.2f)]
        [InlineData(AutoScaleMode.Disabled, 1.2f)]
        public async Task The_character_is_scaled_to_the_person_as_the_auto_scale_mode_says(AutoScaleMode mode, float size)
        {
            await Main(() => Consumer.AutoScaleMode = mode);
            try
            {
                // At 1.2 the person's upper arm is 0.336 m, the placeholder's 0.28 m.
                await Feed("tall", _ => Pose(0, 3, size), 10);
                // The placeholder is about 1.7 m tall.
                await Main(() => Find("tall").Character.CharacterHeight = 1.7f);
                // Forty more skeletons give the scaling time to settle.
                await Feed("tall", _ => Pose(0, 3, size), 40);
                // Left upper-arm bone length, and the hips' local x scale.
                var (arm, hips) = await Solved("tall", p => ((Bone(p, HumanBodyBones.LeftLowerArm) - Bone(p, HumanBodyBones.LeftUpperArm)).magnitude,
                    p.Character.Animator.GetBoneTransform(HumanBodyBones.Hips).localScale.x));
                _out.WriteLine($"{mode} arm {arm} hips {hips}");
                switch (mode)
                {
                    case AutoScaleMode.NonUniform:
                        // Around the person's 0.336 m arm.
                        Assert.InRange(arm, 0.32f, 0.35f);
                        break;
                    case AutoScaleMode.Uniform:
                        Assert.InRange(hips, 1.01f, 1.1f);
                        break;
                    case AutoScaleMode.AdvancedNonUniform:
                        Assert.InRange(arm, 0.32f, 0.35f);
                        // This mode changes both the arm length and the hips scale.
                        Assert.InRange(hips, 1.05f, 1.3f);
                        break;
                    default:
                        // Only Disabled reaches here: the placeholder's 0.28 m arm within 5 mm,
                        // and unscaled hips.
                        Assert.Equal(0.28f, arm, 0.005f);
                        Assert.Equal(1f, hips);
                        break;
                }
            }
            finally
            {
                await Main(() => Consumer.AutoScaleMode = AutoScaleMode.NonUniform);
            }
            await Reset();
        }
    }
}
