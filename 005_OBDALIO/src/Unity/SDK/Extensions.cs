using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using OBDALIO.GRPC;
using OBDALIO.GRPC.CVS;
using OBDALIO.GRPC.OMS;
using System.IO;
using UnityEngine;
using UnityEngine.Rendering;
using Object = UnityEngine.Object;
using System.Runtime.CompilerServices;
using OBDALIO.Mocap.Filters;

namespace OBDALIO.Unity.SDK
{
    public static partial class Extensions
    {
        private static readonly Dictionary<string, Color> _colorMap = new Dictionary<string, Color>
        {
            {"white", Color.white},
            {"silver", new Color(0.75f, 0.75f, 0.75f)},
            {"gray", Color.gray},
            {"black", Color.black},
            {"red", Color.red},
            {"maroon", new Color(0.5f,0,0)},
            {"yellow", Color.yellow},
            {"olive", new Color(0.5f, 0.5f, 0)},
            {"lime", Color.green},
            {"green", new Color(0, 0.5f, 0)},
            {"aqua", Color.cyan},
            {"teal", new Color(0f, 0.5f, 0.5f)},
            {"blue", Color.blue},
            {"navy", new Color(0,0,0.5f)},
            {"fuchsia", Color.magenta},
            {"purple", new Color(0.5f,0,0.5f)},
            {"orange", new Color(1f, 0.647f, 0f)},
            {"pink", new Color(1f, 0.753f, 0.796f)},
            {"gold", new Color(1f, 0.843f, 0f)},
            {"beige", new Color(0.96f, 0.96f, 0.86f)},
            {"brown", new Color(0.65f, 0.16f, 0.16f)},
            {"coral", new Color(1f, 0.50f, 0.31f)},
            {"cyan", new Color(0f, 1f, 1f)},
            {"indigo", new Color(0.29f, 0f, 0.51f)},
            {"ivory", new Color(1f, 1f, 0.94f)},
            {"khaki", new Color(0.94f, 0.9f, 0.55f)},
            {"lavender", new Color(0.9f, 0.9f, 0.98f)},
            {"lightblue", new Color(0.678f, 0.847f, 0.902f)},
            {"lightyellow", new Color(1f, 1f, 0.878f)},
            {"magenta", new Color(1f, 0f, 1f)},
            {"peach", new Color(1f, 0.855f, 0.725f)},
            {"plum", new Color(0.867f, 0.627f, 0.867f)},
            {"salmon", new Color(0.980f, 0.5f, 0.447f)},
            {"violet", new Color(0.933f, 0.51f, 0.933f)},
            {"tan", new Color(0.824f, 0.706f, 0.549f)},
            {"turquoise", new Color(0.251f, 0.878f, 0.816f)},
            {"yellowgreen", new Color(0.604f, 0.804f, 0.196f)},
            {"skyblue", new Color(0.53f, 0.808f, 0.922f)},
            {"crimson", new Color(0.863f, 0.078f, 0.235f)},
            {"darkblue", new Color(0f, 0f, 0.545f)},
            {"darkgreen", new Color(0f, 0.392f, 0f)},
            {"darkred", new Color(0.545f, 0f, 0)},
            {"darkorange", new Color(1f, 0.549f, 0)},
            {"darkviolet", new Color(0.58f, 0f, 0.827f)},
            {"lightgreen", new Color(0.565f, 0.933f, 0.565f)},
            {"lightpink", new Color(1f, 0.714f, 0.757f)},
            {"lightgray", new Color(0.827f, 0.827f, 0.827f)},
            {"lightgrey", new Color(0.827f, 0.827f, 0.827f)},
            {"darkgray", new Color(0.663f, 0.663f, 0.663f)},
            {"darkgrey", new Color(0.663f, 0.663f, 0.663f)},
            {"midnightblue", new Color(0.098f, 0.098f, 0.439f)},
            {"royalblue", new Color(0.255f, 0.412f, 0.882f)},
            {"forestgreen", new Color(0.133f, 0.545f, 0.133f)},
            {"slateblue", new Color(0.415f, 0.353f, 0.804f)},
            {"seagreen", new Color(0.18f, 0.545f, 0.341f)},
            {"darkslateblue", new Color(0.282f, 0.239f, 0.545f)},
            {"goldenrod", new Color(0.855f, 0.647f, 0.125f)},
            {"darkorchid", new Color(0.6f, 0.196f, 0.8f)},
            {"deepskyblue", new Color(0f, 0.749f, 1f)},
            {"firebrick", new Color(0.698f, 0.133f, 0.133f)},
            {"cornflowerblue", new Color(0.392f, 0.584f, 0.929f)},
            {"darkgoldenrod", new Color(0.722f, 0.525f, 0.043f)},
            {"powderblue", new Color(0.69f, 0.878f, 0.902f)},
            {"rosybrown", new Color(0.737f, 0.561f, 0.561f)},
            {"basketball", new Color(1f, 0.647f, 0f)},
        };

