/*
 * Scales hand joints uniformly about the wrist. The two adapter methods fetch one side's joints
 * and pass them to ApplyScale, which moves every joint in place and returns the same array,
 * indexed by HandJointType.
 */
using UnityEngine;

namespace OBDALIO.Unity.SDK.Utilities
{
    public static class HandsAdapterExtensions
    {
        public static HandJointInfo[] ScaleJointsLeft(this IHandsAdapter adapter, float scale)
        {
            var positions = adapter.GetLeftJointInfos();
            return positions.ApplyScale(scale);
        }

        public static HandJointInfo[] ScaleJointsRight(this IHandsAdapter adapter, float scale)
        {
            var positions = adapter.GetRightJointInfos();
            return positions.ApplyScale(scale);
        }

        /// <summary>
        /// Uniform scaling transformation that preserves shape
        /// </summary>
        public static HandJointInfo[] ApplyScale(this HandJointInfo[] joints, float scale)
        {
            // Null or empty input comes back unchanged; any other input needs at least 20 entries,
            // because LittleProximal is read at index 19. The frame built from the wrist and the
            // two proximal joints cancels out under a uniform scale, so each joint ends at wrist +
            // scale × (joint − wrist). For example, wrist (0,1,0), joint (0,1.2,0) and scale 2
            // give (0,1.4,0).
            if (joints == null || joints.Length == 0) return joints;
            var t = joints.GetJointPosition(HandJointType.Wrist);
            var n = joints.GetJointPosition(HandJointType.LittleProximal);
            var i = joints.GetJointPosition(HandJointType.IndexProximal);
            var du = (n-i).normalized;
            var dv = (0.5f*(n+i) -t).normalized;

            var rotationMat = Utils.CreateRotationMatrix(du, dv);

            var rotation = Matrix4x4.Translate(t) * rotationMat;
            var inverseRotation = rotation.inverse;
            
            var transformedPoints = new Vector3[joints.Length];

            var scaleTrafo = Matrix4x4.Scale(scale * Vector3.one);
            var trafo = rotation * scaleTrafo * inverseRotation;
            
            for (var q = 0; q < transformedPoints.Length; q++)
            {
                joints[q].Position = trafo.MultiplyPoint(joints[q].Position);
            }

            return joints;
        }

        private static Vector3 GetJointPosition(this HandJointInfo[] jointPositions, HandJointType jointType) => jointPositions.GetJoint(jointType).Position;

        private static HandJointInfo GetJoint(this HandJointInfo[] jointPositions, HandJointType jointType) => jointPositions[(int)jointType];
    }
}
