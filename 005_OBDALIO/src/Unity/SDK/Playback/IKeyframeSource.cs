/*
 * Keyframe source that transforms positions, singly or as arrays, shifts times, and exposes a
 * Prefix string.
 */
using UnityEngine;

namespace OBDALIO.Unity.SDK.Playback
{
    public interface IKeyframeSource
    {
        string Prefix { get; }
        Vector3[] Transform(Vector3[] positions);
        Vector3 Transform(Vector3 position);
        double Offset(double time);
    }
}
