/*
 * Drives a humanoid spine chain from tracked keypoints with FABRIK. The constructor collects the
 * joints from MidHip up to UpperChest and records segment lengths and per-joint bind-pose
 * rotations. Each Solve aims the chain at a chest target from two starting shapes, the current
 * pose and a reset pose with the hip tilted 30 degrees, blends the results by SpineBlend, and then
 * places the root and rotates the hip, middle spine joints and chest. SpinePositions holds the
 * blended positions after Solve.
 */
using System.Collections.Generic;
using UnityEngine;

namespace OBDALIO.Unity.SDK {
    internal class SpineFabrikSolver {

	private readonly SkeletonInfo _skeletonInfo;
	private readonly JointInfo _hipInfo;
	private readonly JointInfo _spineInfo;
	private readonly JointInfo _chestInfo;

	private Vector3 _chestCenterLocalPosition;

	private readonly float[] _lengths;
	private readonly Vector3[] _spinePositionsFromBindPose;
	private readonly Vector3[] _spinePositionsFromCurrentPose;
	public readonly JointInfo[] SpineJointsInfo;
	public Vector3[] SpinePositions => _spinePositionsFromCurrentPose;

	public SpineFabrikSolver(SkeletonInfo skeletonInfo) {
	    _skeletonInfo = skeletonInfo;
	    _hipInfo = _skeletonInfo[Keypoints.MidHip];
	    _spineInfo = skeletonInfo[Keypoints.Spine];
	    _chestInfo = skeletonInfo[Keypoints.UpperChest];

	    var chestCenterPosition = 0.5f * (_skeletonInfo[Keypoints.LShoulder].Position + _skeletonInfo[Keypoints.RShoulder].Position);
	    // The chest center is stored in chest-local space so Solve can rebuild its offset under
	    // the tracked chest rotation.
	    _chestCenterLocalPosition = _chestInfo.transform.InverseTransformPoint(chestCenterPosition);


	    var spine = GetSpine(skeletonInfo);
	    _lengths = new float[spine.Length];
	    _spinePositionsFromCurrentPose = new Vector3[spine.Length];
	    _spinePositionsFromBindPose = new Vector3[spine.Length];
	    SpineJointsInfo = new JointInfo[spine.Length];
	    var rayBindPoseRight = (_skeletonInfo[Keypoints.RHip].Position - _skeletonInfo[Keypoints.LHip].Position).normalized;
	    var rayBindPoseLeft = (_skeletonInfo[Keypoints.RShoulder].Position - _skeletonInfo[Keypoints.LShoulder].Position).normalized;
	    for (int i = 0; i < spine.Length; i++) {
		SpineJointsInfo[i] = new JointInfo(spine[i], Keypoints.Unknown);

		if (i < spine.Length - 1) {
		    // t runs from 0 at the hip toward 1 at the chest, so the lateral reference turns from
		    // the hip line to the shoulder line; with 4 joints, joints 0..2 get t = 0, 1/3, 2/3.
		    var t = i / (spine.Length - 1.0f);
		    var rayBindPose = Vector3.Lerp(rayBindPoseRight, rayBindPoseLeft, t).normalized;
		    var rayCurrentPose = (spine[i + 1].position - spine[i].position).normalized;
		    SpineJointsInfo[i].BindPoseInverseRotation = (Quaternion.Inverse(Utils.CreateRotation(rayBindPose, rayCurrentPose)).normalized) * SpineJointsInfo[i].Rotation;
		}
	    }
	    UpdateLengths();
	}

	/// <summary>
	/// Returns a Transform array of the spine, from the MidHip bone up to the UpperChest bone.
	/// </summary>
	private Transform[] GetSpine(SkeletonInfo skeletonInfo) {
	    // UpperChest must descend from MidHip: the walk stops only on reaching MidHip, and
	    // reaching a null parent throws.
	    Transform upperChest = skeletonInfo[Keypoints.UpperChest].transform;
	    Transform hip = skeletonInfo[Keypoints.MidHip].transform;
	    List<Transform> spine = new List<Transform>();
	    Transform hierarchy = upperChest;
	    do {
		spine.Add(hierarchy);
		hierarchy = hierarchy.parent;
	    }
	    while (hierarchy != hip);
	    spine.Add(hip);
	    spine.Reverse();
	    return spine.ToArray();
	}

	private void UpdateLengths() {
	    for (int i = 1; i < SpineJointsInfo.Length; i++) {
		_lengths[i - 1] = (SpineJointsInfo[i].transform.position - SpineJointsInfo[i - 1].transform.position).magnitude;
	    }
	}

	internal void Reset() {
	    for (int i = 0; i < SpineJointsInfo.Length; i++) {
		SpineJointsInfo[i].transform.localRotation = SpineJointsInfo[i].LocalRotation;
	    }
	}

