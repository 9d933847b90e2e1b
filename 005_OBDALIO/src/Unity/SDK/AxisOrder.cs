/*
 * All six orderings of the X, Y and Z axes, with XYZ as zero.
 */
namespace OBDALIO.Unity.SDK
{
    public enum AxisOrder
    {
        XYZ,
        XZY,
        YXZ,
        YZX,
        ZXY,
        ZYX,
    }
}
