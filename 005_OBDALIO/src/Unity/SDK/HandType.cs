/*
 * Two hand sides; code here treats any value other than LeftHand as right.
 */
namespace OBDALIO.Unity.SDK
{
    public enum HandType
    {
        RightHand,
        LeftHand
    }
}
