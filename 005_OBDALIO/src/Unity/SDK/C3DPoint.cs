/*
 * Attaches this point to the nearest bone of the skinned meshes under its root, and is run from
 * the component's context menu. It gathers the distinct bones of every SkinnedMeshRenderer in the
 * hierarchy and picks the one closest to this transform. It then sets up a single-source
 * ParentConstraint that keeps the point at its current offset from that bone.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.Animations;

namespace OBDALIO.Unity.SDK
{
    public class C3DPoint : MonoBehaviour
    {
        [ContextMenu("Apply Nearest Bone Constraint")]
        private void ApplyNearestBoneConstraint()
        {
            var skinnedMeshRenderers = transform.root.GetComponentsInChildren<SkinnedMeshRenderer>();
            if (skinnedMeshRenderers == null || skinnedMeshRenderers.Any() == false)
            {
                this.LogError($"No SkinnedMeshRenderer found in root or its children.");
                return;
            }

            Transform closestBone = null;
            float minDistance = float.MaxValue;

            // Distinct drops bones shared by several renderers; the strict comparison keeps the
            // first of equally close bones.
            foreach (var bone in skinnedMeshRenderers.SelectMany(r => r.bones).Distinct().ToArray())
            {
                float distance = Vector3.Distance(bone.position, transform.position);
                if (distance < minDistance)
                {
                    minDistance = distance;
                    closestBone = bone;
                }
            }

            // Reached when the renderers list no bones at all.
            if (closestBone == null)
            {
                this.LogError("No bone found close enough.");
                return;
            }

            var worldPosition = transform.position;
            // The point's position in the bone's local space, so the constraint starts by
            // reproducing the current world position.
            var localPos = closestBone.worldToLocalMatrix.MultiplyPoint(worldPosition);

            var constraint = gameObject.EnsureComponent<ParentConstraint>();

            var source = new ConstraintSource
            {
                sourceTransform = closestBone,
                weight = 1f
            };

            // Clearing earlier sources puts the new one at index 0, which the offset setters below
            // address.
            while (constraint.sourceCount > 0)
            {
                constraint.RemoveSource(0);
            }

            constraint.AddSource(source);
            constraint.translationAtRest = worldPosition; // отпечаток начальной позиции
            constraint.SetTranslationOffset(0, localPos);
            constraint.SetRotationOffset(0, Vector3.zero);
            constraint.constraintActive = true;
            // Locking keeps the offsets set above instead of letting later transform edits rewrite
            // them.
            constraint.locked = true;
        }
    }
}