	internal void Solve(SkeletonData skeletonData, JointInfo root, out Vector3 hipsForward) {
	    // Lengths are measured again on every solve, so any change in bone scale since
	    // construction is picked up.
	    UpdateLengths();

	    // Desired chest position.
	    var chestRotation = skeletonData.GetUpperChestRotation() * _chestInfo.BindPoseInverseRotation;
	    var chestCenter = 0.5f * (skeletonData[Keypoints.LShoulder] + skeletonData[Keypoints.RShoulder]) - chestRotation * _chestCenterLocalPosition;

	    var rayBindPoseRight = (skeletonData[Keypoints.RHip] - skeletonData[Keypoints.LHip]).normalized;
	    var rayBindPoseLeft = (skeletonData[Keypoints.RShoulder] - skeletonData[Keypoints.LShoulder]).normalized;

	    // Current positions are captured before Reset, because Reset moves the transforms.
	    for (int i = 0; i < SpineJointsInfo.Length; i++) {
		_spinePositionsFromCurrentPose[i] = SpineJointsInfo[i].transform.position;
	    }
	    Reset();
	    // Tilting the hip moves all of its children, and the tilted chain becomes the second
	    // FABRIK start.
	    _hipInfo.transform.rotation = Quaternion.AngleAxis(-30, rayBindPoseRight) * _hipInfo.transform.rotation;
	    for (int i = 0; i < SpineJointsInfo.Length; i++) {
		_spinePositionsFromBindPose[i] = SpineJointsInfo[i].transform.position;
	    }
	    // A zero first joint means there are no usable current positions, so the bind-pose start
	    // is copied in.
	    if (_spinePositionsFromCurrentPose[0] == Vector3.zero) {
		_spinePositionsFromBindPose.CopyTo(_spinePositionsFromCurrentPose, 0);
	    }
	    global::SimpleFabrikSolver.SolveTo(_spinePositionsFromCurrentPose, _spinePositionsFromCurrentPose, _lengths, _spinePositionsFromCurrentPose[0], chestCenter);
	    global::SimpleFabrikSolver.SolveTo(_spinePositionsFromBindPose, _spinePositionsFromBindPose, _lengths, _spinePositionsFromBindPose[0], chestCenter);
	    for (int i = 0; i < SpineJointsInfo.Length; i++) {
		// SpineBlend 0 keeps the current-pose result and 1 the bind-pose result; 0.25 gives 75%
		// and 25%.
		_spinePositionsFromCurrentPose[i] = Vector3.Lerp(_spinePositionsFromCurrentPose[i], _spinePositionsFromBindPose[i], Mathf.Clamp01(Singleton<SkeletonConsumer>.Instance.SpineBlend));
	    }
	    var currentHipsRotation = SkeletonData.GetRotation(skeletonData[Keypoints.RHip], skeletonData[Keypoints.LHip],
		_spinePositionsFromCurrentPose[1], out hipsForward);
	    // Rotates root to correct forward direction using hips.
	    var position = skeletonData[Keypoints.MidHip];
	    var rotation = currentHipsRotation * root.BindPoseInverseRotation;
	    root.transform.SetPositionAndRotation(position, rotation);

	    root.transform.localScale = _hipInfo.transform.localScale;

	    // The root must have a child, and the hip is snapped to that child's world pose.
	    Transform offset = root.transform.GetChild(0);
	    _hipInfo.transform.SetPositionAndRotation(offset.position, offset.rotation);
	    // After alignment, put the spine hip joint parent to root bone and the animate from there.
	    _hipInfo.transform.rotation = currentHipsRotation * _hipInfo.BindPoseInverseRotation;

	    // Index 0, the hip, is already set. The cap keeps i+1 in range: SpineCount 10 with 5
	    // joints gives 4, rotating joints 1 to 3.
	    int spineCount = Mathf.Min(Singleton<SkeletonConsumer>.Instance.SpineCount, _spinePositionsFromCurrentPose.Length - 1);
	    for (int i = 1; i < spineCount; i++) {
		var t = i / (SpineJointsInfo.Length - 1.0f);
		var rayBindPose = Vector3.Lerp(rayBindPoseRight, rayBindPoseLeft, t).normalized;
		var rayCurrentPose = (_spinePositionsFromCurrentPose[i + 1] - _spinePositionsFromCurrentPose[i]).normalized;
		SpineJointsInfo[i].transform.rotation = Utils.CreateRotation(rayBindPose, rayCurrentPose) *
		    SpineJointsInfo[i].BindPoseInverseRotation;
	    }
	    // The loop never reaches the last joint, so the chest takes the tracked rotation directly.
	    _chestInfo.transform.rotation = skeletonData.GetUpperChestRotation() * _chestInfo.BindPoseInverseRotation;
	}
    }
}
