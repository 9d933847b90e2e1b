/*
 * Static geometry helpers for Unity vectors and rotations, with no shared state. The main one fits
 * a plane to a point set: it centres the points and builds their 3x3 scatter matrix. When that
 * matrix is near singular it takes the normal from row cross products; otherwise it runs four
 * steps of inverse iteration, seeded by the previous normal, toward the direction of least spread.
 * The rest are small vector, rotation and integer helpers.
 */
using System;
using System.Linq;
using UnityEngine;

namespace OBDALIO.Unity.SDK
{
    public static class Utils
    {
        /// <summary>
        /// Throws for fewer than 3 points; previousGuess seeds the iteration and also picks the
        /// sign of the returned normal.
        /// </summary>
        public static Vector3 ComputeBestFitPlaneNormal(Vector3[] points, Vector3? previousGuess = default)
        {
            var pointsLength = points.Length;
            if (pointsLength < 3) throw new ArgumentException("At least 3 points required");

            // Calc Centroid
            var centroid = Vector3.zero;
            foreach (var point in points) { centroid += point;}

            centroid /= pointsLength;

            // Calc full 3x3 covariance matrix, excluding symmetries:
            var points_ = new float[pointsLength, 3];
            for (var index = 0; index < pointsLength; index++)
            {
                var yetAnotherPoint = points[index] - centroid;
                
                points_[index, 0] = yetAnotherPoint.x;
                points_[index, 1] = yetAnotherPoint.y;
                points_[index, 2] = yetAnotherPoint.z;
            }

            // Sums are not divided by the point count, so entries grow with both the spread and
            // the number of points.
            var xx = new float[3,3];
            for (var index = 0; index < pointsLength; index++)
            {
                xx[0, 0] += points_[index, 0] * points_[index, 0];
                xx[0, 1] += points_[index, 0] * points_[index, 1];
                xx[0, 2] += points_[index, 0] * points_[index, 2];
                xx[1, 1] += points_[index, 1] * points_[index, 1];
                xx[1, 2] += points_[index, 1] * points_[index, 2];
                xx[2, 2] += points_[index, 2] * points_[index, 2];
            }

            xx[1, 0] = xx[0, 1];
            xx[2, 0] = xx[0, 2];
            xx[2, 1] = xx[1, 2];

            //the determinant:
            var det = (xx[0, 0] * (xx[1, 1] * xx[2, 2] - xx[1, 2] * xx[2, 1]))
                      - (xx[0, 1] * (xx[1, 0] * xx[2, 2] - xx[1, 2] * xx[2, 0]))
                      + (xx[0, 2] * (xx[1, 0] * xx[2, 1] - xx[1, 1] * xx[2, 0]));

            var mPlaneNormal = Vector3.up;
            // The threshold is absolute, and det grows with the sixth power of the point spread.
            // Exactly coplanar or tightly clustered points give a normal from the rows below;
            // collinear or coincident points return up.
            if (Mathf.Abs(det) < 1e-8f)
            {
                //close to singular, it means that the rows of the matrix are almost linearly dependent.
                // Rows spanning a plane cross to its normal; the longest cross is the most exact.
                var rows = new[] { new Vector3(xx[0, 0], xx[0, 1], xx[0, 2]), new Vector3(xx[1, 0], xx[1, 1], xx[1, 2]), new Vector3(xx[2, 0], xx[2, 1], xx[2, 2]) };
                // For the four corners of a unit square in the XY plane the rows are (1,0,0),
                // (0,1,0) and (0,0,0); the longest cross is (0,0,1), and with no seed its dot with
                // (1,1,1) is positive, so the result is (0,0,1).
                var cross = new[] { Vector3.Cross(rows[0], rows[1]), Vector3.Cross(rows[1], rows[2]), Vector3.Cross(rows[2], rows[0]) }.OrderByDescending(c => c.sqrMagnitude).First();
                // Trace squared grows with spread as the row crosses do, so the cross test is
                // relative to the data rather than absolute.
                var trace = xx[0, 0] + xx[1, 1] + xx[2, 2];
                // Signed as the iteration below would leave it, toward the seed. A line's crosses
                // are only rounding.
                if (cross.magnitude > 1e-4f * trace * trace) mPlaneNormal = cross / (cross.magnitude * Mathf.Sign(Vector3.Dot(cross, previousGuess ?? Vector3.one)));
                return mPlaneNormal;
            }

            // Builds the inverse from cofactors; because the scatter matrix is symmetric, the
            // lower entries copy the upper ones.
            var invDet = 1 / det;
            var matrix = new float[3,3];
            matrix[0, 0] = (xx[1, 1] * xx[2, 2] - xx[1, 2] * xx[2, 1]) * invDet;
            matrix[0, 1] = -(xx[0, 1] * xx[2, 2] - xx[0, 2] * xx[2, 1]) * invDet;
            matrix[0, 2] = (xx[0, 1] * xx[1, 2] - xx[0, 2] * xx[1, 1]) * invDet;
            matrix[1, 0] = matrix[0, 1];
            matrix[1, 1] = (xx[0, 0] * xx[2, 2] - xx[0, 2] * xx[2, 0]) * invDet;
            matrix[1, 2] = -(xx[0, 0] * xx[1, 2] - xx[0, 2] * xx[1, 0]) * invDet;
            matrix[2, 0] = matrix[0, 2];
            matrix[2, 1] = matrix[1, 2];
            matrix[2, 2] = (xx[0, 0] * xx[1, 1] - xx[0, 1] * xx[1, 0]) * invDet;

            // Without a seed the iteration starts from the normalized (1,1,1) diagonal.
            var normal = previousGuess ?? Vector3.one.normalized;
            // Multiplying by the inverse amplifies the direction of the smallest eigenvalue, the
            // plane's normal; the loop runs exactly four steps with no convergence test.
            for (var index = 0; index < 4; index++)
            {
                var sum = new Vector3(matrix[0, 0] * normal.x + matrix[0, 1] * normal.y + matrix[0, 2] * normal.z,
                                      matrix[1, 0] * normal.x + matrix[1, 1] * normal.y + matrix[1, 2] * normal.z,
                                      matrix[2, 0] * normal.x + matrix[2, 1] * normal.y + matrix[2, 2] * normal.z);
                
                normal = sum.normalized;
            }

            return normal;
        }
        
