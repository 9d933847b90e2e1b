/*
 * Maps tracker Keypoints to Unity's HumanBodyBones and lists every Keypoints value. A keypoint at
 * a joint maps to the bone that starts at that joint. Keypoints with no humanoid bone map to a
 * sentinel that is not a real bone.
 */
using System.Linq;
using UnityEngine;

namespace OBDALIO.Unity.SDK
{
    internal static class KeypointsHelper
    {
        /// <summary>
        /// Cast of -1, which matches no HumanBodyBones member, so callers can compare against it
        /// instead of receiving a wrong bone.
        /// </summary>
        public static readonly HumanBodyBones UnknownBone = (HumanBodyBones)(-1);

        /// <summary>
        /// Every declared Keypoints value, including Unknown, in the order Enum.GetValues returns
        /// them, built once when the class is first used.
        /// </summary>
        public static readonly Keypoints[] AllKeypoints = System.Enum.GetValues(typeof(Keypoints)).Cast<Keypoints>().ToArray();

        public static HumanBodyBones ToHumanBodyBones(Keypoints keypoint)
        {
            switch (keypoint)
            {
                // Default shares the Unknown branch, so any value not listed below also returns
                // UnknownBone.
                default:
                case Keypoints.Unknown: return UnknownBone;
                case Keypoints.Nose: return UnknownBone;
                // Neck stands for the head bone. Nose, eyes, ears, small toes and heels have no
                // bone and return UnknownBone.
                case Keypoints.Neck: return HumanBodyBones.Head;
                case Keypoints.RClavicle: return HumanBodyBones.RightShoulder;
                // Shoulder, elbow and wrist map to the upper arm, lower arm and hand bones that
                // begin at those joints; clavicles map to Unity's shoulder bones, and the legs
                // follow the same pattern.
                case Keypoints.RShoulder: return HumanBodyBones.RightUpperArm;
                case Keypoints.RElbow: return HumanBodyBones.RightLowerArm;
                case Keypoints.RWrist: return HumanBodyBones.RightHand;
                case Keypoints.LClavicle: return HumanBodyBones.LeftShoulder;
                case Keypoints.LShoulder: return HumanBodyBones.LeftUpperArm;
                case Keypoints.LElbow: return HumanBodyBones.LeftLowerArm;
                case Keypoints.LWrist: return HumanBodyBones.LeftHand;
                case Keypoints.MidHip: return HumanBodyBones.Hips;
                case Keypoints.RHip: return HumanBodyBones.RightUpperLeg;
                case Keypoints.RKnee: return HumanBodyBones.RightLowerLeg;
                case Keypoints.RAnkle: return HumanBodyBones.RightFoot;
                case Keypoints.LHip: return HumanBodyBones.LeftUpperLeg;
                case Keypoints.LKnee: return HumanBodyBones.LeftLowerLeg;
                case Keypoints.LAnkle: return HumanBodyBones.LeftFoot;
                case Keypoints.REye: return UnknownBone;
                case Keypoints.LEye: return UnknownBone;
                case Keypoints.REar: return UnknownBone;
                case Keypoints.LEar: return UnknownBone;
                case Keypoints.LBigToe: return HumanBodyBones.LeftToes;
                case Keypoints.LSmallToe: return UnknownBone;
                case Keypoints.LHeel: return UnknownBone;
                case Keypoints.RBigToe: return HumanBodyBones.RightToes;
                case Keypoints.RSmallToe: return UnknownBone;
                case Keypoints.RHeel: return UnknownBone;
                case Keypoints.UpperChest: return HumanBodyBones.UpperChest;
                case Keypoints.Spine: return HumanBodyBones.Spine;

            }
        }
    }
}
