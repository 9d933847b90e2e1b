namespace OBDALIO.Unity.SDK
{
    /// <summary>
    /// Determines which method to use when auto scaling runtime hand joints.
    /// </summary>
    public enum HandAutoScaleMode
    {
        /// <summary>
        /// Use runtime hand joints as they are.
        /// </summary>
        Disabled = 0,

        /// <summary>
        /// Automatically scale runtime hand joints while preserving shape.
        /// </summary>
        Default,

        /// <summary>
        /// Automatically scale runtime hand joints non-uniformly around wrist joint.
        /// </summary>
        NonUniform
    }
}
