/*
 * Numbers 23 hand joints from the wrist out through each finger to its tip; the values are used
 * directly as array indices, so joint arrays must follow this order.
 */
namespace OBDALIO.Unity.SDK
{
    public enum HandJointType
    {
        /// <summary>
        /// Wrist must stay zero, because ApplyScale reads the wrist at index 0.
        /// </summary>
        Wrist = 0,

        // Thumb
        ThumbTrapezium = 1,
        ThumbMetaCarpal = 2,
        ThumbProximal = 3,
        ThumbDistal = 4,
        ThumbTip = 5,

        // Index
        IndexProximal = 6,
        IndexIntermediate = 7,
        IndexDistal = 8,
        IndexTip = 9,

        // Middle
        MiddleProximal = 10,
        MiddleIntermediate = 11,
        MiddleDistal = 12,
        MiddleTip = 13,

        // Ring
        RingProximal = 14,
        RingIntermediate = 15,
        RingDistal = 16,
        RingTip = 17,

        // Little
        LittleMetaCarpal = 18,
        LittleProximal = 19,
        LittleIntermediate = 20,
        LittleDistal = 21,
        LittleTip = 22
    }
}
