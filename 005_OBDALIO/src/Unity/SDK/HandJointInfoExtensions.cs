/*
 * Turns an array of joint samples into plain positions, either unconditionally or only when the
 * array passes a confidence check.
 */
using System;
using UnityEngine;

namespace OBDALIO.Unity.SDK
{
    public static class HandJointInfoExtensions
    {
        public static Vector3[] GetConfidentPositions(this HandJointInfo[] jointsInfo, float minimumConfidence)
        {
            if(!HasConfidentPositions(jointsInfo, minimumConfidence))
            {
                // The check is all-or-nothing: failure returns an empty array, never null.
                return Array.Empty<Vector3>();
            }

            return GetPositions(jointsInfo);
        }

        public static Vector3[] GetPositions(this HandJointInfo[] jointsInfo)
        {
            var positions = new Vector3[jointsInfo.Length];

            for (int i = 0; i < jointsInfo.Length; i++)
            {
                positions[i] = jointsInfo[i].Position;
            }

            return positions;
        }

        public static bool HasConfidentPositions(this HandJointInfo[] jointsInfo, float minimumConfidence)
        {
            // Only element zero's confidence is compared, using >=, so later joints never affect
            // the result; a null or empty array fails.
            return jointsInfo != null && jointsInfo.Length > 0 && jointsInfo[0].Confidence >= minimumConfidence;
        }

    }
}
