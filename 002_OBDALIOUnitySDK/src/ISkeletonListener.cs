/*
 * Declares a callback that receives skeleton events with their sender.
 */
namespace OBDALIO.Unity.SDK
{
    public interface ISkeletonListener
    {
        void OnSkeleton(object sender, SkeletonEventArgs e);
    }
}
