/*
 * Maps a humanoid Animator's bones to ordered hand joint arrays. Two families exist:
 * GetRightHandJoints and GetLeftHandJoints give 17 entries with no thumb proximal and no tips,
 * while the GetQuest...FingerJoints methods give 23 entries whose positions equal the
 * HandJointType values and take each tip as the first child of the distal bone. Joints with no
 * humanoid bone of their own, the thumb trapezium and the little metacarpal, are taken as the
 * parent of the next proximal bone. Each call builds a new array from the Animator's current bone
 * mapping, and nothing is cached.
 */
using System;
using UnityEngine;

namespace OBDALIO.Unity.SDK.Utilities
{
    /// <summary>
    /// Stateless; callers rely on the order of entries in the returned arrays, so moving one line
    /// shifts every joint after it.
    /// </summary>
    public static class AnimatorHandsExtensions
    {
        /// <summary>
        /// Returns the first child of a humanoid bone, such as the end transform below a distal
        /// finger bone. When the bone is unmapped or has no children, it throws
        /// NullReferenceException naming the bone rather than returning null.
        /// </summary>
        public static Transform GetBoneTransformChild(this Animator animator, HumanBodyBones bone)
        {
            var transform = animator.GetBoneTransform(bone);
            if (transform == null)
                throw new NullReferenceException($"requested bone transform {bone} is null");
            // When there are several children only index 0 is used, so the result depends on the
            // child order in the rig's hierarchy.
            if (transform.childCount == 0)
                throw new NullReferenceException($"request child for bone transform {bone} is null");
            return animator.GetBoneTransform(bone).GetChild(0);
        }

        /// <summary>
        /// Chooses between the two 17-entry sets by side; any HandType other than LeftHand,
        /// including an out-of-range cast, gets the right hand.
        /// </summary>
        public static Transform[] GetHandJoints(this Animator animator, HandType hand)
        {
            return hand == HandType.LeftHand ? animator.GetLeftHandJoints() : animator.GetRightHandJoints();
        }

        /// <summary>
        /// Seventeen entries: wrist, thumb trapezium, thumb metacarpal and thumb distal, then three
        /// bones each for the index, middle and ring fingers and four for the little finger.
        /// Positions do not match HandJointType: position 3 holds the thumb distal bone, while
        /// HandJointType value 3 is ThumbProximal, so index by HandJointType only on the 23-entry
        /// arrays.
        /// </summary>
        public static Transform[] GetRightHandJoints(this Animator animator)
        {
            // An unmapped bone gives a null entry, but an unmapped RightThumbProximal or
            // RightLittleProximal throws here, because .parent is read from it.
            return new[]
            {
                animator.GetBoneTransform(HumanBodyBones.RightHand), // Wrist
                animator.GetBoneTransform(HumanBodyBones.RightThumbProximal).parent, // ThumbTrapezium
                animator.GetBoneTransform(HumanBodyBones.RightThumbProximal), // ThumbMetaCarpal
                animator.GetBoneTransform(HumanBodyBones.RightThumbDistal), // ThumbDistal
                animator.GetBoneTransform(HumanBodyBones.RightIndexProximal), // IndexProximal
                animator.GetBoneTransform(HumanBodyBones.RightIndexIntermediate), // IndexIntermediate
                animator.GetBoneTransform(HumanBodyBones.RightIndexDistal), // IndexDistal
                animator.GetBoneTransform(HumanBodyBones.RightMiddleProximal), // MiddleProximal
                animator.GetBoneTransform(HumanBodyBones.RightMiddleIntermediate), // MiddleIntermediate
                animator.GetBoneTransform(HumanBodyBones.RightMiddleDistal), // MiddleDistal
                animator.GetBoneTransform(HumanBodyBones.RightRingProximal), // RingProximal
                animator.GetBoneTransform(HumanBodyBones.RightRingIntermediate), // RingIntermediate
                animator.GetBoneTransform(HumanBodyBones.RightRingDistal), // RingDistal
                animator.GetBoneTransform(HumanBodyBones.RightLittleProximal).parent, // LittleMetaCarpal
                animator.GetBoneTransform(HumanBodyBones.RightLittleProximal), // LittleProximal
                animator.GetBoneTransform(HumanBodyBones.RightLittleIntermediate), // LittleIntermediate
                animator.GetBoneTransform(HumanBodyBones.RightLittleDistal), // LittleDistal
            };
        }

