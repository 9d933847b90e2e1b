/*
 * Declares drawing of labelled lines, rectangles, circles, cubes and spheres in 2D or 3D, plus a
 * Clear call.
 */
using Google.Protobuf.Collections;
using OBDALIO.Core;
using OBDALIO.GRPC;

namespace OBDALIO.Unity.SDK
{
    public interface IDrawService
    {
        void DrawLine2D(string text, Color color,  float width, Vector2 from, Vector2 to);
        void DrawLine3D(string text, Color color, float width, Vector3 from, Vector3 to);
        void DrawRect(string text, Color color, Color fillColor, float width, Vector2 center, Vector2 size);
        void DrawCube(string text, Color color, Color fillColor, float width, Vector3 center, Vector3 size);
        /// <summary>
        /// Only the circle takes a segment count, and the sphere takes neither a width nor a fill
        /// color.
        /// </summary>
        void DrawCircle(string text, Color color, Color fillColor, float width, Vector2 center, float radius, int segments);
        void DrawSphere(string text, Color color, Vector3 center, float radius);
        void Clear();
    }
}
