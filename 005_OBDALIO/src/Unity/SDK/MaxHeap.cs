/*
 * Max-heap of floats: passing direction -1 inverts every MinHeap comparison.
 */
namespace OBDALIO.Unity.SDK {
    public class MaxHeap : MinHeap {
        public MaxHeap(int size) : base(size, -1) {
        }
    }
}
