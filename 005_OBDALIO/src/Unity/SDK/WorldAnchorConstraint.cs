/*
 * Each frame copies the world position and rotation of the anchor service's first anchor onto this
 * object, leaving it unchanged when there is none.
 */
using System.Linq;
using UnityEngine;

namespace OBDALIO.Unity.SDK
{
    public class WorldAnchorConstraint : MonoBehaviour
    {
        public void Update()
        {
            var worldAnchor = Singleton<AnchorService>.Instance?.Anchors?.FirstOrDefault()?.transform;
            if (worldAnchor)
            {
                transform.position = worldAnchor.position;
                transform.rotation = worldAnchor.rotation;
            }
        }
    }
}
