/*
 * Declares a hand skeleton stream with explicit start and stop calls that delivers two-hand
 * responses.
 */
using OBDALIO.Core;
using OBDALIO.GRPC.DGS;

using OBDALIO.Utilities;
using System.Collections.Concurrent;

namespace OBDALIO.Unity.SDK
{
    public interface IHandSkeletonService
    {
        BlockingCollection<TwoHandsInfoResponse> GetStream();
        void StartStreaming();
        void StopStreaming();
    }
}
