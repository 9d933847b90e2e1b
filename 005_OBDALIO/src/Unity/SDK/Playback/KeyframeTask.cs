/*
 * Defines playback tasks that each carry one payload. Execute either hands the payload to the
 * matching consumer singleton or invokes a stored delegate. A SkeletonTask with a Source first
 * rebuilds its skeleton with transformed positions, an offset timestamp and a prefixed id.
 */
using System;
using OBDALIO.GRPC.CVS;
using Object = UnityEngine.Object;

namespace OBDALIO.Unity.SDK.Playback
{
    public abstract class KeyframeTask
    {
        /// <summary>
        /// KeyframeCache sets this when it parses tasks; only SkeletonTask reads it.
        /// </summary>
        public IKeyframeSource Source { get; set; }
        public abstract void Execute();
    }

    public class ActionKeyframeTask : KeyframeTask
    {
        private readonly Action _action;

        public ActionKeyframeTask(Action action)
        {
            _action = action;
        }

        public override void Execute()
        {
            // With a null action, Execute does nothing.
            _action?.Invoke();
        }
    }

    public sealed class SkeletonTask : KeyframeTask
    {
        public Skeleton Skeleton { get; private set; }

        public SkeletonTask(Skeleton s) => this.Skeleton = s;
        
        public override void Execute()
        {
            if (Source != null)
            {
                var positions = Source.Transform(this.Skeleton.GetPositions<UnityEngine.Vector3>());
                // Of the stored skeleton's other fields, only the anchor id is carried over; an id
                // 7 with Prefix P becomes P7. The stored skeleton is not changed.
                var source = new Skeleton(Source.Offset(this.Skeleton.CaptureTimestamp), Source.Prefix + this.Skeleton.Id, this.Skeleton.AnchorId, positions.ConvertToBytes(), "","", null, null, null, null);
                SkeletonConsumer.Instance.OnSkeleton(source);
                return;
            }
            SkeletonConsumer.Instance.OnSkeleton(this.Skeleton);
        }
    }
    
    public sealed class ObjectTransformTask : KeyframeTask
    {
        public ObjectTransform ObjectTransform { get; private set; }

        public ObjectTransformTask(ObjectTransform t) => this.ObjectTransform = t;
        
        public override void Execute()
        {
            ObjectTransformConsumer.Instance.OnObject(this.ObjectTransform);
        }
    }
    
    public sealed class ObjectDetectionTask : KeyframeTask
    {
        public ObjectDetectionReply ObjectDetectionReply { get; private set; }

        public ObjectDetectionTask(ObjectDetectionReply t) => ObjectDetectionReply = t;
        
        public override void Execute()
        {
            ObjectDetectionConsumer.Instance.OnObjectDetected(ObjectDetectionReply);
        }
    }
}
