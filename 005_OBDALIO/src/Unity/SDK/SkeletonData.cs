/*
 * Holds one timestamped frame of keypoint positions and confidences, indexed by casting a
 * Keypoints value to int, and derives joint orientations from it. Validity checks treat an
 * out-of-range index or a position of exactly Vector3.zero as a missing keypoint. Each rotation
 * getter builds a right/up/forward basis from a few keypoints, made perpendicular with cross
 * products, and turns it into a quaternion through a Matrix4x4 whose columns are those axes. The
 * getters read keypoints without validity checks, and the parameterless overloads discard the
 * forward vector. Clone and CopyTo duplicate the arrays, so a frame can be kept while its source
 * changes.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static OBDALIO.Unity.SDK.Utils;

namespace OBDALIO.Unity.SDK
{
    internal class SkeletonData
    {
        public double               Timestamp   { get; private set; }
        public Vector3[]            Positions   { get; private set; }
        public float[]              Confidence  { get; private set; }
        /// <summary>
        /// True when the constructor received null or an empty array for positions.
        /// </summary>
        public bool                 IsEmpty     => Positions.Length == 0;

        /// <summary>
        /// Casts the keypoint to an array index. An index past the end throws, so an empty frame
        /// cannot be read this way.
        /// </summary>
        public Vector3 this[Keypoints index] => Positions[(int)index];

        public SkeletonData(double timestamp, Vector3[] positions, float[] conf)
        {
            Timestamp   = timestamp;
            // Null inputs become empty arrays, so Positions and Confidence are never null
            // afterward.
            Positions   = positions != null ? positions : new Vector3[0];
            Confidence  = conf != null ? conf : new float[0];
        }

        public float GetDistance(Keypoints from, Keypoints to)
        {
            return GetDistance((int)from, (int)to);
        }
        public float GetDistance(int from, int to)
        {
            return Vector3.Distance(Positions[from], Positions[to]);
        }

        /// <summary>
        /// Out-of-range indexes and positions of exactly Vector3.zero count as missing. The
        /// confidence test runs only when requested, and then Confidence needs an entry at that
        /// index.
        /// </summary>
        public bool IsValid(int i, bool invalidateZeroConfidence = false)
        {
            if (i < 0) return false;
            if (i >= Positions.Length) return false;
            if (Positions[i] == Vector3.zero) return false;
            if (invalidateZeroConfidence && Confidence[i] <= 0) return false;
            return true;
        }
        public bool IsValid(Keypoints keypoint)
        {
            return IsValid((int)keypoint);
        }
        /// <summary>
        /// Returns true for an empty sequence and stops at the first missing keypoint.
        /// </summary>
        public bool IsValid(IEnumerable<Keypoints> keypoints)
        {
            foreach (Keypoints keypoint in keypoints)
            {
                if (!IsValid(keypoint))
                {
                    return false;
                }
            }
            return true;
        }

        public Quaternion GetRotation(Keypoints rBottom, Keypoints lBottom, Keypoints rTop, Keypoints lTop, out Vector3 forward)
        {
            // The top reference is the midpoint of the two top keypoints; for the hips, that is
            // the midpoint of both shoulders.
            return GetRotation(this[rBottom], this[lBottom], 0.5f * (this[rTop] + this[lTop]), out forward);
        }
        public static Quaternion GetRotation(Vector3 rightPoint, Vector3 leftPoint, Vector3 topPoint, out Vector3 forward)
        {
            // Right points from the left point to the right one, and up points from their midpoint
            // to the top point.
            Vector3 right = (rightPoint - leftPoint).normalized;
            Vector3 center = 0.5f * (rightPoint + leftPoint);
            Vector3 up = (topPoint - center).normalized;
            forward = Vector3.Cross(right, up).normalized;
            // Up is rebuilt from forward and right so the three axes are mutually perpendicular
            // even when the top point is not directly above the center.
            up = Vector3.Cross(forward, right).normalized;
            return GetRotation(right, up, out forward);
        }
        public static Quaternion GetRotation(Vector3 right, Vector3 up, out Vector3 forward)
        {
            // With right (1,0,0) and up (0,1,0), Unity's cross product gives forward (0,0,1). The
            // axes become matrix columns X, Y and Z, and mat.rotation turns that basis into a
            // quaternion.
            forward = Vector3.Cross(right, up).normalized;
            var mat = new Matrix4x4(right, up, forward, new Vector4(0, 0, 0, 1));
            return mat.rotation;
        }
        public Quaternion GetHipRotation()
        {
            return GetHipRotation(out Vector3 _);
        }
        public Quaternion GetHipRotation(out Vector3 forward)
        {
            return GetRotation(Keypoints.RHip, Keypoints.LHip, Keypoints.RShoulder, Keypoints.LShoulder, out forward);
        }
        public Quaternion GetHeadRotation()
        {
            // Head orientation uses only face keypoints, with the eyes and the ears each reduced
            // to their midpoint.
            Vector3 nose = this[Keypoints.Nose];
            Vector3 leftEye = this[Keypoints.LEye];
            Vector3 rightEye = this[Keypoints.REye];
            Vector3 leftEar = this[Keypoints.LEar];
            Vector3 rightEar = this[Keypoints.REar];

            Vector3 eyes = 0.5f * (rightEye + leftEye);
            Vector3 ears = 0.5f * (rightEar + leftEar);

            // Per the argument comments, the ears midpoint is projected onto the line from the
            // nose to the eyes.
            Vector3 rightPoint = ProjectOnVector(
                projectMe: ears,                   // 3D point to be projected on the line
                from: nose,                         // Origin point of the projection line
                to: eyes                            // End point of the projection line
            );

            // Right is the unit direction from that projected point to the eyes midpoint.
            Vector3 right = (eyes - rightPoint).normalized;

            return CreateRotation(-Vector3.Cross((nose - ears).normalized, right), right, null);
        }
        public Quaternion GetSpineRotation()
        {
            return GetSpineRotation(out Vector3 _);
        }
        public Quaternion GetSpineRotation(out Vector3 forward)
        {
            Vector3 rightShoulder = this[Keypoints.RShoulder];
            Vector3 leftShoulder  = this[Keypoints.LShoulder];
            Vector3 rightHip      = this[Keypoints.RHip];
            Vector3 leftHip       = this[Keypoints.LHip];

            Vector3 shoulders = 0.5f * (rightShoulder + leftShoulder);
            Vector3 hips      = 0.5f * (rightHip + leftHip);

            // Up follows the torso from the hip midpoint to the shoulder midpoint, while right
            // comes from the hip line, so this rotation turns with the pelvis rather than the
            // shoulders.
            Vector3 up = (shoulders - hips).normalized;
            Vector3 right = (rightHip - leftHip).normalized;
            forward = Vector3.Cross(right, up).normalized;
            // Right is rebuilt from up and forward so it is perpendicular to the torso axis before
            // the matrix is built.
            right = Vector3.Cross(up, forward).normalized;

            return GetRotation(right, up, out forward);
        }
        public Quaternion GetUpperChestRotation()
        {
            return GetUpperChestRotation(out Vector3 _);
        }
        public Quaternion GetUpperChestRotation(out Vector3 forward)
        {
            Vector3 rightShoulder = this[Keypoints.RShoulder];
            Vector3 leftShoulder  = this[Keypoints.LShoulder];
            Vector3 rightHip      = this[Keypoints.RHip];
            Vector3 leftHip       = this[Keypoints.LHip];

            Vector3 shoulders   = 0.5f * (rightShoulder + leftShoulder);
            Vector3 hips        = 0.5f * (rightHip + leftHip);

            Vector3 up          = (shoulders - hips).normalized;
            // Adding the unit torso direction to the shoulder midpoint gives a top point one unit
            // above it, so up follows the torso while right follows the shoulder line.
            Vector3 topPoint = shoulders + up;

            return GetRotation(rightShoulder, leftShoulder, topPoint, out forward);
        }

        public Quaternion GetLimbRotation(Keypoints topLimbKp, Keypoints midLimbKp, Keypoints bottomLimpKp, out Vector3 forward)
        {
            Vector3 top = this[topLimbKp];
            Vector3 mid = this[midLimbKp];
            Vector3 bottom = this[bottomLimpKp];
            return GetLimbRotation(top, mid, bottom, out forward);
        }
        public Quaternion GetLimbRotation(Vector3 top, Vector3 mid, Vector3 bottom, out Vector3 forward)
        {
            // Up runs along the upper segment and right along the lower one. Forward is the normal
            // of the plane the limb bends in, and right is then made perpendicular to up. With all
            // three points on one line the cross products are zero and the basis degenerates.
            Vector3 up = (mid - top).normalized;
            Vector3 right = (bottom - mid).normalized;
            forward = Vector3.Cross(up, right).normalized;
            right = Vector3.Cross(forward, up).normalized;

            // Up goes in the X column and right in the Y column, so the resulting X axis lies
            // along the upper segment.
            var rotation = GetRotation(up, right, out forward);

            // Perpendicular plane for the "forward" vector to follow the limb's position
            Vector3 limbAxis = (bottom - top).normalized;
            // Forward is replaced by the direction from the middle joint to its projection on the
            // top-to-bottom axis: top (0,0,0), mid (1,1,0) and bottom (2,0,0) give (0,-1,0). A
            // straight limb gives a zero vector, which Normalize leaves at zero.
            forward = Vector3.Dot(mid - top, limbAxis) * limbAxis + top - mid;
            forward.Normalize();

            return rotation;
        }
        public Quaternion GetLShoulderRotation()
        {
            return GetLShoulderRotation(out Vector3 _);
        }

        public Quaternion GetLShoulderRotation(out Vector3 forward)
        {
            return GetLimbRotation(Keypoints.LShoulder, Keypoints.LElbow, Keypoints.LWrist, out forward);
        }
        public Quaternion GetRShoulderRotation()
        {
            return GetRShoulderRotation(out Vector3 _);
        }
        public Quaternion GetRShoulderRotation(out Vector3 forward)
        {
            return GetLimbRotation(Keypoints.RShoulder, Keypoints.RElbow, Keypoints.RWrist, out forward);
        }

        public Quaternion GetLHipRotation()
        {
            return GetLHipRotation(out Vector3 _);
        }
        public Quaternion GetLHipRotation(out Vector3 forward) 
        {
            return GetLimbRotation(Keypoints.LHip, Keypoints.LKnee, Keypoints.LAnkle, out forward);
        }

        public Quaternion GetRHipRotation() 
        {
            return GetRHipRotation(out _);
        }
        public Quaternion GetRHipRotation(out Vector3 forward)
        {
            return GetLimbRotation(Keypoints.RHip, Keypoints.RKnee, Keypoints.RAnkle, out forward);
        }

        /// <summary>
        /// ToArray allocates new arrays, so the clone shares no storage with this frame.
        /// </summary>
        public SkeletonData Clone() => new SkeletonData(Timestamp, Positions.ToArray(), Confidence.ToArray());
        public void CopyTo(SkeletonData other)
        {
            other.Timestamp = Timestamp;

            // Target arrays are reused when their lengths match and replaced only when they
            // differ, so copying every frame into the same object avoids new allocations.
            if (Positions.Length != other.Positions.Length)
            {
                other.Positions = new Vector3[Positions.Length];
            }
            Positions.CopyTo(other.Positions, 0);

            if (Confidence.Length != other.Confidence.Length)
            {
                other.Confidence = new float[Confidence.Length];
            }
            Confidence.CopyTo(other.Confidence, 0);
        }
    }
}
