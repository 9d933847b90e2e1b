/*
 * Draws shapes and text as GameObjects grouped under a single root transform. Each IDrawService
 * method converts the core colour and vector types with ToUnity and calls the public Unity-typed
 * overload. Lines, rectangles and circles become line objects through DrawHelper.DrawLine, with
 * labels from DrawHelper.DrawText. Cubes and spheres are primitives given their own copy of
 * LineMaterial tinted with the colour. Start must run before drawing so that _root exists, and
 * Clear later destroys everything beneath it.
 */
using System;
using System.Linq;
using UnityEngine;
using Color = UnityEngine.Color;

namespace OBDALIO.Unity.SDK
{
    /// <summary>
    ///  A draw service that defines how to draw shapes and text.
    ///  Uses LineRenderers to draw.
    /// </summary>
    public sealed class DrawService : Singleton<DrawService>, IDrawService
    {
        /// <summary>
        ///  Root for the created GameObjects
        /// </summary>
        Transform _root;

        /// <summary>
        /// The material to use for the line.
        /// </summary>
        public Material LineMaterial;

        void Start()
        {
            // Keeps a root that was assigned beforehand; otherwise it creates one. Either way it
            // is parented to this service's object, so it moves with the service's transform.
            if (!_root)
            {
                _root = new GameObject("DrawRoot").transform;
            }
            _root.SetParent(gameObject.transform);
        }

        void IDrawService.DrawLine2D(string text, OBDALIO.Core.Color color, float width, OBDALIO.Core.Vector2 from, OBDALIO.Core.Vector2 to) => DrawLine2D(text, color.ToUnity(), width, from.ToUnity(), to.ToUnity());
        /// <summary>
        /// The two points go to DrawHelper unchanged, unlike DrawLine3D, which first transforms
        /// them by _root.
        /// </summary>
        public void DrawLine2D(string text, Color color, float width, Vector2 from, Vector2 to)
        {
            DrawHelper.DrawLine(_root, text, LineMaterial, color, width, new Vector2[] { from, to });
        }

        void IDrawService.DrawLine3D(string text, OBDALIO.Core.Color color, float width, OBDALIO.Core.Vector3 from, OBDALIO.Core.Vector3 to) => DrawLine3D(text, color.ToUnity(), width, from.ToUnity(), to.ToUnity());
        public void DrawLine3D(string text, Color color, float width, Vector3 from, Vector3 to)
        {
            // Null or empty text falls back to the name "line".
            text = string.IsNullOrEmpty(text) ? "line" : text;
            Vector3[] points = new Vector3[] { from, to };
            // Convert to camera space
            if (_root)
            {
                // TransformPoints maps the points from _root's local space into world space.
                // Without a root the points are used as given.
                points = _root.TransformPoints(points);
            }
            DrawHelper.DrawLine(_root, text, LineMaterial, color, width, points);
        }

        void IDrawService.DrawRect(string text, OBDALIO.Core.Color color, OBDALIO.Core.Color fillColor, float width, OBDALIO.Core.Vector2 center, OBDALIO.Core.Vector2 size)
        => DrawRect(text, color.ToUnity(), fillColor.ToUnity(), width, center.ToUnity(), size.ToUnity());

        public void DrawRect(string text, Color color, Color fillColor, float width, Vector2 center, Vector2 size)
        {
            float x = center.x;
            float y = center.y;
            float w = size.x;
            float h = size.y;

            // Corners run (x-w/2, y-h/2), (x+w/2, y-h/2), (x+w/2, y+h/2), (x-w/2, y+h/2). For
            // centre (0.5, 0.5) and size (0.2, 0.1) that gives (0.4, 0.45), (0.6, 0.45), (0.6,
            // 0.55), (0.4, 0.55).
            Vector2[] points = new Vector2[]
            {
               new Vector2(x - w / 2, y - h / 2),
               new Vector2(x + w / 2, y - h / 2),
               new Vector2(x + w / 2, y + h / 2),
               new Vector2(x - w / 2, y + h / 2),
            };
            // loop is true, so the outline closes back to the first corner.
            var line = DrawHelper.DrawLine(_root, "rect", LineMaterial, color, width, points, loop: true);
            // If text, draw it
            if (!string.IsNullOrEmpty(text))
            {
                // The label gets the outline object and the rectangle's centre coordinates.
                DrawHelper.DrawText(line, x, y, text, color);
            }
            // If fill, make the rectangle area solid
            if (fillColor != Color.black && fillColor.a != 0)
            {
                // The fill is one thick line whose width equals the rectangle's height. Its
                // endpoints run from the left edge to the right edge through the centre.
                Vector2[] fillPoints = new Vector2[]
                {
                    new Vector2(x - w / 2, y),
                    new Vector2(x + w / 2, y),
                };
                // This is the distance between the first and fourth corner, which is the height h:
                // 0.1 in the example above. A fill colour equal to Color.black, or one with zero
                // alpha, draws no fill at all.
                float fillWidth = (points[0] - points[3]).magnitude;
                DrawHelper.DrawLine(_root, "rect_fill", LineMaterial, fillColor, fillWidth, fillPoints);
            }
        }

