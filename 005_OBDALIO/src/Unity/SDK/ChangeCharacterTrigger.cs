/*
 * Switches the SkeletonConsumer to its next character when something enters this trigger collider,
 * ignoring entries that come no more than ChangeDuration seconds after the last switch.
 */
using UnityEngine;

namespace OBDALIO.Unity.SDK
{
  [RequireComponent(typeof(Collider))]
  public class ChangeCharacterTrigger : MonoBehaviour
  {
    public float ChangeDuration = 0.5f;

    private float _lastChangeTimestamp = 0;

    /// <summary>
    /// Runs when the component is added or reset in the editor, so the required collider starts as
    /// a trigger.
    /// </summary>
    private void Reset()
    {
      GetComponent<Collider>().isTrigger = true;
    }

    private void OnTriggerEnter(Collider other)
    {
      if (Time.time - _lastChangeTimestamp > ChangeDuration)
      {
        if (Singleton<SkeletonConsumer>.Instance)
        {
          Singleton<SkeletonConsumer>.Instance.NextCharacter(1);
        }
        _lastChangeTimestamp = Time.time;
      }
    }
  }
}
