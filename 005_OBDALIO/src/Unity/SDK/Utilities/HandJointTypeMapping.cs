/*
 * Converts HandJointType values to Unity humanoid bones for one side. ToHumanBodyBones picks the
 * side, and the two switch methods hold mirrored tables. Joints without a humanoid bone of their
 * own fall back to a nearby one. Fingertip joints have no case, so they throw
 * ArgumentOutOfRangeException, as any value outside the enum does.
 */
using System;
using UnityEngine;

namespace OBDALIO.Unity.SDK.Utilities
{
    public static class HandJointTypeMapping
    {
        /// <summary>
        /// Any hand other than LeftHand maps through the right table, so an out-of-range HandType
        /// value becomes right rather than throwing.
        /// </summary>
        public static HumanBodyBones ToHumanBodyBones(this HandJointType joint, HandType hand)
        {
            return hand == HandType.LeftHand ? joint.ToLeftHumanBodyBones() : joint.ToRightHumanBodyBones();
        }

        /// <summary>
        /// Several joints share a bone: Wrist, ThumbTrapezium and LittleMetaCarpal all give
        /// RightHand, so the mapping cannot be inverted. Humanoid thumb names sit one step off:
        /// ThumbMetaCarpal gives RightThumbProximal and ThumbProximal gives RightThumbIntermediate.
        /// </summary>
        public static HumanBodyBones ToRightHumanBodyBones(this HandJointType joint)
        {
            switch (joint)
            {
                case HandJointType.Wrist:
                    return HumanBodyBones.RightHand;
                // Maps straight to the hand bone, whereas AnimatorHandsExtensions takes the parent
                // of the thumb proximal bone, which need not be the same transform.
                case HandJointType.ThumbTrapezium:
                    return HumanBodyBones.RightHand;
                case HandJointType.ThumbMetaCarpal:
                    return HumanBodyBones.RightThumbProximal;
                case HandJointType.ThumbProximal:
                    return HumanBodyBones.RightThumbIntermediate;
                case HandJointType.ThumbDistal:
                    return HumanBodyBones.RightThumbDistal;
                case HandJointType.IndexProximal:
                    return HumanBodyBones.RightIndexProximal;
                case HandJointType.IndexIntermediate:
                    return HumanBodyBones.RightIndexIntermediate;
                case HandJointType.IndexDistal:
                    return HumanBodyBones.RightIndexDistal;
                case HandJointType.MiddleProximal:
                    return HumanBodyBones.RightMiddleProximal;
                case HandJointType.MiddleIntermediate:
                    return HumanBodyBones.RightMiddleIntermediate;
                case HandJointType.MiddleDistal:
                    return HumanBodyBones.RightMiddleDistal;
                case HandJointType.RingProximal:
                    return HumanBodyBones.RightRingProximal;
                case HandJointType.RingIntermediate:
                    return HumanBodyBones.RightRingIntermediate;
                case HandJointType.RingDistal:
                    return HumanBodyBones.RightRingDistal;
                // Also falls back to the hand bone, since HumanBodyBones has no little metacarpal.
                case HandJointType.LittleMetaCarpal:
                    return HumanBodyBones.RightHand;
                case HandJointType.LittleProximal:
                    return HumanBodyBones.RightLittleProximal;
                case HandJointType.LittleIntermediate:
                    return HumanBodyBones.RightLittleIntermediate;
                case HandJointType.LittleDistal:
                    return HumanBodyBones.RightLittleDistal;
                // Reached by ThumbTip, IndexTip, MiddleTip, RingTip and LittleTip as well as by
                // unnamed values; for example, HandJointType.IndexTip (9) throws with that value
                // carried in the exception.
                default:
                    throw new ArgumentOutOfRangeException(nameof(joint), joint, null);
            }
        }

        /// <summary>
        /// Mirror of ToRightHumanBodyBones using Left bones; the same joints share LeftHand and the
        /// same tip joints throw, so an edit to one table belongs in the other as well.
        /// </summary>
        public static HumanBodyBones ToLeftHumanBodyBones(this HandJointType joint)
        {
            switch (joint)
            {
                case HandJointType.Wrist:
                    return HumanBodyBones.LeftHand;
                case HandJointType.ThumbTrapezium:
                    return HumanBodyBones.LeftHand;
                case HandJointType.ThumbMetaCarpal:
                    return HumanBodyBones.LeftThumbProximal;
                case HandJointType.ThumbProximal:
                    return HumanBodyBones.LeftThumbIntermediate;
                case HandJointType.ThumbDistal:
                    return HumanBodyBones.LeftThumbDistal;
                case HandJointType.IndexProximal:
                    return HumanBodyBones.LeftIndexProximal;
                case HandJointType.IndexIntermediate:
                    return HumanBodyBones.LeftIndexIntermediate;
                case HandJointType.IndexDistal:
                    return HumanBodyBones.LeftIndexDistal;
                case HandJointType.MiddleProximal:
                    return HumanBodyBones.LeftMiddleProximal;
                case HandJointType.MiddleIntermediate:
                    return HumanBodyBones.LeftMiddleIntermediate;
                case HandJointType.MiddleDistal:
                    return HumanBodyBones.LeftMiddleDistal;
                case HandJointType.RingProximal:
                    return HumanBodyBones.LeftRingProximal;
                case HandJointType.RingIntermediate:
                    return HumanBodyBones.LeftRingIntermediate;
                case HandJointType.RingDistal:
                    return HumanBodyBones.LeftRingDistal;
                case HandJointType.LittleMetaCarpal:
                    return HumanBodyBones.LeftHand;
                case HandJointType.LittleProximal:
                    return HumanBodyBones.LeftLittleProximal;
                case HandJointType.LittleIntermediate:
                    return HumanBodyBones.LeftLittleIntermediate;
                case HandJointType.LittleDistal:
                    return HumanBodyBones.LeftLittleDistal;
                default:
                    throw new ArgumentOutOfRangeException(nameof(joint), joint, null);
            }
        }
    }
}
