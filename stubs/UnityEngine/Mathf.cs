// Stand-in for the engine's small math and value types (UnityEngine.Mathf, Color, Bounds, Rect,
// Random): real arithmetic.
using System;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float PI = MathF.PI;
        public const float Deg2Rad = MathF.PI / 180f;
        internal const float Rad2Deg = 180f / MathF.PI;

        public static float Abs(float f) => MathF.Abs(f);
        public static float Sin(float f) => MathF.Sin(f);
        public static float Cos(float f) => MathF.Cos(f);
        public static float Atan(float f) => MathF.Atan(f);
        public static float Pow(float f, float p) => MathF.Pow(f, p);
        public static float Sign(float f) => f >= 0f ? 1f : -1f;
        public static float Min(float a, float b) => a < b ? a : b;
        public static int Min(int a, int b) => a < b ? a : b;
        public static float Max(float a, float b) => a > b ? a : b;
        public static int Max(int a, int b) => a > b ? a : b;

        public static float Max(params float[] values)
        {
            if (values.Length == 0) return 0f;
            var m = values[0];
            for (int i = 1; i < values.Length; i++) if (values[i] > m) m = values[i];
            return m;
        }

        public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
        public static int Clamp(int v, int min, int max) => v < min ? min : v > max ? max : v;
        public static float Clamp01(float v) => Clamp(v, 0f, 1f);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

        public static float SmoothStep(float from, float to, float t)
        {
            t = Clamp01(t);
            t = -2f * t * t * t + 3f * t * t;
            return to * t + from * (1f - t);
        }

        /// <summary>Halves round to the even neighbour.</summary>
        public static int RoundToInt(float f) => (int)MathF.Round(f, MidpointRounding.ToEven);
        public static int CeilToInt(float f) => (int)MathF.Ceiling(f);
        public static int FloorToInt(float f) => (int)MathF.Floor(f);
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct Color : IEquatable<Color>
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1f) { }

        public static Color white => new Color(1, 1, 1, 1);
        public static Color black => new Color(0, 0, 0, 1);
        public static Color gray => new Color(0.5f, 0.5f, 0.5f, 1);
        public static Color grey => gray;
        public static Color red => new Color(1, 0, 0, 1);
        public static Color green => new Color(0, 1, 0, 1);
        public static Color blue => new Color(0, 0, 1, 1);
        public static Color yellow => new Color(1, 0.92156863f, 0.015686275f, 1);
        public static Color cyan => new Color(0, 1, 1, 1);
        public static Color magenta => new Color(1, 0, 1, 1);
        public static Color clear => new Color(0, 0, 0, 0);

        public static bool operator ==(Color x, Color y) =>
            (x.r - y.r) * (x.r - y.r) + (x.g - y.g) * (x.g - y.g) + (x.b - y.b) * (x.b - y.b) + (x.a - y.a) * (x.a - y.a) < 1e-10f;
        public static bool operator !=(Color x, Color y) => !(x == y);

        public bool Equals(Color o) => r == o.r && g == o.g && b == o.b && a == o.a;
        public override bool Equals(object o) => o is Color c && Equals(c);
        public override int GetHashCode() => HashCode.Combine(r, g, b, a);
        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    public struct Bounds
    {
        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public Vector3 center { get; set; }
        public Vector3 size { get; set; }

        public bool Contains(Vector3 p) =>
            MathF.Abs(p.x - center.x) <= size.x / 2f && MathF.Abs(p.y - center.y) <= size.y / 2f && MathF.Abs(p.z - center.z) <= size.z / 2f;

        /// <summary>Grows to hold b as well.</summary>
        public void Encapsulate(Bounds b)
        {
            Vector3 lo = center - size / 2f, hi = center + size / 2f, blo = b.center - b.size / 2f, bhi = b.center + b.size / 2f;
            lo = new Vector3(MathF.Min(lo.x, blo.x), MathF.Min(lo.y, blo.y), MathF.Min(lo.z, blo.z));
            hi = new Vector3(MathF.Max(hi.x, bhi.x), MathF.Max(hi.y, bhi.y), MathF.Max(hi.z, bhi.z));
            center = (lo + hi) / 2f;
            size = hi - lo;
        }

        public override string ToString() => $"Center: {center}, Size: {size}";
    }

    public struct Rect
    {
        readonly float _x, _y;

        public Rect(float x, float y, float width, float height)
        {
            _x = x;
            _y = y;
            this.width = width;
            this.height = height;
        }

        public float width { get; }
        public float height { get; }
        public Vector2 size => new Vector2(width, height);
    }

    /// <summary>Referenced by 005 only through an alias.</summary>
    public struct Plane { }

    public static class Random
    {
        static readonly System.Random s_random = new System.Random();

        /// <summary>Integer in [min, max).</summary>
        public static int Range(int min, int max) => max <= min ? min : s_random.Next(min, max);

        static float Range(float min, float max) => min + (float)s_random.NextDouble() * (max - min);

        /// <summary>A colour of random hue, saturation and value, each within its range.</summary>
        public static Color ColorHSV(float hueMin, float hueMax, float saturationMin, float saturationMax, float valueMin, float valueMax)
        {
            float h = Range(hueMin, hueMax) % 1f * 6f, s = Range(saturationMin, saturationMax), v = Range(valueMin, valueMax);
            var i = (int)MathF.Floor(h);
            var f = h - i;
            float p = v * (1 - s), q = v * (1 - s * f), t = v * (1 - s * (1 - f));
            return i switch
            {
                0 => new Color(v, t, p),
                1 => new Color(q, v, p),
                2 => new Color(p, v, t),
                3 => new Color(p, q, v),
                4 => new Color(t, p, v),
                _ => new Color(v, p, q),
            };
        }
    }
}
