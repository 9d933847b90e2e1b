/*
 * Poses a humanoid avatar's hand bones from tracked joint positions. Initialize records the rest
 * pose of both hands once: each finger joint's local rotation, the wrist scale, the
 * index-to-little knuckle span, the offset between the wrist bone and a frame built from its
 * knuckles, and a forearm reference direction for the twist joint. It runs lazily from Start,
 * Solve or StorePrevLocalRotations. Each Solve call then works per hand: it rescales the wrist,
 * orients it from the tracked knuckle frame, aims every finger bone at the next tracked joint, and
 * finally twists the forearm. SmoothRotations, called after Solve, blends the result with the
 * rotations Solve snapshotted before changing anything.
 */
using System.Linq;
using UnityEngine;
using Assert = UnityEngine.Assertions.Assert;

namespace OBDALIO.Unity.SDK {
    /// <summary>
    /// Sets the elbows for a humanoid character so that the hands rotate to match
    /// a given target.
    /// </summary>
    [RequireComponent(typeof(Animator))]
    public class HandIKSolver : MonoBehaviour {
        /// <summary>
        /// Wrist local rotation left by the last Solve. When a hand's input array is null or empty,
        /// Solve puts the wrist back to this value so the untracked hand holds its last pose.
        /// </summary>
        Quaternion _prevWristRotationLeft;
        Quaternion _prevWristRotationRight;

        //Contains twist joint initialization data
        Transform _leftElbow;
        Transform _leftTwist;
        Quaternion _leftInitTwistRotation;
        /// <summary>
        /// Reference palm-normal direction captured at rest in the elbow's local space, so it
        /// follows the elbow. SolveTwistRotation measures the live palm normal against it.
        /// </summary>
        Vector3 _leftTwistUp;

        Transform _rightElbow;
        Transform _rightTwist;
        Quaternion _rightInitTwistRotation;
        Vector3 _rightTwistUp;

        /// <summary>
        /// Set at the end of Initialize and never cleared, so the rest pose is captured only once.
        /// </summary>
        bool _initialized;
        /// <summary>
        /// World-space distance between the index and little proximal joints at rest. AutoScale's
        /// Default mode scales the wrist to restore this span.
        /// </summary>
        float _originalIndexPinkyDistanceLeft;
        float _originalIndexPinkyDistanceRight;
        Vector3 _originalWristScaleLeft;
        Vector3 _originalWristScaleRight;

        /// <summary>
        /// Rest offset from the GetWristRotation knuckle frame to the wrist bone's world rotation,
        /// so that frame * offset reproduces the wrist's rest orientation.
        /// </summary>
        Quaternion _initWristRotationLeft;
        /// <summary>
        /// The same offset, taken against the frame from GetAdvancedWristRotation.
        /// </summary>
        Quaternion _initAdvancedWristRotationLeft;
        Transform[] _jointsLeft;
        /// <summary>
        /// Rest local rotations, index-aligned with _jointsLeft. LookAt resets each finger bone to
        /// its entry before aiming it.
        /// </summary>
        Quaternion[] _jointsLeftInitRotation;
        /// <summary>
        /// Local rotations snapshotted by StorePrevLocalRotations at the start of each Solve.
        /// SmoothRotations slerps from these.
        /// </summary>
        Quaternion[] _jointsLeftPrevLocalRotation;

        Quaternion _initWristRotationRight;
        Quaternion _initAdvancedWristRotationRight;
        Transform[] _jointsRight;
        Quaternion[] _jointsRightInitRotation;
        Quaternion[] _jointsRightPrevLocalRotation;

        public Transform[] LeftJoints => _jointsLeft;
        public Transform[] RightJoints => _jointsRight;

        /// <summary>
        /// Builds the palm's side normal as the cross product of the elbow-to-wrist direction and
        /// the little-to-index knuckle direction, kept perpendicular to the forearm. The result is
        /// expressed in the elbow's local axes so it can still be compared after the elbow moves.
        /// </summary>
        static Vector3 GetTwistUp(Transform elbow, Transform wrist, Transform index, Transform pinky) {
            Vector3 u = (index.position - pinky.position).normalized;
            Vector3 v = (wrist.position - elbow.position).normalized;
            Vector3 indexPinkyWristNormal = Vector3.ProjectOnPlane(Vector3.Cross(v, u), v);
            return elbow.worldToLocalMatrix.MultiplyVector(indexPinkyWristNormal);
        }

