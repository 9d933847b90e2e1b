/*
 * Source of left and right hand joint arrays, tagged with a device name.
 */
namespace OBDALIO.Unity.SDK
{
    public interface IHandsAdapter
    {
        string SourceDevice { get; }
        HandJointInfo[] GetRightJointInfos();
        HandJointInfo[] GetLeftJointInfos();
    }
}
