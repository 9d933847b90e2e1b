/*
 * Shares the combined rotation of a neck and its first child, the head, between the two. Start
 * records both rest rotations. Each UpdateRotations call combines both deltas from rest and turns
 * the neck by the Ratio fraction and the head by the remainder.
 */
using UnityEngine;

namespace OBDALIO.Unity.SDK
{
    public class NeckToHeadRotationSmooth : MonoBehaviour
    {
        public float Ratio = 0.5f;

        private Transform _head;

        private Quaternion _initNeckRot = Quaternion.identity;
        private Quaternion _initHeadRot = Quaternion.identity;

        void Start()
        {
            _head = transform.GetChild(0);

            _initNeckRot = transform.localRotation;
            _initHeadRot = _head.localRotation;
        }

        public void UpdateRotations()
        {
            // Skips calls made before Start has found the head.
            if(!_head)
                return;

            var deltaNeckRot = transform.localRotation * Quaternion.Inverse(_initNeckRot);
            var deltaHeadRot = _head.localRotation * Quaternion.Inverse(_initHeadRot);
            // With Ratio 0.5, each joint turns half of this combined delta from its rest rotation.
            var delta = deltaNeckRot * deltaHeadRot;

            _head.localRotation = Quaternion.Slerp(_initHeadRot, delta * _initHeadRot, 1 - Ratio);
            transform.localRotation = Quaternion.Slerp(_initNeckRot, delta * _initNeckRot, Ratio);
        }
    }
}