        /// <summary>
        /// Derives a hand frame from three points: forward runs from the little knuckle to the
        /// index knuckle, and up runs from the wrist to the knuckles' midpoint. Both axes are
        /// handed to Utils.CreateRotation.
        /// </summary>
        static Quaternion GetWristRotation(Vector3 wrist, Vector3 index, Vector3 pinky) {
            Vector3 forward = (index - pinky).normalized;
            Vector3 up = (((index + pinky) * .5f) - wrist).normalized;
            return Utils.CreateRotation(forward, up);
        }

        /// <summary>
        /// Uses all five points: up is the normal of their best-fit plane, and forward points from
        /// the wrist to the average of the four knuckles.
        /// </summary>
        public static Quaternion GetAdvancedWristRotation(Vector3 wrist, Vector3 index, Vector3 middle, Vector3 ring, Vector3 pinky) {
            Vector3 handNormal = Utils.ComputeBestFitPlaneNormal(new[] {wrist, index, middle, ring, pinky});
            Vector3 forward = ((index + middle + ring + pinky) * .25f - wrist).normalized;
            Vector3 up = handNormal.normalized;
            Vector3 right = Vector3.Cross(up, forward).normalized;
            // Rebuilding right and then forward from cross products makes the three axes mutually
            // perpendicular, even when the averaged forward does not lie in the fitted plane.
            forward = Vector3.Cross(right, up).normalized;
            return Utils.CreateRotation(right, forward);
        }

        /// <summary>
        /// Indexes by the HandJointType value, so the arrays from GetQuestLeftFingerJoints and
        /// GetQuestRightFingerJoints must be ordered by that enum.
        /// </summary>
        Transform GetLeftJoint(HandJointType joint) => _jointsLeft[(int) joint];
        Transform GetRightJoint(HandJointType joint) => _jointsRight[(int) joint];

        /// <summary>
        /// Skipped when Solve or StorePrevLocalRotations already initialized lazily before Start
        /// ran.
        /// </summary>
        void Start() {
            if (!_initialized)
                Initialize();
        }

        /// <summary>
        /// Resets the finger rotations to the ones captured on first run, readying them for hand tracking.
        /// </summary> 
        public void ResetToRestPose() {
            // Before Initialize there are no rest rotations, so this does nothing.
            if (!_initialized) return;
            for (int i = 0; i < _jointsLeft.Length; i++)
                _jointsLeft[i].localRotation = _jointsLeftInitRotation[i];
            for (int i = 0; i < _jointsRight.Length; i++)
                _jointsRight[i].localRotation = _jointsRightInitRotation[i];
        }

        /// <summary>
        /// Needs the joint arrays filled, since it reads the wrist and knuckle bones through
        /// GetLeftJoint and GetRightJoint; this is why Initialize calls it last. It expects an
        /// Animator and an AR51Character on the same GameObject.
        /// </summary>
        void InitializeTwistInfo() {
            Animator animator = GetComponent<Animator>();
            AR51Character ar51Character = GetComponent<AR51Character>();

            this._leftElbow = animator.GetBoneTransform(HumanBodyBones.LeftLowerArm);
            this._leftTwist = ar51Character.LeftForearmTwistJoint;
            // A missing twist joint falls back to identity, and SolveTwistRotation then skips that
            // arm. The reference direction is still computed.
            this._leftInitTwistRotation = this._leftTwist ? this._leftTwist.localRotation : Quaternion.identity;
            this._leftTwistUp = GetTwistUp(this._leftElbow, 
                GetLeftJoint(HandJointType.Wrist), 
                GetLeftJoint(HandJointType.IndexProximal), 
                GetLeftJoint(HandJointType.LittleProximal));

            this._rightElbow = animator.GetBoneTransform(HumanBodyBones.RightLowerArm);
            this._rightTwist = ar51Character.RightForearmTwistJoint;
            this._rightInitTwistRotation = this._rightTwist ? this._rightTwist.localRotation : Quaternion.identity;
            this._rightTwistUp = GetTwistUp(this._rightElbow,
                GetRightJoint(HandJointType.Wrist),
                GetRightJoint(HandJointType.IndexProximal),
                GetRightJoint(HandJointType.LittleProximal));
        }

