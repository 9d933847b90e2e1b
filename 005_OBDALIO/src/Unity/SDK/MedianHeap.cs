/*
 * Declares an empty class whose private constructor blocks instantiation from outside.
 */
namespace OBDALIO.Unity.SDK
{
    public class MedianHeap
    {
        private MedianHeap() {
        }
    }
}
