/*
 * On start, gives every bone of a skinned mesh that has a child and no capsule collider yet a
 * capsule reaching from the bone to its first child.
 */
using UnityEngine;

namespace OBDALIO.Unity.SDK
{
  public class CreateCapsuleColliders : MonoBehaviour
  {
    public SkinnedMeshRenderer skinnedMeshRenderer;
    public float radiusMultiplier = 0.2f;

    // Use this for initialization
    void Start()
    {
      if (skinnedMeshRenderer == null)
      {
        skinnedMeshRenderer = GetComponent<SkinnedMeshRenderer>();
      }
      Transform[] bones = skinnedMeshRenderer.bones;
      foreach (Transform bone in bones)
      {
        if (bone.childCount > 0 && !bone.GetComponent<CapsuleCollider>())
        {
          CapsuleCollider capsule = bone.gameObject.AddComponent<CapsuleCollider>();
          Vector3 direction = bone.GetChild(0).localPosition;
          // Picks the axis with the largest absolute offset to the child, and a tie goes to the
          // later axis: (0.1, 0.3, -0.3) gives 2, the z axis.
          capsule.direction =
             Mathf.Abs(direction.x) > Mathf.Abs(direction.y) ?
                 Mathf.Abs(direction.x) > Mathf.Abs(direction.z) ? 0 : 2 :
                 Mathf.Abs(direction.y) > Mathf.Abs(direction.z) ? 1 : 2;
          capsule.height = direction.magnitude;
          capsule.radius = radiusMultiplier * capsule.height;
          Vector3 center = capsule.direction == 0 ? Mathf.Sign(direction.x) * Vector3.right : capsule.direction == 1 ? Mathf.Sign(direction.y) * Vector3.up : Mathf.Sign(direction.z) * Vector3.forward;
          // Centering half the height along the signed axis spans the bone to its child: a child
          // at (0, -0.4, 0) gives height 0.4, radius 0.08 and center (0, -0.2, 0).
          capsule.center = center * capsule.height * 0.5f;
        }
      }
    }
  }
}