        /// <summary>
        /// Whatever pose the bones hold when this runs becomes the rest pose for every later Solve,
        /// ResetToRestPose and AutoScale call.
        /// </summary>
        bool Initialize() {
            Animator animator = GetComponent<Animator>();

            _jointsLeft = animator.GetQuestLeftFingerJoints();
            _jointsLeftInitRotation = _jointsLeft.Select(j => j.localRotation).ToArray();
            _jointsLeftPrevLocalRotation = Enumerable.Repeat(Quaternion.identity, _jointsLeft.Length).ToArray();

            var wristRotationLeft = GetWristRotation(GetLeftJoint(HandJointType.Wrist).position,
                GetLeftJoint(HandJointType.IndexProximal).position,
                GetLeftJoint(HandJointType.LittleProximal).position);
            
            var advancedWristRotationLeft = GetAdvancedWristRotation(GetLeftJoint(HandJointType.Wrist).position,
                GetLeftJoint(HandJointType.IndexProximal).position,
                GetLeftJoint(HandJointType.MiddleProximal).position,
                GetLeftJoint(HandJointType.RingProximal).position,
                GetLeftJoint(HandJointType.LittleProximal).position);
            
            _originalWristScaleLeft = GetLeftJoint(HandJointType.Wrist).localScale;
            _originalIndexPinkyDistanceLeft = (GetLeftJoint(HandJointType.LittleProximal).position - GetLeftJoint(HandJointType.IndexProximal).position).magnitude;
            // Offset = inverse(knuckle frame) * wrist rotation. Solve later sets wrist rotation =
            // tracked frame * offset, so a tracked frame equal to this rest frame returns the
            // wrist exactly to its rest rotation.
            _initWristRotationLeft = Quaternion.Inverse(wristRotationLeft) * _jointsLeft[0].rotation;
            _initAdvancedWristRotationLeft = Quaternion.Inverse(advancedWristRotationLeft) * _jointsLeft[0].rotation;
            _prevWristRotationLeft = _jointsLeft[0].localRotation;

            _jointsRight = animator.GetQuestRightFingerJoints();
            _jointsRightInitRotation = _jointsRight.Select(j => j.localRotation).ToArray();
            _jointsRightPrevLocalRotation = Enumerable.Repeat(Quaternion.identity, _jointsRight.Length).ToArray();

            var wristRotationRight = GetWristRotation(GetRightJoint(HandJointType.Wrist).position, 
                GetRightJoint(HandJointType.IndexProximal).position,
                GetRightJoint(HandJointType.LittleProximal).position);
            
            var advancedWristRotationRight = GetAdvancedWristRotation(GetRightJoint(HandJointType.Wrist).position,
                GetRightJoint(HandJointType.IndexProximal).position,
                GetRightJoint(HandJointType.MiddleProximal).position,
                GetRightJoint(HandJointType.RingProximal).position,
                GetRightJoint(HandJointType.LittleProximal).position);

            _originalWristScaleRight = GetRightJoint(HandJointType.Wrist).localScale;
            _originalIndexPinkyDistanceRight = (GetRightJoint(HandJointType.LittleProximal).position - GetRightJoint(HandJointType.IndexProximal).position).magnitude;
            _initWristRotationRight = Quaternion.Inverse(wristRotationRight) * _jointsRight[0].rotation;
            _initAdvancedWristRotationRight = Quaternion.Inverse(advancedWristRotationRight) * _jointsRight[0].rotation;
            _prevWristRotationRight = _jointsRight[0].localRotation;

            // Runs after both joint arrays exist, because InitializeTwistInfo reads them.
            InitializeTwistInfo();

            _initialized = true;
            return _initialized;
        }

