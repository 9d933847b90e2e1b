/*
 * Source of a named boundary given as an array of points.
 */
using UnityEngine;

namespace OBDALIO.Unity.SDK
{
    public interface IBoundaryAdapter
    {
        string BoundaryName { get; }
        Vector3[] GetPoints();
    }
}
