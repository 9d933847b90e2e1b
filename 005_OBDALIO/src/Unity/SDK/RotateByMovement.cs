using UnityEngine;

namespace OBDALIO.Unity.SDK
{
    /// <summary>
    /// Make a game object rotate if it moves
    /// Ex: If you roll a ball through your scene, the ball's graphics rotate as it moves over the floor
    /// </summary>
    [ExecuteInEditMode]
    public class RotateByMovement: MonoBehaviour
    {
        /// <summary>
        /// Used only when there is no SphereCollider on the object.
        /// </summary>
        public float Radius = 0.2200f; // Radius of ball
        Vector3 _prevPos;
        float _prevRotation;
        [Range(0f,1f)]
        public float SmoothRotation = 1f;

        void Update()
        {
            //Store initial position, so at update, it's possible to calc where is came from
            if (_prevPos == Vector3.zero)
            {
                _prevPos = transform.position;
            }

            //Take the radius from the sphere collider when there is one
            var radius = Radius;
            var holder = GetComponent<SphereCollider>();
            if(holder != null)
            {
                // Only the X scale is used, so a non-uniformly scaled ball gets a radius based on
                // its X axis.
                radius = transform.lossyScale.x * holder.radius;
            }

            // The direction the object has moved relative to the world
            var delta = transform.position - _prevPos;
            // Rolling one circumference turns the ball 360 degrees, e.g. radius 0.22 gives about
            // 1.38 per full turn.
            var circumference = Mathf.PI * 2 * radius;
            var distanceTravelled = delta.magnitude;

            // The angle of a circles arc = (distance travelled / circumference) * 360
            var totalRotationAmount = -(distanceTravelled / circumference) * 360f;

            // Which direction the object has moved relative to it's own forward direction
            var oRotation = Vector3.Cross(delta, Vector3.up).normalized;

            //Smoothing rotation
            var finalRotation = Mathf.Lerp(_prevRotation, totalRotationAmount, SmoothRotation);

            // Rotate it locally
            transform.Rotate(oRotation, finalRotation, Space.World);

            _prevRotation = finalRotation;
            _prevPos = transform.position;
        }
    }
}
