/*
 * Uses the base camera adapter's behaviour unchanged, adding no members.
 */
namespace OBDALIO.Unity.SDK.CameraAdapters
{
    public class DefaultCameraAdapter : CameraAdapter
    {
    }
}
