/*
 * Carries out scene operations for callers that hold Unity objects only as plain object
 * references, converting OBDALIO.Core vectors, quaternions and colours to Unity types and back.
 * Objects it creates, whether primitives, prefab instances or empty objects, are tracked so
 * ClearInstances can destroy them together, and Update prunes entries destroyed elsewhere.
 * Per-renderer material copies made by non-shared colour, texture and field changes are cached,
 * one per renderer, and destroyed once the renderer is gone. Changing a transform first removes
 * the object's anchor in AnchorService.
 */
using OBDALIO.Core;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace OBDALIO.Unity.SDK
{
  public sealed class UnityService : Singleton<UnityService>, IUnityService
  {
    public GameObject[] Prefabs;
    public Material DefaultMaterial;

    /// <summary>
    /// Can hold destroyed objects until the next Update prunes them.
    /// </summary>
    private readonly List<GameObject> _instances = new List<GameObject>();
    /// <summary>
    /// Destroyed renderers stay as keys but test false, which is how Update finds their materials.
    /// </summary>
    private readonly Dictionary<Renderer, Material> _materialByRenderer = new Dictionary<Renderer, Material>();

    private void Update()
    {
      // Walks backwards so RemoveAt does not shift entries that are still to be checked.
      for (int i = _instances.Count - 1; i >= 0; i--)
      {
        if (!_instances[i])
        {
          _instances.RemoveAt(i);
        }
      }

      // Instanced materials of destroyed renderers are released and dropped from the cache.
      List<Renderer> deadRenderers = null;
      // Dead keys are gathered and removed after the loop, because a Dictionary cannot change
      // while it is being enumerated.
      foreach (KeyValuePair<Renderer, Material> pair in _materialByRenderer)
      {
        if (!pair.Key)
        {
          Destroy(pair.Value);
          if (deadRenderers == null)
          {
            deadRenderers = new List<Renderer>();
          }
          deadRenderers.Add(pair.Key);
        }
      }
      if (deadRenderers != null)
      {
        foreach (Renderer deadRenderer in deadRenderers)
        {
          _materialByRenderer.Remove(deadRenderer);
        }
      }
    }

    /// <summary>
    /// Hands back the GameObject, not the Camera, and throws NullReferenceException when the scene
    /// has no main camera.
    /// </summary>
    public object MainCamera => Camera.main.gameObject;

    /// <summary>
    /// Calls to Destroy inside this class resolve to this overload, which forwards to
    /// UnityEngine.Object.Destroy; Unity defers destruction to the end of the frame.
    /// </summary>
    public void Destroy(object gameObject)
    {
      UnityEngine.Object.Destroy(gameObject as UnityEngine.Object);
    }

    public object NewGameObject(string name)
    {
      GameObject go = new GameObject(name);
      _instances.Add(go);
      return go;
    }

    public void ClearInstances()
    {
      for (int i = _instances.Count - 1; i >= 0; i--)
      {
        Destroy(_instances[i]);
      }
      // Cleared at once, because destroyed objects still test true until the frame ends.
      _instances.Clear();
    }

    public string GetName(object gameObject)
    {
      return (gameObject as GameObject).name;
    }

    public void SetName(object gameObject, string name)
    {
      (gameObject as GameObject).name = name;
    }

    public object CreatePrimitive(int primitiveType, string name, OBDALIO.Core.Vector3 position, OBDALIO.Core.Quaternion rotation, OBDALIO.Core.Vector3 scale, OBDALIO.Core.Color color, object parent)
    {
      // The int is cast straight to UnityEngine.PrimitiveType, so callers must use that enum's
      // numbering.
      GameObject go = GameObject.CreatePrimitive((UnityEngine.PrimitiveType)primitiveType);
      if (DefaultMaterial)
      {
        go.GetComponent<Renderer>().material = DefaultMaterial;
      }
      if (!string.IsNullOrEmpty(name))
      {
        go.name = name;
      }
      // Parents only to a live GameObject; without one the object stays at the root and the local
      // values below act as world values.
      if (parent is GameObject parentGameObject && parentGameObject)
      {
        go.transform.SetParent(parentGameObject.transform);
      }
      go.transform.localPosition = position.ToUnity();
      go.transform.localRotation = rotation.ToUnity();
      go.transform.localScale = scale.ToUnity();

      // Non-shared, so only this object's material copy is tinted, and that copy enters the cache.
      SetMaterialColor(go, "_Color", color, false);

      _instances.Add(go);

      return go;
    }

    public void SetParent(object gameObject, object parent)
    {
      (gameObject as GameObject).transform.SetParent((parent as GameObject).transform);
    }

    public object FindGameObject(string name)
    {
      if (string.IsNullOrEmpty(name))
      {
        return null;
      }

      // try global search first
      GameObject go = GameObject.Find(name);

      // if no global result, try path search
      if (!go)
      {
        // A leading slash is added so a name without one still matches: "Root/Child" becomes
        // "/Root/Child".
        if (!name.StartsWith("/"))
        {
          name = "/" + name;
        }
        for (int i = 0; i < SceneManager.sceneCount; i++)
        {
          Scene scene = SceneManager.GetSceneAt(i);
          GameObject[] rootGameObjects = scene.GetRootGameObjects();
          foreach (GameObject rootGameObject in rootGameObjects)
          {
            Transform transform = rootGameObject.transform.DFS().FirstOrDefault(t => t.GetFullPath() == name);
            if (transform)
            {
              go = transform.gameObject;
              // Stops scanning this scene's roots at the first match.
              break;
            }
          }
        }
      }
      return go;
    }

    public object FindAnchorGameObject(string anchorId)
    {
      if (string.IsNullOrEmpty(anchorId))
      {
        return null;
      }
      if (Singleton<AnchorService>.Instance == null)
      {
        // Logs and returns null instead of throwing.
        LogError("Could not find anchor's game object. AnchorService is null!");
        return null;
      }
      return Singleton<AnchorService>.Instance.GetAnchorById(anchorId);
    }

    public bool GetActive(object gameObject)
    {
      return (gameObject as GameObject).activeSelf;
    }

    /// <summary>
    /// Implemented explicitly, so it does not clash with the GetComponent methods inherited from
    /// Component; the type is looked up by its name.
    /// </summary>
    object IUnityService.GetComponent(object gameObject, string componentType)
    {
      return (gameObject as GameObject).GetComponent(componentType);
    }

    public float[] GetTransform(object gameObject, TransformTypes type)
    {
      GameObject go = gameObject as GameObject;
      switch (type)
      {
        case TransformTypes.Position:
          return go.transform.position.ToArray();
        case TransformTypes.LocalPosition:
          return go.transform.localPosition.ToArray();
        case TransformTypes.Rotation:
          return go.transform.rotation.ToArray();
        case TransformTypes.LocalRotation:
          return go.transform.localRotation.ToArray();
        case TransformTypes.LocalScale:
          return go.transform.localScale.ToArray();
        case TransformTypes.LossyScale:
          return go.transform.lossyScale.ToArray();
        case TransformTypes.EulerAngles:
          return go.transform.eulerAngles.ToArray();
        case TransformTypes.LocalEulerAngles:
          return go.transform.localEulerAngles.ToArray();
        case TransformTypes.WorldToLocalMatrix:
          return go.transform.worldToLocalMatrix.ToArray();
        case TransformTypes.LocalToWorldMatrix:
          return go.transform.localToWorldMatrix.ToArray();
        default:
          // Any other type gives an empty array rather than an error.
          return new float[] { };
      }
    }

    object IUnityService.Instantiate(string name, OBDALIO.Core.Vector3 position, OBDALIO.Core.Quaternion rotation, OBDALIO.Core.Vector3 scale, OBDALIO.Core.Color color, object parent)
    {
      // FirstOrDefault gives null when no prefab has this name, and Instantiate throws on a null
      // original, so the name must match an entry in Prefabs.
      GameObject prefab = Prefabs.FirstOrDefault(pre => pre.name == name);

      var pos = position.ToUnity();
      var rot = rotation.ToUnity();
      var sca = scale.ToUnity();
      GameObject parentGameObject = parent as GameObject;
      // Unlike CreatePrimitive, position and rotation are world-space even with a parent; only
      // scale is set locally.
      GameObject go = parentGameObject ? Instantiate(prefab, pos, rot, parentGameObject.transform) : Instantiate(prefab, pos, rot);
      go.transform.localScale = sca;

      _instances.Add(go);
      SetMaterialColor(go, "_Color", color, false);
      return go;
    }

    public bool IsDestroyed(object obj)
    {
      if (!(obj is GameObject))
      {
        // Anything that is neither a GameObject nor a Component, null included, counts as
        // destroyed: a string gives true.
        return !(obj as Component);
      }
      return !(obj as GameObject);
    }

    public bool SetActive(object gameObject, bool active)
    {
      (gameObject as GameObject).SetActive(active);
      // Returns activeSelf, the object's own flag, which can be true while an inactive parent
      // hides it.
      return GetActive(gameObject);
    }

    public void SetCameraProject(float[] projectionMatix)
    {
      // A set projection matrix replaces the one Unity builds from the field of view until it is
      // reset.
      Camera.main.projectionMatrix = projectionMatix.ToMatrix4x4();
    }

    public void SetTranform(object gameObject, TransformTypes type, float[] value)
    {
      GameObject go = gameObject as GameObject;

      // Remove anchor if user changes transform
      string anchorId = Singleton<AnchorService>.Instance ? Singleton<AnchorService>.Instance.GetAnchorId(go) : null;
      if (anchorId != null)
      {
        Singleton<AnchorService>.Instance.RemoveAnchor(anchorId);
      }

      switch (type)
      {
        case TransformTypes.Position:
          go.transform.position = value.ToVector3();
          break;
        case TransformTypes.LocalPosition:
          go.transform.localPosition = value.ToVector3();
          break;
        case TransformTypes.Rotation:
          go.transform.rotation = value.ToQuaternion();
          break;
        case TransformTypes.LocalRotation:
          go.transform.localRotation = value.ToQuaternion();
          break;
        case TransformTypes.LocalScale:
          go.transform.localScale = value.ToVector3();
          break;
        case TransformTypes.EulerAngles:
          go.transform.eulerAngles = value.ToVector3();
          break;
        case TransformTypes.LocalEulerAngles:
          go.transform.localEulerAngles = value.ToVector3();
          break;
        case TransformTypes.WorldToLocalMatrix:
          // The given world-to-local matrix is inverted, because SetLocalToWorld takes the
          // opposite mapping.
          go.transform.SetLocalToWorld(value.ToMatrix4x4().inverse);
          break;
        case TransformTypes.LocalToWorldMatrix:
          go.transform.SetLocalToWorld(value.ToMatrix4x4());
          break;
        default:
          // LossyScale and any unknown type are read-only here and only log.
          Debug.LogError("Cannot set transform to type: " + type);
          break;
      }
    }

    private Renderer GetRenderer(object gameObject)
    {
      // Non-GameObject input gives null, which every caller below treats as missing.
      if (!(gameObject is GameObject go))
      {
        return null;
      }
      return go.GetComponent<Renderer>();
    }

    private Material GetMaterial(object gameObject, bool shared)
    {
      Renderer renderer = GetRenderer(gameObject);
      if (!renderer)
      {
        return null;
      }
      if (shared)
      {
        // Changes to the shared material reach every renderer that uses it.
        return renderer.sharedMaterial;
      }

      // return or spawn new instanced material
      if (!_materialByRenderer.TryGetValue(renderer, out Material mat))
      {
        // Reading renderer.material gives this renderer its own copy; it is recorded so Update can
        // destroy it with the renderer.
        _materialByRenderer[renderer] = mat = renderer.material;
      }
      return mat;
    }

    public void SetRendererEnable(object gameObject, bool enabled)
    {
      Renderer renderer = GetRenderer(gameObject);
      if (!renderer)
      {
        Debug.LogError($"Cannot {nameof(SetRendererEnable)}({enabled}). Renderer is null.");
        return;
      }
      renderer.enabled = enabled;
    }

    public void SetMaterialTexture(object gameObject, string textureName, byte[] jpg, bool shared, bool destroyCurrentTexture = true)
    {
      Material mat = GetMaterial(gameObject, shared);
      if (!mat)
      {
        Debug.LogError($"Cannot {nameof(SetMaterialTexture)}({textureName}). Material is null.");
        return;
      }
      // A 1 by 1 placeholder that LoadImage resizes to the decoded image; Apply uploads it to the
      // GPU.
      var texture = new Texture2D(1, 1);
      texture.LoadImage(jpg);
      texture.Apply();

      // The old texture is read before the swap and destroyed afterwards, and only when
      // destroyCurrentTexture is set.
      var currentTexture = destroyCurrentTexture ? mat.GetTexture(textureName) : null;
      mat.SetTexture(textureName, texture);

      if (currentTexture)
      {
        Destroy(currentTexture);
      }
    }

    public void SetMaterialColor(object gameObject, string name, OBDALIO.Core.Color color, bool shared)
    {
      var mat = GetMaterial(gameObject, shared);
      if (!mat)
      {
        Debug.LogError($"Cannot {nameof(SetMaterialColor)}({name}, {color}, {shared}). Material is null.");
        return;
      }
      mat.SetColor(name, color.ToUnity());
    }

    public void SetMaterialField<T>(object gameObject, string name, T value, bool shared)
    {
      var mat = GetMaterial(gameObject, shared);
      if (!mat)
      {
        Debug.LogError($"Cannot {nameof(SetMaterialField)}({name}, {value}, {shared}). Material is null.");
        return;
      }
      // Matches the boxed value, so only int and float are written; a double, for example, is only
      // logged.
      switch (value)
      {
        case int i: mat.SetInt(name, i); break;
        case float f: mat.SetFloat(name, f); break;
        default: Debug.LogError($"Cannot {nameof(SetMaterialField)}({name}): {typeof(T).Name} is not a material field type."); break;
      }
    }

    public OBDALIO.Core.Color GetMaterialColor(object gameObject, string name, bool shared)
    {
      var mat = GetMaterial(gameObject, shared);
      if (!mat)
      {
        Debug.LogError($"Cannot {nameof(GetMaterialColor)}({name}, {shared}). Material is null.");
        // Falls back to white so callers always get a colour.
        return UnityEngine.Color.white.ToCore();
      }
      return mat.GetColor(name).ToCore();
    }
  }
}