        /// <summary>
        /// Aims bone dst so the direction to its first child matches the tracked direction from src
        /// to srcChild. The bone is first reset to initRotation, so each frame solves from the rest
        /// pose and errors don't accumulate. A null dst or a bone with no children is left alone.
        /// </summary>
        static void LookAt(Vector3 src, Vector3 srcChild, Transform dst, Quaternion initRotation) {
            if (!dst || dst.childCount == 0)
                return;
            // Reset to init transform before solving
            dst.localRotation = initRotation;
            // If we have a valid forward axis, solve
            Vector3 forward = (srcChild - src).normalized;
            // Bone direction after the reset, from the bone to its first child.
            Vector3 dstLook = (dst.GetChild(0).position - dst.position).normalized;
            // Ignore bones where initial orientation is already correct
            if (Mathf.Abs(Vector3.Dot(forward, dstLook)) >= 1)
                return;
            // Parallel and opposite directions (|dot| reaching 1) return before this point,
            // because their cross product would be zero.
            Vector3 axis = Vector3.Cross(forward, dstLook).normalized;
            // SignedAngle about cross(forward, dstLook) is the positive angle from forward to
            // dstLook. Rotating by its negative in world space swings the child direction back
            // onto forward. Example: directions 30 degrees apart give angle 30 and a -30 degree
            // turn.
            float angle = Vector3.SignedAngle(forward, dstLook, axis);
            dst.rotation = Quaternion.AngleAxis(-angle, axis) * dst.rotation;
        }

        /// <summary>
        /// Rescales the hand through joint 0's localScale, according to SkeletonConsumer's
        /// HandAutoScaleMode. A zero scale is first restored from originalScale. With no
        /// SkeletonConsumer instance, or in any other mode, the scale is reset to originalScale.
        /// </summary>
        static void AutoScale(Vector3[] src, Transform[] dst, Vector3 originalScale,
            float originalDistance) {
            if (dst[0].localScale == Vector3.zero) {
                Debug.LogWarning("Failed in HandIKSolver.AutoScale. Error: Hands' local scale is zero, reverting to original scale.");
                dst[0].localScale = originalScale;
            }

            // The avatar's current knuckle span in world space. If it is zero the ratios below
            // would divide by zero, so the method returns early.
            float dstDistance = (dst[(int) HandJointType.IndexProximal].position - dst[(int) HandJointType.LittleProximal].position).magnitude;
            if (dstDistance == 0f) {
                Debug.LogWarning("Failed in HandIKSolver.AutoScale. Error: Destination distance is zero.");
                return;
            }

            // Default mode multiplies by rest span / current span, restoring the rest size.
            // Example: rest 0.08 and current 0.10 give a factor of 0.8.
            if (Singleton<SkeletonConsumer>.Instance && Singleton<SkeletonConsumer>.Instance.HandAutoScaleMode == HandAutoScaleMode.Default)
                dst[0].localScale *= originalDistance / dstDistance;
            else if (Singleton<SkeletonConsumer>.Instance && Singleton<SkeletonConsumer>.Instance.HandAutoScaleMode == HandAutoScaleMode.NonUniform) {

                // NonUniform mode matches the tracked hand instead. Example: tracked span 0.09
                // against avatar span 0.06 gives a factor of 1.5.
                float srcDistance = (src[(int) HandJointType.IndexProximal] - src[(int) HandJointType.LittleProximal]).magnitude;
                if (srcDistance == 0f) {
                    Debug.LogWarning("Failed in HandIKSolver.AutoScale. Error: Source distance is zero.");
                    return;
                }

                dst[0].localScale *= srcDistance / dstDistance;
            }
            else
                dst[0].localScale = originalScale;
        }


        /// <summary>
        /// Resets Hands' scale to their original state (prior to tracking).
        /// </summary>
        public void ResetHandsScale() {
            // Indexes the joint arrays directly, so Initialize must have run first.
            _jointsLeft[(int) HandJointType.Wrist].localScale = _originalWristScaleLeft;
            _jointsRight[(int) HandJointType.Wrist].localScale = _originalWristScaleRight;
        }

