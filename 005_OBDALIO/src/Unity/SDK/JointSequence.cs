/*
 * Lists each finger's joint types in order from the hand toward the fingertip, as a fresh array
 * per call so callers may change it freely.
 */
namespace OBDALIO.Unity.SDK
{
	public static class JointSequence
	{
		public static HandJointType[] GetThumbSequence()
		{
			// Five joints starting at the trapezium, where index, middle and ring start at the
			// proximal and have four.
			return new[] { HandJointType.ThumbTrapezium, HandJointType.ThumbMetaCarpal, HandJointType.ThumbProximal, HandJointType.ThumbDistal, HandJointType.ThumbTip };
		}

		public static HandJointType[] GetIndexSequence()
		{
			return new[] { HandJointType.IndexProximal, HandJointType.IndexIntermediate, HandJointType.IndexDistal, HandJointType.IndexTip};
		}

		public static HandJointType[] GetMiddleSequence()
		{
			return new[] { HandJointType.MiddleProximal, HandJointType.MiddleIntermediate, HandJointType.MiddleDistal, HandJointType.MiddleTip};
		}
		
		public static HandJointType[] GetRingSequence()
		{
			return new[] { HandJointType.RingProximal, HandJointType.RingIntermediate, HandJointType.RingDistal, HandJointType.RingTip};
		}
		
		public static HandJointType[] GetPinkySequence()
		{
			// Like the thumb, the little finger adds a metacarpal, giving five joints.
			return new[] { HandJointType.LittleMetaCarpal, HandJointType.LittleProximal, HandJointType.LittleIntermediate, HandJointType.LittleDistal, HandJointType.LittleTip };
		}
	}
}
