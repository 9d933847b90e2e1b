/*
 * Boundary adapter with a fixed name whose points come from AnchorService's DefaultBoundary,
 * looked up through the shared Singleton instance on every call.
 */
using UnityEngine;

namespace OBDALIO.Unity.SDK.BoundaryAdapters
{
    public class DefaultBoundaryAdapter : IBoundaryAdapter
    {
        public string BoundaryName => "Native Default Boundary";

        public Vector3[] GetPoints() => Singleton<AnchorService>.Instance.DefaultBoundary.GetChildTransformsAsPoints();
    }
}