        void IDrawService.DrawCube(string text, OBDALIO.Core.Color color, OBDALIO.Core.Color fillColor, float width, OBDALIO.Core.Vector3 center, OBDALIO.Core.Vector3 size) => DrawCube(text, color.ToUnity(), fillColor.ToUnity(), width, center.ToUnity(), size.ToUnity());
        public void DrawCube(string text, Color color, Color fillColor, float width, Vector3 center, Vector3 size)
        {
            var mat = LineMaterial;
            // The cube primitive is unit-sized, so setting localScale to size gives the requested
            // dimensions. Position is set in world space even though the object is parented to
            // _root.
            var go = GameObject.CreatePrimitive(UnityEngine.PrimitiveType.Cube);
            go.transform.parent = _root;
            go.transform.position = center;
            go.transform.localScale = size;

            // A new material is made per object, so each shape keeps its own colour without
            // altering LineMaterial or other shapes.
            Material material = new Material(mat);
            material.color = color;

            go.GetComponent<Renderer>().sharedMaterial = material;
        }
        /// <summary>
        /// Returns `segments` points evenly spaced around the centre, starting on the +x axis. X
        /// offsets are multiplied by Screen.height / Screen.width. On 1920x1080 that factor is
        /// 0.5625, so radius 0.1 spans 0.05625 horizontally and 0.1 vertically. Once x and y are
        /// scaled by 1920 and 1080, both come to 108 pixels. With zero segments the step is
        /// infinite, the loop never runs, and an empty array is returned.
        /// </summary>
        Vector2[] GetCirclePoints(Vector2 center, float radius, int segments)
        {
            Vector2[] points = new Vector2[segments];
            float angleStep = 2 * Mathf.PI / segments;
            float aspectRatio = ((float)Screen.height) / Screen.width;
            for (int i = 0; i < segments; i++)
            {
                points[i] = new Vector2(center[0] + aspectRatio * radius * Mathf.Cos(i * angleStep), center[1] + radius * Mathf.Sin(i * angleStep));
            }
            return points;
        }

        void IDrawService.DrawCircle(string text, OBDALIO.Core.Color color, OBDALIO.Core.Color fillColor, float width, OBDALIO.Core.Vector2 center, float radius, int segments)
        => DrawCircle(text, color.ToUnity(), fillColor.ToUnity(), width, center.ToUnity(), radius, segments);
        public void DrawCircle(string text, Color color, Color fillColor, float width, Vector2 center, float radius, int segments)
        {
            var mat = LineMaterial;
            Vector2[] points = GetCirclePoints(center, radius, segments);
            // Passing true closes the outline back to the first point, as the loop flag does in
            // DrawRect.
            GameObject circle = DrawHelper.DrawLine(_root, "circle", mat, color, width, points, true);
            // If text, draw it
            if (!string.IsNullOrEmpty(text))
            {
                DrawHelper.DrawText(circle, center.x, center.y, text, color);
            }
            if (fillColor != Color.black && fillColor.a != 0)
            {
                // The fill width is the world-space distance from the centre to the top of the
                // circle, which is the radius after DrawHelper.ViewToWorldPoint. A ring of that
                // width traced at half the radius reaches from the centre out to the outline.
                Vector3 top = DrawHelper.ViewToWorldPoint(center + radius * Vector2.up);
                Vector3 bottom = DrawHelper.ViewToWorldPoint(center);
                float fillWidth = (top - bottom).magnitude;
                Vector2[] fillPoints = GetCirclePoints(center, radius * 0.5f, segments);
                DrawHelper.DrawLine(_root, "circle_fill", mat, fillColor, fillWidth, fillPoints, true);
            }
        }

        void IDrawService.DrawSphere(string text, OBDALIO.Core.Color color, OBDALIO.Core.Vector3 center, float radius)
        => DrawSphere(text, color.ToUnity(), center.ToUnity(), radius);
        public void DrawSphere(string text, Color color, Vector3 center, float radius)
        {
            var mat = LineMaterial;
            var go = GameObject.CreatePrimitive(UnityEngine.PrimitiveType.Sphere);
            go.transform.parent = _root;
            go.transform.position = center;
            // The primitive sphere has diameter 1, so it is scaled by the diameter, twice the
            // radius.
            go.transform.localScale = 2 * radius * (Vector3.one);

            Material material = new Material(mat);
            material.color = color;

            go.GetComponent<Renderer>().sharedMaterial = material;
        }

        public void Clear()
        {
            // ToArray collects every node of _root.DFS() before any is destroyed, so destruction
            // does not disturb the enumeration. _root itself is excluded and survives for later
            // drawing. Unity's Destroy takes effect at the end of the frame.
            foreach (var item in _root.DFS().Except(new Transform[] { _root }).ToArray())
            {
                Destroy(item.gameObject);
            }
        }
    }
}
