/*
 * Two sampling options for auto scaling; Smooth, valued zero, is the default.
 */
namespace OBDALIO.Unity.SDK
{
    public enum AutoScaleSampling
    {
        Smooth,
        SmoothMean,
    }
}
