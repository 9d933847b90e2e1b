/*
 * Builds in code the objects that the SDK's components expect to find in a scene, then returns the
 * ServiceManager for the caller to run. One unlit colour material is shared by every
 * visualization, and prefabs are made through EngineLoop.MakePrefab. A placeholder humanoid made
 * only of named transforms serves as the single character prefab. Order matters in places: the
 * rig's bone list is filled only after Character has built the hierarchy and set rootBone, and the
 * cart prefab is shared by two consumers.
 */
using System.Linq;
using OBDALIO.Unity.SDK;
using UnityEngine;
using UnityEngine.UI;
using PrimitiveType = UnityEngine.PrimitiveType;

namespace OBDALIO.UnityHost
{
    /// <summary>
    /// What a scene with the SDK holds, as the editor would have set it up: a main camera, the
    /// service singletons with their prefabs and materials, and the ServiceManager that starts them.
    /// </summary>
    public static class Scene
    {
        public static ServiceManager Build(bool runOms = true)
        {
            // The MainCamera tag is what Camera.main looks for.
            var camera = new GameObject("Main Camera") { tag = "MainCamera" };
            camera.AddComponent<Camera>();

            var material = new Material(Shader.Find("Unlit/Color"));
            var services = new GameObject("OBDALIO Services");

            var anchors = services.AddComponent<AnchorService>();
            anchors.AnchorVisualization = Prefab(GameObject.CreatePrimitive(PrimitiveType.Cube), "AnchorVisualization");
            anchors.BoundaryVisualizationPrefab = Prefab(new GameObject("BoundaryVisualization", typeof(LineRenderer)), null).AddComponent<BoundaryVisualization>();
            anchors.BoundaryVisualizationPrefab.GetComponent<MeshRenderer>().sharedMaterial = material;
            anchors.BoundaryVisualizationPrefab.GetComponent<LineRenderer>().sharedMaterial = material;
            anchors.DefaultBoundary = new GameObject("DefaultBoundary").transform;
            // Five points trace a closed 2 m square on the ground around the origin, with the
            // first corner repeated to close the loop, each point a child of DefaultBoundary.
            foreach (var (x, z) in new[] { (-1f, -1f), (1f, -1f), (1f, 1f), (-1f, 1f), (-1f, -1f) })
                Bone(anchors.DefaultBoundary, "Point", x, 0, z);

            var game = services.AddComponent<GameService>();
            game.Placeables = new[] { new GameObject("Board").AddComponent<GamePlaceable>() };

            var unity = services.AddComponent<UnityService>();
            unity.DefaultMaterial = material;
            // UnityService gets a single prefab, a sphere named Ball.
            unity.Prefabs = new[] { Prefab(GameObject.CreatePrimitive(PrimitiveType.Sphere), "Ball") };

            services.AddComponent<CameraService>().MainCamera = camera.GetComponent<Camera>();
            services.AddComponent<DrawService>().LineMaterial = material;

            // The render camera prefab is a camera with a RawImage child named Background.
            var renderCamera = new GameObject("RenderCamera", typeof(Camera));
            new GameObject("Background", typeof(RawImage)).transform.SetParent(renderCamera.transform);
            services.AddComponent<RenderService>().RenderCameraPrefab = Prefab(renderCamera, null);

            services.AddComponent<HandSkeletonService>();

            var skeletons = services.AddComponent<SkeletonConsumer>();
            skeletons.CharacterPrefabs = new[] { Character() };
            skeletons.JointPrefab = Prefab(GameObject.CreatePrimitive(PrimitiveType.Sphere), "Joint");
            skeletons.LineMaterial = material;

            // The placeholder's skinned mesh lists its bones, as a rig's does; RecorderManager records them.
            var rig = skeletons.CharacterPrefabs[0].GetComponent<SkinnedMeshRenderer>();
            // GetComponentsInChildren includes the hips themselves as well as every descendant, so
            // the End and FootBounds transforms are listed as bones too.
            rig.bones = rig.rootBone.GetComponentsInChildren<Transform>();
            var detections = new GameObject("ObjectDetection").AddComponent<ObjectDetectionConsumer>();
            detections.MarkerMaterial = material;
            var cart = Prefab(GameObject.CreatePrimitive(PrimitiveType.Cylinder), "cart");
            detections.Prefabs = new[] { cart };
            // An empty array is given, not null.
            detections.MarkerItems = new ObjectDetectionConsumer.MarkerItem[0];
            // The cart prefab made above is reused here, so both consumers spawn the same object.
            new GameObject("ObjectTransforms").AddComponent<ObjectTransformConsumer>().Prefabs = new[] { cart };
            var recording = new GameObject("Recording");
            recording.AddComponent<OBDALIO.Unity.SDK.Recorder.RecorderManager>();
            recording.AddComponent<OBDALIO.Unity.SDK.Playback.PlaybackManager>();

            var manager = new GameObject("ServiceManager").AddComponent<ServiceManager>();
            // RunOMS comes from the caller; the platform is always Desktop.
            manager.RunOMS = runOms;
            manager.Platform = OBDALIO.Core.PlatformType.Desktop;
            return manager;
        }

