/*
 * Recognizes tracked markers whose id names a skeleton joint and splits such an id into a skeleton
 * id and a joint name.
 */
using OBDALIO.GRPC.CVS;

namespace OBDALIO.Unity.SDK
{
	public static class TrackedMarkerExtensions
	{
		public static bool IsSkeletonMarker(this TrackedMarker marker)
		{
			return marker.Id.Contains("Skeleton");
		}

		public static bool TrySkeletonMarkerInfo(this TrackedMarker marker, out string skeletonId, out string jointName)
		{
			skeletonId = null;
			jointName = null;
			if (!marker.Id.Contains("Skeleton"))
			{
				return false;
			}

			var markerId = marker.Id; // "Skeleton_14111-33_IndexDistal"

			const string skeletonTag = "Skeleton_";

			// Searching past the 9-character tag, "Skeleton_14111-33_IndexDistal" gives secondIdx
			// 17 and skeleton part "14111-33".
			var secondIdx = markerId.IndexOf('_', skeletonTag.Length);
			skeletonId = markerId.Substring(skeletonTag.Length, secondIdx - skeletonTag.Length).Trim(); //14111-33

			jointName = markerId.Substring(markerId.IndexOf(skeletonId) + skeletonId.Length + 1); //IndexDistal

			if (jointName.Length > 3)
			{
				// A trailing 'F' plus two digits, as in "IndexDistalF01", is dropped from the
				// joint name.
				if (jointName[jointName.Length - 3] == 'F' && int.TryParse(jointName.Substring(jointName.Length - 2), out _))
				{
					jointName = jointName.Substring(0, jointName.Length - 3);
				}
			}

			// The dropped tail is re-appended, so "...IndexDistalF01" yields
			// "Skeleton:Classic14111-33F01".
			skeletonId = "Skeleton:Classic" + skeletonId + markerId.Substring(secondIdx + jointName.Length + 1);

			return true;
		}
	}
}
