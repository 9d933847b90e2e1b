/*
 * Sealed Unity component with no members or behavior of its own.
 */
using UnityEngine;

namespace OBDALIO.Unity.SDK
{
    public sealed class HandJoints : MonoBehaviour
    {}
}
