/*
 * Holds one contact value per foot point, heel, big toe and small toe for each foot, each clamped
 * into 0..1 by Create.
 */
using UnityEngine;

namespace OBDALIO.Unity.SDK.FootContact
{
    public struct FootContactResult
    {
        public float LHeel;
        public float LBigToe;
        public float LSmallToe;
        public float RHeel;
        public float RBigToe;
        public float RSmallToe;

        /// <summary>
        /// Because of the clamping, a predictor value of 1.7 is stored as 1 and a value of -0.3 as
        /// 0.
        /// </summary>
        public static FootContactResult Create(float lHeel, float lBig, float lSmall, float rHeel, float rBig, float rSmall)
        {
            return new FootContactResult
            {
                LHeel      = Mathf.Clamp01(lHeel),
                LBigToe    = Mathf.Clamp01(lBig),
                LSmallToe  = Mathf.Clamp01(lSmall),
                RHeel      = Mathf.Clamp01(rHeel),
                RBigToe    = Mathf.Clamp01(rBig),
                RSmallToe  = Mathf.Clamp01(rSmall)
            };
        }

        /// <summary>
        /// Maps a skeleton joint index to its field. Any index other than the six listed returns 0,
        /// which counts as no contact at any positive threshold.
        /// </summary>
        public float GetByJointIndex(int jointIndex)
        {
            if (jointIndex == 21) // left heel
            {
                return LHeel;
            }
            else if (jointIndex == 19) // left big toe
            {
                return LBigToe;
            }
            else if (jointIndex == 20) // left small toe
            {
                return LSmallToe;
            }
            else if (jointIndex == 24) // right heel
            {
                return RHeel;
            }
            else if (jointIndex == 22) // right big toe
            {
                return RBigToe;
            }
            else if (jointIndex == 23) // right small toe
            {
                return RSmallToe;
            }
            else
            {
                return 0f;
            }
        }

    }
}
