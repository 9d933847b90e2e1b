/*
 * Declares an empty MonoBehaviour with no fields or behaviour of its own.
 */
using System.Collections.Concurrent;
using UnityEngine;

namespace OBDALIO.Unity.SDK.Tasks
{
    public class TaskHelper : MonoBehaviour
    {
    }
}