        /// <summary>
        /// Converts one Vector3 from OBDALIO.Mocap.Filters.Double3 to UnityEngine.Vector3
        /// </summary>
        /// <param name="v">Vector3 in OBDALIO.Mocap.Filters.Double3 form</param>
        /// <returns></returns>
        public static UnityEngine.Vector3 ToUnity(this OBDALIO.Mocap.Filters.Double3 v) => new UnityEngine.Vector3((float)v.X, (float)v.Y, (float)v.Z);

        /// <summary>
        /// Waits until the future completes writing the stream into the server
        /// </summary>
        public static async Task<bool> TryWriteAsync<T>(this Grpc.Core.IAsyncStreamWriter<T> writer, T message, float timeoutMs, CancellationToken cancellationToken)
        {
            var writeTask = writer.WriteAsync(message);
            var delayTask = Task.Delay(TimeSpan.FromMilliseconds(timeoutMs), cancellationToken);
            if (await Task.WhenAny(writeTask, delayTask).ConfigureAwait(false) == writeTask)
            {
                await writeTask.ConfigureAwait(false);
                return true;
            }

            return false; //The task timeouted and will likely raise exception in background once the task eventually returns.
        }

        /// <summary>
        /// Return color by name
        /// </summary>
        public static Color Parse(this Color a, string colorName) => _colorMap.TryGetValue(colorName.ToLower(), out var c) ? c : Color.clear;

        /// <summary>
        /// Decodes Color from uint value
        /// </summary>
        public static Color FromUInt(this Color a, uint hex)
        {
            var r = ((hex >> 24) & 0xFF) / 255f;
            var g = ((hex >> 16) & 0xFF) / 255f;
            var b = ((hex >> 8) & 0xFF) / 255f;
            var _ = ((hex >> 0) & 0xFF) / 255f;

            return new Color(g, b, _, r);
        }

        /// <summary>
        /// Gets the grpc endpoint of a server.
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static string GetEndpoint(this ComponentDescriptor c) => $"{c.Ip}:{c.Port}";

        public static WaitUntil WaitUntilCompleted(this Task task, CancellationToken? token = null) =>
            new WaitUntil(() => task.IsCompleted || (token.HasValue && token.Value.IsCancellationRequested));

        /// <summary>
        /// Gets the vertical field of view from a CVSCameraInfo intrinsic
        /// </summary>
        /// <param name="info">CVSCameraInfo</param>
        /// <returns>Vertical Field of View in degrees</returns>
        public static float GetVerticalFOV(this CvsCameraInfo info)
        {
            var intrisic = Extensions.GetIntrisic(info);
            var h = (float)info.Height;
            var vfl = intrisic[1, 1];

            return 2f * 180 / Mathf.PI * Mathf.Atan(h / vfl / 2f);
        }

