using UnityEngine;

namespace OBDALIO.Unity.SDK {
    /// <summary>
    /// Helpers that classify human body poses from the 25-keypoint
    /// Body25 skeleton.
    /// </summary>
    /// <remarks>
    /// Untracked joints are expected to be reported as <see cref="Vector3.zero"/>.
    /// </remarks>
    public static class PoseDetector {
      /// <summary>
      /// Tunable parameters for the A Pose detector. Exposed as a
      /// <c>[System.Serializable]</c> class so it can be embedded directly in
      /// any MonoBehaviour and edited live in the Unity inspector without any
      /// extra wrapping required at the call site.
      /// </summary>
      [System.Serializable]
      public class APoseParams {
	  /// <summary>
	  /// Maximum angle (in degrees) between the proximal and distal segment
	  /// of an arm or leg for that limb to still be considered "straight".
	  /// </summary>
	  public float APoseMaxStraightDegrees = 15.0f;
	  /// <summary>
	  /// Minimum angle (in degrees) between each arm and the downward
	  /// torso axis.
	  /// </summary>
	  public float APoseArmDownMinDeg = 25.0f;
	  /// <summary>
	  /// Maximum angle (in degrees) between each arm and the downward
	  /// torso axis.
	  /// </summary>
	  public float APoseArmDownMaxDeg = 65.0f;
	  /// <summary>
	  /// Maximum degrees the arm may deviate from the plane perpendicular
	  /// to the torso's forward direction.
	  /// </summary>
	  public float APoseArmMaxForwardDeg = 30.0f;
	  /// <summary>
	  /// Maximum angle (in degrees) between each leg's hip→ankle vector and
	  /// the downward torso axis.
	  /// </summary>
	  public float APoseLegVerticalToleranceDeg = 15.0f;
      }