        /// <summary>
        /// Left-hand mirror of GetRightHandJoints, with the same 17 positions and the same throw
        /// when LeftThumbProximal or LeftLittleProximal is unmapped.
        /// </summary>
        public static Transform[] GetLeftHandJoints(this Animator animator)
        {
            return new[]
            {
                animator.GetBoneTransform(HumanBodyBones.LeftHand), // Wrist
                animator.GetBoneTransform(HumanBodyBones.LeftThumbProximal).parent, // ThumbTrapezium
                animator.GetBoneTransform(HumanBodyBones.LeftThumbProximal), // ThumbMetaCarpal
                animator.GetBoneTransform(HumanBodyBones.LeftThumbDistal), // ThumbDistal
                animator.GetBoneTransform(HumanBodyBones.LeftIndexProximal), // IndexProximal
                animator.GetBoneTransform(HumanBodyBones.LeftIndexIntermediate), // IndexIntermediate
                animator.GetBoneTransform(HumanBodyBones.LeftIndexDistal), // IndexDistal
                animator.GetBoneTransform(HumanBodyBones.LeftMiddleProximal), // MiddleProximal
                animator.GetBoneTransform(HumanBodyBones.LeftMiddleIntermediate), // MiddleIntermediate
                animator.GetBoneTransform(HumanBodyBones.LeftMiddleDistal), // MiddleDistal
                animator.GetBoneTransform(HumanBodyBones.LeftRingProximal), // RingProximal
                animator.GetBoneTransform(HumanBodyBones.LeftRingIntermediate), // RingIntermediate
                animator.GetBoneTransform(HumanBodyBones.LeftRingDistal), // RingDistal
                animator.GetBoneTransform(HumanBodyBones.LeftLittleProximal).parent, // LittleMetaCarpal
                animator.GetBoneTransform(HumanBodyBones.LeftLittleProximal), // LittleProximal
                animator.GetBoneTransform(HumanBodyBones.LeftLittleIntermediate), // LittleIntermediate
                animator.GetBoneTransform(HumanBodyBones.LeftLittleDistal), // LittleDistal
            };
        }

        /// <summary>
        /// Get Humanoid mapping for all right finger (thumb + quad) joints
        /// </summary>
        public static Transform[] GetQuestRightFingerJoints(this Animator _animator)
        {
            // Position k holds the bone for HandJointType value k. For example, position 5
            // (ThumbTip) is the first child of RightThumbDistal, and position 18
            // (LittleMetaCarpal) is the parent of RightLittleProximal. Humanoid thumb names sit
            // one step off: ThumbMetaCarpal takes RightThumbProximal and ThumbProximal takes
            // RightThumbIntermediate. Each tip needs its distal bone to have at least one child,
            // otherwise GetChild(0) throws.
            return new[]
            {
                _animator.GetBoneTransform(HumanBodyBones.RightHand), // Wrist
                _animator.GetBoneTransform(HumanBodyBones.RightThumbProximal).parent, // ThumbTrapezium
                _animator.GetBoneTransform(HumanBodyBones.RightThumbProximal), // ThumbMetaCarpal
                _animator.GetBoneTransform(HumanBodyBones.RightThumbIntermediate), // ThumbProximal
                _animator.GetBoneTransform(HumanBodyBones.RightThumbDistal), // ThumbDistal
                _animator.GetBoneTransform(HumanBodyBones.RightThumbDistal).GetChild(0), // ThumbTip
                _animator.GetBoneTransform(HumanBodyBones.RightIndexProximal), // IndexProximal
                _animator.GetBoneTransform(HumanBodyBones.RightIndexIntermediate), // IndexIntermediate
                _animator.GetBoneTransform(HumanBodyBones.RightIndexDistal), // IndexDistal
                _animator.GetBoneTransform(HumanBodyBones.RightIndexDistal).GetChild(0), // IndexTip
                _animator.GetBoneTransform(HumanBodyBones.RightMiddleProximal), // MiddleProximal
                _animator.GetBoneTransform(HumanBodyBones.RightMiddleIntermediate), // MiddleIntermediate
                _animator.GetBoneTransform(HumanBodyBones.RightMiddleDistal), // MiddleDistal
                _animator.GetBoneTransform(HumanBodyBones.RightMiddleDistal).GetChild(0), // MiddleTip
                _animator.GetBoneTransform(HumanBodyBones.RightRingProximal), // RingProximal
                _animator.GetBoneTransform(HumanBodyBones.RightRingIntermediate), // RingIntermediate
                _animator.GetBoneTransform(HumanBodyBones.RightRingDistal), // RingDistal
                _animator.GetBoneTransform(HumanBodyBones.RightRingDistal).GetChild(0), // RingTip
                _animator.GetBoneTransform(HumanBodyBones.RightLittleProximal).parent, // LittleMetaCarpal
                _animator.GetBoneTransform(HumanBodyBones.RightLittleProximal), // LittleProximal
                _animator.GetBoneTransform(HumanBodyBones.RightLittleIntermediate), // LittleIntermediate
                _animator.GetBoneTransform(HumanBodyBones.RightLittleDistal), // LittleDistal
                _animator.GetBoneTransform(HumanBodyBones.RightLittleDistal).GetChild(0), // LittleTip
            };
        }

