/*
 * Names the two controller sides; RightController is zero, the default value.
 */
namespace OBDALIO.Unity.SDK
{
    public enum ControllerType
    {
        RightController,
        LeftController
    }
}
