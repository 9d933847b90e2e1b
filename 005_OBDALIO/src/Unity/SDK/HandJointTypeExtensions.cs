/*
 * Sorts hand joint types into fingertips and all other joints.
 */
namespace OBDALIO.Unity.SDK
{
    public static class HandJointTypeExtensions
    {
        public static bool IsTip(this HandJointType type)
        {
            switch (type)
            {
                case HandJointType.ThumbTip:
                case HandJointType.IndexTip:
                case HandJointType.MiddleTip:
                case HandJointType.RingTip:
                case HandJointType.LittleTip:
                    return true;
            }

            // Any value outside the five tip cases returns false, including undefined enum values.
            return false;
        }
    }
}
