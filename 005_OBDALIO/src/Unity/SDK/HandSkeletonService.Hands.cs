using System.Linq;
using OBDALIO.GRPC.DGS;

namespace OBDALIO.Unity.SDK
{
    public sealed partial class HandSkeletonService
    {
        /// <summary>
        /// One hand's joints as the stream sends them: positions (xyz) and rotations (xyzw) moved by
        /// OverrideWorldToLocalMatrix, and the confidences, each as packed floats in joint order.
        /// A hand that fails ValidateJoints is sent as the untracked response.
        /// </summary>
        private HandInfoResponse GenerateHandInfo(HandJointInfo[] joints)
        {
            if (!ValidateJoints(joints))
                return _emptyHandResponse;

            var m = OverrideWorldToLocalMatrix;
            return new HandInfoResponse
            {
                Handedness = joints[0].HandType == HandType.LeftHand ? HandednessTypes.LeftHand : HandednessTypes.RightHand,
                IsTracked = true,
                Positions = joints.SelectMany(j => m.MultiplyPoint(j.Position).ToArray()).ToArray().ConvertToByteString(),
                Rotations = joints.SelectMany(j => (m.rotation * j.Rotation).ToArray()).ToArray().ConvertToByteString(),
                Confidence = joints.Select(j => j.Confidence).ToArray().ConvertToByteString(),
            };
        }
    }
}
