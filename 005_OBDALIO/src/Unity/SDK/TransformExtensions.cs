/*
 * Extension helpers that turn Euler degrees into quaternions, keep angles from jumping between
 * frames, walk and edit transform hierarchies, split matrices into position, rotation and scale,
 * and read the mouse over UI rects. BvhToUnityRotation and the three quaternion builders each use
 * a different axis mapping. The EulerFilter overloads either wrap angles into a signed range or
 * unwrap them against the previous frame. GoToBindPose visits bones in DFS order and places each
 * one through SetLocalToWorld, which relies on Decompose. Nothing here holds state; the UI helpers
 * read Input.mousePosition.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace OBDALIO.Unity.SDK
{
    public static class TransformExtensions
    {
        /// <summary>
        /// Converts BVH euler angles to a Unity rotation, applying the axes in the given order.
        /// https://learn.unity.com/tutorial/euler-angles-and-quaternions#5c7f8528edbc2a002053b5e8
        /// </summary>
        public static Quaternion BvhToUnityRotation(this Vector3 eulerAngles, AxisOrder rotationOrder = AxisOrder.ZXY)
        {
            // Each angle is negated before it becomes a rotation about its own axis; the three
            // results are then composed in the requested order.
            var xRot = Quaternion.AngleAxis(-eulerAngles.x, Vector3.right);
            var yRot = Quaternion.AngleAxis(-eulerAngles.y, Vector3.up);
            var zRot = Quaternion.AngleAxis(-eulerAngles.z, Vector3.forward);

            // In Unity, a*b*c applied to a vector rotates by c first, so for ZXY the Y rotation
            // acts first and Z acts last.
            switch (rotationOrder)
            {
                case AxisOrder.XYZ: return xRot * yRot * zRot;
                case AxisOrder.XZY: return xRot * zRot * yRot;
                case AxisOrder.YXZ: return yRot * xRot * zRot;
                case AxisOrder.YZX: return yRot * zRot * xRot;
                case AxisOrder.ZXY: return zRot * xRot * yRot;
                case AxisOrder.ZYX: return zRot * yRot * xRot;
                // Any order value outside the six cases gives identity, meaning no rotation,
                // rather than an error.
                default: return Quaternion.identity;
            }
        }

        public static Quaternion EulerToQuaternion(this Vector3 eulerAngles)
        {
            // Works in half-angle radians; (0,0,0) gives identity (w=1). Tracing (90,0,0) gives
            // w≈0.707, y≈0.707 and x=z=0, so the x angle ends up in the y component of the result.
            eulerAngles *= Mathf.Deg2Rad;

            var cos_w = Mathf.Cos(eulerAngles.x / 2);
            var cos_z = Mathf.Cos(eulerAngles.y / 2);
            var cos_y = Mathf.Cos(eulerAngles.z / 2);

            var sin_w = Mathf.Sin(eulerAngles.x / 2);
            var sin_z = Mathf.Sin(eulerAngles.y / 2);
            var sin_y = Mathf.Sin(eulerAngles.z / 2);

            return new()
            {
                w = cos_w * cos_z * cos_y - sin_w * sin_z * sin_y,
                x = (sin_w * sin_z * cos_y) + (cos_w * cos_z * sin_y),
                y = (sin_w * cos_z * cos_y) + (cos_w * sin_z * sin_y),
                z = (cos_w * sin_z * cos_y) - (sin_w * cos_z * sin_y),
            };
        }

        /// <summary>
        /// ROS quaternion
        /// </summary>
        public static Quaternion ToQuaternion(this Vector3 v) => ToQuaternion(v.x, v.y, v.z);

        /// <summary>
        /// ROS quaternion
        /// </summary>
        public static Quaternion ToQuaternion(float yaw, float pitch, float roll)
        {
            // https://computergraphics.stackexchange.com/a/24441
            yaw *= Mathf.Deg2Rad;
            // Through the Vector3 overload, v.x is yaw, v.y is pitch and v.z is roll. Tracing
            // yaw=90 with the others at zero gives w≈0.707, z≈0.707 and x=y=0, so yaw turns about
            // z, pitch about y and roll about x.
            pitch *= Mathf.Deg2Rad;
            roll *= Mathf.Deg2Rad;

            var cosy = Mathf.Cos(yaw * 0.5f);
            var siny = Mathf.Sin(yaw * 0.5f);
            var cosp = Mathf.Cos(pitch * 0.5f);
            var sinp = Mathf.Sin(pitch * 0.5f);
            var cosr = Mathf.Cos(roll * 0.5f);
            var sinr = Mathf.Sin(roll * 0.5f);

            return new()
            {
                w = cosr * cosp * cosy + sinr * sinp * siny,
                x = sinr * cosp * cosy - cosr * sinp * siny,
                y = cosr * sinp * cosy + sinr * cosp * siny,
                z = cosr * cosp * siny - sinr * sinp * cosy
            };
        }

        public static Quaternion EulerToQuaternion2(this Vector3 euler)
        {
            // Half angles in radians. Tracing (90,0,0) gives x≈0.707, w≈0.707 and y=z=0, so here
            // the x angle stays on the x component, unlike EulerToQuaternion.
            var x0 = euler.x * Mathf.Deg2Rad * 0.5f;
            var x1 = euler.y * Mathf.Deg2Rad * 0.5f;
            var x2 = euler.z * Mathf.Deg2Rad * 0.5f;
            var y0 = Mathf.Sin(x0);
            var y1 = Mathf.Cos(x0);
            var y2 = Mathf.Sin(x1);
            var y3 = Mathf.Cos(x1);
            var y4 = Mathf.Sin(x2);
            var y5 = Mathf.Cos(x2);
            // All four fields are assigned before the return, so the struct can be declared
            // without an initializer.
            Quaternion unityQuaternion;
            unityQuaternion.x = y3 * y0 * y5 + y2 * y1 * y4;
            unityQuaternion.y = y2 * y1 * y5 - y3 * y0 * y4;
            unityQuaternion.z = y3 * y1 * y4 - y2 * y0 * y5;
            unityQuaternion.w = y3 * y1 * y5 + y2 * y0 * y4;
            return unityQuaternion;
        }

        #region EULER FILTER

        /// <summary>
        /// Wraps an angle into (-180, 180] by whole turns. For example, 270 becomes -90. Exactly
        /// 180 stays 180, and -180 becomes 180, because the first loop runs before the second.
        /// </summary>
        private static void EulerFilter(ref float value)
        {
            while (value >= 180)
                value -= 360;
            while (value <= -180)
                value += 360;
        }

        /// <summary>
        /// Based on:
        /// https://www.gamefromscratch.com/post/2015/05/25/EulerAngle-Filtering-in-Unity3D.aspx
        /// https://gamedev.stackexchange.com/questions/125772/filter-unwanted-euler-angle-rotations-if-rotation-exceeds-a-certain-angle-in-On
        /// Source of the bug (it flips like crazy):
        /// https://answers.unity.com/questions/447217/transformrotation-is-flipping-to-359-degree.html
        /// </summary>
        public static Vector3 EulerFilter(this Vector3 v)
        {
            // Vector3 is a struct, so the copy is changed field by field and the caller's value
            // stays as it was.
            var ret = v;
            EulerFilter(ref ret.x);
            EulerFilter(ref ret.y);
            EulerFilter(ref ret.z);
            return ret;
        }

        /// <summary>
        /// Picks whichever of value, value-360 or value+360 is closest to prevValue, shifting by at
        /// most one turn. For example, prev=179 and value=-179 give a delta of -358, and diffB=2
        /// wins, so value becomes 181. On a tie, such as a delta of exactly 180, the value is left
        /// unchanged.
        /// </summary>
        public static void EulerFilter(ref float value, float prevValue)
        {
            var valueDelta = value - prevValue;
            var smallerDelta = Mathf.Abs(valueDelta);

            var diffA = Mathf.Abs(valueDelta - 360);
            var diffB = Mathf.Abs(valueDelta + 360);

            if (diffA < smallerDelta)
                value -= 360;
            else if (diffB < smallerDelta)
                value += 360;
        }

        /// <summary>
        /// Each axis is unwrapped on its own against the same axis of the previous frame; the axes
        /// are never considered together.
        /// </summary>
        public static Vector3 EulerFilter(this Vector3 v, Vector3 prevFrame)
        {
            var ret = v;
            EulerFilter(ref ret.x, prevFrame.x);
            EulerFilter(ref ret.y, prevFrame.y);
            EulerFilter(ref ret.z, prevFrame.z);
            return ret;
        }

        public static Quaternion EulerFilter(this Quaternion q)
        {
            // eulerAngles comes back in 0–360. Wrapping it and rebuilding through Quaternion.Euler
            // describes the same orientation, up to float rounding.
            return Quaternion.Euler(q.eulerAngles.EulerFilter());
        }
        #endregion

        #region TRANSFORM

        /// <summary>
        /// Returns 23 transforms in a fixed order: the hand, then for the thumb the proximal's
        /// parent, three bones and a tip. Index, middle and ring each get three bones and a tip.
        /// The little finger gets the proximal's parent, three bones and a tip. Each tip is the
        /// distal bone's first child. Every listed bone must be mapped in the Avatar and every
        /// distal bone must have a child, otherwise .parent or GetChild(0) throws.
        /// </summary>
        public static Transform[] GetQuestRightFingerJoints(this Animator _animator) => new[] 
        {
            _animator.GetBoneTransform(HumanBodyBones.RightHand),
            _animator.GetBoneTransform(HumanBodyBones.RightThumbProximal).parent,
            _animator.GetBoneTransform(HumanBodyBones.RightThumbProximal),
            _animator.GetBoneTransform(HumanBodyBones.RightThumbIntermediate),
            _animator.GetBoneTransform(HumanBodyBones.RightThumbDistal),
            _animator.GetBoneTransform(HumanBodyBones.RightThumbDistal).GetChild(0),
            _animator.GetBoneTransform(HumanBodyBones.RightIndexProximal),
            _animator.GetBoneTransform(HumanBodyBones.RightIndexIntermediate),
            _animator.GetBoneTransform(HumanBodyBones.RightIndexDistal),
            _animator.GetBoneTransform(HumanBodyBones.RightIndexDistal).GetChild(0),
            _animator.GetBoneTransform(HumanBodyBones.RightMiddleProximal),
            _animator.GetBoneTransform(HumanBodyBones.RightMiddleIntermediate),
            _animator.GetBoneTransform(HumanBodyBones.RightMiddleDistal),
            _animator.GetBoneTransform(HumanBodyBones.RightMiddleDistal).GetChild(0),
            _animator.GetBoneTransform(HumanBodyBones.RightRingProximal),
            _animator.GetBoneTransform(HumanBodyBones.RightRingIntermediate),
            _animator.GetBoneTransform(HumanBodyBones.RightRingDistal),
            _animator.GetBoneTransform(HumanBodyBones.RightRingDistal).GetChild(0),
            _animator.GetBoneTransform(HumanBodyBones.RightLittleProximal).parent,
            _animator.GetBoneTransform(HumanBodyBones.RightLittleProximal),
            _animator.GetBoneTransform(HumanBodyBones.RightLittleIntermediate),
            _animator.GetBoneTransform(HumanBodyBones.RightLittleDistal),
            _animator.GetBoneTransform(HumanBodyBones.RightLittleDistal).GetChild(0),
        };
        /// <summary>
        /// Mirror of the right-hand list using Left bones, with the same 23 slots in the same
        /// order.
        /// </summary>
        public static Transform[] GetQuestLeftFingerJoints(this Animator animator) => new[]
        {
            animator.GetBoneTransform(HumanBodyBones.LeftHand),
            animator.GetBoneTransform(HumanBodyBones.LeftThumbProximal).parent,
            animator.GetBoneTransform(HumanBodyBones.LeftThumbProximal),
            animator.GetBoneTransform(HumanBodyBones.LeftThumbIntermediate),
            animator.GetBoneTransform(HumanBodyBones.LeftThumbDistal),
            animator.GetBoneTransform(HumanBodyBones.LeftThumbDistal).GetChild(0),
            animator.GetBoneTransform(HumanBodyBones.LeftIndexProximal),
            animator.GetBoneTransform(HumanBodyBones.LeftIndexIntermediate),
            animator.GetBoneTransform(HumanBodyBones.LeftIndexDistal),
            animator.GetBoneTransform(HumanBodyBones.LeftIndexDistal).GetChild(0),
            animator.GetBoneTransform(HumanBodyBones.LeftMiddleProximal),
            animator.GetBoneTransform(HumanBodyBones.LeftMiddleIntermediate),
            animator.GetBoneTransform(HumanBodyBones.LeftMiddleDistal),
            animator.GetBoneTransform(HumanBodyBones.LeftMiddleDistal).GetChild(0),
            animator.GetBoneTransform(HumanBodyBones.LeftRingProximal),
            animator.GetBoneTransform(HumanBodyBones.LeftRingIntermediate),
            animator.GetBoneTransform(HumanBodyBones.LeftRingDistal),
            animator.GetBoneTransform(HumanBodyBones.LeftRingDistal).GetChild(0),
            animator.GetBoneTransform(HumanBodyBones.LeftLittleProximal).parent,
            animator.GetBoneTransform(HumanBodyBones.LeftLittleProximal),
            animator.GetBoneTransform(HumanBodyBones.LeftLittleIntermediate),
            animator.GetBoneTransform(HumanBodyBones.LeftLittleDistal),
            animator.GetBoneTransform(HumanBodyBones.LeftLittleDistal).GetChild(0),
        };

        public static void DestroyChildren(this Transform parent)
        {
            // Object.Destroy is deferred to the end of the frame, so childCount does not shrink
            // during the loop, and the children still appear until then.
            for (var i = parent.childCount - 1; i >= 0; i--)
            {
                var child = parent.GetChild(i);
                Object.Destroy(child.gameObject);
            }
        }
        public static Transform[] GetChildren(this Transform parent)
        {
            var len = parent.childCount;
            var result = new Transform[len];
            for (var i = 0; i < len; i++)
                result[i] = parent.GetChild(i);
            return result;
        }

        /// <summary>
        /// Maps this transform's local space into its parent's local space. Without a parent, world
        /// space plays the parent's role, so the world matrix is returned.
        /// </summary>
        public static Matrix4x4 localToParentMatrix(this Transform t)
        {
            if (!t.parent)
                return t.localToWorldMatrix;
            return t.parent.worldToLocalMatrix * t.localToWorldMatrix;
        }

        /// <summary>
        /// Sets the transform's rotation and translation so it goes
        /// to it's bind pose
        /// </summary>
        public static void GoToBindPose(this SkinnedMeshRenderer smr)
        {
            // A bindpose is the inverse of the bone's matrix relative to the mesh. Multiplying the
            // renderer's world matrix by its inverse gives the bone's world matrix at bind time.
            var bonesTransforms = smr.bones;
            var bindposes = smr.sharedMesh.bindposes;

            // DFS visits parents before children, and SetLocalToWorld computes local values from
            // the parent's current world matrix. This order therefore stops a later parent move
            // from displacing a child that is already placed. ToArray takes a snapshot before any
            // transform changes.
            foreach (var transform in smr.rootBone.DFS().ToArray())
            {
                // IndexOf is a linear search per visited node. Transforms under rootBone that are
                // not in smr.bones are left alone, but their descendants are still visited.
                var boneIndex = System.Array.IndexOf(bonesTransforms, transform);
                if (boneIndex >= 0)
                    transform.SetLocalToWorld(smr.transform.localToWorldMatrix * bindposes[boneIndex].inverse);
            }
        }

        public static Transform? FindDeepChild(this Transform parent, string name)
        {
            // Find looks only at direct children (or a '/' path), so each level's direct children
            // are checked before the search goes deeper, depth first. It returns null if nothing
            // matches.
            var result = parent.Find(name);
            if (result)
                return result;
            foreach (Transform child in parent)
            {
                result = child.FindDeepChild(name);
                if (result)
                    return result;
            }
            return null;
        }
        /// <summary>
        /// Lazy pre-order walk: the node itself comes first, then each child's subtree in index
        /// order. Nested iterators make each item cost about its depth. The hierarchy is read as it
        /// is enumerated, so callers that change it take a ToArray snapshot first.
        /// </summary>
        public static IEnumerable<Transform> DFS(this Transform joint)
        {
			yield return joint;
			for (var i = 0; i < joint.childCount; i++)
			{
                foreach (var child in joint.GetChild(i).DFS())
					yield return child;
			}            
        }

		public static void SetLayerRecursive(this GameObject go, int layer)
		{
            // DFS yields go's own transform first, so the sequence passed to ForEach includes the
            // root as well as every descendant.
            var children = go.transform.DFS();
            children.ForEach(t => t.gameObject.layer = layer);
		}
        public static void SetLayer(this GameObject go, string layerName, bool recursive = false)
        {
            // The named layer is set on go first, and recursion then copies go.layer down,
            // reapplying it to go itself as well.
            go.layer = LayerMask.NameToLayer(layerName);
            if (recursive)
                go.SetLayerRecursive(go.layer);
        }

        #endregion

        #region MATRIX

        /// <summary>
        /// Column 3 holds the translation; the implicit Vector4-to-Vector3 conversion drops w.
        /// </summary>
        public static Vector3 ExtractTranslation(this Matrix4x4 m) => m.GetColumn(3);
        public static Quaternion ExtractRotation(this Matrix4x4 m)
        {
            Vector3 rotationCol = m.GetColumn(2);
            // A zero forward column would give LookRotation no direction, so identity is returned
            // instead.
            if (rotationCol == Vector3.zero)
                return Quaternion.identity;
            // Forward is taken from column 2 and up from column 1, so column 0 never affects the
            // rotation.
            return Quaternion.LookRotation(m.GetColumn(2), m.GetColumn(1));
        }
        public static Vector3 ExtractScale(this Matrix4x4 m)
        {
            // Column lengths are never negative, so a mirrored matrix comes back with positive
            // scale.
            var scaleX = m.GetColumn(0).magnitude;
            var scaleY = m.GetColumn(1).magnitude;
            var scaleZ = m.GetColumn(2).magnitude;
            return new(scaleX, scaleY, scaleZ);
        }

        /// <summary>
        /// Makes this transform's 'world matrix' equal to <c>localToWorld</c>
        /// </summary>
        public static void SetLocalToWorld(this Transform transform, Matrix4x4 localToWorld)
        {
            // The parent's worldToLocal times the target world matrix gives the matrix the local
            // fields must produce; without a parent, world and local are the same.
            var relativeMatrix = transform.parent ? transform.parent.worldToLocalMatrix * localToWorld : localToWorld;
            relativeMatrix.Decompose(out var position, out var rotation, out var scale);
            transform.localPosition = position;
            transform.localRotation = rotation;
            transform.localScale = scale;
        }
        /// <summary>
        /// The world matrix becomes identity: origin position, no rotation and unit scale, whatever
        /// the parent is.
        /// </summary>
        public static void Reset(this Transform transform) => transform.SetLocalToWorld(Matrix4x4.identity);

        // https://answers.unity.com/questions/402280/how-to-decompose-a-trs-matrix.html
        public static void Decompose(this Matrix4x4 m, out Vector3 translation, out Quaternion rotation, out Vector3 scale)
        {
            var column0 = m.GetColumn(0);
            var column1 = m.GetColumn(1);
            var column2 = m.GetColumn(2);
            var column3 = m.GetColumn(3);

            translation = column3;
            var lookVec = (Vector3)column2;
            // The same rules as ExtractRotation: identity for a zero forward column, otherwise
            // forward from column 2 and up from column 1.
            rotation = lookVec == Vector3.zero ? Quaternion.identity : Quaternion.LookRotation(column2, column1);
            scale = 
                new Vector3(column0.magnitude, column1.magnitude, column2.magnitude);
        }
        #endregion

        #region POINTS
        public static Vector3[] TransformPoints(this Transform t, params Vector3[] points)
        {
            // Unity's == also treats a destroyed transform as null. In that case a copy of the
            // points is returned, so callers always get a new array.
            if (t == null)
                return points.ToArray();
            var len = points.Length;
            var result = new Vector3[len];
            for (var i = 0; i < len; i++)
                result[i] = t.TransformPoint(points[i]);
            return result;
        }
        /// <summary>
        /// Overwrites the caller's array with world positions; a null transform leaves it as it
        /// was.
        /// </summary>
        public static void TransformPointsInplace(this Transform t, params Vector3[] points)
        {
            if (t == null)
                return;
            var len = points.Length;
            for (var i = 0; i < len; i++)
                points[i] = t.TransformPoint(points[i]);
        }

        public static Vector3[] GetChildTransformsAsPoints(this Transform source)
        {
            // GetComponentsInChildren includes source itself and, by default, only active objects.
            // Filtering out source leaves the world positions of all active descendants, not just
            // the direct children.
            return source.GetComponentsInChildren<Transform>().Where(t => t != source).Select(t => t.position).ToArray();
        }
        #endregion

        #region UI

        public static Vector2 GetMousePositionRelativeToTopLeft(this RectTransform rectTransform)
        {
            // A null camera is the convention for Screen Space Overlay canvases. localPoint is
            // measured from the rect's pivot, and the bool result of the call is not checked.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, Input.mousePosition, null, out var localPoint);
            // Adding half the size shifts the origin from the centre to the bottom-left, which
            // assumes a centred pivot. Then y is flipped. For a 200x100 rect, a mouse at the
            // top-left corner gives local (-100,50), then (0,100), then (0,0). A mouse at the
            // centre gives (100,50).
            localPoint += rectTransform.rect.size / 2;
            localPoint.y = rectTransform.rect.height - localPoint.y;
            return localPoint;
        }

        public static bool IsMouseOver(this RectTransform rectTransform)
        {
            // Uses the two-argument overload, so, like the method above, no camera is passed.
            return RectTransformUtility.RectangleContainsScreenPoint(rectTransform, Input.mousePosition);
        }
        #endregion
    }
}