        /// <summary>
        /// Gets the horizontal field of view from a CVSCameraInfo intrinsic
        /// </summary>
        /// <param name="info">CVSCameraInfo</param>
        /// <returns>Horizontal Field of View in degrees</returns>
        public static float GetHorizontalFOV(this CvsCameraInfo info)
        {
            var intrisic = Extensions.GetIntrisic(info);
            var w = (float)info.Width;
            var hfl = intrisic[0, 0];

            return 2f * 180 / Mathf.PI * Mathf.Atan(w / hfl / 2f);
        }

        /// <summary>
        /// Reverses the order of the given array.
        /// </summary>
        public static void EfficientReverse<T>(this T[] values)
        {
            T temp;
            if (values.Length <= 0)
            {
                Console.WriteLine("Nothing to reverse");
                return;
            }

            for (int i = 0; i < (values.Length) / 2; i++)
            {
                temp = values[i];
                values[i] = values[values.Length - i - 1];
                values[values.Length - i - 1] = temp;
            }
        }

        /// <summary>
        /// Returns the log file name
        /// </summary>
        public static string LogFileName
        {
            get
            {
                var splits = Application.persistentDataPath.Split('/');
#if UNITY_EDITOR
                var split = splits[3];
#elif UNITY_IOS
                    var split = splits[4];
#else
                    var split = splits[5];
#endif
                return $"{split}.log";
            }
        }

        private static string LogHeader(string callerFilePath, string callerMemberName, int callerLineNumber)
        {
            return $"{Path.GetFileNameWithoutExtension(callerFilePath)}.{callerMemberName}[{callerLineNumber}]";
        }

        public static void Log(this MonoBehaviour sender, string msg, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = -1)
        {
            Debug.Log($"{LogHeader(callerFilePath, callerMemberName, callerLineNumber)}. {sender.name} - Message: {msg}");
        }

        public static void Log(this object sender, string msg, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = -1)
        {
            Debug.Log($"{LogHeader(callerFilePath, callerMemberName, callerLineNumber)}. Message: {msg}");
        }

        public static void LogWarning(this object sender, string msg, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = -1)
        {
            Debug.LogWarning($"{LogHeader(callerFilePath, callerMemberName, callerLineNumber)}. Warrning: {msg}");
        }

        public static void LogError(this object sender, string msg, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = -1)
        {
            Debug.LogError($"{LogHeader(callerFilePath, callerMemberName, callerLineNumber)}. Error: {msg}");
        }

        /// <summary>
        /// Recursively gets the hierarchy path, used for debugging
        /// </summary>
        /// <param name="go">The GameObject</param>
        /// <param name="topLevel">Top level GameObject to stop search at if specified. If skipped,
        /// the search will go up until the top level GameObject.</param>
        /// <remarks> Serarch includes the GameObject in the path </remarks>
        /// <returns> "/Top level gameobject/child/grand child"</returns>
        public static string GetRelativePath(this GameObject go, GameObject topLevel = null)
        {
            var transform = go.transform;
            var path = "/" + transform.name;

            var topTransform = topLevel != null ? topLevel.transform : null;

            while (transform.parent != topTransform)
            {
                transform = transform.parent;
                path = "/" + transform.name + path;
            }

            return path;
        }

        public static UnityEngine.Color ToUnity(this OBDALIO.Core.Color color) => new UnityEngine.Color(color.R, color.G, color.B, color.A);

        public static UnityEngine.Bounds ToUnity(this OBDALIO.GRPC.CVS.Bound2D bounds)
        {
            var max = ToUnity(bounds.Max);
            var min = ToUnity(bounds.Min);
            var center = 0.5f * (max + min);
            var size = max - min;

            return new UnityEngine.Bounds(center, size);
        }

        /// <summary>
        /// Converts OBDALIO.Core.Vector2 to UnityEngine.Vector2
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static UnityEngine.Vector2 ToUnity(this OBDALIO.Core.Vector2 v) => new UnityEngine.Vector2(v.X, v.Y);

        /// <summary>
        /// Converts OBDALIO.Core.Vector3 to UnityEngine.Vector3
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static UnityEngine.Vector3 ToUnity(this OBDALIO.Core.Vector3 v) => new UnityEngine.Vector3(v.X, v.Y, v.Z);

