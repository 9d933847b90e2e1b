// Stand-in for the engine's animation and physics components (UnityEngine.Animator,
// HumanBodyBones, colliders, UnityEngine.Animations constraints). Animator finds a humanoid's bones
// by name: a bone is the descendant named after its HumanBodyBones member (e.g. "LeftUpperArm").
// Colliders and constraints are plain: they keep what is set and move nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Humanoid bones, in the engine's order (finger bones of each hand are contiguous).</summary>
    public enum HumanBodyBones
    {
        Hips, LeftUpperLeg, RightUpperLeg, LeftLowerLeg, RightLowerLeg, LeftFoot, RightFoot, Spine, Chest, Neck, Head,
        LeftShoulder, RightShoulder, LeftUpperArm, RightUpperArm, LeftLowerArm, RightLowerArm, LeftHand, RightHand,
        LeftToes, RightToes, LeftEye, RightEye, Jaw,
        LeftThumbProximal, LeftThumbIntermediate, LeftThumbDistal, LeftIndexProximal, LeftIndexIntermediate, LeftIndexDistal,
        LeftMiddleProximal, LeftMiddleIntermediate, LeftMiddleDistal, LeftRingProximal, LeftRingIntermediate, LeftRingDistal,
        LeftLittleProximal, LeftLittleIntermediate, LeftLittleDistal,
        RightThumbProximal, RightThumbIntermediate, RightThumbDistal, RightIndexProximal, RightIndexIntermediate, RightIndexDistal,
        RightMiddleProximal, RightMiddleIntermediate, RightMiddleDistal, RightRingProximal, RightRingIntermediate, RightRingDistal,
        RightLittleProximal, RightLittleIntermediate, RightLittleDistal,
        UpperChest, LastBone,
    }

    public sealed class Animator : Behaviour
    {
        /// <summary>A humanoid has at least its hips.</summary>
        public bool isHuman => GetBoneTransform(HumanBodyBones.Hips) != null;

        /// <summary>The descendant (or this object) named after the bone, or null.</summary>
        public Transform GetBoneTransform(HumanBodyBones humanBoneId)
        {
            if (humanBoneId < 0 || humanBoneId >= HumanBodyBones.LastBone)
                throw new IndexOutOfRangeException("humanBoneId must be between 0 and " + HumanBodyBones.LastBone);
            // Bones are found depth-first by matching an object's name to the enum member's name.
            // Unity instead maps bones through the humanoid Avatar assigned to the Animator,
            // whatever the objects are called.
            return Find(transform, humanBoneId.ToString());
        }

        static Transform Find(Transform t, string n)
        {
            if (t.name == n) return t;
            foreach (var c in t.children)
            {
                var r = Find(c, n);
                if (r != null) return r;
            }
            return null;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger { get; set; }
    }

    public sealed class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
    }

    public sealed class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1;
    }

    public sealed class BoxCollider : Collider { }

    public sealed class MeshCollider : Collider { }
}

namespace UnityEngine.Animations
{
    public struct ConstraintSource
    {
        public Transform sourceTransform { get; set; }
        public float weight { get; set; }
    }

    public abstract class Constraint : Behaviour
    {
        readonly List<ConstraintSource> _sources = new List<ConstraintSource>();

        public bool constraintActive { get; set; }
        public bool locked { get; set; }
        public int sourceCount => _sources.Count;

        public int AddSource(ConstraintSource source)
        {
            _sources.Add(source);
            return _sources.Count - 1;
        }

        public void RemoveSource(int index) => _sources.RemoveAt(index);
    }

    public sealed class ScaleConstraint : Constraint
    {
        public Vector3 scaleOffset { get; set; } = Vector3.one;
    }

    public sealed class ParentConstraint : Constraint
    {
        public Vector3 translationAtRest { get; set; }

        readonly Dictionary<int, (Vector3, Vector3)> _offsets = new Dictionary<int, (Vector3, Vector3)>();

        public void SetTranslationOffset(int index, Vector3 value) => _offsets[index] = (value, _offsets.GetValueOrDefault(index).Item2);
        public void SetRotationOffset(int index, Vector3 value) => _offsets[index] = (_offsets.GetValueOrDefault(index).Item1, value);
    }
}

namespace UnityEngine.Experimental.Animations
{
    public struct MuscleHandle { }
}
