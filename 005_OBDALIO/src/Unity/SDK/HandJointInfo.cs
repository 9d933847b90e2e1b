/*
 * Pose sample for one joint of one hand, with a confidence value that HandJointInfoExtensions
 * compares against a threshold.
 */
using UnityEngine;

namespace OBDALIO.Unity.SDK
{
    public struct HandJointInfo
    {
        public HandType HandType;
        public HandJointType JointType;
        public float Confidence;
        public Vector3 Position;
        public Quaternion Rotation;

        /// <summary>
        /// Untracked default: zero confidence, origin position and identity rotation, so a
        /// confidence check with any positive threshold rejects it.
        /// </summary>
        public HandJointInfo(HandType handType, HandJointType jointType) : this(handType, jointType, 0.0f, Vector3.zero, Quaternion.identity)
        {
        }

        public HandJointInfo(HandType handType, HandJointType jointType, float confidence, Vector3 position, Quaternion rotation)
        {
            HandType = handType;
            JointType = jointType;
            Confidence = confidence;
            Position = position;
            Rotation = rotation;
        }
    }
}