        /// <summary>
        /// Both ends are inclusive; a NaN value is never in range.
        /// </summary>
        public static bool InRange(this float value, float min, float max) { return (min <= value) && (value <= max); }

        /// <summary>
        /// The normalized axes become the first three columns, with no orthogonalizing; forward
        /// defaults to right × up, so right (1,0,0) and up (0,1,0) give (0,0,1).
        /// </summary>
        public static Matrix4x4 CreateRotationMatrix(Vector3 right, Vector3 up, Vector3? forward = null)
        {
            var r = right.normalized;
            var u = up.normalized;
            var f = (forward ?? Vector3.Cross(right, up)).normalized;
            return new Matrix4x4(r, u, f, new Vector4(0, 0, 0, 1));
        }

        /// <summary>
        /// Returns identity when forward or up is zero, as with parallel right and up and no
        /// forward given.
        /// </summary>
        public static Quaternion CreateRotation(Vector3 right, Vector3 up, Vector3? forward = null)
        {
            var r = right.normalized;
            var u = up.normalized;

            var f = default(Vector3);
            if (forward != null) { f = forward.Value.normalized; }
            else
            {
                f = Vector3.Cross(right, up).normalized;
                Vector3.Cross(u, f);
            }

            if ((f == Vector3.zero) || (u == Vector3.zero)) { return Quaternion.identity; }

            return Quaternion.LookRotation(f, u).normalized;
        }

        /// <summary>
        /// Divides per component, giving 0 wherever the denominator component is exactly 0: (6,4,1)
        /// divided by (2,0,4) gives (3,0,0.25).
        /// </summary>
        public static Vector3 Devide(this Vector3 numerator, Vector3 denominator) =>
            new Vector3(denominator.x == 0 ? 0.0f : numerator.x / denominator.x,
                        denominator.y == 0 ? 0.0f : numerator.y / denominator.y,
                        denominator.z == 0 ? 0.0f : numerator.z / denominator.z);

        /// <summary>
        /// Maps into [min, max) for values from min - (max - min) upward: with min 0 and max 5, 7
        /// gives 2 and -1 gives 4, but -6 gives -1; max equal to min divides by zero and throws.
        /// </summary>
        public static int Wrap(int value, int min, int max) => (value + max - min) % (max - min) + min;

        /// <summary>
        /// Returns the point on the infinite line through from and to that is nearest projectMe, so
        /// from (0,0,0), to (2,0,0) and projectMe (1,3,0) give (1,0,0); from equal to to divides
        /// zero by zero, giving NaN components.
        /// </summary>
        public static Vector3 ProjectOnVector(Vector3 from, Vector3 to, Vector3 projectMe)
        {
            var to_ = to;
            var projectMe_ = projectMe;
            var from_ = from;
            var projectMeFrom = projectMe_ - from_;
            var toFrom = to_ - from_;
            return toFrom * Vector3.Dot(toFrom, projectMeFrom) / (toFrom.magnitude * toFrom.magnitude) + from_;
        }
    }
}
