/*
 * Internal numbering of 29 body keypoints, Nose at 0 through LClavicle at 28, with Unknown at -1
 * for a point that has no match.
 */
namespace OBDALIO.Unity.SDK
{
	internal enum Keypoints
	{
		Unknown = -1,
		Nose = 0,
		Neck = 1,
		RShoulder = 2,
		RElbow = 3,
		RWrist = 4,
		LShoulder = 5,
		LElbow = 6,
		LWrist = 7,
		MidHip = 8,
		RHip = 9,
		RKnee = 10,
		RAnkle = 11,
		LHip = 12,
		LKnee = 13,
		LAnkle = 14,
		REye = 15,
		LEye = 16,
		REar = 17,
		LEar = 18,
		LBigToe = 19,
		LSmallToe = 20,
		LHeel = 21,
		RBigToe = 22,
		RSmallToe = 23,
		RHeel = 24,
		UpperChest =25,
		Spine = 26,
		RClavicle = 27,
		LClavicle = 28,
	}
}
