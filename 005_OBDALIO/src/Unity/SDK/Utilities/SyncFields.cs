/*
 * On Start, records which public fields of a chosen component are tracked, keyed by FieldInfo,
 * along with the GameObject's path and the component's type name.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace OBDALIO.Unity.SDK.Utilities
{
    public sealed class SyncFields : MonoBehaviour
    {
        [Range(0.016f, 1)] public float UpdateInterval = 0.1f;
        public Component component;
        private float _lastUpdate;
        private Dictionary<System.Reflection.FieldInfo, object> _valueByField;
        private string _goPath;
        private string _componentTypeName;

        void Start()
        {
            // Unity's bool check also fails for a destroyed component; in that case the behaviour
            // disables itself and skips setup.
            if (!component)
            {
                Debug.LogError("Failed in SyncFields. Error: component not set!");
                enabled = false;
                return;
            }

            _goPath = gameObject.GetFullPath();
            var type = component.GetType();
            _componentTypeName = type.Name;

            // Keeps only public instance fields of value type or string; properties and other
            // reference-type fields are ignored.
            var fields = type
                .GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)
                .Where(f => f.FieldType.IsValueType || f.FieldType == typeof(string))
                .ToList();

            _valueByField = fields.ToDictionary(f => f, f => (object)"NoSet");
        }
    }
}
