/*
 * Two helpers for mapping skeleton data onto a character. JointInfo pairs a Unity Transform with a
 * keypoint and snapshots its pose at construction; AutoScaleSolver reads LocalScale from that
 * snapshot to rescale the hips. TransformInfo is a transform hierarchy built only from matrices.
 * Setting a local property rebuilds localToParentMatrix, while setting a world property rebuilds
 * localToWorldMatrix and derives the local matrix from the parent. Either path then recomputes the
 * world matrix and cached components for this node and all its descendants.
 */
using System.Collections.Generic;
using UnityEngine;

namespace OBDALIO.Unity.SDK
{
    internal class JointInfo
    {
        public Transform    transform;
        public Keypoints    Keypoint;
        public Matrix4x4    BindPose;
        public Vector3      Position;
        public Quaternion   Rotation;
        public Vector3      LossyScale;
        public Vector3      LocalPosition;
        public Quaternion   LocalRotation;
        public Vector3      LocalScale;

        public Quaternion   ObservationInverseRotation;
        public Quaternion   BindPoseInverseRotation;
        /// <summary>
        /// Starts at identity; ApplyRotationSmoothing reads it but does not update it.
        /// </summary>
        public Quaternion   PrevFrameRotation  = Quaternion.identity;

        public JointInfo(Transform joint, Keypoints keypoint)
        {
            transform       = joint;
            Keypoint        = keypoint;
            // Every field below copies the transform's state at construction; later changes to the
            // transform are not reflected here.
            BindPose        = joint.localToWorldMatrix;
            Position        = joint.position;
            Rotation        = joint.rotation;
            LossyScale      = joint.lossyScale;
            LocalPosition   = joint.localPosition;
            LocalRotation   = joint.localRotation;
            LocalScale      = joint.localScale;

            BindPoseInverseRotation = Quaternion.identity;
        }

        public void ApplyRotationSmoothing(float factor)
        {
            // A factor of 0 keeps the current local rotation, 1 restores PrevFrameRotation, and
            // 0.25 moves 75% of the way from the previous rotation to the current one.
            transform.localRotation = Quaternion.Slerp(PrevFrameRotation, transform.localRotation, 1 - factor);
        }
    }

    internal class TransformInfo
    {
        public Keypoints Keypoint;

        /// <summary>
        /// Kept in sync by SetParent; ApplyRecursive walks this list to refresh descendants.
        /// </summary>
        public readonly List<TransformInfo> Children        = new List<TransformInfo>();

        private Vector3     _localPosition;
        private Vector3     _localScale;
        private Vector3     _position;
        private Vector3     _lossyScale;
        private Quaternion  _localRotation;
        private Quaternion  _rotation;

        public Matrix4x4    localToParentMatrix;
        public Matrix4x4    localToWorldMatrix;
        public TransformInfo Parent;

        public Vector3 localPosition
        {
            get => _localPosition;
            set
            {
                _localPosition = value;
                UpdateLocal();
            }
        }
        public Quaternion localRotation
        {
            get => _localRotation;
            set
            {
                _localRotation = value;
                UpdateLocal();
            }
        }
        public Vector3 localScale 
        {
            get => _localScale;
            set
            {
                _localScale = value;
                UpdateLocal();
            }
        }

        public Vector3 position
        {
            get => _position;
            set
            {
                _position = value;
                UpdateWorld();
            }
        }
        public Quaternion rotation
        {
            get => _rotation;
            set
            {
                _rotation = value;
                UpdateWorld();
            }
        }
        public Vector3 lossyScale
        {
            get => _lossyScale;
            set
            {
                _lossyScale = value;
                UpdateWorld();
            }
        }

        public TransformInfo(Matrix4x4 localToWorld)
        {
            // Both matrices start as the given world matrix, as for a node without a parent.
            // SetParent later converts it to a parent-relative matrix while keeping the world
            // pose.
            localToWorldMatrix = localToParentMatrix = localToWorld;
            DecomposeMatrix();
        }

        private void DecomposeMatrix()
        {
            // Column 3 holds the translation; rotation and scale are recovered through Unity's
            // Matrix4x4 properties.
            _localPosition  = localToParentMatrix.GetColumn(3);
            _localRotation  = localToParentMatrix.rotation;
            _localScale     = localToParentMatrix.lossyScale;

            _position       = localToWorldMatrix.GetColumn(3);
            _rotation       = localToWorldMatrix.rotation;
            _lossyScale     = localToWorldMatrix.lossyScale;
        }

        private void ApplyRecursive()
        {
            if (Parent != null)
            {
                // World equals parent world times local, computed top-down so each child uses its
                // parent's refreshed matrix.
                localToWorldMatrix = Parent.localToWorldMatrix * localToParentMatrix;
            }
            else
            {
                localToWorldMatrix = localToParentMatrix;
            }

            DecomposeMatrix();

            foreach (var child in Children)
            {
                child.ApplyRecursive();
            }
        }

        private void UpdateLocal()
        {
            localToParentMatrix = Matrix4x4.TRS(_localPosition, _localRotation, _localScale);
            ApplyRecursive();
        }
        private void UpdateWorld()
        {
            localToWorldMatrix = Matrix4x4.TRS(_position, _rotation, _lossyScale);
            // The local matrix is the parent's inverse world matrix times this world matrix, so
            // the requested world pose survives the recursive recompute. With an unrotated,
            // unscaled parent at (1,0,0), a world position of (3,0,0) gives a local position of
            // (2,0,0).
            localToParentMatrix = (Parent == null) ?
                localToWorldMatrix :
                Parent.localToWorldMatrix.inverse * localToWorldMatrix;

            ApplyRecursive();
        }

        public void SetParent(TransformInfo parent)
        {
            // Removing from the old parent first means re-parenting to the same parent still
            // leaves a single entry in Children.
            if(Parent != null)
                Parent.Children.Remove(this);

            Parent = parent;

            if (Parent != null)
            {
                Parent.Children.Add(this);
                // The world pose is kept and the local matrix is derived from it, as Unity's
                // SetParent does when world position stays.
                localToParentMatrix = Parent.localToWorldMatrix.inverse * localToWorldMatrix;
            }
            else
            {
                localToParentMatrix = localToWorldMatrix;
            }

            ApplyRecursive();
        }
    }
}
