/*
 * Declares the skeleton event delegate and a provider that registers and unregisters listeners,
 * returns a skeleton, and sends hand pose data and controller info.
 */
using System.Collections.Concurrent;
using OBDALIO.Core;
using OBDALIO.GRPC.DGS;

namespace OBDALIO.Unity.SDK
{
    public delegate void SkeletonEventHandler(object sender, SkeletonEventArgs e);

    public interface ISkeletonProvider
    {
        void Register(ISkeletonListener listener);
        void Unregister(ISkeletonListener listener);
        Skeleton GetSkeleton();
        /// <summary>
        /// Rotations, positions and raw positions each travel as a separate byte array for each
        /// hand, alongside the head rotation and both wrist positions.
        /// </summary>
        void SendHands(string skeletonId, Quaternion headLocalRotation, Vector3 leftWristPosition, Vector3 rightWristPosition, byte[] leftHandRotationsBytes, byte[] rightHandRotationsBytes, byte[] leftHandPositionsBytes, byte[] rightHandPositionsBytes, byte[] leftHandRawPositionsBytes, byte[] rightHandRawPositionsBytes, string deviceId, string charcterPrefab);
        void SendControllerInfo(OBDALIO.GRPC.CVS.MultiControllerInfoRequest request);
    }
}