        /// <summary>
        /// Get Humanoid mapping for all left finger (thumb + quad) joints
        /// </summary>
        public static Transform[] GetQuestLeftFingerJoints(this Animator animator)
        {
            // Left-hand counterpart of GetQuestRightFingerJoints, with the same 23 positions in
            // HandJointType order, the same thumb shift, and the same need for every distal bone
            // to have a child for its tip.
            return new[]
            {
                animator.GetBoneTransform(HumanBodyBones.LeftHand), // Wrist
                animator.GetBoneTransform(HumanBodyBones.LeftThumbProximal).parent, // ThumbTrapezium
                animator.GetBoneTransform(HumanBodyBones.LeftThumbProximal), // ThumbMetaCarpal
                animator.GetBoneTransform(HumanBodyBones.LeftThumbIntermediate), // ThumbProximal
                animator.GetBoneTransform(HumanBodyBones.LeftThumbDistal), // ThumbDistal
                animator.GetBoneTransform(HumanBodyBones.LeftThumbDistal).GetChild(0), // ThumbTip
                animator.GetBoneTransform(HumanBodyBones.LeftIndexProximal), // IndexProximal
                animator.GetBoneTransform(HumanBodyBones.LeftIndexIntermediate), // IndexIntermediate
                animator.GetBoneTransform(HumanBodyBones.LeftIndexDistal), // IndexDistal
                animator.GetBoneTransform(HumanBodyBones.LeftIndexDistal).GetChild(0), // IndexTip
                animator.GetBoneTransform(HumanBodyBones.LeftMiddleProximal), // MiddleProximal
                animator.GetBoneTransform(HumanBodyBones.LeftMiddleIntermediate), // MiddleIntermediate
                animator.GetBoneTransform(HumanBodyBones.LeftMiddleDistal), // MiddleDistal
                animator.GetBoneTransform(HumanBodyBones.LeftMiddleDistal).GetChild(0), // MiddleTip
                animator.GetBoneTransform(HumanBodyBones.LeftRingProximal), // RingProximal
                animator.GetBoneTransform(HumanBodyBones.LeftRingIntermediate), // RingIntermediate
                animator.GetBoneTransform(HumanBodyBones.LeftRingDistal), // RingDistal
                animator.GetBoneTransform(HumanBodyBones.LeftRingDistal).GetChild(0), // RingTip
                animator.GetBoneTransform(HumanBodyBones.LeftLittleProximal).parent, // LittleMetaCarpal
                animator.GetBoneTransform(HumanBodyBones.LeftLittleProximal), // LittleProximal
                animator.GetBoneTransform(HumanBodyBones.LeftLittleIntermediate), // LittleIntermediate
                animator.GetBoneTransform(HumanBodyBones.LeftLittleDistal), // LittleDistal
                animator.GetBoneTransform(HumanBodyBones.LeftLittleDistal).GetChild(0), // LittleTip
            };
        }
    }
}
