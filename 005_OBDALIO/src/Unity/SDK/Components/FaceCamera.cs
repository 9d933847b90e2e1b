/*
 * Each frame turns this object about the vertical axis so its forward points horizontally at a
 * camera, using Camera.main when none is assigned and doing nothing if neither exists.
 */
using UnityEngine;

namespace OBDALIO.Unity.SDK.Components
{
    public class FaceCamera : MonoBehaviour
    {
        public Camera Camera;

        private void Update()
        {
            if (Camera == null)
            {
                Camera = Camera.main;
            }

            if (Camera == null)
            {
                return;
            }

            var cp = Camera.transform.position;
            var tp = this.transform.position;
            // Ignore vertical axis
            cp.y = tp.y = 0;

            transform.forward = (cp - tp).normalized;
        }
    }
}
