/*
 * Swings this transform so that the direction which pointed at Target when first seen keeps
 * pointing at Target. TryInitialize records the rest local rotation and the target's direction in
 * the transform's rotation-free frame. Each Update measures the target direction in that same
 * frame and applies the shortest-arc rotation between the two, on top of the rest rotation.
 * OnDrawGizmos draws these directions.
 */
using UnityEngine;

namespace OBDALIO.Unity.SDK {
    /// <summary>
    /// Rotates this transform so that it points toward a given target.
    /// </summary>
    [ExecuteInEditMode]
    public sealed class SingleChainIK : MonoBehaviour {
        public Transform Target;

        bool _initialized;
        Quaternion _localRotation;
        Vector3 _initialDirection;

        /// <summary>
        /// Runs once: _initialized is never cleared, so a later change of Target does not recapture
        /// the rest direction.
        /// </summary>
        bool TryInitialize() {
            // Needs a valid target
            if (!Target)
                return false;
            
            Debug.Log("Initializing");
            
            _initialized = true;
            _localRotation = transform.localRotation;
            // Zeroing the local rotation temporarily measures the direction independently of the
            // bone's current rotation; the rotation is restored right after.
            transform.localRotation = Quaternion.identity;
            _initialDirection = transform.InverseTransformPoint(Target.position).normalized;
            transform.localRotation = _localRotation;
            return _initialized;
        }
        
        public void Update() {
            if (!Target)
                return;
            if (!_initialized && !TryInitialize())
                return;

            Vector3 targetPosition = Target.position;
            Vector3 targetStartPosition = transform.position;
            // Uses the same identity frame as TryInitialize, so both directions are comparable.
            // The final assignment below overwrites this value.
            transform.localRotation = Quaternion.identity;
            Vector3 relativePosition = transform.InverseTransformVector((targetPosition - targetStartPosition).normalized);
            Vector3 targetDirection = relativePosition.normalized;


            Vector3 axisOfRotation = Vector3.Cross(targetDirection, _initialDirection).normalized;
            // Turning by the negative signed angle about cross(target, initial) carries the
            // initial direction onto the target direction. Example: initial +Z and target +X give
            // a 90 degree turn about +Y, applied before the rest rotation.
            Quaternion rotationAmount =
                    Quaternion.AngleAxis(
                        -Vector3.SignedAngle(targetDirection, _initialDirection, axisOfRotation),
                        axisOfRotation);

            transform.localRotation = rotationAmount * _localRotation;
        }

        /// <summary>
        /// Draws only after initialization, in the transform's local frame: green is the current
        /// target direction, red an arc of six segments sweeping the correction angle, and blue the
        /// initial direction.
        /// </summary>
        void OnDrawGizmos() {

            if (!_initialized || !Target)
                return;

            Gizmos.color = Color.green;

            Vector3 targetPosition = Target.position;
            Vector3 targetStartPosition = transform.position;

            Vector3 relativePosition = transform.InverseTransformVector((targetPosition - targetStartPosition).normalized);
            Vector3 targetDirection = relativePosition.normalized;

            Gizmos.matrix = transform.localToWorldMatrix;
            Gizmos.DrawLine(Vector3.zero, targetDirection);

            Vector3 axisOfRotation = Vector3.Cross(targetDirection, _initialDirection).normalized;
            float radians = -Mathf.Deg2Rad * Vector3.SignedAngle(targetDirection, _initialDirection, axisOfRotation);

            Gizmos.color = Color.red;
            int iterations = 6;
            // normC is perpendicular to both targetDirection and the axis, so the cos/sin
            // combination traces a unit arc in the rotation plane.
            Vector3 normC = Vector3.Cross(targetDirection, axisOfRotation).normalized;//A normal to both start and axis of rotation.
            for (int i = 0; i < iterations; i++) {
                float at = (radians / iterations) * i;
                Vector3 startPos = targetDirection * Mathf.Cos(at) + normC * Mathf.Sin(at);
                Vector3 endPos = targetDirection * Mathf.Cos(at + (radians / iterations)) + normC * Mathf.Sin(at + (radians / iterations));
                Gizmos.DrawLine(startPos, endPos);
            }

            Gizmos.matrix = transform.localToWorldMatrix;//Local Rotation
            Gizmos.color = Color.blue;
            Gizmos.DrawLine(Vector3.zero, _initialDirection);
        }
    }
}
