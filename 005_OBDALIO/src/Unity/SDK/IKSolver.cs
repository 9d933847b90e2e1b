/*
 * Turns per-frame keypoint positions (SkeletonData) into rotations on a rigged character's Unity
 * transforms. SkeletonInfo maps keypoints to joint transforms. Initialize must run once with a
 * calibration skeleton to record per-joint offsets and build the helper hips transforms. Each
 * Solve then smooths positions, poses hips, spine, neck, arms and legs, smooths rotations, and in
 * Advanced foot mode applies ankle rotations from FootContactSolver, which fits a frame to each
 * foot's heel and toe keypoints. Settings on the SkeletonConsumer singleton switch smoothing,
 * clavicle and spine rotation, and the foot mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using OBDALIO.Unity.SDK.Exporters;

// ReSharper disable VariableHidesOuterVariable

namespace OBDALIO.Unity.SDK
{
    /// <summary>
    /// Per-character IK state shared by all the Solve steps: the keypoint-to-transform map,
    /// per-joint calibration offsets, smoothing buffers and solver helpers.
    /// </summary>
    [Serializable]
    internal class SkeletonInfo
    {
        /// <summary>
        /// Helper transform created in Initialize and moved each frame in SolveHipAndSpine; it
        /// stays null until Initialize runs, so Solve needs Initialize first.
        /// </summary>
        private JointInfo _tmpHipsRoot;
        /// <summary>
        /// Holds the last smoothed positions, so Smooth blends each new frame against its own
        /// previous output rather than the previous raw input.
        /// </summary>
        private SkeletonData _prevSkeletonData = new SkeletonData(-1, null, null);
        /// <summary>
        /// Reused output buffer of Smooth; the SkeletonData that Smooth returns is this same object
        /// and is overwritten on the next call.
        /// </summary>
        private SkeletonData _estimate = new SkeletonData(-1, null, null);
        private FootContactSolver _footContactSolver = null;
        private Vector3[] _velocities;
        private SpineFabrikSolver _spineFabrikSolver;
        /// <summary>
        /// The joints visited by SmoothRotations: keypoint joints first, then spine solver joints,
        /// with each transform listed at most once.
        /// </summary>
        private readonly JointInfo[] _allJointsInfo;

        public TransformInfo[] TransformInfos;
        public JointInfo[] JointInfos;

        public Vector3 LeftAnkle;
        public Vector3 RightAnkle;
        /// <summary>
        /// When false, SolveArm and SolveLeg put the shoulder and hip back at their stored local
        /// positions, so only rotations change; when true, the observed positions stay on those
        /// transforms.
        /// </summary>
        public bool MoveLimbs = false;
        
        /// <summary>
        /// Ordered from ankle up to hip, the order in which SolveLegFabrikInPlace reads positions
        /// and measures bone lengths.
        /// </summary>
        private static readonly Keypoints[] LeftLegFabrikChain =
            {Keypoints.LAnkle, Keypoints.LKnee, Keypoints.LHip};

        private static readonly Keypoints[] RightLegFabrikChain =
            {Keypoints.RAnkle, Keypoints.RKnee, Keypoints.RHip};

        /// <summary>
        /// Scratch buffers for SolveLegFabrikInPlace, reallocated only when a chain of a different
        /// length is solved.
        /// </summary>
        private float[] _legFabrikLengthsTemp;
        private Vector3[] _legFabrikPositionsTemp;

        internal SpineFabrikSolver SpineFabrikSolver => _spineFabrikSolver;
        
        /// <summary>
        /// Indexed by the keypoint's enum value; entries for keypoints with no mapped transform are
        /// null.
        /// </summary>
        public JointInfo this[Keypoints index] => JointInfos[(int) index];

        /// <summary>
        /// Each TransformInfo is linked to its parent by index while the array is still being
        /// filled, so a parent listed after its child has not been created yet when the child is
        /// linked. keypoints[k] is the transform index for keypoint k, and keypoints beyond that
        /// array or mapped to a negative index get no JointInfo. For example,
        /// keypoints[(int)Keypoints.Neck] = 7 makes this[Keypoints.Neck] wrap ts[7].
        /// </summary>
        public SkeletonInfo(Transform[] ts, Matrix4x4[] bindPose, int[] hierarchy, int[] keypoints,
            FootContactSolver footContactSolver)
        {
            TransformInfos = new TransformInfo[hierarchy.Length];
            JointInfos = new JointInfo[KeypointsHelper.AllKeypoints.Length];

            for (var index = 0; index < bindPose.Length; index++)
            {
                TransformInfos[index] = new TransformInfo(bindPose[index]);
                if (hierarchy[index] >= 0)
                {
                    TransformInfos[index].SetParent(TransformInfos[hierarchy[index]]);
                }
            }

            foreach (var keypoint in KeypointsHelper.AllKeypoints)
            {
                var kp = (int) keypoint;
                if (kp >= keypoints.Length || kp < 0)
                {
                    continue;
                }

                if (keypoints[kp] < 0)
                {
                    continue;
                }

                var t2i = keypoints[kp];
                var transformInfo = TransformInfos[t2i];
                var t = ts[t2i];

                JointInfos[kp] = new JointInfo(t, keypoint);
            }

            _footContactSolver = footContactSolver;
            // The spine solver is built from this instance and its joints are merged into
            // _allJointsInfo, so it has to be created after JointInfos is filled.
            _spineFabrikSolver = new SpineFabrikSolver(this);

            _allJointsInfo = ConcatUniqueByTransform(JointInfos, _spineFabrikSolver.SpineJointsInfo);
        }
        
        /// <summary>
        /// Keeps the first JointInfo seen for each transform, primary entries before secondary
        /// ones, and drops nulls. A spine joint that shares a transform with a keypoint joint is
        /// therefore kept only in its keypoint form.
        /// </summary>
        public static JointInfo[] ConcatUniqueByTransform(JointInfo[] primary, JointInfo[] secondary)
        {
            var list = new List<JointInfo>(primary.Length + secondary.Length);
            var seen = new HashSet<Transform>();
            foreach (var ji in primary.Concat(secondary))
            {
                if (ji != null && seen.Add(ji.transform))
                    list.Add(ji);
            }

            return list.ToArray();
        }
        
        /// <summary>
        /// Rotates parent in world space so that the child's current offset from parentPosition
        /// turns onto childPosition - parentPosition. Only the direction is matched; bone length
        /// and twist about the bone stay as they are.
        /// </summary>
        internal static void LookAt(
            Transform parent,
            Transform child,
            Vector3 parentPosition,
            Vector3 childPosition)
        {
            Vector3 originalDir = child.transform.position - parentPosition;
            Vector3 dstDir = (childPosition - parentPosition);
            // Leaves the parent unchanged when the dot product of the two raw offsets is at least
            // 0.999.
            if (Vector3.Dot(originalDir, dstDir) >= 0.999f)
            {
                return;
            }

            // The axis is cross(dst, original), and SignedAngle measures from original to dst
            // about that axis. The resulting AngleAxis, applied before the current world rotation,
            // therefore carries the original offset onto dst.
            var rotationAxis = Vector3.Cross((dstDir).normalized, (originalDir).normalized).normalized;
            var rotationAngle = Vector3.SignedAngle(originalDir, dstDir, rotationAxis);

            parent.transform.rotation = Quaternion.AngleAxis(rotationAngle, rotationAxis) *
                                        parent.transform.rotation;
            return;
        }

        /// <summary>
        /// With resetRotation, the parent first returns to its stored LocalRotation, so each
        /// frame's aim starts from the same pose instead of building on last frame's result. With
        /// false, the aim is added on top of the current rotation.
        /// </summary>
        internal void LookAt(JointInfo parent,
            JointInfo child,
            Vector3 parentPosition,
            Vector3 childPosition,
            bool resetRotation = true)
        {
            if (resetRotation)
                parent.transform.localRotation = parent.LocalRotation;
            LookAt(parent.transform, child.transform, parentPosition, childPosition);
        }

        /// <summary>
        /// Aims from the parent's current world position.
        /// </summary>
        private void LookAt(JointInfo parent, JointInfo child, Vector3 childPosition, bool resetRotation = true)
        {
            LookAt(parent, child, parent.transform.position, childPosition, resetRotation);
        }

        /// <summary>
        /// Calibrates each driven joint with BindPoseInverseRotation = inverse(observed rotation) *
        /// the joint's current Rotation. Solve later sets transform.rotation = observed *
        /// BindPoseInverseRotation, which gives back the current rig rotation whenever the
        /// observation matches this frame. Each call creates a new HipsRoot and Hips pair.
        /// </summary>
        public void Initialize(SkeletonData skeleton)
        {
            var neckPosition = this[Keypoints.Neck].transform.position;
            var midHipPosition = (skeleton[Keypoints.RHip] + skeleton[Keypoints.LHip]) * 0.5f;
            var leftToRight = (skeleton[Keypoints.RHip] - skeleton[Keypoints.LHip]);
            var preUpToPost = (neckPosition - midHipPosition);
            // Builds the neck reference frame from the observed left-to-right hip axis and the rig
            // neck's offset above the observed mid-hip. The neck offset below is taken against
            // this frame.
            var forward = Utils.CreateRotation(leftToRight.normalized, preUpToPost.normalized);

            var jointInfo = this[Keypoints.MidHip];
            jointInfo.ObservationInverseRotation = Quaternion.Inverse(skeleton.GetHipRotation());
            jointInfo.BindPoseInverseRotation = jointInfo.ObservationInverseRotation * jointInfo.Rotation;

            // HipsRoot sits at the observed mid-hip with identity rotation under the hips' parent.
            // Its child Hips copies the rig hips' world pose, which fixes the rig hips' offset
            // from the observed mid-hip in HipsRoot space; SolveHipAndSpine later moves HipsRoot
            // and reads this child back through GetChild(0).
            var hipsRootGo = new GameObject("HipsRoot", typeof(DontExportTag));
            var hipsRoot = hipsRootGo.transform;
            hipsRoot.SetParent(jointInfo.transform.parent);
            hipsRoot.SetPositionAndRotation(midHipPosition, Quaternion.identity);
            hipsRoot.localScale = jointInfo.transform.localScale;
            _tmpHipsRoot = new JointInfo(hipsRoot, Keypoints.Unknown);
            _tmpHipsRoot.BindPoseInverseRotation =
                Quaternion.Inverse(skeleton.GetHipRotation()) * _tmpHipsRoot.Rotation;

            var rootHipsGo = new GameObject("Hips");
            var rootHips = rootHipsGo.transform;
            rootHips.SetParent(hipsRootGo.transform);
            rootHips.SetPositionAndRotation(jointInfo.transform.position, jointInfo.transform.rotation);

            var spineJointInfo = this[Keypoints.Spine];
            spineJointInfo.BindPoseInverseRotation =
                Quaternion.Inverse(skeleton.GetSpineRotation()) * spineJointInfo.Rotation;
            var upperChestJointInfo = this[Keypoints.UpperChest];
            upperChestJointInfo.BindPoseInverseRotation =
                Quaternion.Inverse(skeleton.GetUpperChestRotation()) * upperChestJointInfo.Rotation;

            var neckJointInfo = this[Keypoints.Neck];
            neckJointInfo.BindPoseInverseRotation = Quaternion.Inverse(forward) * neckJointInfo.Rotation;

            var lshoulderJointInfo = this[Keypoints.LShoulder];
            lshoulderJointInfo.ObservationInverseRotation = Quaternion.Inverse(skeleton.GetLShoulderRotation());
            lshoulderJointInfo.BindPoseInverseRotation =
                lshoulderJointInfo.ObservationInverseRotation * lshoulderJointInfo.Rotation;
            var rshoulderJointInfo = this[Keypoints.RShoulder];
            rshoulderJointInfo.ObservationInverseRotation = Quaternion.Inverse(skeleton.GetRShoulderRotation());
            rshoulderJointInfo.BindPoseInverseRotation =
                rshoulderJointInfo.ObservationInverseRotation * rshoulderJointInfo.Rotation;

            var lHipJointInfo = this[Keypoints.LHip];
            lHipJointInfo.BindPoseInverseRotation =
                Quaternion.Inverse(skeleton.GetLHipRotation()) * lHipJointInfo.Rotation;
            var rHipJointInfo = this[Keypoints.RHip];
            rHipJointInfo.BindPoseInverseRotation =
                Quaternion.Inverse(skeleton.GetRHipRotation()) * rHipJointInfo.Rotation;
        }

        /// <summary>
        /// Exponential smoothing: indices 0-24 are body points and the next (up to 42) are finger
        /// points, each set to Lerp(previous estimate, current, 1 - factor). For example,
        /// TemporalSmooth 0.8 takes 0.2 of the new position and 0.8 of the previous estimate. With
        /// fewer than 25 positions, all are body points and none are fingers.
        /// </summary>
        private SkeletonData Smooth(SkeletonData skeletonData)
        {
            SkeletonConsumer skeletonProvider = Singleton<SkeletonConsumer>.Instance;
            int bodyCount = Mathf.Min(skeletonData.Positions.Length, 25);
            int fingersCount = Mathf.Min(skeletonData.Positions.Length - bodyCount, 42);
            
            // The raw frame is copied unchanged when both smoothing switches are off, when the
            // point count differs from the last estimate, or when there is no previous frame.
            if ((!skeletonProvider.EnableBodySmoothing && !skeletonProvider.EnableFingerSmoothing) ||
                (_estimate.Positions.Length != skeletonData.Positions.Length || _prevSkeletonData.IsEmpty))
            {
                skeletonData.CopyTo(_estimate);
            }
            else
            {
                if (skeletonProvider.EnableBodySmoothing &&
                    skeletonProvider.TemporalSmooth != 0)
                {
                    for (var index = 0; index < bodyCount; index++)
                    {
                        _estimate.Positions[index] = Vector3.Lerp(
                            _prevSkeletonData.Positions[index],
                            skeletonData.Positions[index],
                            1 - skeletonProvider.TemporalSmooth);
                    }
                }
                else
                {
                    Array.Copy(skeletonData.Positions, 0, _estimate.Positions, 0, bodyCount);
                }
                if (skeletonProvider.EnableFingerSmoothing)
                {
                    for (var index = bodyCount; index < bodyCount + fingersCount; index++)
                    {
                        _estimate.Positions[index] = Vector3.Lerp(
                            _prevSkeletonData.Positions[index],
                            skeletonData.Positions[index],
                            1 - skeletonProvider.TemporalFingerSmooth);
                    }
                }
                else if (fingersCount > 0)
                {
                    Array.Copy(skeletonData.Positions, bodyCount, _estimate.Positions, bodyCount, fingersCount);
                }
            }
        
            // The result, smoothed or not, becomes the previous frame for the next call.
            _estimate.CopyTo(_prevSkeletonData);
            return _estimate;
        }

        /// <summary>
        /// Copies the chain's observed positions and measures each segment from the rig's current
        /// transforms (lengths[i-1] lies between chain[i-1] and chain[i]). The one buffer is passed
        /// to SimpleFabrikSolver.SolveTo as both input and output, with the first and last chain
        /// positions as the two ends, and the result is written back into skeletonData.
        /// </summary>
        private void SolveLegFabrikInPlace(SkeletonData skeletonData, Keypoints[] chain)
        {
            if (_legFabrikPositionsTemp?.Length != chain.Length)
            {
                _legFabrikPositionsTemp = new Vector3[chain.Length];
                _legFabrikLengthsTemp = new float[chain.Length];
            }

            for (int i = 0; i < chain.Length; i++)
            {
                _legFabrikPositionsTemp[i] = skeletonData[chain[i]];

                if (i > 0)
                {
                    var currJoint = this[chain[i]];
                    var prevJoint = this[chain[i - 1]];
                    _legFabrikLengthsTemp[i - 1] = Vector3.Distance(currJoint.transform.position,
                        prevJoint.transform.position);
                }
            }

            SimpleFabrikSolver.SolveTo(
                _legFabrikPositionsTemp,
                _legFabrikPositionsTemp,
                _legFabrikLengthsTemp,
                _legFabrikPositionsTemp[0],
                _legFabrikPositionsTemp[_legFabrikPositionsTemp.Length - 1]);

            for (int i = 0; i < chain.Length; i++)
                skeletonData.Positions[(int) chain[i]] = _legFabrikPositionsTemp[i];
        }

        /// <summary>
        /// For unit vectors, 0.971 means an angle under about 13.8 degrees; the inputs are not
        /// normalized here.
        /// </summary>
        private bool IsFacingSameDirection(Vector3 a, Vector3 b, float threshold = 0.971f) =>
            Vector3.Dot(a, b) > threshold;

        /// <summary>
        /// Keeps the observed direction of each leg segment but gives it the rig's current length,
        /// working up from the fixed ankle: knee = ankle - lowerDir * rigShin, then hip = knee -
        /// upperDir * rigThigh. Both directions are taken before any point moves. For example, an
        /// observed shin 0.50 long against a rig shin of 0.45 pulls the knee 0.05 toward the ankle
        /// along the same line.
        /// </summary>
        private void SolveLegPreserveAngles(SkeletonData skeletonData, Keypoints toe, Keypoints ankle, Keypoints knee,
            Keypoints hip)
        {
            // Resulting skeleton data direction
            var targetUpperLegDir = skeletonData[knee] - skeletonData[hip];
            var targetLowerLegDir = skeletonData[ankle] - skeletonData[knee];

            // Current joint info positions:
            var fromHip = this[hip].transform.position;
            var toKnee = this[knee].transform.position;
            var toAnkle = this[ankle].transform.position;
            
            skeletonData.Positions[(int) knee] = skeletonData[ankle] - targetLowerLegDir.normalized * (toKnee - toAnkle).magnitude;
            skeletonData.Positions[(int) hip] = skeletonData[knee] - targetUpperLegDir.normalized * (fromHip - toKnee).magnitude;
        }
        
        /// <summary>
        /// Rewrites targetFabrikSkeletonData in place; MidHip is recomputed afterwards because both
        /// hip points may have moved.
        /// </summary>
        public void ApplyLegFabrik(SkeletonData sourceSkeletonData, SkeletonData targetFabrikSkeletonData)
        {
            SolveLegPreserveAngles(targetFabrikSkeletonData, Keypoints.LBigToe, Keypoints.LAnkle, Keypoints.LKnee, Keypoints.LHip);
            SolveLegPreserveAngles(targetFabrikSkeletonData, Keypoints.RBigToe, Keypoints.RAnkle, Keypoints.RKnee, Keypoints.RHip);
            
            var midHip = (targetFabrikSkeletonData[Keypoints.RHip] + targetFabrikSkeletonData[Keypoints.LHip]) * 0.5f;
            targetFabrikSkeletonData.Positions[(int) Keypoints.MidHip] = midHip;

        }
        
        /// <summary>
        /// Same construction as SolveLegPreserveAngles for an arm: the wrist stays fixed while the
        /// elbow and then the shoulder are moved to the rig's segment lengths.
        /// </summary>
        private void SolveArmPreserveAngles(SkeletonData skeletonData, Keypoints wrist, Keypoints elbow,
            Keypoints shoulder)
        {
            // Resulting skeleton data direction
            var targetUpperLegDir = skeletonData[elbow] - skeletonData[shoulder];
            var targetLowerLegDir = skeletonData[wrist] - skeletonData[elbow];

            // Current joint info positions:
            var fromHip = this[shoulder].transform.position;
            var toKnee = this[elbow].transform.position;
            var toAnkle = this[wrist].transform.position;
            
            skeletonData.Positions[(int) elbow] = skeletonData[wrist] - targetLowerLegDir.normalized * (toKnee - toAnkle).magnitude;
            skeletonData.Positions[(int) shoulder] = skeletonData[elbow] - targetUpperLegDir.normalized * (fromHip - toKnee).magnitude;
        }

        /// <summary>
        /// The neck point is reset to the midpoint of the adjusted shoulders, since both may have
        /// moved.
        /// </summary>
        public void ApplyArmFabrik(SkeletonData targetFabrikSkeletonData)
        {
            SolveArmPreserveAngles(targetFabrikSkeletonData, Keypoints.LWrist, Keypoints.LElbow, Keypoints.LShoulder);
            SolveArmPreserveAngles(targetFabrikSkeletonData, Keypoints.RWrist, Keypoints.RElbow, Keypoints.RShoulder);
            
            var midHip = (targetFabrikSkeletonData[Keypoints.RShoulder] + targetFabrikSkeletonData[Keypoints.LShoulder]) * 0.5f;
            targetFabrikSkeletonData.Positions[(int) Keypoints.Neck] = midHip;
        }

        /// <summary>
        /// Steps run in order. Hips and spine come first and supply hipsForward, which the arm and
        /// leg tests use. Next come the neck, arms and legs, then hips and spine again, then
        /// rotation smoothing, which records this frame's rotations. The Advanced foot pass runs
        /// last.
        /// </summary>
        public void Solve(SkeletonData rawSkeletonData)
        {
            var skeleton = Smooth(rawSkeletonData);

            // Without a valid mid-hip the frame is dropped and the rig keeps its last pose.
            if (!skeleton.IsValid(Keypoints.MidHip))
            {
                this.LogError("Hip is not valid.");
                return;
            }

            var hipsForward = SolveHipAndSpine(skeleton);

            var neckJointInfo = this[Keypoints.Neck];
            // Uses the same observed * BindPoseInverseRotation form, with the neck offset from
            // Initialize.
            neckJointInfo.transform.rotation = skeleton.GetHeadRotation() * neckJointInfo.BindPoseInverseRotation;

            // Up direction from the midpoint of the raw, unsmoothed observed shoulders to the
            // posed rig neck; SolveArm uses it to split rotation between clavicle and shoulder.
            var headUp =
                (neckJointInfo.transform.position - 0.5f * (rawSkeletonData[Keypoints.LShoulder] +
                                                            rawSkeletonData[Keypoints.RShoulder])).normalized;

            SolveArm(skeleton, headUp, hipsForward, Keypoints.LClavicle, Keypoints.LShoulder, Keypoints.LElbow,
                Keypoints.LWrist);
            SolveArm(skeleton, headUp, hipsForward, Keypoints.RClavicle, Keypoints.RShoulder, Keypoints.RElbow,
                Keypoints.RWrist);

            SolveLeg(skeleton, hipsForward, Keypoints.LHip, Keypoints.LKnee, Keypoints.LAnkle, Keypoints.LBigToe);
            SolveLeg(skeleton, hipsForward, Keypoints.RHip, Keypoints.RKnee, Keypoints.RAnkle, Keypoints.RBigToe);

            SolveHipAndSpine(skeleton);

            SmoothRotations();

            // The ankles take FootContactSolver's world rotations, the legs are solved again, and
            // the ankle rotations are set once more so they end as the foot solver gave them. This
            // pass runs after SmoothRotations, and FootContactSolver.Solve is not called here, so
            // its latest outputs are used.
            if (!!Singleton<SkeletonConsumer>.Instance &&
                Singleton<SkeletonConsumer>.Instance.FootSolver == SkeletonConsumer.FootSolvers.Advanced)
            {
                this[Keypoints.LAnkle].transform.rotation = _footContactSolver.LeftFootInfo.OutAnkleWorldRotation;
                this[Keypoints.RAnkle].transform.rotation = _footContactSolver.RightFootInfo.OutAnkleWorldRotation;

                SolveLeg(skeleton, hipsForward, Keypoints.LHip, Keypoints.LKnee, Keypoints.LAnkle, Keypoints.LBigToe);
                SolveLeg(skeleton, hipsForward, Keypoints.RHip, Keypoints.RKnee, Keypoints.RAnkle, Keypoints.RBigToe);

                this[Keypoints.LAnkle].transform.rotation = _footContactSolver.LeftFootInfo.OutAnkleWorldRotation;
                this[Keypoints.RAnkle].transform.rotation = _footContactSolver.RightFootInfo.OutAnkleWorldRotation;
            }
        }

        /// <summary>
        /// Resets the spine solver and places HipsRoot at the observed mid-hip, rotated by the
        /// observed hip rotation times its calibration offset. It then copies the pose of child
        /// Hips onto the rig hips, so they keep the offset captured in Initialize. If spine
        /// rotation is on, the spine solver runs last and may replace hipsForward through its out
        /// parameter.
        /// </summary>
        private Vector3 SolveHipAndSpine(SkeletonData skeletonData)
        {
            _spineFabrikSolver.Reset();

            var jointInfo = this[Keypoints.MidHip];

            _tmpHipsRoot.transform.SetPositionAndRotation(skeletonData[Keypoints.MidHip],
                skeletonData.GetHipRotation(out var hipsForward) * _tmpHipsRoot.BindPoseInverseRotation);
            // Matching scale makes the child's local offset reach world space with the rig hips'
            // scale.
            _tmpHipsRoot.transform.localScale = jointInfo.transform.localScale;
            var rootHipsGo = _tmpHipsRoot.transform.GetChild(0);
            jointInfo.transform.SetPositionAndRotation(rootHipsGo.position, rootHipsGo.rotation);

            var spineJointInfo = this[Keypoints.Spine];
            spineJointInfo.transform.rotation = skeletonData.GetSpineRotation() * spineJointInfo.BindPoseInverseRotation;
            var upperChestJointInfo = this[Keypoints.UpperChest];
            upperChestJointInfo.transform.rotation = skeletonData.GetUpperChestRotation() *
                                                     upperChestJointInfo.BindPoseInverseRotation;

            if (Singleton<SkeletonConsumer>.Instance.EnableSpineRotation)
                _spineFabrikSolver.Solve(skeletonData, _tmpHipsRoot, out hipsForward);

            return hipsForward;
        }

        /// <summary>
        /// The general factor is TemporalRotationalSmooth, and the neck has its own factor. Both
        /// are 0 when body smoothing is off or the SkeletonConsumer instance tests false, and the
        /// neck falls back to the general factor when its own is 0. A joint whose PrevFrameRotation
        /// is still identity counts as having no previous frame. The stored rotation is read after
        /// smoothing, so each frame blends against the last smoothed result.
        /// </summary>
        private void SmoothRotations()
        {
            var mSmoothing = !!Singleton<SkeletonConsumer>.Instance &&
                             Singleton<SkeletonConsumer>.Instance.EnableBodySmoothing
                ? Singleton<SkeletonConsumer>.Instance.TemporalRotationalSmooth
                : 0;

            var neckSmoothing = !!Singleton<SkeletonConsumer>.Instance &&
                                Singleton<SkeletonConsumer>.Instance.EnableBodySmoothing
                ? Singleton<SkeletonConsumer>.Instance.TemporalRotationalNeckSmooth
                : 0;

            foreach (var jointInfo in _allJointsInfo)
            {
                if (jointInfo == null)
                {
                    continue;
                }

                if (jointInfo.PrevFrameRotation != Quaternion.identity)
                {
                    if (jointInfo.Keypoint == Keypoints.Neck && neckSmoothing != 0)
                    {
                        jointInfo.ApplyRotationSmoothing(neckSmoothing);
                    }
                    else if (mSmoothing != 0)
                    {
                        jointInfo.ApplyRotationSmoothing(mSmoothing);
                    }
                }

                jointInfo.PrevFrameRotation = jointInfo.transform.localRotation;
            }
        }

        /// <summary>
        /// Puts the rig shoulder at the observed shoulder and rotates it from the observed limb
        /// rotation. When hipsToShoulders points more than 120 degrees from hipsForward (dot of
        /// directions below -0.5), it instead aims the shoulder at the observed elbow on top of its
        /// current rotation. The clavicle may then take part of the shoulder's rotation, and the
        /// elbow is aimed at the observed wrist.
        /// </summary>
        private void SolveArm(SkeletonData skeleton, Vector3 headUp, Vector3 hipsForward, Keypoints clavicle,
            Keypoints shoulder, Keypoints elbow,
            Keypoints wrist)
        {
            var shoulderJointInfo = this[shoulder];

            this[shoulder].transform.position = skeleton[shoulder];

            var shoudlerRotation =
                skeleton.GetLimbRotation(shoulder, elbow, wrist, out var hipsToShoulders);
            if (Vector3.Dot(hipsForward.normalized, hipsToShoulders.normalized) < -0.5f)
            {
                LookAt(this[shoulder], this[elbow], skeleton[elbow], false);
            }
            else
            {
                shoulderJointInfo.transform.rotation =
                    shoudlerRotation * shoulderJointInfo.BindPoseInverseRotation;
            }

            var s2EDir = (skeleton[elbow] - skeleton[shoulder]).normalized;
            // upPaT is the cosine between headUp and the shoulder-to-elbow direction: -1 means the
            // arm points along -headUp and 1 along headUp. With minUpPaT at -1, the clavicle
            // branch accepts every value in that range.
            var upPaT = Vector3.Dot(headUp, s2EDir);
            var minUpPaT = -1.0f;

            if (Singleton<SkeletonConsumer>.Instance.EnableClavicleRotation && upPaT >= minUpPaT)
            {
                // f = sqrt((upPaT + 1) / 2), which is 0 with the arm straight down, about 0.71
                // when perpendicular to headUp, and 1 straight up.
                var f = Mathf.Pow((upPaT - minUpPaT) / (1 - minUpPaT), .5f);

                var rotPre = this[shoulder].transform.rotation;
                this[shoulder].transform.localRotation = this[shoulder].LocalRotation;
                var rotPost = this[shoulder].transform.rotation;

                // diff is the world-space rotation the shoulder had gained over its rest local
                // rotation (rotPre = diff * rotPost).
                var diff = rotPre * Quaternion.Inverse(rotPost);

                this[clavicle].transform.localRotation = this[clavicle].LocalRotation;
                // The clavicle gets 0.5*f of diff and the shoulder 0.5 + 0.5*(1 - f), so the two
                // shares always add to 1. For example, f = 0.71 gives the clavicle about 0.35 and
                // the shoulder about 0.65, while f = 0 leaves all of it on the shoulder.
                var clavicleDiff = Quaternion.Slerp(Quaternion.identity, diff, 0.5f * f);
                var shoulderDiff = Quaternion.Slerp(Quaternion.identity, diff, 0.5f + 0.5f * (1.0f - f));

                this[clavicle].transform.rotation = clavicleDiff * this[clavicle].transform.rotation;
                this[shoulder].transform.rotation = shoulderDiff * this[shoulder].transform.rotation;

                // Resets the shoulder to its rest local rotation under the newly rotated clavicle
                // and re-aims it at the observed elbow, so the elbow direction still matches the
                // observation.
                LookAt(this[shoulder], this[elbow], skeleton[elbow]);
            }
            else
            {
                this[clavicle].transform.localRotation = this[clavicle].LocalRotation;
            }

            LookAt(this[elbow], this[wrist], skeleton[wrist]);

            // Undoes the shoulder move made at the start, after every rotation above has used it.
            if (!MoveLimbs)
            {
                this[shoulder].transform.localPosition = this[shoulder].LocalPosition;
            }
        }


        /// <summary>
        /// Aims the hip and then the knee so the leg follows the observed knee and ankle, then
        /// orients the ankle by foot mode. Plainer twists the ankle about the shin toward the
        /// observed big toe, None aims it at the big toe, and Advanced leaves it to Solve. With
        /// MoveLimbs off, the rig's hip position rather than the observed one anchors the limb
        /// rotation.
        /// </summary>
        private void SolveLeg(SkeletonData skeleton, Vector3 hipsForward, Keypoints hipKp, Keypoints kneeKp,
            Keypoints ankleKp, Keypoints toeKp)
        {
            var hipJointInfo = this[hipKp];
            var kneeJointInfo = this[kneeKp];
            var ankleJointInfo = this[ankleKp];
            var bigToeJointInfo = this[toeKp];

            var hip = skeleton[hipKp];
            var knee = skeleton[kneeKp];
            var ankle = skeleton[ankleKp];
            var bigToe = skeleton[toeKp];

            if (!MoveLimbs)
                hip = hipJointInfo.transform.position;
            else
                hipJointInfo.transform.position = hip;

            var legVec = ankle - hip;
            var preLeg = legVec.magnitude;
            var legDir = legVec / preLeg;

            var upperLeg = (ankle - knee).normalized;

            var rotation = skeleton.GetLimbRotation(hip, knee, ankle, out var hipsToFeet);
            // Falls back to aiming the hip at the knee on top of its current rotation in two
            // cases. The first is when the reversed hips-to-feet direction is more than about 66
            // degrees from hipsForward (dot below 0.41). The second is when hip-to-ankle and
            // knee-to-ankle are within about 13 degrees of each other (dot above 0.975), meaning a
            // nearly straight leg.
            if (Vector3.Dot(hipsForward.normalized, -hipsToFeet.normalized) < .410f ||
                Vector3.Dot(legDir, upperLeg) > .975f)
            {
                LookAt(hipJointInfo, kneeJointInfo, knee, false);
            }
            else
            {
                hipJointInfo.transform.rotation = rotation * hipJointInfo.BindPoseInverseRotation;
            }

            LookAt(kneeJointInfo, ankleJointInfo, ankle);

            if (!!Singleton<SkeletonConsumer>.Instance &&
                Singleton<SkeletonConsumer>.Instance.FootSolver == SkeletonConsumer.FootSolvers.Plainer)
            {
                // Starts from the ankle's rest local rotation, then turns it about the
                // knee-to-ankle axis by the signed angle from the rig toe's offset to the observed
                // toe's offset, both measured from the observed ankle.
                ankleJointInfo.transform.localRotation = this[ankleKp].LocalRotation;

                var prev = this[toeKp].transform.position - ankle;
                var next = bigToe - ankle;
                // Skips the twist when the dot product of the two raw offsets is at least 0.999.
                if (Vector3.Dot(prev, next) < 0.999f)
                {
                    var forward = ankle - knee;
                    var norm = forward.normalized;
                    var angle = Vector3.SignedAngle(prev, next, norm);
                    ankleJointInfo.transform.rotation = Quaternion.AngleAxis(angle, norm) *
                                                        ankleJointInfo.transform.rotation;
                }
                
            }
                    
            else if (!!Singleton<SkeletonConsumer>.Instance &&
                     Singleton<SkeletonConsumer>.Instance.FootSolver == SkeletonConsumer.FootSolvers.None)
            {
                // Aims the ankle from the observed ankle position at the observed big toe.
                LookAt(ankleJointInfo, bigToeJointInfo, ankle, bigToe);
            }


            if (!MoveLimbs)
            {
                hipJointInfo.transform.localPosition = hipJointInfo.LocalPosition;
            }
        }
    }

    /// <summary>
    /// Fits a foot frame to each side's heel and toe keypoints and carries each ankle's calibrated
    /// offset into it, giving the ankle world rotations that SkeletonInfo.Solve applies in Advanced
    /// mode. Init must run before Solve, which reads the FootInfo objects that Init creates.
    /// </summary>
    public class FootContactSolver
    {
        public FootInfo LeftFootInfo;
        public FootInfo RightFootInfo;

        public void Init(Transform lAnkle, Transform rAnkle, Transform lFoot, Transform rFoot)
        {
            LeftFootInfo = new FootInfo(lAnkle, lFoot);
            RightFootInfo = new FootInfo(rAnkle, rFoot);
        }

        /// <summary>
        /// Each foot uses its knee-to-ankle vector as the up hint for its frame.
        /// </summary>
        internal void Solve(SkeletonData skeletonData)
        {
            LeftFootInfo.Solve(skeletonData.Positions,
                (int) Keypoints.LKnee,
                (int) Keypoints.LAnkle,
                (int) Keypoints.LHeel,
                (int) Keypoints.LBigToe,
                (int) Keypoints.LSmallToe);

            RightFootInfo.Solve(skeletonData.Positions,
                (int) Keypoints.RKnee,
                (int) Keypoints.RAnkle,
                (int) Keypoints.RHeel,
                (int) Keypoints.RBigToe,
                (int) Keypoints.RSmallToe);
        }

        /// <summary>
        /// Records the ankle's pose relative to its foot transform at construction. On each Solve,
        /// it rebuilds an ankle world position and rotation from a foot frame fitted to the
        /// observed points, optionally blended with the previous output.
        /// </summary>
        public class FootInfo
        {
            public Transform Ankle;

            public Vector3 AnkleLocalPosition;
            public Quaternion AnkleRotationOffset;
            public Vector3 OutAnkleWorldPosition = Vector3.zero;
            public Quaternion OutAnkleWorldRotation = Quaternion.identity;

            public FootInfo(Transform ankle, Transform foot)
            {
                Ankle = ankle;
                // The inverse leaves out the foot's scale, matching the unit-scale frames
                // SolveFoot returns.
                var footMatrixInv = Matrix4x4.TRS(foot.position, foot.rotation, Vector3.one).inverse;
                AnkleLocalPosition = footMatrixInv.MultiplyPoint(Ankle.position) +
                                     foot.forward * 0.03f; // It's more artist friendly if it's a bit in front;

                // Ankle rotation in the foot's frame; Solve recovers the ankle rotation as
                // footMatrix.rotation * AnkleRotationOffset.
                AnkleRotationOffset = Quaternion.Inverse(foot.rotation) * ankle.rotation;
            }

            /// <summary>
            /// Forward runs from the heel to the toe midpoint, and x is upVector with its component
            /// along the foot removed. The toe spread (bigToe - smallToe) is also made
            /// perpendicular to the foot and flipped onto the +z side, so toeZ = forward × toeDir
            /// shares x's hemisphere and the FootUpBias lerp cannot cancel out. A bias of 0 uses
            /// the toe-based normal and 1 the knee-based up. Position is the middle of the foot,
            /// shifted FootUpOffset along -outZ.
            /// </summary>
            public static Matrix4x4 SolveFoot(Vector3 heel, Vector3 bigToe, Vector3 smallToe, Vector3 upVector)
            {
                var foot = 0.5f * (smallToe + bigToe) - heel;
                // A heel-to-toe vector shorter than about 0.0032 (squared length under 0.00001)
                // gives no usable direction, so identity is returned.
                if (foot.sqrMagnitude < 0.00001f)
                {
                    return Matrix4x4.identity;
                }

                Vector3 footDir = foot.normalized;
                Vector3 projectOnPlane = Vector3.ProjectOnPlane(upVector, footDir);
                projectOnPlane.Normalize();
                Vector3 z = Vector3.Cross(projectOnPlane, footDir).normalized;
                Vector3 x = Vector3.Cross(footDir, z).normalized;
                var diff = bigToe - smallToe;
                var diffProj = Vector3.ProjectOnPlane(diff.normalized, footDir).normalized;
                var toeDir = diffProj.normalized;
                if (Vector3.Dot(toeDir, z) < 0)
                {
                    toeDir = -toeDir;
                }

                var toeZ = Vector3.Cross(footDir, toeDir);
                // The lerped vector is not normalized; LookRotation uses only its direction.
                Vector3 outZ = Vector3.Lerp(toeZ.normalized, x, Singleton<SkeletonConsumer>.Instance.FootUpBias);
                Vector3 pos = heel + 0.5f * foot -
                              Singleton<SkeletonConsumer>.Instance.FootUpOffset * outZ;
                Quaternion rotation = footDir == Vector3.zero
                    ? Quaternion.identity
                    : Quaternion.LookRotation(footDir, outZ);
                return Matrix4x4.TRS(pos, rotation, Vector3.one);
            }

            /// <summary>
            /// Position smoothing weights the previous output by
            /// clamp01(FootPositionalSmoothingFactor): 0.7 keeps 70% of last frame and takes 30% of
            /// the new ankle position. Rotation smoothing works the same way with Slerp. An output
            /// still at Vector3.zero or identity counts as no previous frame, so that frame takes
            /// the raw result.
            /// </summary>
            public void Solve(Vector3[] positions, int knee, int ankle, int heel, int bigToe, int smallToe)
            {
                var upVector = positions[knee] - positions[ankle];
                var footMatrix = SolveFoot(
                    positions[heel], positions[bigToe], positions[smallToe],
                    upVector);

                var skeletonProvider = Singleton<SkeletonConsumer>.Instance;

                var frameAnkleRawWorldPosition =
                    footMatrix.MultiplyPoint(AnkleLocalPosition);
                var frameAnkleWorldRotation = footMatrix.rotation * AnkleRotationOffset;

                if (OutAnkleWorldPosition != Vector3.zero &&
                    skeletonProvider.EnableFootPositionalSmoothing && skeletonProvider.FootPositionalSmoothingFactor > 0)
                {
                    float amount = Mathf.Clamp01(skeletonProvider.FootPositionalSmoothingFactor);
                    OutAnkleWorldPosition = Vector3.Lerp(frameAnkleRawWorldPosition, OutAnkleWorldPosition, amount);
                }
                else
                {
                    OutAnkleWorldPosition = frameAnkleRawWorldPosition;
                }

                if (OutAnkleWorldRotation != Quaternion.identity &&
                    skeletonProvider.EnableFootRotationalSmoothing && skeletonProvider.FootRotationSmoothingFactor > 0)
                {
                    float amount = Mathf.Clamp01(skeletonProvider.FootRotationSmoothingFactor);
                    OutAnkleWorldRotation =
                        Quaternion.Slerp(frameAnkleWorldRotation, OutAnkleWorldRotation, amount);
                }
                else
                {
                    OutAnkleWorldRotation = frameAnkleWorldRotation;
                }
            }
        }
    }
}
