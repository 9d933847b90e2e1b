/*
 * Draws overlay text and lines just in front of the main camera. Points given as fractions of the
 * screen are turned into world points a little past the near clip plane. DrawText puts a TextMesh
 * on a new child of the given object, places it and turns it to face the camera. DrawLine makes a
 * named child with a LineRenderer of one solid colour and constant width through the points. Every
 * path reads Camera.main, so a main camera must exist.
 */
using System.Linq;
using UnityEngine;

namespace OBDALIO.Unity.SDK
{
  public static class DrawHelper
  {
    /// <summary>
    /// Given a view position, return a projected world location
    /// </summary>
    public static Vector3 ViewToWorldPoint(Vector2 pos)
    {
      return ViewToWorldPoint(pos.x, pos.y);
    }

    /// <summary>
    /// x and y run 0 to 1 across the screen: (0.5, 0.5) on a 1920 by 1080 screen becomes pixel
    /// (960, 540), placed 0.5 units beyond the near clip plane.
    /// </summary>
    public static Vector3 ViewToWorldPoint(float x, float y)
    {
      Camera cam = Camera.main;
      x *= Screen.width;
      y *= Screen.height;
      return cam.ScreenToWorldPoint(new Vector3(x, y, 0.5f + cam.nearClipPlane));
    }

    public static void DrawText(GameObject go, Vector2 pos, string text, Color color)
    {
      DrawText(go, pos.x, pos.y, text, color);
    }

    public static void DrawText(GameObject go, float x, float y, string text, Color color)
    {
      // The text goes on a child: the given object may already hold a renderer, such as a line's,
      // and an object takes only one.
      var label = new GameObject("text");
      label.transform.parent = go.transform;
      // From here go is the new label, so every setting below applies to the child and not to the
      // caller's object.
      go = label;
      TextMesh textMesh = go.AddComponent<TextMesh>();
      textMesh.text = text;
      textMesh.alignment = TextAlignment.Center;
      textMesh.anchor = TextAnchor.MiddleCenter;
      // The small character size and large font size together give crisp glyphs at a size that
      // suits this short distance from the camera.
      textMesh.characterSize = 0.0025f;
      textMesh.fontSize = 32;
      textMesh.color = color;
      textMesh.offsetZ = -0.001f;

      // The label is placed in world space, so the parent's transform does not shift it.
      go.transform.position = ViewToWorldPoint(x, y);

      // make the text face the camera
      Transform oldParent = go.transform.parent;
      // With the camera as parent, an identity local rotation equals the camera's world rotation,
      // and setting the parent back keeps that world rotation.
      go.transform.parent = Camera.main.transform;
      go.transform.localRotation = Quaternion.identity;
      go.transform.parent = oldParent;
    }

    public static GameObject DrawLine(Transform parent, string name, Material mat, Color color, float width, Vector2[] screenPoints, bool loop = false)
    {
      // Each screen point goes through ViewToWorldPoint, so the line lies on the same plane in
      // front of the camera as the text.
      Vector3[] worldPoints = screenPoints.Select(p => ViewToWorldPoint(p)).ToArray();
      return DrawLine(parent, name, mat, color, width, worldPoints, loop);
    }

    public static GameObject DrawLine(Transform parent, string name, Material mat, Color color, float width, Vector3[] worldPoints, bool loop = false)
    {
      var go = new GameObject();
      go.transform.parent = parent;
      go.name = name;

      LineRenderer line = go.AddComponent<LineRenderer>();

      // Tints a copy, so the colour leaves the passed material and its other users unchanged.
      var material = new Material(mat);
      material.color = color;
      line.material = material;

      Gradient gradient = new Gradient();

      var colorKeys = new GradientColorKey[]
      {
              new GradientColorKey(color, 0.0f),
              new GradientColorKey(color, 1.0f)
      };
      var alphaKeys = new GradientAlphaKey[]
      {
              new GradientAlphaKey(1.0f, 0.0f),
              new GradientAlphaKey(1.0f, 1.0f)
      };
      gradient.SetKeys(colorKeys, alphaKeys);
      line.colorGradient = gradient;
      // Two keys of 1 give a flat width curve, so the whole line is exactly widthMultiplier wide.
      AnimationCurve curve = new AnimationCurve();
      curve.AddKey(0, 1f);
      curve.AddKey(1, 1f);
      line.widthCurve = curve;
      line.widthMultiplier = width;

      // The point count is matched to the array so every given point is part of the line.
      line.positionCount = worldPoints.Length;

      line.enabled = true;

      line.SetPositions(worldPoints);
      line.loop = loop;
      line.colorGradient = gradient;

      return go;
    }
  }
}