        /// <summary>
        /// Converts OBDALIO.Core.Quaternion to UnityEngine.Quaternion
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static UnityEngine.Quaternion ToUnity(this OBDALIO.Core.Quaternion v) => new UnityEngine.Quaternion(v.X, v.Y, v.Z, v.W);

        /// <summary>
        /// Converts UnityEngine.Color to OBDALIO.Core.Color
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static OBDALIO.Core.Color ToCore(this UnityEngine.Color c) => new OBDALIO.Core.Color { R = c.r, G = c.g, B = c.b, A = c.a };

        /// <summary>
        /// Converts UnityEngine.Vector2 to OBDALIO.Core.Vector2
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static OBDALIO.Core.Vector2 ToCore(this UnityEngine.Vector2 v) => new OBDALIO.Core.Vector2 { X = v.x, Y = v.y };

        /// <summary>
        /// Converts Unity.Vector3 to OBDALIO.Core.Vector3
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static OBDALIO.Core.Vector3 ToCore(this UnityEngine.Vector3 v) => new OBDALIO.Core.Vector3 { X = v.x, Y = v.y, Z = v.z };

        /// <summary>
        /// Converts UnityEngine.Vector4 to OBDALIO.Core.Vector4
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static OBDALIO.Core.Vector4 ToCore(this UnityEngine.Vector4 v) => new OBDALIO.Core.Vector4 { X = v.x, Y = v.y, Z = v.z, W = v.w };

        /// <summary>
        /// Converts UnityEngine.Quaternion to OBDALIO.Core.Quaternion
        /// </summary>
        /// <param name="q"></param>
        /// <returns></returns>
        public static OBDALIO.Core.Quaternion ToCore(this UnityEngine.Quaternion q) => new OBDALIO.Core.Quaternion { X = q.x, Y = q.y, Z = q.z, W = q.w };

        /// <summary>
        /// Converts UnityEngine.Vector2 to float[2]
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static float[] ToArray(this UnityEngine.Vector2 v) => new float[] { v.x, v.y };

        /// <summary>
        /// Converts UnityEngine.Vector3 to float[3]
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static float[] ToArray(this UnityEngine.Vector3 v) => new float[] { v.x, v.y, v.z };

        /// <summary>
        /// Converts UnityEngine.Vector4 to float[4]
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static float[] ToArray(this UnityEngine.Vector4 v) => new float[] { v.x, v.y, v.z, v.w };

        /// <summary>
        /// Converts UnityEngine.Quaternion to float[4]
        /// </summary>
        /// <param name="q"></param>
        /// <returns></returns>
        public static float[] ToArray(this UnityEngine.Quaternion q) => new float[] { q.x, q.y, q.z, q.w };

        /// <summary>
        /// Converts UnityEngine.Matrix4x4 to float[16]
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public static float[] ToArray(this UnityEngine.Matrix4x4 m) => new float[] {
            m.m00, m.m01, m.m02, m.m03,
            m.m10, m.m11, m.m12, m.m13,
            m.m20, m.m21, m.m22, m.m23,
            m.m30, m.m31, m.m32, m.m33,
        };

        /// <summary>
        /// Converts float[] to T[] where T is a struct.
        /// </summary>
        /// <typeparam name="T">Type of the struct such as Unity.Vector2</typeparam>
        /// <param name="source">Source float array</param>
        /// <param name="step">Number of floats constitute a single unit of T</param>
        private static T[] ToMarshalArray<T>(float[] source, int step = 1) where T : struct
        {
            var length = source.Length / step;
            var bytesToCopy = length * Marshal.SizeOf(typeof(T));

            var target = new T[length];
            var handle = GCHandle.Alloc(target, GCHandleType.Pinned);
            try
            {
                Marshal.Copy(source, 0, handle.AddrOfPinnedObject(), bytesToCopy / sizeof(float));
            }
            finally
            {
                handle.Free();
            }

            return target;
        }

