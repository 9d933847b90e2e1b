/*
 * Null-tolerant helpers on Component and GameObject. They switch active state only when it
 * differs, build a slash-separated hierarchy path, and remove or ensure components. They also
 * compute a bounding box over all child renderers.
 */
using UnityEngine;

namespace OBDALIO.Unity.SDK
{
    public static class ComponentExtensions
    {
        public static void SetGameObjectActive(this Component c, bool isActiveSelf)
        {
            // Unity's bool conversion also skips destroyed components, not only null references.
            if (c)
                c.gameObject.SetGameObjectActive(isActiveSelf);
        }

        public static void SetGameObjectActive(this GameObject go, bool isActiveSelf)
        {
            // Calls SetActive only on a real change, so an object already in the requested state
            // is left untouched.
            if (go != null && go.activeSelf != isActiveSelf)
                go.gameObject.SetActive(isActiveSelf);
        }

        public static string GetFullPath(this GameObject go)
        {
            return go.transform.GetFullPath();
        }
        
        public static string GetFullPath(this Transform t)
    {
        // Recurses up to the root, so B under A yields "/A/B".
        if (t.parent)
            return t.parent.GetFullPath() + "/" + t.name;
        return "/" + t.name;
    }
    
        public static void DestroyComponents<T>(this Component c) where T: Component
        {
            c.GetComponents<T>()
                .ForEach((collider) =>
                {
                    // Unity defers destruction to the end of the frame, so the components still
                    // exist right after this call.
                    Object.Destroy(collider);            
                });
        }

        public static T EnsureComponent<T>(this GameObject go) where T : Component
        {
            return go.GetComponent<T>() == null? go.AddComponent<T>(): go.GetComponent<T>();
        }

        public static T EnsureComponent<T>(this Component c) where T : Component
        {
            return c.gameObject.EnsureComponent<T>();
        }

        public static Bounds GetEngolfingBounds(this GameObject go)
        {
            return go.transform.GetEngolfingBounds();
        }
        
        public static Bounds GetEngolfingBounds(this Component c)
        {
            var renderers = c.GetComponentsInChildren<Renderer>();
            
            // Starts from a tiny box at this transform's position, so the result always includes
            // that point. With no renderers, the tiny box itself is returned.
            var bounds = new Bounds()
            {
                center = c.transform.position,
                size = Vector3.one * 0.0001f
            };
            renderers.ForEach((r) =>
            {
                bounds.Encapsulate(r.bounds);
            });

            return bounds;
        }
    }
}
