/*
 * Event data carrying one Skeleton, built from a gRPC skeleton reply (internal) or an existing
 * Skeleton; ToString uses the skeleton's.
 */
using System;
using Google.Protobuf.Collections;

namespace OBDALIO.Unity.SDK
{
    
    public class SkeletonEventArgs : EventArgs
    {
        public readonly Skeleton Skeleton;

        internal SkeletonEventArgs(GRPC.CVS.SkeletonReply skeleton) => Skeleton = new Skeleton(skeleton);

        public SkeletonEventArgs(Skeleton skeleton) => Skeleton = skeleton;

        public override string ToString() => Skeleton.ToString();
    }
}
