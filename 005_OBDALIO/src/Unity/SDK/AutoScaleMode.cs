/*
 * Auto-scaling choices; Disabled is zero, so it is the default value.
 */
namespace OBDALIO.Unity.SDK
{
    public enum AutoScaleMode
    {
        Disabled = 0,
        NonUniform,
        Uniform,
        AdvancedNonUniform
    }
}
