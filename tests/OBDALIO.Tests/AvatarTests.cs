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
        public AvatarTests(UnityHostFixture host, ITestOutputHelper output) => _out = output;

        static SkeletonConsumer Consumer => SkeletonConsumer.Instance;
        static Task<T> Main<T>(Func<T> f) => UnityHostFixture.OnMain(f);
        static Person Find(string id) => Consumer.Persons.FirstOrDefault(p => p.Id == id);
        static V Bone(Person p, HumanBodyBones b) => p.Character.Animator.GetBoneTransform(b).position;
        static float Angle(V a, V b) => V.Angle(a, b);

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
            object last = null;
            while (true)
            {
                var (skeleton, value) = await Main(() => Find(id) is Person p ? (p.LastSkeleton, read(p)) : (null, default(T)));
                if (skeleton != null && skeleton == last) return value;
                last = skeleton;
                await Task.Delay(12);
            }
        }

        async Task NoPersons() => await WaitFor(() => Main(() => !Consumer.Persons.Any()));

        [Fact]
        public async Task Streamed_ids_get_persons_with_characters_from_the_prefab_and_lose_them_when_the_stream_stops()
        {
            using (var cvs = new CvsServerProcess())
            {
                await cvs.WaitUntilRegistered();
                await WaitFor(() => Main(() => Consumer.Persons.Select(p => p.Id).OrderBy(i => i).SequenceEqual(new[] { "p1", "p2" })));
                var characters = await Main(() => Consumer.Persons.Select(p => (p.Id, p.CharacterPrefab, p.Character, p.Model.name, p.Character.Person == p)).ToArray());
                var prefab = await Main(() => Consumer.CharacterPrefabs[0]);
                foreach (var (id, fromPrefab, character, name, owned) in characters)
                {
                    Assert.Same(prefab, fromPrefab);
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
            var contact = await Main(() => Consumer.FootContactParameters);
            // Contact as the sample's walk has it: its stance feet slide at up to about 0.4 m/s.
            await Main(() => (contact.EnableFootContactPrediction, contact.InThresholdFootY, contact.InFootVelocity, contact.OutFootVelocity, Consumer.FootSolver, Consumer.FootUpBias) = (true, 0.03f, 0.5f, 0.8f, SkeletonConsumer.FootSolvers.Advanced, 0f));
            try
            {
                using var cvs = new CvsServerProcess();
                await cvs.WaitUntilRegistered();
                await WaitFor(() => Main(() => Find("p1") != null));
                var limbs = new[]
                {
                    (HumanBodyBones.LeftUpperArm, HumanBodyBones.LeftLowerArm, 5, 6), (HumanBodyBones.LeftLowerArm, HumanBodyBones.LeftHand, 6, 7),
                    (HumanBodyBones.RightUpperArm, HumanBodyBones.RightLowerArm, 2, 3), (HumanBodyBones.RightLowerArm, HumanBodyBones.RightHand, 3, 4),
                    (HumanBodyBones.LeftUpperLeg, HumanBodyBones.LeftLowerLeg, 12, 13), (HumanBodyBones.LeftLowerLeg, HumanBodyBones.LeftFoot, 13, 14),
                    (HumanBodyBones.RightUpperLeg, HumanBodyBones.RightLowerLeg, 9, 10), (HumanBodyBones.RightLowerLeg, HumanBodyBones.RightFoot, 10, 11),
                };
                var limbAngles = new List<float>();
                var feet = new List<(bool Contact, V Foot, V Raw)>();
                for (var i = 0; i < 100; i++)
                {
                    var (hips, limb, head, arm, left) = await Solved("p1", p =>
                    {
                        var raw = p.RawPositions;
                        var legs = 0.5f * (Bone(p, HumanBodyBones.LeftUpperLeg) + Bone(p, HumanBodyBones.RightUpperLeg));
                        var limbAngle = limbs.Max(l => Angle(Bone(p, l.Item2) - Bone(p, l.Item1), raw[l.Item4] - raw[l.Item3]));
                        var face = raw[0] - 0.5f * (raw[17] + raw[18]);
                        var headForward = p.HeadJoint.forward;
                        var headAngle = Angle(new V(face.x, 0, face.z), new V(headForward.x, 0, headForward.z));
                        var armRatio = (Bone(p, HumanBodyBones.LeftLowerArm) - Bone(p, HumanBodyBones.LeftUpperArm)).magnitude / (raw[6] - raw[5]).magnitude;
                        var inContact = p.Character.FootContactSticky?.IsContact.Take(3).All(c => c) == true;
                        return ((legs - raw[8]).magnitude, limbAngle, headAngle, armRatio, (inContact, Bone(p, HumanBodyBones.LeftToes), raw[19]));
                    });
                    feet.Add(left);
                    // The first frames come before the character's Start has built its solver.
                    if (i < 5) continue;
                    // Hips follow planted feet by up to MaxFootToAnkleDistance (0.15 m).
                    Assert.True(hips < 0.16f, $"hips {hips}");
                    limbAngles.Add(limb);
                    Assert.True(head < 20f, $"head {head}");
                    // The placeholder's upper arm is 0.28 m, the walker's 0.33 m.
                    Assert.InRange(arm, 0.95f, 1.05f);
                }
                // Limbs lag the keypoints by the knee smoothing and jump when the walk starts over.
                Assert.True(limbAngles.Count(a => a < 20f) >= 0.8 * limbAngles.Count, string.Join(" ", limbAngles));
                // The left foot stays where it touched down while the tracked ankle slides on.
                var held = feet.Zip(feet.Skip(1), (a, b) => (a.Contact && b.Contact, (b.Foot - a.Foot).magnitude, (b.Raw - a.Raw).magnitude)).Where(h => h.Item1).ToArray();
                // (A pair may also span one stance ending and the next one starting.)
                var still = held.Where(h => h.Item2 < 0.01f).ToArray();
                Assert.True(held.Length >= 3 && still.Length >= 0.8 * held.Length, string.Join(" ", held));
                Assert.True(still.Sum(h => h.Item3) > 0.05f, "the tracked toes slid " + still.Sum(h => h.Item3));
            }
            finally
            {
                await Main(() => (contact.EnableFootContactPrediction, contact.InThresholdFootY, contact.InFootVelocity, contact.OutFootVelocity, Consumer.FootSolver, Consumer.FootUpBias) = (false, 0.02f, 0.1f, 0.2f, SkeletonConsumer.FootSolvers.Default, 1f));
            }
            await NoPersons();
        }

        [Fact]
        public async Task The_person_whose_head_is_at_the_main_camera_is_active_and_gets_this_devices_hands_and_controllers()
        {
            // A headset's start switches sending the active person's hands on.
            var sendHands = typeof(SkeletonConsumer).GetField("SendActivePersonHands", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            await Main(() => { sendHands.SetValue(Consumer, true); return 0; });
            try
            {
                using var cvs = new CvsServerProcess();
                await cvs.WaitUntilRegistered();
                await WaitFor(() => Main(() => Find("p1") != null && Find("p2") != null));
                // The camera goes where p1's head is, as a headset worn by p1.
                await WaitFor(() => Main(() =>
                {
                    UnityEngine.Camera.main.transform.position = Find("p1").HeadJoint.position;
                    var echoed = Find("p1").LastSkeleton.skeletonReply;
                    return Consumer.ActivePerson?.Id == "p1" && echoed.MultiControllerInfo?.SkeletonId == "p1" && echoed.DeviceId == ServiceManager.Server.DeviceId;
                }));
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
                await WaitFor(() => Main(() => Find("p1")?.CharacterPrefab == first && Find("p2")?.CharacterPrefab == first));

                Assert.True(await Main(() => Consumer.SetCharacter("RiggedSecond")));
                await WaitFor(() => Main(() => Find("p1")?.CharacterPrefab == second && Find("p2")?.CharacterPrefab == second));

                await Main(() => { Consumer.OverrideCharacter("p1", "Character"); return 0; });
                await WaitFor(() => Main(() => Find("p1")?.CharacterPrefab == first && Find("p2")?.CharacterPrefab == second));

                var model = await Main(() => Find("p2").Model);
                await Main(() => { Consumer.ResetCharacter("p2"); return 0; });
                await WaitFor(() => Main(() => Find("p2") is Person p && p.Model != model && p.CharacterPrefab == second));

                var models = await Main(() => Consumer.Persons.Select(p => p.Model).ToArray());
                await Main(() => { Consumer.ResetCharacters(); return Consumer.Persons.Count(); });
                await WaitFor(() => Main(() => Consumer.Persons.Count() == 2 && Consumer.Persons.All(p => !models.Contains(p.Model))));
            }
            finally
            {
                await Main(() =>
                {
                    Consumer.CharacterPrefabOverrideBySkeletonId.Clear();
                    Consumer.SetCharacter("Character");
                    Consumer.CharacterPrefabs = new[] { first };
                    return 0;
                });
            }
            await NoPersons();
        }
    }
}