      /// <summary>
      /// Returns true when the supplied body-25 keypoint pose matches the A
      /// Pose, defined as:
      /// <list type="bullet">
      /// <item><description>
      /// All key joints (neck, mid hip, shoulders, elbows, wrists, hips,
      /// knees, ankles) are present.
      /// </description></item>
      /// <item><description>
      /// The neck sits above the mid hip.
      /// </description></item>
      /// <item><description>
      /// Arms and legs are straight: the angle between the two segments of
      /// each limb must be within
      /// <see cref="APoseParams.APoseMaxStraightDegrees"/>.
      /// </description></item>
      /// <item><description>
      /// Each arm (shoulder → wrist) points below the torso axis by an
      /// angle between <see cref="APoseParams.APoseArmDownMinDeg"/> and
      /// <see cref="APoseParams.APoseArmDownMaxDeg"/>, and deviates from
      /// the plane perpendicular to the torso's forward direction by no
      /// more than <see cref="APoseParams.APoseArmMaxForwardDeg"/>.
      /// </description></item>
      /// <item><description>
      /// Each leg (hip → ankle) points downward within
      /// <see cref="APoseParams.APoseLegVerticalToleranceDeg"/> of the
      /// torso vertical.
      /// </description></item>
      /// </list>
      /// </summary>
      /// <param name="pose">
      /// Body-25 keypoints (indices 1..14 are used here).
      /// Entries may be <see cref="Vector3"/> zero when a joint is not
      /// tracked, which causes the method to return false.
      /// </param>
      /// <param name="p">
      /// Optional tunable thresholds. Pass null to use the defaults baked
      /// into <see cref="APoseParams"/>.
      /// </param>
      public static bool IsAPose(Vector3[] pose, APoseParams p = null) {
	  // A complete Body-25 frame is 25 joints by definition; the fixed
	  // index reads below assume a full frame, so missing or short frames
	  // must be rejected before any indexing.
	  if (pose == null || pose.Length < 25)
	      return false;
	  // A fresh instance per call, so a null argument always means the field initialiser defaults
	  // and never shared mutable state.
	  p = p ?? new APoseParams();

	  // The refs alias the caller's array without copying; nothing below writes through them, so
	  // the pose is left unchanged.
	  ref Vector3 lShoulder = ref pose[5];
	  ref Vector3 rShoulder = ref pose[2];
	  ref Vector3 lElbow = ref pose[6];
	  ref Vector3 rElbow = ref pose[3];
	  ref Vector3 lWrist = ref pose[7];
	  ref Vector3 rWrist = ref pose[4];
	  ref Vector3 lHip = ref pose[12];
	  ref Vector3 rHip = ref pose[9];
	  ref Vector3 lKnee = ref pose[13];
	  ref Vector3 rKnee = ref pose[10];
	  ref Vector3 lAnkle = ref pose[14];
	  ref Vector3 rAnkle = ref pose[11];
	  ref Vector3 neck = ref pose[1];
	  ref Vector3 midHip = ref pose[8];

	  // Any joint exactly at the origin counts as untracked, so a real joint lying precisely at
	  // (0,0,0) also makes the pose fail.
	  if (!IsValid(lShoulder) || !IsValid(rShoulder) ||
		  !IsValid(lElbow) || !IsValid(rElbow) ||
		  !IsValid(lWrist) || !IsValid(rWrist) ||
		  !IsValid(lHip) || !IsValid(rHip) ||
		  !IsValid(lKnee) || !IsValid(rKnee) ||
		  !IsValid(lAnkle) || !IsValid(rAnkle) ||
		  !IsValid(neck) || !IsValid(midHip)) {
	      return false;
	  }

	  // Torso frame: the three orthonormal axes of the body's local space.
	  // up       = vertical axis of the torso (MidHip → Neck)
	  // right    = body's left-right axis (left shoulder → right shoulder)
	  // forward  = perpendicular to both up and right.
	  //
	  // The neck must be above the mid hip.
	  if (neck.y <= midHip.y)
	      return false;
	  // Only the up and forward axes are consumed later; right is built because forward is derived
	  // from it.
	  if (!TryBuildTorsoFrame(in neck, in midHip, in lShoulder, in rShoulder,
		out Vector3 up, out Vector3 right, out Vector3 forward))
	      return false;

	  // Straightness: each arm and leg must keep its two segments within
	  // the angular tolerance.
	  if (!IsLimbStraight(in lShoulder, in lElbow, in lWrist, p.APoseMaxStraightDegrees))
	      return false;
	  // Straightness measures the bend between the two segment directions, so a fully extended
	  // limb reads 0 degrees; with the 15 degree default an elbow bent to 20 degrees fails.
	  if (!IsLimbStraight(in rShoulder, in rElbow, in rWrist, p.APoseMaxStraightDegrees))
	      return false;
	  if (!IsLimbStraight(in lHip, in lKnee, in lAnkle, p.APoseMaxStraightDegrees))
	      return false;
	  if (!IsLimbStraight(in rHip, in rKnee, in rAnkle, p.APoseMaxStraightDegrees))
	      return false;

	  // Arm posture: each arm (shoulder → wrist) must point below the
	  // torso axis by an angle in [APoseArmDownMinDeg, APoseArmDownMaxDeg],
	  // and stay within APoseArmMaxForwardDeg of the plane perpendicular
	  // to the torso's forward direction.
	  Vector3 vLeftArm = (lWrist - lShoulder).normalized;
	  // Wrist minus shoulder ignores the elbow, which is fine only because the straightness checks
	  // above already passed.
	  Vector3 vRightArm = (rWrist - rShoulder).normalized;
	  // Down is the negated torso axis, not world down, so a leaning body is judged relative to
	  // its own spine.
	  Vector3 downTarget = -up;
	  if (!IsAngleInRange(in vLeftArm, in downTarget, p.APoseArmDownMinDeg, p.APoseArmDownMaxDeg))
	      return false;
	  if (!IsAngleInRange(in vRightArm, in downTarget, p.APoseArmDownMinDeg, p.APoseArmDownMaxDeg))
	      return false;
	  // Forward is the plane normal, so an arm swung 30 degrees toward the camera sits at 60
	  // degrees from forward and passes the default 30 degree limit exactly.
	  if (!IsNearPlane(in vLeftArm, in forward, p.APoseArmMaxForwardDeg))
	      return false;
	  if (!IsNearPlane(in vRightArm, in forward, p.APoseArmMaxForwardDeg))
	      return false;

	  // Leg posture -- each leg (hip → ankle) must hang within tolerance
	  // of the torso vertical.
	  Vector3 vLeftLeg = (lAnkle - lHip).normalized;
	  Vector3 vRightLeg = (rAnkle - rHip).normalized;
	  // Legs only need an upper bound; unlike arms, a leg hanging straight down at 0 degrees is
	  // the goal.
	  if (!IsAngleAtMost(in vLeftLeg, in downTarget, p.APoseLegVerticalToleranceDeg))
	      return false;
	  if (!IsAngleAtMost(in vRightLeg, in downTarget, p.APoseLegVerticalToleranceDeg))
	      return false;

	  // Shoulders and hips must not be perfectly coincident: that means
	  // the frame collapsed (almost certainly a degenerate observation),
	  // not an A Pose.
	  if (Vector3.Distance(lShoulder, rShoulder) < 1e-4f) return false;
	  // These checks run after the angle tests; with coincident shoulders the torso frame has
	  // already failed, so this mostly catches coincident hips.
	  if (Vector3.Distance(lHip, rHip) < 1e-4f) return false;

	  return true;
      }