        /// <summary>
        /// Converts float[] to UnityEngine.Vector2[]
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static UnityEngine.Vector2[] ToVector2Array(this float[] v) => ToMarshalArray<UnityEngine.Vector2>(v, 2);

        /// <summary>
        /// Converts float[] to UnityEngine.Vector3[]
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static UnityEngine.Vector3[] ToVector3Array(this float[] v) => ToMarshalArray<UnityEngine.Vector3>(v, 3);

        /// <summary>
        /// Converts float[] to UnityEngine.Vector4[]
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static UnityEngine.Vector4[] ToVector4Array(this float[] v) => ToMarshalArray<UnityEngine.Vector4>(v, 4);

        /// <summary>
        /// Converts float[] to UnityEngine.Quaternion[]
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static UnityEngine.Quaternion[] ToQuaternionArray(this float[] v) => ToMarshalArray<UnityEngine.Quaternion>(v, 4);

        /// <summary>
        /// Converts float[] to UnityEngine.Matrix4x4[]
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static UnityEngine.Matrix4x4[] ToMatrix4x4Array(this float[] v) => ToMarshalArray<UnityEngine.Matrix4x4>(v, 16);

        /// <summary>
        /// Converts float[2] to UnityEngine.Vector2
        /// </summary>
        /// <param name="v"></param>
        /// <param name="startIndex">Start index of float array to convert from</param>
        /// <returns></returns>
        public static UnityEngine.Vector2 ToVector2(this float[] v, int startIndex = 0) => new UnityEngine.Vector2(v[startIndex], v[startIndex + 1]);

        /// <summary>
        /// Converts float[3] to UnityEngine.Vector3
        /// </summary>
        /// <param name="v"></param>
        /// <param name="startIndex">Start index of float array to convert from</param>
        /// <returns></returns>
        public static UnityEngine.Vector3 ToVector3(this float[] v, int startIndex = 0) => new UnityEngine.Vector3(v[startIndex], v[startIndex + 1], v[startIndex + 2]);

        /// <summary>
        /// Converts float[4] to UnityEngine.Vector4
        /// </summary>
        /// <param name="v"></param>
        /// <param name="startIndex">Start index of float array to convert from</param>
        /// <returns></returns>
        public static UnityEngine.Vector4 ToVector4(this float[] v, int startIndex = 0) => new UnityEngine.Vector4(v[startIndex], v[startIndex + 1], v[startIndex + 2], v[startIndex + 3]);

        /// <summary>
        /// Converts float[4] to UnityEngine.Quaternion
        /// </summary>
        /// <param name="v"></param>
        /// <param name="startIndex">Start index of float array to convert from</param>
        /// <returns></returns>
        public static UnityEngine.Quaternion ToQuaternion(this float[] v, int startIndex = 0) => new UnityEngine.Quaternion(v[startIndex], v[startIndex + 1], v[startIndex + 2], v[startIndex + 3]);

        /// <summary>
        /// Converts float[16] to UnityEngine.Matrix4x4
        /// </summary>
        /// <param name="array"></param>
        /// <param name="startIndex">Start index of float array to convert from</param>
        /// <returns></returns>
        public static UnityEngine.Matrix4x4 ToMatrix4x4(this float[] array, int startIndex = 0)
        {
            if (array == null || startIndex < 0 || array.Length - startIndex < 16)
                throw new Exception("Array must hold 16 values from startIndex");

            return new UnityEngine.Matrix4x4
            {
                m00 = array[startIndex], m01 = array[startIndex + 1], m02 = array[startIndex + 2], m03 = array[startIndex + 3],
                m10 = array[startIndex + 4], m11 = array[startIndex + 5], m12 = array[startIndex + 6], m13 = array[startIndex + 7],
                m20 = array[startIndex + 8], m21 = array[startIndex + 9], m22 = array[startIndex + 10], m23 = array[startIndex + 11],
                m30 = array[startIndex + 12], m31 = array[startIndex + 13], m32 = array[startIndex + 14], m33 = array[startIndex + 15]
            };
        }

