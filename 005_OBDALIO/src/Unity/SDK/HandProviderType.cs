/*
 * Hand tracking sources to choose from, with None first as zero.
 */
namespace OBDALIO.Unity.SDK
{
    public enum HandProviderType
    {
        None,
        OVR,
        UltraLeap,
        HTC,
        HTC_Wave
    }
}