      private static bool IsValid(in Vector3 v) {
	  // Untracked joints are reported as Vector3.zero.
	  return v != Vector3.zero;
      }

      /// <summary>
      /// Build an orthonormal torso frame from four body-25 keypoints.
      /// Returns false when the keypoint geometry is degenerate (e.g. the
      /// two shoulders coincide), in which case the caller should bail.
      /// </summary>
      private static bool TryBuildTorsoFrame(in Vector3 neck, in Vector3 midHip,
	    in Vector3 leftShoulder, in Vector3 rightShoulder,
	    out Vector3 up, out Vector3 right, out Vector3 forward) {
	  up = (neck - midHip).normalized;
	  right = (rightShoulder - leftShoulder).normalized;
	  // Normalizing a near-zero vector in Unity returns zero, so a zero length here means the two
	  // input points coincided.
	  if (up.sqrMagnitude < 1e-6f || right.sqrMagnitude < 1e-6f) {
	      forward = Vector3.zero;
	      return false;
	  }

	  forward = Vector3.Cross(up, right).normalized;
	  // Forward collapses when the shoulder line is parallel to the spine, for example a body
	  // lying on its side in the capture data.
	  if (forward.sqrMagnitude < 1e-6f)
	      return false;

	  // Re-orthogonalise right against the (upright, forward) plane in case
	  // the shoulders are not perfectly aligned with the spine vertical.
	  right = Vector3.Cross(forward, up).normalized;
	  if (right.sqrMagnitude < 1e-6f)
	      return false;

	  return true;
      }

      /// <summary>
      /// True when the angle between segments (a→joint) and (joint→c)
      /// does not exceed <paramref name="maxStraightDegrees"/>.
      /// </summary>
      private static bool IsLimbStraight(in Vector3 a, in Vector3 joint, in Vector3 c,
	    float maxStraightDegrees) {
	  Vector3 segA = (joint - a).normalized;
	  Vector3 segB = (c - joint).normalized;
	  // Vector3.Angle returns 0..180, so a limb folded back on itself reads near 180 and is
	  // rejected.
	  return Vector3.Angle(segA, segB) <= maxStraightDegrees;
      }

      /// <summary>
      /// True when the unit vector <paramref name="dir"/> sits between
      /// <paramref name="minDeg"/> and <paramref name="maxDeg"/> degrees
      /// from the unit vector <paramref name="desired"/>.
      /// </summary>
      private static bool IsAngleInRange(in Vector3 dir, in Vector3 desired,
	    float minDeg, float maxDeg) {
	  float angle = Vector3.Angle(dir, desired);
	  return angle >= minDeg && angle <= maxDeg;
      }

      /// <summary>
      /// True when the unit vector <paramref name="dir"/> is within
      /// <paramref name="maxDeg"/> degrees of the unit vector
      /// <paramref name="desired"/>.
      /// </summary>
      private static bool IsAngleAtMost(in Vector3 dir, in Vector3 desired,
	    float maxDeg) {
	  return Vector3.Angle(dir, desired) <= maxDeg;
      }

      /// <summary>
      /// Per-limb directional check: the limb's direction must point the
      /// same general way as <paramref name="desiredDir"/> AND deviate
      /// from it by no more than <paramref name="toleranceDeg"/> degrees
      /// (a non-positive tolerance skips the angle test).
      /// </summary>
      private static bool IsLimbFacing(in Vector3 limbDir, in Vector3 desiredDir,
	    float toleranceDeg) {
	  // A negative dot is anything more than 90 degrees away, rejected even when the tolerance is
	  // non-positive and the angle test is skipped.
	  if (Vector3.Dot(limbDir, desiredDir) < 0f) {
	      return false;
	  }
	  return toleranceDeg <= 0f || Vector3.Angle(limbDir, desiredDir) <= toleranceDeg;
      }

      /// <summary>
      /// True when <paramref name="dir"/> lies within
      /// <paramref name="maxDeviationDeg"/> degrees of the plane whose
      /// normal is <paramref name="planeNormal"/>.
      /// </summary>
      private static bool IsNearPlane(in Vector3 dir, in Vector3 planeNormal,
	    float maxDeviationDeg) {
	  // Angle between dir and planeNormal, shifted so 0 corresponds to
	  // dir being IN the plane (perpendicular to planeNormal) and 90
	  // corresponds to dir sticking out along the normal.
	  float angle = Vector3.Angle(dir, planeNormal);
	  // Example: an angle of 75 degrees from the normal gives |90 - 75| = 15, so the direction is
	  // 15 degrees out of the plane.
	  return Mathf.Abs(90f - angle) <= maxDeviationDeg;
      }
  }
}
