/*
 * Checks a character before it is driven or recorded, and lists the humanoid bones it relies on.
 * GetValidHumanoidAnimator is the hard check and throws on a missing or non-humanoid Animator,
 * while CheckModelIsReadable only logs a warning. The two list methods return a new array on each
 * call, so a caller may change its copy without affecting other callers.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;

namespace OBDALIO.Unity.SDK.Utilities
{
    public static class CharacterValidation
    {
        /// <summary>
        /// Looks at every active SkinnedMeshRenderer on the character and its children. If each
        /// shared mesh is readable, nothing happens, and a character with no such renderers also
        /// passes, because All is true on an empty set. One unreadable mesh is enough to log the
        /// warning.
        /// </summary>
        public static void CheckModelIsReadable(AR51Character character)
        {
            // A renderer whose sharedMesh is null makes this line throw NullReferenceException.
            var modelIsReadable = character.GetComponentsInChildren<SkinnedMeshRenderer>().All(r => r.sharedMesh.isReadable);
            if (modelIsReadable) return;
            var sb = new StringBuilder();
            sb.AppendLine("character model for " + character.name + " is not imported as readable");
            sb.AppendLine("this might cause issues if character is meant to be recorded");
            Debug.LogWarning(sb.ToString());
        }

        /// <summary>
        /// Only an Animator on the character's own GameObject counts, not one on a child. Both
        /// failures throw NullReferenceException with a message rather than returning null, so
        /// callers can use the result without checking it.
        /// </summary>
        public static Animator GetValidHumanoidAnimator(AR51Character character)
        {
            var animator = character.GetComponent<Animator>();
            if (animator == null) throw new NullReferenceException("The OBDALIO Character behaviour requires an animator");
            if (!animator.isHuman) throw new NullReferenceException("The OBDALIO Character behaviour requires a humanoid animator");
            return animator;
        }

        /// <summary>
        /// Ten bones: the distal bone of each finger on both hands, ordered left then right for
        /// each finger from thumb to little.
        /// </summary>
        public static HumanBodyBones[] GetRequiredHumanFingerTips()
        {
            return new []
            {
                HumanBodyBones.LeftThumbDistal, HumanBodyBones.RightThumbDistal,
                HumanBodyBones.LeftIndexDistal, HumanBodyBones.RightIndexDistal,
                HumanBodyBones.LeftMiddleDistal, HumanBodyBones.RightMiddleDistal,
                HumanBodyBones.LeftRingDistal, HumanBodyBones.RightRingDistal,
                HumanBodyBones.LeftLittleDistal, HumanBodyBones.RightLittleDistal
            };
        }

        /// <summary>
        /// Sixty-seven entries: 21 body bones from the hips to the right toes, then one 23-entry
        /// block per hand, left first, laid out in HandJointType order. Joints with no humanoid
        /// bone of their own repeat a neighbour: the trapezium and metacarpal both give
        /// ThumbProximal, each tip repeats its distal bone, and the little metacarpal repeats
        /// LittleProximal. LeftHand and RightHand also appear in the body section, so the entries
        /// are not unique.
        /// </summary>
        public static HumanBodyBones[] GetRequiredHumanBodyBones()
        {
            return new[]
            {
                HumanBodyBones.Hips,
                HumanBodyBones.Spine,
                HumanBodyBones.Chest,
                HumanBodyBones.Neck,
                HumanBodyBones.Head,
                HumanBodyBones.LeftShoulder,
                HumanBodyBones.LeftUpperArm,
                HumanBodyBones.LeftLowerArm,
                HumanBodyBones.LeftHand,
                HumanBodyBones.RightShoulder,
                HumanBodyBones.RightUpperArm,
                HumanBodyBones.RightLowerArm,
                HumanBodyBones.RightHand,
                HumanBodyBones.LeftUpperLeg,
                HumanBodyBones.LeftLowerLeg,
                HumanBodyBones.LeftFoot,
                HumanBodyBones.LeftToes,
                HumanBodyBones.RightUpperLeg,
                HumanBodyBones.RightLowerLeg,
                HumanBodyBones.RightFoot,
                HumanBodyBones.RightToes,
                HumanBodyBones.LeftHand,
                HumanBodyBones.LeftThumbProximal,
                HumanBodyBones.LeftThumbProximal,
                HumanBodyBones.LeftThumbIntermediate,
                HumanBodyBones.LeftThumbDistal,
                HumanBodyBones.LeftThumbDistal,
                HumanBodyBones.LeftIndexProximal,
                HumanBodyBones.LeftIndexIntermediate,
                HumanBodyBones.LeftIndexDistal,
                HumanBodyBones.LeftIndexDistal,
                HumanBodyBones.LeftMiddleProximal,
                HumanBodyBones.LeftMiddleIntermediate,
                HumanBodyBones.LeftMiddleDistal,
                HumanBodyBones.LeftMiddleDistal,
                HumanBodyBones.LeftRingProximal,
                HumanBodyBones.LeftRingIntermediate,
                HumanBodyBones.LeftRingDistal,
                HumanBodyBones.LeftRingDistal,
                HumanBodyBones.LeftLittleProximal,
                HumanBodyBones.LeftLittleProximal,
                HumanBodyBones.LeftLittleIntermediate,
                HumanBodyBones.LeftLittleDistal,
                HumanBodyBones.LeftLittleDistal,
                HumanBodyBones.RightHand,
                HumanBodyBones.RightThumbProximal,
                HumanBodyBones.RightThumbProximal,
                HumanBodyBones.RightThumbIntermediate,
                HumanBodyBones.RightThumbDistal,
                HumanBodyBones.RightThumbDistal,
                HumanBodyBones.RightIndexProximal,
                HumanBodyBones.RightIndexIntermediate,
                HumanBodyBones.RightIndexDistal,
                HumanBodyBones.RightIndexDistal,
                HumanBodyBones.RightMiddleProximal,
                HumanBodyBones.RightMiddleIntermediate,
                HumanBodyBones.RightMiddleDistal,
                HumanBodyBones.RightMiddleDistal,
                HumanBodyBones.RightRingProximal,
                HumanBodyBones.RightRingIntermediate,
                HumanBodyBones.RightRingDistal,
                HumanBodyBones.RightRingDistal,
                HumanBodyBones.RightLittleProximal,
                HumanBodyBones.RightLittleProximal,
                HumanBodyBones.RightLittleIntermediate,
                HumanBodyBones.RightLittleDistal,
                HumanBodyBones.RightLittleDistal
            };
        }

    }
}