        static GameObject Prefab(GameObject go, string name)
        {
            // A null name keeps the object's own name, such as BoundaryVisualization, RenderCamera
            // or Character.
            if (name != null) go.name = name;
            return EngineLoop.MakePrefab(go);
        }

        /// <summary>
        /// A blank humanoid: bones named as the engine's humanoid bones, in their usual hierarchy,
        /// with no mesh. Toes and finger tips get an end bone, and each foot the sole's bounds, as rigs have.
        /// </summary>
        static AR51Character Character()
        {
            var root = Prefab(new GameObject("Character", typeof(Animator)), null);
            // Hips sit 1 m above the root; the spine chain adds 0.1, 0.15, 0.15 and 0.1, putting
            // the neck at 1.5 m and the head at 1.6 m.
            var hips = Bone(HumanBodyBones.Hips, root.transform, 0, 1f, 0);
            var spine = Bone(HumanBodyBones.Spine, hips, 0, 0.1f, 0);
            var chest = Bone(HumanBodyBones.Chest, spine, 0, 0.15f, 0);
            var upperChest = Bone(HumanBodyBones.UpperChest, chest, 0, 0.15f, 0);
            var neck = Bone(HumanBodyBones.Neck, upperChest, 0, 0.1f, 0);
            var footBounds = new Transform[2];
            Bone(HumanBodyBones.Head, neck, 0, 0.1f, 0);
            foreach (var left in new[] { true, false })
            {
                // s mirrors every x offset, so left bones go to negative x and right bones to
                // positive x.
                float s = left ? -1 : 1;
                string side = left ? "Left" : "Right";
                // The side is prefixed to the name before parsing, so "Left" + "Hand" gives
                // HumanBodyBones.LeftHand.
                HumanBodyBones B(string n) => System.Enum.Parse<HumanBodyBones>(side + n);
                // The nested calls build from the inside out: Shoulder under UpperChest, then
                // UpperArm, LowerArm and Hand along x. The left hand ends 0.05 + 0.1 + 0.28 + 0.25
                // = 0.68 m to the left of the upper chest.
                var hand = Bone(B("Hand"), Bone(B("LowerArm"), Bone(B("UpperArm"), Bone(B("Shoulder"), upperChest, s * 0.05f, 0.05f, 0), s * 0.1f, 0, 0), s * 0.28f, 0, 0), s * 0.25f, 0, 0);
                foreach (var (finger, i) in new[] { "Thumb", "Index", "Middle", "Ring", "Little" }.Select((f, i) => (f, i)))
                {
                    // Fingers fan out along z as 0.02 × (2 − i): Thumb 0.04, Index 0.02, Middle 0,
                    // Ring −0.02, Little −0.04.
                    var proximal = Bone(B(finger + "Proximal"), hand, s * 0.08f, 0, 0.02f * (2 - i));
                    var distal = Bone(B(finger + "Distal"), Bone(B(finger + "Intermediate"), proximal, s * 0.03f, 0, 0), s * 0.02f, 0, 0);
                    // The tip bone is named End, not a humanoid bone name, so Enum.Parse is not
                    // used for it.
                    Bone(distal, "End", s * 0.02f, 0, 0);
                }
                // The upper leg starts 0.1 m out and 0.05 m below the hips, followed by two 0.42 m
                // segments down, which puts the foot at 1 − 0.05 − 0.84 = 0.11 m above the root.
                var foot = Bone(B("Foot"), Bone(B("LowerLeg"), Bone(B("UpperLeg"), hips, s * 0.1f, -0.05f, 0), 0, -0.42f, 0), 0, -0.42f, 0);
                Bone(Bone(B("Toes"), foot, 0, -0.08f, 0.12f), "End", 0, 0, 0.05f);
                // The −0.11 offset puts each foot's bounds on the root's ground plane; index 0 is
                // left and 1 is right, matching the assignment below.
                footBounds[left ? 0 : 1] = Bone(foot, side + "FootBounds", 0, -0.11f, 0.06f);
            }
            // The renderer has no mesh; it exists so that rootBone, and later bones, can be set.
            var renderer = root.AddComponent<SkinnedMeshRenderer>();
            renderer.rootBone = hips;
            var character = root.AddComponent<AR51Character>();
            (character.LeftFootBounds, character.RightFootBounds) = (footBounds[0], footBounds[1]);
            return character;
        }

        /// <summary>
        /// The enum's name becomes the transform's name, which is the only place the bone identity
        /// is recorded.
        /// </summary>
        static Transform Bone(HumanBodyBones bone, Transform parent, float x, float y, float z) => Bone(parent, bone.ToString(), x, y, z);

        static Transform Bone(Transform parent, string name, float x, float y, float z)
        {
            var t = new GameObject(name).transform;
            // With worldPositionStays false, the local position set next is relative to the
            // parent.
            t.SetParent(parent, false);
            t.localPosition = new Vector3(x, y, z);
            return t;
        }
    }
}
