/*
 * Declares scene operations on game objects that are passed as plain object, so callers hold
 * handles without compile-time types. The operations create, find, destroy, parent, activate and
 * name objects, and edit transforms, materials and textures. A camera projection setter is
 * included.
 */
using System.Collections.Concurrent;
using OBDALIO.Core;
using OBDALIO.Utilities;
using OBDALIO.Discovery;
using OBDALIO.GRPC;

namespace OBDALIO.Unity.SDK
{
    public interface IUnityService
    {
        object MainCamera { get; }
        bool IsDestroyed(object obj);
        object Instantiate(string name, Vector3 position, Quaternion rotation, Vector3 scale, Color color, object parent);
        object FindGameObject(string name);
        object FindAnchorGameObject(string anchorId);
        void ClearInstances();
        void Destroy(object gameObject);
        object NewGameObject(string name);
        string GetName(object gameObject);
        void SetName(object gameObject, string name);
        object CreatePrimitive(int primitiveType, string name, Vector3 position, Quaternion rotation, Vector3 scale, Color color, object parent);
        void SetParent(object gameObject, object parent);
        bool GetActive(object gameObject);
        bool SetActive(object gameObject, bool active);
        object GetComponent(object gameObject, string componentType);
        void SetRendererEnable(object gameObject, bool enabled);
        /// <summary>
        /// destroyCurrentTexture takes the value true when the caller omits it.
        /// </summary>
        void SetMaterialTexture(object gameObject, string textureName, byte[] jpg, bool shared, bool destroyCurrentTexture = true);
        /// <summary>
        /// The generic value lets one method set a material field of any type by name, and the
        /// shared flag is passed alongside it.
        /// </summary>
        void SetMaterialField<T>(object gameObject, string name, T value, bool shared);
        /// <summary>
        /// Transform values travel as float arrays selected by TransformTypes. The interface fixes
        /// no array length for any type.
        /// </summary>
        float[] GetTransform(object gameObject, TransformTypes type);
        void SetTranform(object gameObject, TransformTypes type, float[] value);
        void SetCameraProject(float[] projectionMatix);
        void SetMaterialColor(object gameObject, string name, Color color, bool shared);
        Color GetMaterialColor(object gameObject, string name, bool shared);
    }
}
