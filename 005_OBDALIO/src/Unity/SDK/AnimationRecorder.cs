using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using Object = UnityEngine.Object;
using OBDALIO.Unity.SDK.Utilities;

namespace OBDALIO.Unity.SDK
{
    /// <summary>
    /// Records Root's bone local rotations and the root bone's local position into AnimationClip
    /// curves. Keys are buffered as lists while recording and copied into curves when recording
    /// stops.
    /// </summary>
    public class AnimationRecorder : MonoBehaviour
    {
        public bool IsRecording { get; private set; }
        public float Speed = 1f;
        public float DiscontinuityThreshold = 0.1f;
        private string _animPath;
        private float _startTime;
        private Dictionary<Transform, AnimationCurve[]> _curvesByJoint = new Dictionary<Transform, AnimationCurve[]>();
        private Dictionary<Transform, List<Keyframe>[]> _keysByJoint = new Dictionary<Transform, List<Keyframe>[]>();
        private Transform _root;
        private AnimationClip _clip;

        private AnimationCurve[] _rootPosCurves;
        private List<Keyframe>[] _rootPosKeys;

        public void StartRecording()
        {
            if (!Root)
            {
                Root = transform;
            }
            IsRecording = true;
            _startTime = Time.time;
            // Uses the root bone of the first SkinnedMeshRenderer under Root, so one must exist.
            _root = Root.GetComponentInChildren<SkinnedMeshRenderer>().rootBone;
            _animPath = $"Assets/ExportedFBX/Animations/Anim_{DateTime.Now:yyyy-MM-dd_HH-mm-ss}.anim";

            // One curve is kept for each quaternion component (x, y, z, w) of every joint reached
            // by DFS from the root bone.
            foreach (var joint in _root.DFS().ToArray())
            {
                var curves = new AnimationCurve[4];
                var keys = new List<Keyframe>[4];
                for (int i = 0; i < curves.Length; i++)
                {
                    curves[i] = new AnimationCurve();
                    keys[i] = new List<Keyframe>();
                }
                _curvesByJoint[joint] = curves;
                _keysByJoint[joint] = keys;
            }

            _rootPosCurves = new AnimationCurve[3];
            _rootPosKeys = new List<Keyframe>[3];
            for (int i = 0; i < _rootPosCurves.Length; i++)
            {
                _rootPosCurves[i] = new AnimationCurve();
                _rootPosKeys[i] = new List<Keyframe>();
            }
        }

        public void StopRecording()
        {
            if (!Root)
            {
                Root = transform;
            }

            // Curve indices 0 to 3 map onto these property suffixes, so the curve order must stay
            // x, y, z, w.
            var names = new[] { "x", "y", "z", "w" };
            foreach (var pair in _keysByJoint)
            {
                var k = _curvesByJoint[pair.Key];
                for (int i = 0; i < pair.Value.Length; i++)
                {
                    for (int j = 0; j < pair.Value[i].Count; j++)
                    {
                        k[i].AddKey(pair.Value[i][j].time, pair.Value[i][j].value);
                    }
                }
            }

            for (int i = 0; i < _rootPosCurves.Length; i++)
            {
                var curve = _rootPosCurves[i];
                var keys = _rootPosKeys[i];
                for (int j = 0; j < keys.Count; j++)
                {
                    curve.AddKey(keys[j].time, keys[j].value);
                }
            }

            IsRecording = false;
            _clip = new AnimationClip();
            for (int i = 0; i < _rootPosCurves.Length; i++)
            {
                var curve = _rootPosCurves[i];
                _clip.SetCurve(GetPath(_root), typeof(Transform), "localPosition."+names[i], _rootPosCurves[i]);
            }
            foreach (var pair in _curvesByJoint)
            {
                var joint = pair.Key;
                var path = GetPath(joint);
                for (int i = 0; i < pair.Value.Length; i++)
                {
                    var curve = pair.Value[i];
                    _clip.SetCurve(path, typeof(Transform), "localRotation." + names[i], curve);
                }
            }
            Debug.Log("Saving animation to: " + _animPath);
#if UNITY_EDITOR
            UnityEditor.AssetDatabase.CreateAsset(_clip, _animPath);
            UnityEditor.AssetDatabase.SaveAssets();
#endif
        }
        /// <summary>
        /// The relative path starts with a separator, and dropping the first character gives the
        /// form AnimationClip.SetCurve expects.
        /// </summary>
        string GetPath(Transform t) => t.gameObject.GetRelativePath(Root.gameObject).Substring(1);

        [ContextMenuItem("StartRecording", "StartRecording")]
        [ContextMenuItem("StopRecording", "StopRecording")]
        public Transform Root;

        private void Reset()
        {
            Root = transform;
        }

        private void FixedUpdate()
        {
            if (!Root)
            {
                Root = transform;
            }
            if (!IsRecording)
            {
                return;
            }
            // Dividing by Speed stretches the clip. With Speed 2, 1 s of play is stored as 0.5 s
            // of clip time.
            var time = (Time.time - _startTime) / Speed;
            var pos = _root.localPosition;
            for (int i = 0; i < _rootPosCurves.Length; i++)
            {
                var curve = _rootPosCurves[i];
                _rootPosKeys[i].Add(new Keyframe(time, pos[i]));
            }
            foreach (var pair in _curvesByJoint)
            {
                var joint = pair.Key;
                var keys = _keysByJoint[joint];
                var q = joint.localRotation;
                var lastQ = Vector4.zero;
                for (int i = 0; i < pair.Value.Length; i++)
                {
                    var curve = pair.Value[i];
                    
                    // Curves get keys only in StopRecording, so during recording curve.keys is
                    // empty and lastQ always takes the current value.
                    lastQ[i] = curve.keys.Length == 0 ? q[i] : curve.keys.Last().value;
                    keys[i].Add(new Keyframe(time, q[i]));
                }
            }

        }
    }
}