        /// <summary>
        /// Store the current local rotations of all joints, so that they may be
        /// interpolated from in the next SmoothRotations() call.
        /// </summary>
        public void StorePrevLocalRotations() {
            // Lazily initializes so callers can snapshot before Start. This snapshot is what
            // SmoothRotations blends from.
            if (!_initialized && !Initialize()) return;
            for (int i = 0; i < _jointsLeft.Length; i++)
                _jointsLeftPrevLocalRotation[i] = _jointsLeft[i].localRotation;
            for (int i = 0; i < _jointsRight.Length; i++)
                _jointsRightPrevLocalRotation[i] = _jointsRight[i].localRotation;
        }

        /// <summary>
        /// Measures how far the palm has rolled about the forearm axis and applies that roll to the
        /// twist joint.
        /// </summary>
        void SolveTwistRotation(Vector3 referenceUp, Quaternion initTwistLocalRotation, Transform elbow, Transform twist, Transform wrist, Transform index, Transform pinky) {
            Vector3 wristElbow = (wrist.position - elbow.position).normalized;
            Vector3 indexPinky = (index.position - pinky.position).normalized;
            Vector3 indexPinkyWristNormal = Vector3.ProjectOnPlane(Vector3.Cross(wristElbow, indexPinky), wristElbow);
            // The elbow's current matrix carries the rest reference into world space. The signed
            // angle from it to the live palm normal, measured about the forearm axis, is the roll;
            // a palm turned a quarter turn from rest gives about 90 degrees.
            float twistAngle = Vector3.SignedAngle(elbow.localToWorldMatrix.MultiplyVector(referenceUp), indexPinkyWristNormal, wristElbow);
            Quaternion twistRotation = Quaternion.AngleAxis(twistAngle, wristElbow);

            // The wrist's world rotation is saved and restored, so rotating the twist joint leaves
            // the wrist orientation that Solve set.
            var prevWristRotation = wrist.rotation;
            {
                // Starting from the rest local rotation makes the roll absolute instead of adding
                // it to last frame's roll.
                twist.localRotation = initTwistLocalRotation;
                twist.rotation = twistRotation * twist.rotation;
            }
            wrist.rotation = prevWristRotation;
        }

        public void SolveTwistRotation() {
            // Arms without a twist joint are skipped.
            if (this._leftTwist) {
                SolveTwistRotation(this._leftTwistUp, this._leftInitTwistRotation, this._leftElbow, this._leftTwist, 
                    GetLeftJoint(HandJointType.Wrist),
                    GetLeftJoint(HandJointType.IndexProximal),
                    GetLeftJoint(HandJointType.LittleProximal));
            }

            if (this._rightTwist) {
                SolveTwistRotation(this._rightTwistUp, this._rightInitTwistRotation, this._rightElbow, this._rightTwist,
                    GetRightJoint(HandJointType.Wrist),
                    GetRightJoint(HandJointType.IndexProximal),
                    GetRightJoint(HandJointType.LittleProximal));
            }
        }

