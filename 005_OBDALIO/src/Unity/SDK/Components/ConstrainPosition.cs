/*
 * Each frame copies Source's world position onto this object; rotation is untouched, and nothing
 * happens while Source is unset.
 */
using UnityEngine;

namespace OBDALIO.Unity.SDK.Components
{
    public class ConstrainPosition : MonoBehaviour
    {
        public Transform Source;

        private void Update()
        {
            if (Source == null) return;
            transform.position = Source.position;
        }
    }
}
