/*
 * Streams two-hand tracking samples, one per rendered frame, through a BlockingCollection that
 * consumers obtain from GetStream. StartStreaming creates a fresh collection and a TrackHands
 * coroutine. Each frame that coroutine asks HandsAdapterFactory for the adapter, reads the left
 * and right joint infos and queues a TwoHandsInfoResponse. StopStreaming marks the collection
 * complete, so consuming enumerations end once drained, and then stops the coroutine.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using OBDALIO.GRPC.DGS;
using UnityEngine;

namespace OBDALIO.Unity.SDK
{
    /// <summary>
    /// A hand tracking service which operates on a hand tracking game object singleton in Unity.
    /// Uses device-specific concrete hand tracking service implementations.
    /// </summary>
    public sealed partial class HandSkeletonService : Singleton<HandSkeletonService>, IHandSkeletonService
    {
        /// <summary>
        /// Null until the first StartStreaming and replaced on each restart, so consumers need to
        /// call GetStream again after restarting. It has no capacity bound, so samples pile up if
        /// nothing takes them.
        /// </summary>
        private BlockingCollection<TwoHandsInfoResponse> _handInfosStream;

        public bool IsStreaming { get; private set; }

        public Matrix4x4 OverrideWorldToLocalMatrix = Matrix4x4.identity;

        private static readonly HandInfoResponse _emptyHandResponse = new HandInfoResponse { IsTracked = false };


        public BlockingCollection<TwoHandsInfoResponse> GetStream()
        {
            return _handInfosStream;
        }

        public void StartStreaming()
        {
            if (IsStreaming)
            {
                LogError("The hand skeleton service is already streaming");
                return;
            }

            Log("StartingStream");
            _handInfosStream = new BlockingCollection<TwoHandsInfoResponse>();
            IsStreaming = true;
            StartCoroutine(TrackHands());
        }

        public void StopStreaming()
        {
            if (!IsStreaming)
            {
                LogError("The hand skeleton service is not streaming");
                return;
            }

            Log("StoppingStream");
            _handInfosStream?.CompleteAdding();
            IsStreaming = false;
            // Stopping the coroutine here prevents a further Add on the completed collection,
            // which BlockingCollection rejects with InvalidOperationException.
            StopAllCoroutines();
        }

        private IEnumerator TrackHands()
        {
            while (IsStreaming)
            {
                // Waits one frame before each sample, so the first sample is queued on the frame
                // after StartStreaming.
                yield return null;
                _handInfosStream.Add(GetHands());
            }
        }

        private TwoHandsInfoResponse GetHands()
        {
            var handPinchService = HandsAdapterFactory.GetAdapter();
            var leftIfo = handPinchService.GetLeftJointInfos();
            var rightInfo = handPinchService.GetRightJointInfos();

            return new TwoHandsInfoResponse
            {
                LeftHandInfo = GenerateHandInfo(leftIfo),
                RightHandInfo = GenerateHandInfo(rightInfo),
            };
        }

        private static bool ValidateJoints(IList<HandJointInfo> joints)
        {
            // A hand's joints pass only if the list exists, is non-empty and its first joint's
            // confidence exceeds 0.05.
            return joints != null && joints.Count > 0 && joints[0].Confidence > 0.05f;
        }
    }
}