        /// <summary>
        /// Solve IK using lists of target joint positions.
        /// </summary>
        public void Solve(
                Vector3[] jointsLeft,
                Vector3[] jointsRight,
                bool copyWristPosition = false,
                bool updateWristRotation = true,
                bool updateFingerRotations = true) {
            // The first call captures the rest pose from the bones as they are now.
            if (!_initialized && !Initialize()) return;

            // Caps the finger loop regardless of input length. Example: 26 entries run i from 1 to
            // 22; 20 entries stop at 19.
            int fingerJointCount = 23;

            // Store prev local rotations for smoothed rotation
            StorePrevLocalRotations();

            // A null or empty array means the hand is untracked. Input arrays are indexed by
            // HandJointType, in the same order as the avatar joints.
            if (jointsLeft != null && jointsLeft.Any()) {
                AutoScale(jointsLeft, _jointsLeft, _originalWristScaleLeft, _originalIndexPinkyDistanceLeft);
                if (copyWristPosition)
                    _jointsLeft[0].position = jointsLeft[(int) HandJointType.Wrist];
                if (updateWristRotation) {
                    Quaternion wristRotationLeft = GetWristRotation(
                        jointsLeft[(int) HandJointType.Wrist],
                        jointsLeft[(int) HandJointType.IndexProximal],
                        jointsLeft[(int) HandJointType.LittleProximal]);
                    // Applying the rest offset after the tracked frame maps the avatar's wrist
                    // axes onto the tracked hand.
                    _jointsLeft[0].rotation = wristRotationLeft * _initWristRotationLeft;
                }
                if(updateFingerRotations) {
                    for (int i = 1; i < Mathf.Min(jointsLeft.Length, fingerJointCount); i++) {
                        // Entries that refer to the same Transform as joint 0 are not aimed like
                        // finger bones.
                        if (_jointsLeft[i] == _jointsLeft[0])
                            continue; // Skip wrist
                        // Tips are skipped because aiming uses the next entry, i + 1, as the child
                        // target.
                        if (((HandJointType) i).IsTip())
                            continue; // Skip tips
                        LookAt(jointsLeft[i],
                            jointsLeft[i + 1],
                            _jointsLeft[i],
                            _jointsLeftInitRotation[i]);
                    }
                }
            }
            else {
                // Untracked hand: hold the wrist at its last solved rotation.
                _jointsLeft[0].localRotation = _prevWristRotationLeft;
            }

            if (jointsRight != null && jointsRight.Any()) {
                AutoScale(jointsRight, _jointsRight, _originalWristScaleRight, _originalIndexPinkyDistanceRight);
                if (copyWristPosition)
                    _jointsRight[0].position = jointsRight[(int) HandJointType.Wrist];
                if (updateWristRotation) {
                    Quaternion wristRotationRight = GetWristRotation(
                        jointsRight[(int) HandJointType.Wrist],
                        jointsRight[(int) HandJointType.IndexProximal],
                        jointsRight[(int) HandJointType.LittleProximal]);
                    _jointsRight[0].rotation = wristRotationRight * _initWristRotationRight;
                }

                if(updateFingerRotations) {
                    for (int i = 1; i < Mathf.Min(jointsRight.Length, fingerJointCount); i++) {
                        if (_jointsRight[i] == _jointsRight[0])
                            continue; // Skip wrist
                        if (((HandJointType) i).IsTip())
                            continue; // Skip tips
                        LookAt(jointsRight[i],
                            jointsRight[i + 1],
                            _jointsRight[i],
                            _jointsRightInitRotation[i]);
                    }
                }
            }
            else {
                _jointsRight[0].localRotation = _prevWristRotationRight;
            }

            // Recorded after both hands, so the next frame's untracked fallback uses this frame's
            // result.
            _prevWristRotationLeft = _jointsLeft[(int) HandJointType.Wrist].localRotation;
            _prevWristRotationRight = _jointsRight[(int) HandJointType.Wrist].localRotation;
            // Twist runs last because it reads the wrist and knuckle bones placed above.
            SolveTwistRotation();
        }

        /// <summary>
        /// Blends each joint's local rotation with the pre-Solve snapshot using t = 1 -
        /// smoothFactor. A factor of 0 returns at once, 0.75 keeps a quarter of this frame's
        /// change, and 1 freezes the previous pose. Call this after Solve, which takes the
        /// snapshot.
        /// </summary>
        public void SmoothRotations(float smoothFactor) {
            if (smoothFactor == 0)
                return;
            for (int i = 0; i < _jointsLeft.Length; i++) {
                // Joint 0 is always blended, while other entries aliasing joint 0's Transform are
                // skipped so the wrist isn't slerped twice.
                if (i == 0 || _jointsLeft[i] != _jointsLeft[0])
                    _jointsLeft[i].localRotation = Quaternion.Slerp(_jointsLeftPrevLocalRotation[i], _jointsLeft[i].localRotation,
                        1 - smoothFactor);
            }

            for (int i = 0; i < _jointsRight.Length; i++) {
                if (i == 0 || _jointsRight[i] != _jointsRight[0])
                    _jointsRight[i].localRotation = Quaternion.Slerp(_jointsRightPrevLocalRotation[i],
                        _jointsRight[i].localRotation, 1 - smoothFactor);
            }
        }
    }
}
