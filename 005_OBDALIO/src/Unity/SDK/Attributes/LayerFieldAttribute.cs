/*
 * Carries no data; as a Unity PropertyAttribute it only marks a field for a property drawer.
 */
using UnityEngine;

namespace OBDALIO.Unity.SDK.Attributes
{
    public class LayerFieldAttribute : PropertyAttribute
    {
        public LayerFieldAttribute() : base() { }
    }
}
