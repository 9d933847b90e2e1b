/*
 * Turns one tracked person's per-frame joint positions into a posed, optionally rescaled character
 * rig, and draws line gizmos for its skeleton. The constructor measures the rig's bone lengths
 * into _originalJointLengths and copies them into _currentJointLengths. Update then rebuilds
 * _positions from the incoming array, keeping those lengths and taking only directions from the
 * input, and adds smoothing, ground clamping and NaN repair. SolveIK hands the result to the
 * character solver and rotates wrists and fingers. ApplyAutoScale changes bone scales and
 * re-measures _currentJointLengths, which the next Update uses. The arrays share one 67-entry
 * layout: body joints come first, the right hand is 25–45 and the left hand is 46–66.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OBDALIO.Unity.SDK.Utilities;
using UnityEngine;

namespace OBDALIO.Unity.SDK
{
    public sealed class Person
    {
        /// <summary>
        /// Filled from the model's child colliders on the first read of Colliders, then reused;
        /// colliders added later are not picked up.
        /// </summary>
        private readonly Lazy<Collider[]> _colliders;
        private NeckToHeadRotationSmooth _neckToHeadRotationSmooth;
        private GameObject _idLabel;
        private Animator _animator;
        private Transform _rootBone;
        /// <summary>
        /// Root bone local scale at construction. ResetScale restores it, and the uniform scale is
        /// always applied as a multiple of it.
        /// </summary>
        private Vector3 _rootBoneInitialScale;
        private NonUniformScale _noneUniformScale;
        /// <summary>
        /// Accepted uniform-scale estimates. The list is sorted in place to read the median and is
        /// emptied by ResetScale.
        /// </summary>
        private List<float> _uniformScaleSamples = new List<float>();
        private float _lastScaleTimestamp;
        /// <summary>
        /// Current uniform factor; it eases toward the sample median rather than jumping to it.
        /// </summary>
        private float _uniformScale = 1f;
        private AR51Character _ar51Char;
        /// <summary>
        /// Indexed by child joint: each entry is the rig distance from that joint's parent at
        /// construction. Entries that no measurement writes stay 0.
        /// </summary>
        private float[] _originalJointLengths;
        private float _originalShouldersSpan;
        /// <summary>
        /// Same layout as _originalJointLengths, but re-measured from the rig after every scale
        /// change; SetPose reads these lengths.
        /// </summary>
        private float[] _currentJointLengths;
        /// <summary>
        /// Smoothed positions of the previous Update. They drive temporal smoothing, NaN repair and
        /// the velocity in Predict.
        /// </summary>
        private Vector3[] _prevPositions;
        /// <summary>
        /// Smoothed, length-constrained output positions that the solvers read.
        /// </summary>
        private Vector3[] _positions;
        /// <summary>
        /// Copy of the latest input. Predict may push it forward, and auto-scale and the raw gizmo
        /// read it.
        /// </summary>
        private Vector3[] _rawPositions;
        private float _hipHeight;
        /// <summary>
        /// Height of the left foot's first child above the left foot, taken at the last
        /// CopyBodyJointLengthTo; OffsetFoot uses it.
        /// </summary>
        private float _feetYOffset;
        private Quaternion _headInitRotation;
        private Quaternion _neckInitLocalRotation;
        private Skeleton _lastSkeleton;
        /// <summary>
        /// Rig distance between the index and little proximal bones of the left hand, measured once
        /// in InitHandLengths.
        /// </summary>
        private float _leftWristOriginalLength;
        private float _rightWristOriginalLength;
        public Color JointColor;
        /// <summary>
        /// Hand joint index (25–66) to rig transform; the fingertip entries are the first child of
        /// each distal bone.
        /// </summary>
        private Dictionary<int, Transform> _handTransformByJointIndex;
        /// <summary>
        /// Bind-pose record for every transform in _handTransformByJointIndex, under the same keys.
        /// </summary>
        private Dictionary<int, FingerJointInfo> _fingerInfoByJointIndex;
        /// <summary>
        /// Wrist bone rotation relative to a frame built from its own knuckles at bind pose;
        /// UpdateWristRotation multiplies it back in.
        /// </summary>
        private Quaternion _leftWristRotation;
        private Quaternion _rightWristRotation;
        /// <summary>
        /// Keeps finger smoothing off until StorePrevLocalRotations has run once.
        /// </summary>
        private bool _isFirstFingerUpdate = true;
        /// <summary>
        /// Per-joint eased velocity used by Predict.
        /// </summary>
        private Vector3[] _momentum;
        private static HandJoints _hand;
        private static Transform[] _handJoints;
        private static Quaternion[] _handBindPose;
        private static Quaternion[] _handLocalBindPose;
        private GameObject _skeletonGizmoParent;
        /// <summary>
        /// Pool of line renderers reused across DrawGizmo passes.
        /// </summary>
        private List<LineRenderer> _lineRenderers = new List<LineRenderer>();
        /// <summary>
        /// Number of pooled lines used so far in the current DrawGizmo pass.
        /// </summary>
        private int _lineRendererIndex;

        /// <summary>
        /// Compares by reference against the consumer's current active person.
        /// </summary>
        public bool IsActivePerson => SkeletonConsumer.Instance.ActivePerson == this;
        public string Id { get; private set; }
        public AR51Character Character { get; private set; }
        public GameObject Model { get; private set; }
        public AR51Character CharacterPrefab { get; private set; }
        public Transform[] RootBoneDFS { get; private set; }
        public Transform[] Bones { get; private set; }
        /// <summary>
        /// One gizmo per bone of RootBoneDFS, in the same order; set only in the constructor.
        /// </summary>
        public JointGizmo[] JointGizmos { get; }

        public Color TintColor { get; private set; }
        public DateTime LastUpdate { get; private set; }
        public bool IsAPose { get; private set; }
        public bool IsModelVisible { get; private set; }
        /// <summary>
        /// Reads activeSelf, so it stays true when only a parent of Model is inactive.
        /// </summary>
        public bool IsModelGameObjectActive => Model.activeSelf;

        public bool IsSkeletonVisible { get; private set; }
        public bool IsAutoScaled { get; private set; }

        /// <summary>
        /// No bounds check; the index must fit the array built by the last Update.
        /// </summary>
        public Vector3 GetPosition(int jointIndex) => _positions[jointIndex];
        public Vector3 GetRawPosition(int jointIndex) => _rawPositions[jointIndex];

        /// <summary>
        /// Used as the length function for non-uniform scaling, so scale samples come from the
        /// unsmoothed input.
        /// </summary>
        private float GetRawLength(int a, int b) => (_rawPositions[b] - _rawPositions[a]).magnitude;

        /// <summary>
        /// Midpoint of joints 15 and 16, the two points DrawHeadGizmo treats as the eyes.
        /// </summary>
        public Vector3 HeadPosition => 0.5f * (_positions[16] + _positions[15]);

        // all positions of the person
        public Vector3[] Positions => _positions;
        /// <summary>
        /// Both properties return the live arrays. Update allocates new ones when the joint count
        /// changes, so a caller holding an old reference stops seeing updates.
        /// </summary>
        public Vector3[] RawPositions => _rawPositions;


        // Colliders search
        public Collider[] Colliders => _colliders.Value;

        // head and neck
        public Transform HeadJoint { get; private set; }
        /// <summary>
        /// Captured in the constructor; SetHeadRotation and GetHeadRotation express head turns
        /// relative to it.
        /// </summary>
        public Quaternion HeadInitRotation => _headInitRotation;
        public Transform NeckJoint { get; private set; }
        public Quaternion NeckInitLocalRotation => _neckInitLocalRotation;

        /// <summary>
        /// Resolved through the map filled in InitHandLengths, which the constructor runs before
        /// anything reads it.
        /// </summary>
        public Transform LeftWristJoint => _handTransformByJointIndex[46];
        public Transform[] LeftWristJointDFS { get; private set; }

        public Transform RightWristJoint => _handTransformByJointIndex[25];

        public Transform[] RightWristJointDFS { get; private set; }
        public Skeleton LastSkeleton
        {
            get => _lastSkeleton;
            // Confidence is replaced only when the new skeleton carries values. A null skeleton or
            // an empty list keeps the previous confidences.
            set
            {
                _lastSkeleton = value;
                // The vision server's confidence, one a keypoint, comes with its skeletons.
                if (value?.skeletonReply?.Confidence.Length > 0)
                    Confidence = value.skeletonReply.Confidence.ToByteArray().ConvertToArray<float>();
            }
        }

        /// <summary>
        /// Starts as 67 zeros. With IgnoreLowConfidence on, a zero makes finger and wrist updates
        /// skip that joint, so hands stay unposed until a skeleton with confidences arrives.
        /// </summary>
        public float[] Confidence { get; private set; } = new float[67];

        public double CreationTime { get; private set; }
        /// <summary>
        /// Returns 0 until a skeleton is assigned; after that, the skeleton's CaptureTimestamp
        /// minus CreationTime.
        /// </summary>
        public double TimeSinceCreation
        {
            get
            {
                if (_lastSkeleton != null)
                    return _lastSkeleton.CaptureTimestamp - CreationTime;
                return 0;
            }
        }

        public GameObject IdLabel { get; set; }

        // Scale support
        public AutoScaleMode AutoScaleModeOverride { get; private set; }

        /// <summary>
        /// Puts the root bone and every non-uniform joint back at their initial local scales, drops
        /// the uniform samples, and re-measures _currentJointLengths so SetPose stops using scaled
        /// lengths.
        /// </summary>
        public void ResetScale()
        {
            _rootBone.localScale = _rootBoneInitialScale;

            _noneUniformScale.Reset();
            _uniformScaleSamples.Clear();

            IsAutoScaled = false;

            CopyBodyJointLengthTo(_currentJointLengths);
        }

        /// <summary>
        /// The guards run in order. Disabled returns without touching IsAutoScaled. Missing rig
        /// lengths log an error. If any joint listed in NoneZeroJointsForAutoScale is exactly zero
        /// in the raw input, it counts as not tracked and the frame is skipped.
        /// </summary>
        public void ApplyAutoScale(AutoScaleMode mode)
        {
            if (mode == AutoScaleMode.Disabled)
                return;

            if (_originalJointLengths == null)
            {
                Debug.LogError("Cannot apply auto scale on person. Joint lengths are not set.");
                return;
            }

            // Don't apply scale when joints are not present
            if (SkeletonConsumer.NoneZeroJointsForAutoScale.Any(ji => _rawPositions[ji] == Vector3.zero))
                return;

            // IsAutoScaled is set whenever a mode runs, even if every sample in this frame was
            // rejected. That flag is what makes a later switch to Disabled call ResetScale.
            switch (mode)
            {
                case AutoScaleMode.Disabled:
                    IsAutoScaled = false;
                    return;
                case AutoScaleMode.NonUniform:
                    ApplyAutoNonUniformScale(GetRawLength);
                    IsAutoScaled = true;
                    break;
                case AutoScaleMode.Uniform:
                    ApplyUniformScale();
                    IsAutoScaled = true;
                    break;
                case AutoScaleMode.AdvancedNonUniform:
                    // This mode delegates to the character component; Person does not re-measure
                    // _currentJointLengths here.
                    _ar51Char.ApplyAutoScale();
                    IsAutoScaled = true;
                    break;
            }
        }

        /// <summary>
        /// A per-model override wins unless it is Disabled. Example: with override Disabled and
        /// global Uniform, Uniform runs. When both are Disabled and the person was scaled,
        /// ResetScale runs once, because it clears IsAutoScaled.
        /// </summary>
        public void ApplyAutoScale()
        {
            AutoScaleMode mode = AutoScaleModeOverride == AutoScaleMode.Disabled ? SkeletonConsumer.Instance.AutoScaleMode : AutoScaleModeOverride;
            if (mode != AutoScaleMode.Disabled)
            {
                ApplyAutoScale(mode);
                return;
            }

            if (IsAutoScaled)
            {
                ResetScale();
            }
        }

        /// <summary>
        /// Collects uniform-scale estimates and applies their median every AutoScaleSamplesModulo
        /// accepted samples, plus once more when the count passes AutoScaleMaxSamples; after that
        /// it freezes. Example with modulo 5 and max 20: it applies after samples 5, 10, 15, 20 and
        /// 21, then every later call returns at the first check.
        /// </summary>
        private void ApplyUniformScale()
        {
            if (_uniformScaleSamples.Count > SkeletonConsumer.Instance.AutoScaleMaxSamples)
                return;

            // Measured distance between joints 5 and 2 divided by the rig's upper-arm span: a
            // shoulder-width ratio.
            float prevScale = GetRawLength(5, 2) / _originalShouldersSpan;

            // Averages four limb ratios (left arm 5-6-7, right arm 2-3-4, left leg 12-13-14, right
            // leg 9-10-11), each a measured two-segment length over the rig's, then weights that
            // half and the shoulder ratio half. Example: limbs at 1.1 and shoulders at 0.9 give
            // 0.5·1.1 + 0.5·0.9 = 1.0.
            var scaleSample = 0.25f * ((GetRawLength(5, 6) + GetRawLength(6, 7)) / (_originalJointLengths[6] + _originalJointLengths[7]) +
                                       (GetRawLength(2, 3) + GetRawLength(3, 4)) / (_originalJointLengths[3] + _originalJointLengths[4]) +
                                       (GetRawLength(12, 13) + GetRawLength(13, 14)) / (_originalJointLengths[13] + _originalJointLengths[14]) +
                                       (GetRawLength(9, 10) + GetRawLength(10, 11)) / (_originalJointLengths[10] + _originalJointLengths[11])) * 0.5f + 0.5f * prevScale;

            // Comparing the clamp to the value itself rejects anything outside [MinAutoScale,
            // MaxAutoScale]; rejected samples are not counted.
            if (Mathf.Clamp(scaleSample, SkeletonConsumer.Instance.MinAutoScale, SkeletonConsumer.Instance.MaxAutoScale) != scaleSample)
            {
                this.Log($"Ignoring scale, calculated scale is not valid: {scaleSample}");
                return;
            }

            _uniformScaleSamples.Add(scaleSample);

            // Between application points the sample is only stored.
            if ((_uniformScaleSamples.Count % SkeletonConsumer.Instance.AutoScaleSamplesModulo != 0) && _uniformScaleSamples.Count <= SkeletonConsumer.Instance.AutoScaleMaxSamples)
                return;

            _lastScaleTimestamp = Time.time;

            // Sorting in place is harmless because only the median is read. For an even count it
            // takes the upper middle; with 4 samples that is index 2, the third smallest.
            _uniformScaleSamples.Sort();
            float median = _uniformScaleSamples[_uniformScaleSamples.Count / 2];
            // Eases a quarter of the way toward the median on each update, from the rig's own
            // scale of 1.
            _uniformScale = Mathf.Lerp(_uniformScale, median, 0.25f);
            // Scaling the root bone scales the whole rig relative to its initial scale.
            _rootBone.localScale = _rootBoneInitialScale * _uniformScale;

            // Bone positions moved, so lengths are re-measured for the next SetPose.
            CopyBodyJointLengthTo(_currentJointLengths);
        }

        /// <summary>
        /// Estimates a scale for the hips and for each shoulder, elbow, hip and knee bone from
        /// measured segment lengths. Order matters. The hip factor is sampled first and divides
        /// every limb sample. Each upper segment is sampled before its lower one, because the lower
        /// sample divides by the upper segment's current Scale, removing scale already set higher
        /// in the chain. Measurements outside configured ranges add no sample.
        /// </summary>
        public void ApplyAutoNonUniformScale(Func<int, int, float> getLengthFunc)
        {
            SkeletonConsumer consumer = SkeletonConsumer.Instance;

            // Calculate Hips and the associated scale
            float hipSpan = getLengthFunc(8, 5);
            // Joint 8 is the hip midpoint, so these are the distances from it to the left (5) and
            // right (2) shoulders, the same spans stored at entries 5 and 2.
            float chestSpan = getLengthFunc(8, 2);
            // Both sides must be plausible before the torso sample counts. Example: spans 0.55 and
            // 0.5 against rig lengths of 0.5 each give a hip sample of 0.5·1.1 + 0.5·1.0 = 1.05.
            if (Utils.InRange(hipSpan, consumer.MinTorsoSpanInMeters, consumer.MaxTorsoSpanInMeters) &&
                Utils.InRange(chestSpan, consumer.MinTorsoSpanInMeters, consumer.MaxTorsoSpanInMeters))
            {
                // Validation for hip span
                // Add new hip scale sample
                float hipScale = 0.5f * (hipSpan / _originalJointLengths[5]) +
                             0.5f * (chestSpan / _originalJointLengths[2]);

                // Set the scale for non uniform loss function
                _noneUniformScale.Hips.AddSample(hipScale);
            }

            // Read after the possible new sample, so this frame's torso measurement already
            // affects the limb samples. If no sample was ever accepted, it is 1.
            float hipScaleFactor = _noneUniformScale.Hips.Scale;

            // Calculate left and right wing scale
            bool isSymmetrical = consumer.IsAutoScaleSymmetrical;
            bool useMinimalHipScale = consumer.IsAutoScaleLegMinimal;

            float leftShoulderScale = _noneUniformScale.LeftShoulder.Scale;
            // Validate left arm data
            float leftShoulderLength = getLengthFunc(5, 6);
            // Each arm segment must lie within half the configured arm-span range. Example: a
            // range of 0.4–1.0 accepts segments of 0.2–0.5.
            if (Mathf.Clamp(leftShoulderLength, consumer.MinArmSpanInMeters / 2f, consumer.MaxArmSpanInMeters / 2f) == leftShoulderLength)
            {
                // Add new left shoulder scale sample
                leftShoulderScale =
                                leftShoulderLength / _originalJointLengths[6] /
                                hipScaleFactor;
                // In symmetrical mode each side also receives the other side's samples, so both
                // sides converge to shared values.
                _noneUniformScale.LeftShoulder.AddSample(leftShoulderScale);

                // Add new right shoulder scale sample if symmetrical is enabled
                if (isSymmetrical)
                    _noneUniformScale.RightShoulder.AddSample(leftShoulderScale);
            }


            float leftElbowLength = getLengthFunc(6, 7);
            if (Mathf.Clamp(leftElbowLength, consumer.MinArmSpanInMeters / 2f, consumer.MaxArmSpanInMeters / 2f) == leftElbowLength)
            {
                // Uses LeftShoulder.Scale after this frame's shoulder sample, so the elbow sample
                // reflects the updated shoulder.
                float leftElbowScale = leftElbowLength /
                                       _originalJointLengths[7] /
                                       (_noneUniformScale.LeftShoulder.Scale * hipScaleFactor);
                _noneUniformScale.LeftElbow.AddSample(leftElbowScale);
                if (isSymmetrical)
                    _noneUniformScale.RightElbow.AddSample(leftElbowScale);
            }

            float leftHipScale = _noneUniformScale.LeftHip.Scale;
            // Validation for left hip data
            float leftHipLength = getLengthFunc(12, 13);
            if (Mathf.Clamp(leftHipLength, consumer.MinLegSpanInMeters / 2f, consumer.MaxLegSpanInMeters / 2f) == leftHipLength)
            {
                // Add new left hip scale sample
                leftHipScale = leftHipLength / _originalJointLengths[13] /
                               hipScaleFactor;
                // useMinimalHipScale only matters in SmoothMean sampling, where it discards
                // samples larger than the current scale.
                _noneUniformScale.LeftHip.AddSample(leftHipScale, useMinimalHipScale);

                if (isSymmetrical)
                    _noneUniformScale.RightHip.AddSample(leftHipScale, useMinimalHipScale);
            }

            // Validation for left knee
            float leftKneeLength = getLengthFunc(13, 14);
            if (Mathf.Clamp(leftKneeLength, consumer.MinLegSpanInMeters / 2f, consumer.MaxLegSpanInMeters / 2f) == leftKneeLength)
            {
                float leftKneeScale = leftKneeLength /
                                      _originalJointLengths[14] /
                                      (_noneUniformScale.LeftHip.Scale * hipScaleFactor);
                _noneUniformScale.LeftKnee.AddSample(leftKneeScale, useMinimalHipScale);
                if (isSymmetrical)
                    _noneUniformScale.RightKnee.AddSample(leftKneeScale, useMinimalHipScale);
            }

            // The right side repeats the left-side logic on joints 2-3-4 and 9-10-11. With
            // symmetry on, its samples reach the left side after the left side's own samples for
            // this frame.
            float rightShoulderScale = _noneUniformScale.RightShoulder.Scale;
            // Validation for right shoulder data
            float rightShoulderLength = getLengthFunc(2, 3);
            if (Mathf.Clamp(rightShoulderLength, consumer.MinArmSpanInMeters / 2f, consumer.MaxArmSpanInMeters / 2f) == rightShoulderLength)
            {
                rightShoulderScale = rightShoulderLength /
                                     _originalJointLengths[3] /
                                     hipScaleFactor;
                _noneUniformScale.RightShoulder.AddSample(rightShoulderScale);
                if (isSymmetrical)
                    _noneUniformScale.LeftShoulder.AddSample(rightShoulderScale);
            }



            float rightElbowLength =
                getLengthFunc(3, 4);
            if (Mathf.Clamp(rightElbowLength, consumer.MinArmSpanInMeters / 2f, consumer.MaxArmSpanInMeters / 2f) == rightElbowLength)
            {
                float rightElbowScale = rightElbowLength /
                                        _originalJointLengths[4] /
                                        (_noneUniformScale.RightShoulder.Scale * hipScaleFactor);
                _noneUniformScale.RightElbow.AddSample(rightElbowScale);
                if (isSymmetrical)
                    _noneUniformScale.LeftElbow.AddSample(rightElbowScale);
            }

            float rightHipScale = _noneUniformScale.RightHip.Scale;
            // Validation for right hip data
            float rightHipLength = getLengthFunc(9, 10);
            if (Mathf.Clamp(rightHipLength, consumer.MinLegSpanInMeters / 2f, consumer.MaxLegSpanInMeters / 2f) == rightHipLength)
            {
                // Add new right hip scale sample
                rightHipScale = rightHipLength /
                                  _originalJointLengths[10] / hipScaleFactor;

                _noneUniformScale.RightHip.AddSample(rightHipScale, useMinimalHipScale);

                if (isSymmetrical)
                    _noneUniformScale.LeftHip.AddSample(rightHipScale, useMinimalHipScale);
            }

            // Validation for right knee
            float rightKneeLength = getLengthFunc(10, 11);
            if (Mathf.Clamp(rightKneeLength, consumer.MinLegSpanInMeters / 2f, consumer.MaxLegSpanInMeters / 2f) == rightKneeLength)
            {
                float rightKneeScale = rightKneeLength /
                                       _originalJointLengths[11] /
                                       (_noneUniformScale.RightHip.Scale * hipScaleFactor);
                _noneUniformScale.RightKnee.AddSample(rightKneeScale, useMinimalHipScale);
                if (isSymmetrical)
                    _noneUniformScale.LeftKnee.AddSample(rightKneeScale, useMinimalHipScale);
            }

            // Bone scales changed, so lengths are re-measured for SetPose.
            CopyBodyJointLengthTo(_currentJointLengths);
        }

        private void InitHandLengths()
        {
            // calculate rotation for wrist animator bone
            _leftWristRotation = GetWristRotation(HumanBodyBones.LeftHand, HumanBodyBones.LeftIndexProximal, HumanBodyBones.LeftMiddleProximal, HumanBodyBones.LeftLittleProximal);
            // Both wrist offsets are taken from the untouched bind pose, before any hand solving
            // rotates the rig.
            _rightWristRotation = GetWristRotation(HumanBodyBones.RightHand, HumanBodyBones.RightIndexProximal, HumanBodyBones.RightMiddleProximal, HumanBodyBones.RightLittleProximal);
            // Per finger the keys run proximal, intermediate, distal, then the distal bone's first
            // child as the tip. Keys 25–45 are the right hand and 46–66 the left, so matching
            // joints on the two hands differ by 21.
            _handTransformByJointIndex = new Dictionary<int, Transform>
            {

                // Right Hand
                // Wrist		
                { 25, _animator.GetBoneTransform(HumanBodyBones.RightHand) },
                // Thumb
                { 26, _animator.GetBoneTransform(HumanBodyBones.RightThumbProximal) },
                { 27, _animator.GetBoneTransform(HumanBodyBones.RightThumbIntermediate) },
                { 28, _animator.GetBoneTransform(HumanBodyBones.RightThumbDistal) },
                { 29, _animator.GetBoneTransformChild(HumanBodyBones.RightThumbDistal) },
                // Index
                { 30, _animator.GetBoneTransform(HumanBodyBones.RightIndexProximal) },
                { 31, _animator.GetBoneTransform(HumanBodyBones.RightIndexIntermediate) },
                { 32, _animator.GetBoneTransform(HumanBodyBones.RightIndexDistal) },
                { 33, _animator.GetBoneTransformChild(HumanBodyBones.RightIndexDistal) },
                // Middle
                { 34, _animator.GetBoneTransform(HumanBodyBones.RightMiddleProximal) },
                { 35, _animator.GetBoneTransform(HumanBodyBones.RightMiddleIntermediate) },
                { 36, _animator.GetBoneTransform(HumanBodyBones.RightMiddleDistal) },
                { 37, _animator.GetBoneTransformChild(HumanBodyBones.RightMiddleDistal) },
                // Ring
                { 38, _animator.GetBoneTransform(HumanBodyBones.RightRingProximal) },
                { 39, _animator.GetBoneTransform(HumanBodyBones.RightRingIntermediate) },
                { 40, _animator.GetBoneTransform(HumanBodyBones.RightRingDistal) },
                { 41, _animator.GetBoneTransformChild(HumanBodyBones.RightRingDistal) },
                // Little
                { 42, _animator.GetBoneTransform(HumanBodyBones.RightLittleProximal) },
                { 43, _animator.GetBoneTransform(HumanBodyBones.RightLittleIntermediate) },
                { 44, _animator.GetBoneTransform(HumanBodyBones.RightLittleDistal) },
                { 45, _animator.GetBoneTransformChild(HumanBodyBones.RightLittleDistal) },

                // Left Hand
                // Wrist		
                { 46, _animator.GetBoneTransform(HumanBodyBones.LeftHand) },
                // Thumb
                { 47, _animator.GetBoneTransform(HumanBodyBones.LeftThumbProximal) },
                { 48, _animator.GetBoneTransform(HumanBodyBones.LeftThumbIntermediate) },
                { 49, _animator.GetBoneTransform(HumanBodyBones.LeftThumbDistal) },
                { 50, _animator.GetBoneTransformChild(HumanBodyBones.LeftThumbDistal) },
                // Index
                { 51, _animator.GetBoneTransform(HumanBodyBones.LeftIndexProximal) },
                { 52, _animator.GetBoneTransform(HumanBodyBones.LeftIndexIntermediate) },
                { 53, _animator.GetBoneTransform(HumanBodyBones.LeftIndexDistal) },
                { 54, _animator.GetBoneTransformChild(HumanBodyBones.LeftIndexDistal) },
                // Middle
                { 55, _animator.GetBoneTransform(HumanBodyBones.LeftMiddleProximal) },
                { 56, _animator.GetBoneTransform(HumanBodyBones.LeftMiddleIntermediate) },
                { 57, _animator.GetBoneTransform(HumanBodyBones.LeftMiddleDistal) },
                { 58, _animator.GetBoneTransformChild(HumanBodyBones.LeftMiddleDistal) },
                // Ring
                { 59, _animator.GetBoneTransform(HumanBodyBones.LeftRingProximal) },
                { 60, _animator.GetBoneTransform(HumanBodyBones.LeftRingIntermediate) },
                { 61, _animator.GetBoneTransform(HumanBodyBones.LeftRingDistal) },
                { 62, _animator.GetBoneTransformChild(HumanBodyBones.LeftRingDistal) },
                // Little
                { 63, _animator.GetBoneTransform(HumanBodyBones.LeftLittleProximal) },
                { 64, _animator.GetBoneTransform(HumanBodyBones.LeftLittleIntermediate) },
                { 65, _animator.GetBoneTransform(HumanBodyBones.LeftLittleDistal) },
                { 66, _animator.GetBoneTransformChild(HumanBodyBones.LeftLittleDistal) },
            };
            // Built from the current pose, which must still be the bind pose. The wrist entries
            // record the rotation of the wrist bone's parent.
            _fingerInfoByJointIndex = new Dictionary<int, FingerJointInfo>();

            foreach (var pair in _handTransformByJointIndex)
                _fingerInfoByJointIndex[pair.Key] = new FingerJointInfo(pair.Value);

            // Each entry is measured from the joint's parent in the chain: wrist to proximal for
            // the first finger bone, then bone to bone. Tip entries measure a distal bone to its
            // first child and fail if it has none. Entries 25 and 46 overwrite the forearm lengths
            // with the lower-arm-to-hand distance.
            _originalJointLengths[25] = GetLength(HumanBodyBones.RightLowerArm, HumanBodyBones.RightHand);
            _originalJointLengths[26] = GetLength(HumanBodyBones.RightHand, HumanBodyBones.RightThumbProximal);
            _originalJointLengths[27] = GetLength(HumanBodyBones.RightThumbProximal, HumanBodyBones.RightThumbIntermediate);
            _originalJointLengths[28] = GetLength(HumanBodyBones.RightThumbIntermediate, HumanBodyBones.RightThumbDistal);
            _originalJointLengths[29] = GetLengthToChild(HumanBodyBones.RightThumbDistal);
            _originalJointLengths[30] = GetLength(HumanBodyBones.RightHand, HumanBodyBones.RightIndexProximal);
            _originalJointLengths[31] = GetLength(HumanBodyBones.RightIndexProximal, HumanBodyBones.RightIndexIntermediate);
            _originalJointLengths[32] = GetLength(HumanBodyBones.RightIndexIntermediate, HumanBodyBones.RightIndexDistal);
            _originalJointLengths[33] = GetLengthToChild(HumanBodyBones.RightIndexDistal);
            _originalJointLengths[34] = GetLength(HumanBodyBones.RightHand, HumanBodyBones.RightMiddleProximal);
            _originalJointLengths[35] = GetLength(HumanBodyBones.RightMiddleProximal, HumanBodyBones.RightMiddleIntermediate);
            _originalJointLengths[36] = GetLength(HumanBodyBones.RightMiddleIntermediate, HumanBodyBones.RightMiddleDistal);
            _originalJointLengths[37] = GetLengthToChild(HumanBodyBones.RightMiddleDistal);
            _originalJointLengths[38] = GetLength(HumanBodyBones.RightHand, HumanBodyBones.RightRingProximal);
            _originalJointLengths[39] = GetLength(HumanBodyBones.RightRingProximal, HumanBodyBones.RightRingIntermediate);
            _originalJointLengths[40] = GetLength(HumanBodyBones.RightRingIntermediate, HumanBodyBones.RightRingDistal);
            _originalJointLengths[41] = GetLengthToChild(HumanBodyBones.RightRingDistal);
            _originalJointLengths[42] = GetLength(HumanBodyBones.RightHand, HumanBodyBones.RightLittleProximal);
            _originalJointLengths[43] = GetLength(HumanBodyBones.RightLittleProximal, HumanBodyBones.RightLittleIntermediate);
            _originalJointLengths[44] = GetLength(HumanBodyBones.RightLittleIntermediate, HumanBodyBones.RightLittleDistal);
            _originalJointLengths[45] = GetLengthToChild(HumanBodyBones.RightLittleDistal);
            _originalJointLengths[46] = GetLength(HumanBodyBones.LeftLowerArm, HumanBodyBones.LeftHand);
            _originalJointLengths[47] = GetLength(HumanBodyBones.LeftHand, HumanBodyBones.LeftThumbProximal);
            _originalJointLengths[48] = GetLength(HumanBodyBones.LeftThumbProximal, HumanBodyBones.LeftThumbIntermediate);
            _originalJointLengths[49] = GetLength(HumanBodyBones.LeftThumbIntermediate, HumanBodyBones.LeftThumbDistal);
            _originalJointLengths[50] = GetLengthToChild(HumanBodyBones.LeftThumbDistal);
            _originalJointLengths[51] = GetLength(HumanBodyBones.LeftHand, HumanBodyBones.LeftIndexProximal);
            _originalJointLengths[52] = GetLength(HumanBodyBones.LeftIndexProximal, HumanBodyBones.LeftIndexIntermediate);
            _originalJointLengths[53] = GetLength(HumanBodyBones.LeftIndexIntermediate, HumanBodyBones.LeftIndexDistal);
            _originalJointLengths[54] = GetLengthToChild(HumanBodyBones.LeftIndexDistal);
            _originalJointLengths[55] = GetLength(HumanBodyBones.LeftHand, HumanBodyBones.LeftMiddleProximal);
            _originalJointLengths[56] = GetLength(HumanBodyBones.LeftMiddleProximal, HumanBodyBones.LeftMiddleIntermediate);
            _originalJointLengths[57] = GetLength(HumanBodyBones.LeftMiddleIntermediate, HumanBodyBones.LeftMiddleDistal);
            _originalJointLengths[58] = GetLengthToChild(HumanBodyBones.LeftMiddleDistal);
            _originalJointLengths[59] = GetLength(HumanBodyBones.LeftHand, HumanBodyBones.LeftRingProximal);
            _originalJointLengths[60] = GetLength(HumanBodyBones.LeftRingProximal, HumanBodyBones.LeftRingIntermediate);
            _originalJointLengths[61] = GetLength(HumanBodyBones.LeftRingIntermediate, HumanBodyBones.LeftRingDistal);
            _originalJointLengths[62] = GetLengthToChild(HumanBodyBones.LeftRingDistal);
            _originalJointLengths[63] = GetLength(HumanBodyBones.LeftHand, HumanBodyBones.LeftLittleProximal);
            _originalJointLengths[64] = GetLength(HumanBodyBones.LeftLittleProximal, HumanBodyBones.LeftLittleIntermediate);
            _originalJointLengths[65] = GetLength(HumanBodyBones.LeftLittleIntermediate, HumanBodyBones.LeftLittleDistal);
            _originalJointLengths[66] = GetLengthToChild(HumanBodyBones.LeftLittleDistal);
            // ===================
            // Calculate DFS

            LeftWristJointDFS = _animator.GetQuestLeftFingerJoints();
            RightWristJointDFS = _animator.GetQuestRightFingerJoints();

            // Knuckle width from index to little proximal on each hand, in world units at
            // construction.
            _leftWristOriginalLength = (_fingerInfoByJointIndex[51].transform.position - _fingerInfoByJointIndex[63].transform.position).magnitude;
            _rightWristOriginalLength = (_fingerInfoByJointIndex[30].transform.position - _fingerInfoByJointIndex[42].transform.position).magnitude;
        }

        /// <summary>
        /// Order matters. Lengths are measured after _originalJointLengths exists. InitHandLengths
        /// runs after the body lengths. _currentJointLengths is copied only once both are filled.
        /// NonUniformScale is built after the character component is in place. The positions array
        /// is kept by reference, so the caller's entry 8 is overwritten.
        /// </summary>
        public Person(string id, GameObject model, AR51Character characterPrefab, Color tintColor, Vector3[] positions)
        {
            // initialize variables
            CreationTime = Time.time;

            Id = id;
            Model = model;
            CharacterPrefab = characterPrefab;
            Character = Model.GetComponent<AR51Character>();


            // The model must have a SkinnedMeshRenderer in its children; its root bone fixes the
            // order of RootBoneDFS and JointGizmos.
            var skinnedMeshRenderer = model.GetComponentInChildren<SkinnedMeshRenderer>();
            _rootBone = skinnedMeshRenderer.rootBone;
            Bones = skinnedMeshRenderer.bones;
            RootBoneDFS = _rootBone.DFS().ToArray();
            JointGizmos = RootBoneDFS.Select(b => b.EnsureComponent<JointGizmo>()).ToArray();
            var autoScaleOverride = model.GetComponent<AutoScaleOverride>();
            // Without an AutoScaleOverride component the override is Disabled, which defers to the
            // global mode.
            AutoScaleModeOverride = autoScaleOverride ? autoScaleOverride.AutoScaleMode : AutoScaleMode.Disabled;
            _animator = model.GetComponentInChildren<Animator>();

            TintColor = tintColor;
            _ar51Char = model.EnsureComponent<AR51Character>();
            _ar51Char.Person = this;
            _rawPositions = positions;

            // Joint 8 is the midpoint of joints 9 and 12, the points the right and left leg chains
            // hang from.
            _rawPositions[8] = 0.5f * (_rawPositions[9] + _rawPositions[12]);

            HeadJoint = _animator.GetBoneTransform(HumanBodyBones.Head);
            // The neck is taken to be the head bone's direct parent.
            NeckJoint = HeadJoint.parent;

            _headInitRotation = HeadJoint.rotation;
            _neckInitLocalRotation = NeckJoint.localRotation;

            _rootBoneInitialScale = _rootBone.localScale;


            // 67 entries match the joint layout; body entries come from CopyBodyJointLengthTo and
            // hand entries from InitHandLengths.
            _originalJointLengths = new float[67];

            // Copy Body Parts lengths
            CopyBodyJointLengthTo(_originalJointLengths);

            Transform leftWing = _animator.GetBoneTransform(HumanBodyBones.LeftUpperArm),
                      rightWing = _animator.GetBoneTransform(HumanBodyBones.RightUpperArm);
            // Upper-arm to upper-arm distance, the denominator of the shoulder ratio in
            // ApplyUniformScale.
            _originalShouldersSpan = GetLength(leftWing, rightWing);

            InitHandLengths();

            // copy all lengths to current joint lengths
            _currentJointLengths = new float[_originalJointLengths.Length];
            _originalJointLengths.CopyTo(_currentJointLengths, 0);

            // set tint color
            if (SkeletonConsumer.Instance.ApplyTintColor)
            {
                // Renderer.materials hands out per-renderer material instances, so the tint
                // changes only this model.
                var materials = model.GetComponentsInChildren<Renderer>().SelectMany(r => r.materials);
                foreach (var m in materials)
                {
                    m.color = tintColor;
                }
            }

            IsModelVisible = true;
            // The same gizmo components that JointGizmos holds, so the skeleton starts hidden.
            _rootBone.DFS().ForEach(b => b.EnsureComponent<JointGizmo>().enabled = false);
            IsSkeletonVisible = false;

            // The method group defers the child search until Colliders is first read.
            _colliders = new Lazy<Collider[]>(Model.GetComponentsInChildren<Collider>);

            _neckToHeadRotationSmooth = HeadJoint.parent.EnsureComponent<NeckToHeadRotationSmooth>();
            Model.EnsureComponent<HandIKSolver>();
            _neckToHeadRotationSmooth.Ratio = SkeletonConsumer.Instance.NeckToHeadRotationRatio;

            // Built here so every JointSamples records the bone scales before any auto-scaling.
            _noneUniformScale = new NonUniformScale(this);

            _idLabel = PersonIdLabelFactory.CreateLabel(Id, model, HeadJoint);

            // No skeleton is set and _positions is still null at this point, so the body solve and
            // SolveHandIK both skip their work.
            SolveIK();
        }

        private void CopyBodyJointLengthTo(float[] jointLengths)
        {
            CharacterBones b = _ar51Char.Bones;

            Vector3 hipPosition = 0.5f * (b.RightHip.position + b.LeftHip.position);
            // Entries 2, 5, 9 and 12 measure from the hip midpoint, matching the pelvis-rooted
            // torso and leg chains in Update.
            jointLengths[2] = GetLength(hipPosition, b.RightShoulder.position);
            // Reads live bone positions, so after scaling this yields the scaled lengths.
            jointLengths[3] = GetLength(b.RightShoulder, b.RightElbow);
            jointLengths[4] = GetLength(b.RightElbow, b.RightWrist);
            jointLengths[5] = GetLength(hipPosition, b.LeftShoulder.position);
            jointLengths[6] = GetLength(b.LeftShoulder, b.LeftElbow);
            jointLengths[7] = GetLength(b.LeftElbow, b.LeftWrist);
            // The hand wrists 25 and 46 hang from the elbows by the same forearms.
            jointLengths[25] = jointLengths[4];
            jointLengths[46] = jointLengths[7];
            jointLengths[9] = GetLength(hipPosition, b.RightHip.position);

            jointLengths[10] = GetLength(b.RightHip, b.RightKnee);
            jointLengths[11] = GetLength(b.RightKnee, b.rightFoot);
            // Foot-to-toe entries 22 and 19 use the first child of each foot bone.
            jointLengths[22] = GetLength(b.rightFoot, b.rightFoot.GetChild(0));
            jointLengths[12] = GetLength(hipPosition, b.LeftHip.position);

            jointLengths[13] = GetLength(b.LeftHip, b.LeftKnee);
            jointLengths[14] = GetLength(b.LeftKnee, b.leftFoot);
            jointLengths[19] = GetLength(b.leftFoot, b.leftFoot.GetChild(0));

            // Only the left foot is measured; OffsetFoot applies this height to both toes.
            _feetYOffset = b.leftFoot.GetChild(0).position.y - b.leftFoot.position.y;
        }

        /// <summary>
        /// Renderers are toggled while the GameObjects stay active, so solving and colliders
        /// continue while hidden.
        /// </summary>
        public void SetModelVisiblity(bool visible)
        {
            IsModelVisible = visible;
            foreach (var r in Model.GetComponentsInChildren<Renderer>())
            {
                r.enabled = visible;
            }
        }

        /// <summary>
        /// IsSkeletonVisible is assigned inside the loop, so with no gizmos it keeps its old value.
        /// </summary>
        public void SetSkeletonVisible(bool visible) => JointGizmos.ForEach(jg => jg.enabled = IsSkeletonVisible = visible);

        private float GetLength(Transform a, Transform b) => (a.position - b.position).magnitude;

        private float GetLength(Vector3 a, Vector3 b) => (a - b).magnitude;

        private float GetLength(HumanBodyBones a, HumanBodyBones b) => GetLength(_animator.GetBoneTransform(a), _animator.GetBoneTransform(b));

        private float GetLengthToChild(HumanBodyBones a) => GetLength(_animator.GetBoneTransform(a), _animator.GetBoneTransform(a).GetChild(0));
        /// <summary>
        /// Outside raw mode, the child is placed at the parent plus the rig length (times
        /// lengthScale) along the input direction; only the input's direction is used. Example:
        /// parent (0,1,0), input pointing up, length 0.3, scale 1.2 → child (0,1.36,0). The parent
        /// must already be placed, so chains are walked root-outward. If the input joints coincide,
        /// the zero direction leaves the child on the parent.
        /// </summary>
        private void SetPose(Vector3[] u, Vector3[] v, int parent, int child, float lengthScale = 1)
        {
            if (SkeletonConsumer.Instance.UseRawPositions)
            {
                u[child] = v[child];
            }
            else
            {
                u[child] = u[parent] + lengthScale * _currentJointLengths[child] * (v[child] - v[parent]).normalized;

            }
        }



        private void OffsetKnee(Vector3[] pos, int hip, int knee, int foot, int toe)
        {
            // Works on the hip-knee-foot chain plus the toe.
            Vector3 p1 = pos[hip], p2 = pos[knee], p3 = pos[foot], p4 = pos[toe];

            var p2p = Utils.ProjectOnVector(p3, p1, p2);
            var direction = p2 - p2p;
            // A knee offset above 10% of the hip-foot distance is exaggerated fourfold. Otherwise
            // the knee is placed from the toe's offset scaled by 1.2.
            if (direction.magnitude > 0.1f * (p1 - p3).magnitude)
            {
                pos[knee] = p2p + direction*4;
            }
            else
            {
                var p4p = Utils.ProjectOnVector(p3, p1, p4);
                var direction2 = p4 - p4p;
                pos[knee] = p2p + direction2 * 1.2f;
            }
        }

        private void OffsetElbow(Vector3[] pos, Vector3[] prevPos, int shoulder, int elbow, int wrist)
        {
            // Works on the shoulder-elbow-wrist chain.
            Vector3 p1 = pos[shoulder], p2 = pos[elbow], p3 = pos[wrist];

            var p2p = Utils.ProjectOnVector(p3, p1, p2);
            var direction = p2 - p2p;

            // A clear bend (above 2% of the shoulder-wrist distance), or no history, doubles the
            // elbow offset. Otherwise the previous frame's elbow is kept.
            if (direction.magnitude > 0.02f * (p1 - p3).magnitude || prevPos == null)
            {
                pos[elbow] = p2p + direction * 2;
            }
            else
            {
                pos[elbow] = prevPos[elbow];
            }
        }
        private void OffsetFoot(Vector3[] pos, int knee, int foot, int toe)
        {
            // Moves the toe along the foot-to-knee direction by FeetOffsetScale × _feetYOffset.
            // Example: a 0.05 offset, scale 1 and the knee straight above the foot raise the toe
            // 0.05.
            pos[toe] += SkeletonConsumer.Instance.FeetOffsetScale * _feetYOffset * (pos[knee] - pos[foot]).normalized;
        }

        public void SolveIK()
        {
            // The label visibility is refreshed even when IK updates are turned off.
            _idLabel.SetActive(SkeletonConsumer.Instance.ShowPersonId);

            if (!SkeletonConsumer.Instance.UpdateIk)
                return;

            var speedTest = new SpeedTest();

            // Wrist local rotations are saved before solving so they can be restored below.
            Quaternion lRot = LeftWristJoint.localRotation;
            Quaternion rRot = RightWristJoint.localRotation;

            // The body solve needs a skeleton and an active Model.
            if (LastSkeleton != null && IsModelGameObjectActive)
            {
                _ar51Char.MoveLimbs = SkeletonConsumer.Instance.MoveLimbs;
                _ar51Char.Solve(this);
            }

            // Runs after the body solve so finger and wrist rotations are applied on top of the
            // solved arm.
            SolveHandIK();

            // keep the previous wrist rotations when the active person hands are sent
            if (SkeletonConsumer.Instance.SendActivePersonHands)
            {
                // Only the wrist rotations are restored; finger rotations from SolveHandIK stay.
                LeftWristJoint.localRotation = lRot;
                RightWristJoint.localRotation = rRot;
            }
        }

        // separate hand joint rotation and fill missing hand joints
        private Vector3[] GetHandPositions(Vector3[] posWithHands, int wristIndex)
        {
            // COuld not get length of enum, so use extension on a array
            var allHandJoints = Enum.GetValues(typeof(HandJointType)).Cast<HandJointType>().ToArray();
            // The result has one slot per HandJointType value and must have at least 23 slots.
            // Slots 0, 1 and 18 all hold the wrist.
            Vector3[] handPos = new Vector3[allHandJoints.Length];

            handPos[0] = posWithHands[wristIndex];
            handPos[1] = posWithHands[wristIndex];

            handPos[18] = posWithHands[wristIndex];

            // Input offsets 1–16 (thumb through ring, four each) go to slots 2–17, and offsets
            // 17–20 (little finger) go to slots 19–22. Example with wrist 25: joint 42 lands in
            // slot 19.
            for (int i = 0; i < 4; i++)
            {
                handPos[2 + i] = posWithHands[wristIndex + 1 + i];
                handPos[6 + i] = posWithHands[wristIndex + 5 + i];
                handPos[10 + i] = posWithHands[wristIndex + 9 + i];
                handPos[14 + i] = posWithHands[wristIndex + 13 + i];
                handPos[19 + i] = posWithHands[wristIndex + 17 + i];
            }

            return handPos;
        }

        /// <summary>
        /// Poses the hand joints and then ties the arm wrists to them.
        /// </summary>
        private void UpdateHandPositions()
        {
            // Body-only inputs skip the hands and also leave wrists 7 and 4 as posed by Update.
            if (_positions.Length < 67 || _positions.Length < 67)
                return;

            if (!SkeletonConsumer.Instance.UseRawPositions)
            {
                var handArmStretch = SkeletonConsumer.Instance.ArmStretch;

                // Hand wrists hang from the elbows (6 left, 3 right) with arm stretch, like the
                // arm chains in Update.
                SetPose(_positions, _rawPositions, 6, 46, handArmStretch);
                SetPose(_positions, _rawPositions, 3, 25, handArmStretch);

                // Each offset in RightLeftOffset shifts the shared hand index pattern onto one
                // hand.
                foreach (int idx in Joints.RightLeftOffset)
                {
                    // Set raw positions for hand wrist joints
                    for (int joint = 0; joint < Joints.HandWristPairs.Length; joint += 2)
                    {
                        // Each pair is (parent, child), posed from the wrist outward.
                        SetPose(_positions, _rawPositions, idx + Joints.HandWristPairs[joint], idx + Joints.HandWristPairs[joint + 1]);
                    }

                    // Set raw positions for hand trip line joints
                    for (int joint = 0; joint < Joints.HandStrips.Length; joint += 2)
                    {
                        // Each strip is a run of consecutive joints; every joint is posed from the
                        // one before it, so the strip runs root to tip.
                        for (int j = Joints.HandStrips[joint]; j < Joints.HandStrips[joint + 1]; j++)
                            SetPose(_positions, _rawPositions, idx + j, idx + j + 1);
                    }
                }
            }

            // set wrist joints
            _positions[7] = _positions[46];
            // The body wrists copy the hand wrists so arm and hand meet at one point.
            _positions[4] = _positions[25];
        }

        /// <summary>
        /// Applies the limits of a LimitRotations component on the transform, if there is one.
        /// </summary>
        private void ApplyRotationLimit(Transform t)
        {
            var ltTop = t.GetComponent<global::LimitRotations>();
            if (ltTop)
                ltTop.ApplyLimits();
        }

        /// <summary>
        /// Rotates the parent bone of joint fingerIndex so that its bone points from tracked joint
        /// fingerIndex-1 to fingerIndex. Callers only pass joints that follow another joint in the
        /// same strip, so fingerIndex-1 is on the same finger.
        /// </summary>
        private void SetFingerRotation(int fingerIndex)
        {
            var fingerJointInfo = _fingerInfoByJointIndex[fingerIndex];
            var targetJoint = _handTransformByJointIndex[fingerIndex];
            var parent = targetJoint.parent;
            // Cleared first, so both the direction math and any early return work from identity. A
            // skipped joint is left at identity, not at its bind rotation.
            parent.localRotation = Quaternion.identity;

            if (SkeletonConsumer.Instance.UpdateFingerRotations)
            {
                Vector3 endPosition = _positions[fingerIndex];
                Vector3 startPosition = _positions[fingerIndex - 1];

                // With IgnoreLowConfidence on, a zero position or zero confidence at either end
                // counts as untracked. Example: Confidence 0 at the tip leaves the parent at
                // identity.
                if (SkeletonConsumer.Instance.IgnoreLowConfidence && Confidence != null)
                {
                    float c1 = Confidence[fingerIndex], c2 = Confidence[fingerIndex - 1];
                    if (_positions[fingerIndex] == Vector3.zero)
                        return;
                    if (_positions[fingerIndex - 1] == Vector3.zero)
                        return;
                    if (c1 == 0 || c2 == 0)
                        return;
                }

                // With the parent at identity, its space matches the one in which
                // BindPoseLocalDirection was measured.
                var localDirection = parent.InverseTransformVector((endPosition - startPosition).normalized);
                var localFront = localDirection.normalized;
                var localUp = Vector3.Cross(localFront, fingerJointInfo.BindPoseLocalDirection).normalized;

                // Turns the bind direction onto the measured direction about their common
                // perpendicular, then combines that turn with the bind rotation.
                var deltaRotationQ = Quaternion.AngleAxis(-Vector3.SignedAngle(localFront, fingerJointInfo.BindPoseLocalDirection, localUp), localUp) * fingerJointInfo.BindPoseLocalRotation;

                parent.localRotation = deltaRotationQ;
            }
        }

        /// <summary>
        /// Builds a frame from the knuckles (index minus little as right, middle minus wrist as
        /// forward) and returns the wrist bone's rotation relative to it. Applying it after a frame
        /// built from tracked points gives the wrist's world rotation.
        /// </summary>
        private Quaternion GetWristRotation(HumanBodyBones wrist, HumanBodyBones index, HumanBodyBones middle, HumanBodyBones pinky)
        {
            Transform wristBone = _animator.GetBoneTransform(wrist);
            Transform indexBone = _animator.GetBoneTransform(index);
            Transform middleBone = _animator.GetBoneTransform(middle);
            Transform pinkyBone = _animator.GetBoneTransform(pinky);
            var right = (indexBone.position - pinkyBone.position).normalized;
            var forward = (middleBone.position - wristBone.position).normalized;
            return Quaternion.Inverse(Utils.CreateRotation(right, forward)) * wristBone.rotation;
        }

        /// <summary>
        /// Rebuilds the knuckle frame from tracked positions and sets the wrist's world rotation.
        /// Skipped joints keep the rotation they had.
        /// </summary>
        private void UpdateWristRotation(Quaternion bindPose, int wrist, int index, int middle, int pinky)
        {
            Transform wristBone = _fingerInfoByJointIndex[wrist].transform;

            var right = (_positions[index] - _positions[pinky]).normalized;
            var forward = (_positions[middle] - _positions[wrist]).normalized;

            // Any of the four points at zero or with zero confidence skips the update.
            if (SkeletonConsumer.Instance.IgnoreLowConfidence && Confidence != null)
            {
                float c1 = Confidence[wrist],
                      c2 = Confidence[index],
                      c3 = Confidence[middle],
                      c4 = Confidence[pinky];
                if (_positions[wrist] == Vector3.zero)
                    return;
                if (_positions[index] == Vector3.zero)
                    return;
                if (_positions[middle] == Vector3.zero)
                    return;
                if (_positions[pinky] == Vector3.zero)
                    return;
                if (c1 == 0 || c2 == 0 || c3 == 0 || c4 == 0)
                    return;
            }
            
            wristBone.rotation = Utils.CreateRotation(right, forward) * bindPose;
        }

        /// <summary>
        /// Order per call: wrists first, then fingers and twist. When both wrist and finger updates
        /// are off, the fingers reset to bind pose. Smoothing follows, and the current rotations
        /// are stored for the next call. With wrists on and fingers off, the fingers keep whatever
        /// rotations they already had.
        /// </summary>
        private void SolveHandIK()
        {
            // Needs the full 67-joint layout; body-only frames leave the hands untouched.
            if (_positions == null || _positions.Length < 67)
                return;

            var handIKSolver = Model.EnsureComponent<HandIKSolver>();

            // Left uses wrist 46 with knuckles 51, 55, 63; right uses 25 with 30, 34, 42.
            if (SkeletonConsumer.Instance.UpdateWristRotations)
            {
                UpdateWristRotation(_leftWristRotation, 46, 51, 55, 63);
                UpdateWristRotation(_rightWristRotation, 25, 30, 34, 42);
            }

            if (SkeletonConsumer.Instance.UpdateFingerRotations)
            {
                // k starts one past each strip's start, so it visits the same child joints that
                // UpdateHandPositions posed.
                foreach (int idx in Joints.RightLeftOffset)
                {
                    for (int j = 0; j < Joints.HandStrips.Length; j += 2)
                        for (int k = Joints.HandStrips[j] + 1; k <= Joints.HandStrips[j + 1]; k++)
                            SetFingerRotation(idx + k);
                }

                // Solving twist rotation, needs the finger rotations to be set
                handIKSolver.SolveTwistRotation();
            }
            else if (!SkeletonConsumer.Instance.UpdateWristRotations)
            {
                var leftWristJoint = _handTransformByJointIndex[46];
                var rightWristJoint = _handTransformByJointIndex[25];

                // The wrist entries are skipped, so only finger bones return to their bind
                // rotations.
                foreach (var fi in _fingerInfoByJointIndex.Values)
                {
                    if (fi.transform == leftWristJoint || fi.transform == rightWristJoint)
                        continue;
                    fi.ResetRotation();
                }
            }

            // Adding fingers smoothing
            if (!_isFirstFingerUpdate && SkeletonConsumer.Instance.TemporalFingersRotationalSmooth != 0 && SkeletonConsumer.Instance.EnableFingerSmoothing)
            {
                // Skipped on the first call, when no previous rotations are stored yet.
                handIKSolver.SmoothRotations(SkeletonConsumer.Instance.TemporalFingersRotationalSmooth);
            }

            _isFirstFingerUpdate = false;
            // Stored on every call, so the next call can smooth against this one.
            handIKSolver.StorePrevLocalRotations();
        }

        /// <summary>
        /// Extrapolates the raw input. The per-joint velocity is the raw position minus the
        /// previous smoothed one, eased 35% toward the new value into _momentum, and the raw joint
        /// is pushed forward by PredictionWeight times it. Example: momentum 0 and velocity
        /// (0.1,0,0) give momentum (0.035,0,0); weight 0.5 moves the joint 0.0175 in x. Update
        /// overwrites _rawPositions on its next call, so only readers of raw positions in between
        /// see this.
        /// </summary>
        private void Predict()
        {
            for (int i = 0; i < _rawPositions.Length; i++)
            {
                var prevVelocity = _rawPositions[i] - _prevPositions[i];
                _momentum[i] = Vector3.Lerp(_momentum[i], prevVelocity, 0.35f);
                _rawPositions[i] += _momentum[i].normalized * SkeletonConsumer.Instance.PredictionWeight * _momentum[i].magnitude;
            }
        }

        /// <summary>
        /// Copies the input, rebuilds smoothed positions (or copies them in raw mode), poses the
        /// hands, then optionally predicts.
        /// </summary>
        public void Update(Vector3[] positions)
        {
            LastUpdate = DateTime.Now;
            // The A-pose check uses the unprocessed input.
            IsAPose = PoseDetector.IsAPose(positions, SkeletonConsumer.Instance.aPoseParams);

            int n = positions.Length;
            // This also holds on the first call, when _prevPositions is null. The arrays are
            // reallocated, dropping the array kept from the constructor, and _positions is seeded
            // with the input so the first frame has no lag.
            if (_prevPositions?.Length != n)
            {
                _prevPositions = new Vector3[n];
                _positions = new Vector3[n];
                _rawPositions = new Vector3[n];
                _momentum = new Vector3[n];
                Array.Copy(positions, _positions, n);
            }
            // The previous smoothed frame is saved before it is overwritten.
            Array.Copy(_positions, _prevPositions, n);
            // Copied into a private array, so the caller's array is not changed.
            Array.Copy(positions, _rawPositions, n);

            // if using raw positions, just copy them
            if (SkeletonConsumer.Instance.UseRawPositions)
            {
                Array.Copy(positions, _positions, n);
            }
            else
            {
                // Recomputed from the input each frame: the midpoint of joints 9 and 12 is the
                // root of the legs, arms and torso.
                _positions[8] = 0.5f * (positions[9] + positions[12]);

                // right leg
                SetPose(_positions, _rawPositions, 8, 9);
                // Each leg is walked hip, knee, foot, toe, and then the toe is lifted.
                SetPose(_positions, _rawPositions, 9, 10);
                SetPose(_positions, _rawPositions, 10, 11);
                SetPose(_positions, _rawPositions, 11, 22);
                OffsetFoot(_positions, 10, 11, 22);

                // left leg
                SetPose(_positions, _rawPositions, 8, 12);
                SetPose(_positions, _rawPositions, 12, 13);
                SetPose(_positions, _rawPositions, 13, 14);
                SetPose(_positions, _rawPositions, 14, 19);
                OffsetFoot(_positions, 13, 14, 19);

                // Knees move halfway to their new positions each frame. Example: previous y 0.5,
                // new y 0.6 → 0.55.
                _positions[13] = 0.5f * _positions[13] + 0.5f * _prevPositions[13];
                _positions[10] = 0.5f * _positions[10] + 0.5f * _prevPositions[10];

                // Shoulders hang from the hip midpoint at the rig's torso-side lengths, then
                // elbows and wrists follow with arm stretch.
                var armStretch = SkeletonConsumer.Instance.ArmStretch;

                // right arm                
                SetPose(_positions, _rawPositions, 8, 2);
                SetPose(_positions, _rawPositions, 2, 3, armStretch);
                SetPose(_positions, _rawPositions, 3, 4, armStretch);
                // left arm
                SetPose(_positions, _rawPositions, 8, 5);
                SetPose(_positions, _rawPositions, 5, 6, armStretch);
                SetPose(_positions, _rawPositions, 6, 7, armStretch);

                // shoulders
                _positions[1] = 0.5f * (_positions[2] + _positions[5]);

                // head
                SetPose(_positions, _rawPositions, 1, 0);
                // Joint 1 is the midpoint of the shoulders. The head chain starts from it: nose,
                // then each eye point from the nose, then each ear point from its eye point.
                SetPose(_positions, _rawPositions, 0, 16);
                SetPose(_positions, _rawPositions, 0, 15);
                SetPose(_positions, _rawPositions, 16, 18);
                SetPose(_positions, _rawPositions, 15, 17);

                // Read before ground clamping and applied after it.
                float temporalSmooth = SkeletonConsumer.Instance.TemporalSmooth;

                // set height
                float minimalHeight = SkeletonConsumer.Instance.GetGroundY();
                // Values of -100 or less disable clamping. Any joint below the ground is lifted
                // onto it, so bent-down joints cannot sink through the floor.
                if (minimalHeight > -100)
                {
                    for (int i = 0; i < _positions.Length; i++)
                    {
                        if (_positions[i].y < minimalHeight)
                        {
                            _positions[i].y = minimalHeight;
                        }
                    }
                }

                // The value is the weight kept from the previous frame. Example: 0.3 gives 0.7·new
                // + 0.3·previous; 0 disables smoothing and 1 freezes the pose.
                if (temporalSmooth > 0)
                {
                    for (int i = 0; i < _positions.Length; i++)
                        _positions[i] = Vector3.Lerp(_positions[i], _prevPositions[i], temporalSmooth);
                }

                // fix NaNs
                for (int i = 0; i < n; i++)
                {
                    // Each NaN or infinite component falls back to the same component of the
                    // previous frame.
                    for (int j = 0; j < 3; j++)
                    {
                        if (Single.IsNaN(_positions[i][j]) || Single.IsInfinity(_positions[i][j]))
                        {
                            _positions[i][j] = _prevPositions[i][j];
                        }
                    }
                }

                // apply head smoothing 
                float headTemporalSmooth = SkeletonConsumer.Instance.HeadTemporalSmooth;
                // Head joints get another blend on top of the general smoothing.
                if (headTemporalSmooth > 0)
                {
                    foreach (int i in Joints.HeadJoints)
                    {
                        _positions[i] = Vector3.Lerp(_positions[i], _prevPositions[i], headTemporalSmooth);
                    }
                }
            }

            // update hand positions
            UpdateHandPositions();

            // Runs after the smoothed positions are final, so prediction changes only the raw
            // array.
            if (SkeletonConsumer.Instance.PredictionWeight > 0)
                Predict();
        }


        /// <summary>
        /// The neck goes back to its initial pose so the whole turn sits on the head bone, relative
        /// to the head's initial world rotation.
        /// </summary>
        public void SetHeadRotation(Quaternion rotation)
        {
            NeckJoint.localRotation = NeckInitLocalRotation;
            HeadJoint.rotation = rotation * HeadInitRotation;
        }

        /// <summary>
        /// Inverse of SetHeadRotation: after SetHeadRotation(r), and with no other rig changes,
        /// this returns r.
        /// </summary>
        public Quaternion GetHeadRotation() => (HeadJoint.rotation * Quaternion.Inverse(HeadInitRotation));

        /// <summary>
        /// Draws one segment with a pooled line renderer: the next unused pooled line is reused,
        /// and a new line is created only when the pool is exhausted.
        /// </summary>
        private void DrawLine(Vector3 from, Vector3 to)
        {
            // The parent is found by name under Model, or created, and takes Model's layer.
            if (!_skeletonGizmoParent)
            {
                var t = Model.transform.Find("_skeletonGizmoParent");
                _skeletonGizmoParent = t ? t.gameObject : new GameObject("_skeletonGizmoParent");
                _skeletonGizmoParent.transform.SetParent(Model.transform);
                _skeletonGizmoParent.transform.SetLocalToWorld(Matrix4x4.identity);
                _skeletonGizmoParent.layer = Model.layer;
            }

            var width = SkeletonConsumer.Instance.SkeletonGizmoWidth;
            var color = SkeletonConsumer.Instance.SkeletonGizmoColor;

            // New lines go on the consumer's model layer.
            if (_lineRendererIndex >= _lineRenderers.Count)
            {
                var newLine = DrawHelper.DrawLine(_skeletonGizmoParent.transform, "skeleton_line", SkeletonConsumer.Instance.LineMaterial,
                    color, width, new[] { from, to });
                newLine.layer = LayerMask.NameToLayer(SkeletonConsumer.Instance.ModelLayerName);

                _lineRenderers.Add(newLine.GetComponent<LineRenderer>());
            }
            else
            {
                // Reused lines get the current positions, width and a solid color gradient, and
                // are re-enabled.
                var lr = _lineRenderers[_lineRendererIndex];
                lr.SetPositions(new[] { from, to });
                lr.widthMultiplier = width;
                lr.enabled = true;
                var gradient = lr.colorGradient;
                gradient.SetKeys(new[] { new GradientColorKey(color, 0), new GradientColorKey(color, 1) },
                    new[] { new GradientAlphaKey(1, 0), new GradientAlphaKey(1, 1) });
                lr.colorGradient = gradient;
            }

            // Advances through the pool; DrawGizmo sets it back to 0 at the start of each pass.
            _lineRendererIndex++;
        }

        /// <summary>
        /// Uses smoothed or raw positions as configured. Indices outside the array are skipped
        /// silently, which lets hand connections be requested for body-only frames.
        /// </summary>
        private void DrawLine(int from, int to)
        {
            var positions = SkeletonConsumer.Instance.ShowSkeletonSmoothGizmo ? _positions : _rawPositions;
            if (from < 0 || from >= positions.Length || to < 0 || to >= positions.Length)
                return;
            DrawLine(positions[from], positions[to]);
        }

        public void DrawGizmo(Color color)
        {
            // When gizmos are off or the model is inactive in the hierarchy, the pooled lines are
            // torn down rather than hidden.
            if (!SkeletonConsumer.Instance.ShowSkeletonGizmo || !(Model.activeInHierarchy))
            {
                ClearLineGizmos();
                return;
            }

            // Restarting the index makes this pass reuse the pool from the first line.
            _lineRendererIndex = 0;
            Gizmos.color = color;

            foreach (var jl in Joints.GizmoLineConnections)
                DrawLine(jl[0], jl[1]);

            // Hand lines are attempted only when there are more than 25 joints; the index check in
            // DrawLine(int, int) covers partial arrays.
            if (_rawPositions.Length > 25)
                DrawHandGizmo();

            DrawHeadGizmo();
        }

        /// <summary>
        /// Destroys each pooled line renderer and empties the list, so the next visible pass
        /// creates fresh lines.
        /// </summary>
        private void ClearLineGizmos()
        {
            if (_lineRenderers.Count <= 0)
                return;

            for (int i = _lineRenderers.Count - 1; i >= 0; i--)
            {
                UnityEngine.Object.Destroy(_lineRenderers[i]);
            }

            _lineRenderers.Clear();
        }

        /// <summary>
        /// Uses the same wrist pairs and strips as UpdateHandPositions, so the lines follow the
        /// posed bones.
        /// </summary>
        private void DrawHandGizmo()
        {
            foreach (var idx in Joints.RightLeftOffset)
            {
                // Draw lines for hand wrist joints
                for (int pair = 0; pair < Joints.HandWristPairs.Length; pair += 2)
                    DrawLine(idx + Joints.HandWristPairs[pair], idx + Joints.HandWristPairs[pair + 1]);

                // Draw lines for hand trip joints
                for (int joint = 0; joint < Joints.HandStrips.Length; joint += 2)
                    for (int j = Joints.HandStrips[joint]; j < Joints.HandStrips[joint + 1]; j++)
                        DrawLine(idx + j, idx + j + 1);


            }
        }

        /// <summary>
        /// Always reads raw positions, whatever ShowSkeletonSmoothGizmo says, and needs at least 19
        /// joints. It draws ears and eyes to their midpoints, joins those midpoints and the nose,
        /// and then draws a line from the eye midpoint to Utils.ProjectOnVector's result for ear
        /// midpoint, nose and eye midpoint.
        /// </summary>
        private void DrawHeadGizmo()
        {
            var pNose = _rawPositions[0];
            var pLeftEye = _rawPositions[16];
            var pRightEye = _rawPositions[15];
            var pLeftEar = _rawPositions[18];
            var pRightEar = _rawPositions[17];
            var m1 = 0.5f * (pRightEye + pLeftEye);
            var m2 = 0.5f * (pRightEar + pLeftEar);

            Gizmos.color = Color.red;
            DrawLine(pLeftEar, m2);
            DrawLine(pLeftEye, m1);
            Gizmos.color = Color.blue;
            DrawLine(pRightEar, m2);
            DrawLine(pRightEye, m1);
            Gizmos.color = Color.green;
            DrawLine(m2, m1);
            DrawLine(m1, pNose);
            Gizmos.color = Color.cyan;
            DrawLine(m2, pNose);

            var align = Utils.ProjectOnVector(m2, pNose, m1);
            Gizmos.color = Color.magenta;
            DrawLine(m1, align);
        }

        public void SetActive(bool isActive)
        {
            Model.SetGameObjectActive(isActive);
        }

        public void DestroyModels()
        {
            UnityEngine.Object.Destroy(Model);
        }

        /// <summary>
        /// Collects one hand's wrist and its finger bones by walking Unity's HumanBodyBones values
        /// from that side's thumb proximal to its little distal.
        /// </summary>
        private Transform[] GetHandBoneTransforms(bool isLeft)
        {
            var boneEleven = new List<HumanBodyBones> { HumanBodyBones.LeftThumbProximal, HumanBodyBones.RightThumbProximal, HumanBodyBones.LeftLittleProximal, HumanBodyBones.RightLittleProximal };
            var transforms = new List<Transform>
            {
                _animator.GetBoneTransform(isLeft ? HumanBodyBones.LeftHand : HumanBodyBones.RightHand) // This is a wrist in VR Skeleton
            };

            for (int i = (int)(isLeft ? HumanBodyBones.LeftThumbProximal : HumanBodyBones.RightThumbProximal); i <= (int)(isLeft ? HumanBodyBones.LeftLittleDistal : HumanBodyBones.RightLittleDistal); i++)
            {
                HumanBodyBones boneIndex = (HumanBodyBones)i;
                Transform tObj = _animator.GetBoneTransform(boneIndex);
                // For the thumb and little proximal bones, the parent is added before the bone
                // itself.
                if (boneEleven.Contains(boneIndex))
                {
                    transforms.Add(tObj.parent); // This proximal bones parents are the normal hand bone
                }
                transforms.Add(tObj);
            }

            return transforms.ToArray();
        }

        /// <summary>
        /// One sample set per scaled bone: the hips, and each side's shoulder, elbow, wrist, hip
        /// and knee bones.
        /// </summary>
        private class NonUniformScale
        {
            public JointSamples Hips { get; private set; }

            public JointSamples LeftShoulder { get; private set; }
            public JointSamples LeftElbow { get; private set; }
            public JointSamples LeftWrist { get; private set; }
            public JointSamples LeftHip { get; private set; }
            public JointSamples LeftKnee { get; private set; }

            public JointSamples RightShoulder { get; private set; }
            public JointSamples RightElbow { get; private set; }
            public JointSamples RightWrist { get; private set; }
            public JointSamples RightHip { get; private set; }
            public JointSamples RightKnee { get; private set; }


            /// <summary>
            /// The bones come from the character component, and each set records its bone's local
            /// scale at this moment.
            /// </summary>
            public NonUniformScale(Person p)
            {
                Hips = new JointSamples(p._ar51Char.Bones.Hips);

                LeftShoulder = new JointSamples(p._ar51Char.Bones.LeftShoulder);
                LeftElbow = new JointSamples(p._ar51Char.Bones.LeftElbow);
                LeftWrist = new JointSamples(p._ar51Char.Bones.LeftWrist);
                LeftHip = new JointSamples(p._ar51Char.Bones.LeftHip);
                LeftKnee = new JointSamples(p._ar51Char.Bones.LeftKnee);

                RightShoulder = new JointSamples(p._ar51Char.Bones.RightShoulder);
                RightElbow = new JointSamples(p._ar51Char.Bones.RightElbow);
                RightWrist = new JointSamples(p._ar51Char.Bones.RightWrist);
                RightHip = new JointSamples(p._ar51Char.Bones.RightHip);
                RightKnee = new JointSamples(p._ar51Char.Bones.RightKnee);
            }

            /// <summary>
            /// Resets every set, putting each bone back at its recorded local scale.
            /// </summary>
            public void Reset()
            {
                new[]
                {
                    Hips,

                    LeftShoulder, LeftElbow, LeftWrist, LeftHip, LeftKnee,
                    RightShoulder, RightElbow, RightWrist, RightHip, RightKnee
                }.ForEach(b => b.Reset());
            }

            /// <summary>
            /// Holds a running scale for one bone, applied as a multiple of its initial local
            /// scale.
            /// </summary>
            public class JointSamples
            {
                public Transform Joint;
                public Vector3 InitialLocalScale;

                /// <summary>
                /// Advanced only by SmoothMean sampling, which stops at AutoScaleMaxSamples.
                /// </summary>
                public long Count { get; private set; }
                public float Scale = 1;

                public JointSamples(Transform j)
                {
                    Joint = j;
                    InitialLocalScale = j.localScale;
                    Scale = 1f;
                }

                public void AddSample(float scaleSample, bool isMinimal = false)
                {
                    // While Scale is exactly 1, the sample is taken as is.
                    if(Scale == 1) {
                        Scale = scaleSample;
                        Joint.localScale = InitialLocalScale * Scale;
                        return;
                    }

                    // Any sampling mode other than Smooth and SmoothMean leaves Scale as it is but
                    // still reapplies it.
                    switch (SkeletonConsumer.Instance.AutoScaleSampling)
                    {
                        // The smoothing factor is the weight kept from the old Scale. Example:
                        // factor 0.9, Scale 1.2, sample 1.0 → 1.18.
                        case AutoScaleSampling.Smooth:
                            Scale = Mathf.Lerp(scaleSample, Scale, SkeletonConsumer.Instance.NonUniformBodyAutoScaleSmoothFactor);
                            break;
                        case AutoScaleSampling.SmoothMean:
                            // Ignore anything throwing bigger scaleSample
                            // we want to minimals on hips
                            if (isMinimal && scaleSample > Scale)
                                break;

                            // Ignore scaling after max sample size achieved
                            if (SkeletonConsumer.Instance.AutoScaleMaxSamples > 0 && Count >= SkeletonConsumer.Instance.AutoScaleMaxSamples)
                                break;

                            // Calculate Mean and Lerp it to current scale
                            float meanScale = (Scale * Count + scaleSample) / (Count + 1f);
                            // Example: Scale 1.2, Count 3, sample 1.0 give a mean of (3.6 + 1)/4 =
                            // 1.15; factor 0.9 → 1.195, and Count becomes 4.
                            Scale = Mathf.Lerp(meanScale, Scale, SkeletonConsumer.Instance.NonUniformBodyAutoScaleSmoothFactor);
                            Count++;
                            break;
                    }

                    // Written on every call, including calls whose sample was ignored.
                    Joint.localScale = InitialLocalScale * Scale;
                }

                /// <summary>
                /// Clears the count and puts the bone back at its recorded local scale; Scale
                /// itself keeps its value.
                /// </summary>
                public void Reset()
                {
                    Count = 0;
                    Joint.localScale = InitialLocalScale;
                }
            }
        }

        /// <summary>
        /// Records, for a hand transform, its parent's bind local rotation and the direction to the
        /// transform in the parent's identity-rotated space; SetFingerRotation and ResetRotation
        /// use both.
        /// </summary>
        private class FingerJointInfo
        {
            public readonly Quaternion BindPoseLocalRotation;
            public readonly Vector3 BindPoseLocalDirection;
            public readonly Transform transform;

            public FingerJointInfo(Transform t)
            {
                Vector3 worldPos = t.position;

                BindPoseLocalRotation = t.parent.localRotation;
                // The parent is set to identity only long enough to measure the direction, then
                // restored, so the rig is unchanged afterward.
                t.parent.localRotation = Quaternion.identity;
                BindPoseLocalDirection = t.parent.InverseTransformPoint(worldPos).normalized;
                t.parent.localRotation = BindPoseLocalRotation;

                transform = t;
            }

            /// <summary>
            /// Returns the parent bone to its bind local rotation.
            /// </summary>
            public void ResetRotation()
            {
                transform.parent.localRotation = BindPoseLocalRotation;
            }
        }
    }
}
