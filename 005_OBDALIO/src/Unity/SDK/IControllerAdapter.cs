/*
 * Source of controller info for both sides, tagged with a device name.
 */
namespace OBDALIO.Unity.SDK
{
    public interface IControllerAdapter
    {
        string SourceDevice { get; }
        ControllerInfo LeftControllerInfo { get; }
        ControllerInfo RightControllerInfo { get; }
    }
}