        /// <summary>
        /// Reads exact amount of bytes from the stream
        /// </summary>
        /// <param name="stream">generally network stream</param>
        /// <param name="buffer">buffer to write to</param>
        /// <param name="exactCount">how many bytes needed to be read</param>
        /// <returns>If stream read returns 0, reading stops and returns false.</returns>
        public static bool ReadExact(this Stream stream, byte[] buffer, int exactCount)
        {
            int count = 0;
            while (count < exactCount)
            {
                var read = stream.Read(buffer, count, exactCount - count);
                count += read;

                if (read == 0)
                {
                    Console.Error.WriteLine($"Failed in ReadExact({exactCount}). Error: stream read 0 bytes.");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Extension method for argmin
        /// </summary>
        /// <typeparam name="T">Item</typeparam>
        /// <param name="items">List of items</param>
        /// <param name="selector">Selector function</param>
        /// <returns></returns>
        public static T ArgMin<T>(this IEnumerable<T> items, Func<T, double> selector)
        {
            var minItem = default(T);
            var minValue = Double.MaxValue;
            foreach (var item in items)
            {
                var value = selector(item);
                if (value < minValue)
                {
                    minItem = item;
                    minValue = value;
                }
            }

            return minItem;
        }
    }

    /// <summary>
    /// Extension functions for getting and setting fields (private, public) and properties (getter, setter)
    /// Can get base type's fields and properties, too (especially for write-protected properties)
    /// </summary>
    public static class ObjectFieldExtensions
    {
        public const BindingFlags DefaultFlags = BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Gets the value of the non-public field with the given name
        /// </summary>
        /// <typeparam name="T">Type to cast the field's value to</typeparam>
        /// <param name="fieldName">Name of the field (case sensitive)</param>
        /// <returns>Return type of the value according to the field type</returns>
        public static T GetValue<T>(this object owner, string fieldName, BindingFlags flags = DefaultFlags)
        {
            flags |= BindingFlags.Instance;

            var type = owner.GetType();

            var field = type.GetField(fieldName, flags);
            if (field != null) return (T)field.GetValue(owner);

            var property = type.GetProperty(fieldName, flags);
            if (property != null && property.CanRead) return (T)property.GetValue(owner);

            return default;
        }

        public static void SetValue(this object owner, string fieldName, object value, BindingFlags flags = DefaultFlags)
        {
            flags |= BindingFlags.Instance;

            var type = owner.GetType();
            var field = type.GetField(fieldName, flags);
            if (field != null)
            {
                field.SetValue(owner, value);
                return;
            }

            var property = type.GetProperty(fieldName, flags);
            if (property != null && property.CanWrite)
            {
                property.SetValue(owner, value);
                return;
            }

            Debug.LogWarning($"failed to set field: owner={owner.GetType().Name}, field={fieldName}, value={value}");
        }
    }

    public static class PlatformTypeExtensions
    {
        /// <summary>
        /// Returns device platform type with fallback platform type if could not detect.
        /// </summary>
        /// <param name="fallback">Fallback Platform Type</param>
        /// <returns>Platform Type Enum</returns>
        public static global::OBDALIO.Core.PlatformType GetSystemPlatformType(this global::OBDALIO.Core.PlatformType fallback)
        {
            if (Application.isEditor)
                return fallback;

            var model = SystemInfo.deviceModel;
            switch (Application.platform)
            {
                case RuntimePlatform.OSXPlayer:
                case RuntimePlatform.WindowsPlayer:
                case RuntimePlatform.LinuxPlayer:
                    return fallback switch
                    {
                        global::OBDALIO.Core.PlatformType.SteamVr => fallback,
                        global::OBDALIO.Core.PlatformType.WindowsMixedReality => fallback,
                        global::OBDALIO.Core.PlatformType.OpenXr => fallback,
                        _ => global::OBDALIO.Core.PlatformType.Desktop
                    };
                case RuntimePlatform.Android:
                    return fallback switch
                    {
                        global::OBDALIO.Core.PlatformType.MetaQuest => model.Contains("Quest") ? global::OBDALIO.Core.PlatformType.MetaQuest : global::OBDALIO.Core.PlatformType.AndroidTablet,
                        global::OBDALIO.Core.PlatformType.MagicLeap2 => fallback,
                        _ => global::OBDALIO.Core.PlatformType.AndroidTablet
                    };
                case RuntimePlatform.WSAPlayerX86:
                case RuntimePlatform.WSAPlayerX64:
                case RuntimePlatform.WSAPlayerARM:
                    return model.Contains("HoloLens 2") ? global::OBDALIO.Core.PlatformType.HoloLens2 : global::OBDALIO.Core.PlatformType.HoloLens1;
                case RuntimePlatform.Lumin:
                    return global::OBDALIO.Core.PlatformType.MagicLeap;
                default:
                    Debug.LogWarning($"DevicePlatformUnknown: Fallback={fallback}");
                    return fallback;
            }
        }

        /// <summary>
        /// Checks if the device is headset based on the hardware or software in use.
        /// </summary>
        public static bool IsHeadset(this global::OBDALIO.Core.PlatformType platformType)
        {
            return platformType != global::OBDALIO.Core.PlatformType.AndroidTablet
                && platformType >= global::OBDALIO.Core.PlatformType.HoloLens1
                && platformType <= global::OBDALIO.Core.PlatformType.MagicLeap2;
        }
    }

    public static class TextureExtensions
    {
        /// <summary>
        /// Resamples the color information of one texture into another.
        /// </summary>
        /// <remarks>
        /// The "source" texture can be any Texture type suported by RenderTextures. This effectively includes all Texture types supported by Gfx.Blit().
        /// </remarks>
        public static Texture2D Resample(this Texture source, int width, int height, TextureFormat textureFormat = TextureFormat.RGBA32, bool mipChain = true, bool linear = false)
        {
            return source.ResampleTo(new Texture2D(width, height, textureFormat, mipChain, linear));
        }

        public static Texture2D ResampleTo(this Texture source, Texture2D target, RenderTexture renderTexture = null)
        {
            int width = target.width;
            int height = target.height;
            bool releaseRenderTexture = renderTexture == null;
            var tempRenderTexture = releaseRenderTexture ? RenderTexture.GetTemporary(width, height, 24) : renderTexture;
            Graphics.Blit(source, tempRenderTexture);

            RenderTexture previous = RenderTexture.active;
            RenderTexture.active = tempRenderTexture;

            target.ReadPixels(new Rect(0, 0, width, height), 0, 0);
            target.Apply();

            RenderTexture.active = previous;

            if (releaseRenderTexture)
                RenderTexture.ReleaseTemporary(tempRenderTexture);

            return target;
        }

        /// <summary>
        /// Works like UnityEngine.ImageConversion.EncodeToJPG() but resamples the texture to at most
        /// <paramref name="width"/>x<paramref name="height"/>px first.
        /// </summary>
        /// <param name="source">Texture that is to be encoded</param>
        /// <param name="target">
        /// (Optional) Texture2D that will hold the resampled image. If its size differs from the clamped size,
        /// a new instance of Texture2D is assigned to it.
        /// </param>
        /// <param name="width">Desired maximum width of the image</param>
        /// <param name="height">Desired maximum height of the image</param>
        /// <param name="quality">Quality of JPG compression</param>
        /// <returns>JPG-encoded byte array</returns>
        public static byte[] EncodeToJPG(this Texture source, ref Texture2D target, int width, int height, int quality = 70)
        {
            // Clamp each dimension to the desired maximum
            int w = Mathf.Clamp(source.width, 2, width);
            int h = Mathf.Clamp(source.height, 2, height);

            // Create a new instance of Texture2D if the target is null or its image size differs from the desired size.
            if (target == null || target.width != w || target.height != h)
                target = new Texture2D(w, h);

            source.ResampleTo(target);

            return ImageConversion.EncodeToJPG(target, quality);
        }
    }
}
