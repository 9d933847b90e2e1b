/*
 * Unity component that only stores an AutoScaleMode value, NonUniform by default.
 */
using UnityEngine;

namespace OBDALIO.Unity.SDK
{
    public class AutoScaleOverride : MonoBehaviour
    {
        public AutoScaleMode AutoScaleMode = AutoScaleMode.NonUniform;
    }
}
