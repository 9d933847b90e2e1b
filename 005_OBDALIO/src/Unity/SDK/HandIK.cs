/*
 * Makes a target avatar's left hand follow a source avatar's left hand each frame. On the first
 * Update where both animators are set, it takes matching left-hand joint lists from both and
 * records the target's first joint rotation relative to a frame built from the target's wrist,
 * index and little-finger bones. Each Update then copies that joint's position, rebuilds the frame
 * on the source hand and applies the recorded offset. It then turns each further target joint so
 * that its direction to its first child matches the source joint's.
 */
using UnityEngine;
using UnityEngine.Animations;
using UnityEngine.Experimental.Animations;

namespace OBDALIO.Unity.SDK
{
  public class HandIK : MonoBehaviour
  {
    public Animator Source;
    public Animator Target;

    private bool _initialized;
    private Quaternion _initWristRotation;
    private Transform[] _source;
    private Transform[] _target;

    private Quaternion GetRotation(Transform wrist, Transform index, Transform pinky)
    {
      // The x axis runs from the little-finger knuckle to the index knuckle, and the second vector
      // from the wrist to the midpoint of those knuckles.
      Vector3 xAxis = (index.position - pinky.position).normalized;
      Vector3 proxVector = ((index.position + pinky.position) * 0.5f - wrist.position).normalized;
      return Utils.CreateRotation(xAxis, proxVector);
    }

    private bool Initialize()
    {
      if (!Source || !Target)
      {
        return false;
      }

      _source = Source.GetQuestLeftFingerJoints();
      _target = Target.GetQuestLeftFingerJoints();

      Transform wristT = Target.GetBoneTransform(HumanBodyBones.LeftHand);
      Transform palmT = Target.GetBoneTransform(HumanBodyBones.LeftIndexProximal);
      Transform pinkyT = Target.GetBoneTransform(HumanBodyBones.LeftLittleProximal);
      Quaternion initRot = GetRotation(wristT, palmT, pinkyT);
      // Stored so that rot * offset in Update reproduces the target's initial rotation whenever
      // the source frame equals the target's initial frame.
      _initWristRotation = Quaternion.Inverse(initRot) * _target[0].rotation;

      _initialized = true;
      return _initialized;
    }

    private void LookAt(Transform src, Transform dst)
    {
      if (!src || !dst ||
          src.childCount == 0 ||
          dst.childCount == 0)
      {
        return;
      }
      // Resetting first makes the correction start from the bind orientation each frame, so errors
      // do not build up.
      dst.localRotation = Quaternion.identity;
      Vector3 v1 = (src.GetChild(0).position - src.position).normalized;
      Vector3 v2 = (dst.GetChild(0).position - dst.position).normalized;

      // Already aligned: the cross product would be zero and give no usable axis.
      if (Vector3.Dot(v1, v2) == 1)
      {
        return;
      }

      Vector3 axis = Vector3.Cross(v1, v2).normalized;
      float angle = Vector3.SignedAngle(v1, v2, axis);
      // SignedAngle about Cross(v1, v2) is positive, so turning by minus that angle carries the
      // target's child direction onto the source's.
      dst.rotation = Quaternion.AngleAxis(-angle, axis) * dst.rotation;
    }

    public void Update()
    {
      if (!_initialized && !Initialize())
      {
        return;
      }

      _target[0].position = _source[0].position;

      Transform wristT = Source.GetBoneTransform(HumanBodyBones.LeftHand);
      Transform palmT = Source.GetBoneTransform(HumanBodyBones.LeftIndexProximal);
      Transform pinkyT = Source.GetBoneTransform(HumanBodyBones.LeftLittleProximal);
      Quaternion rot = GetRotation(wristT, palmT, pinkyT);
      _target[0].rotation = rot * _initWristRotation;

      // Joint 0 is handled above. The loop runs over the source list, so the target list must be
      // at least as long.
      for (int i = 1; i < _source.Length; i++)
      {
        LookAt(_source[i], _target[i]);
      }
    }
  }

}
