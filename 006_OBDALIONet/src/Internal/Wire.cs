/*
 * Converts protobuf payloads to the SDK's System.Numerics and DateTimeOffset types. Packed byte
 * fields become copied arrays, epoch-second doubles become timestamps, and proto vectors and
 * quaternions convert both ways, with null becoming zero or identity.
 */
using System;
using System.Numerics;
using System.Runtime.InteropServices;
using Google.Protobuf;
using ProtoQuaternion = OBDALIO.Core.Quaternion;
using ProtoVector3 = OBDALIO.Core.Vector3;

namespace OBDALIO.Net.Internal;

/// <summary>Conversions between protobuf payloads and the SDK's managed types.</summary>
internal static class Wire
{
    /// <summary>A packed protobuf <c>bytes</c> field of vectors, copied out as vectors.</summary>
    public static Vector3[] ToVector3s(ByteString bytes)
    {
        var span = bytes.Span;
        // Trailing bytes short of a whole 12-byte vector (three floats) are dropped; for example,
        // 26 bytes give length 24, which is two vectors.
        var length = span.Length - span.Length % 12;
        // Cast reinterprets the bytes in machine byte order, and ToArray copies them, so the
        // result does not share memory with the ByteString.
        return MemoryMarshal.Cast<byte, Vector3>(span.Slice(0, length)).ToArray();
    }

    public static float[] ToFloats(ByteString bytes)
    {
        var span = bytes.Span;
        // Same trimming as ToVector3s with 4-byte floats; for example, 10 bytes give two floats.
        var length = span.Length - span.Length % 4;
        return MemoryMarshal.Cast<byte, float>(span.Slice(0, length)).ToArray();
    }

    /// <summary>Wire timestamps are epoch seconds; anything malformed becomes the epoch.</summary>
    public static DateTimeOffset FromUnixSeconds(double seconds) =>
        double.IsFinite(seconds) && seconds >= 0 && seconds < MaxUnixSeconds
            ? DateTimeOffset.UnixEpoch.AddTicks((long)(seconds * TimeSpan.TicksPerSecond))
            : DateTimeOffset.UnixEpoch;

    public static Vector3 ToVector3(ProtoVector3? vector) =>
        vector is null ? Vector3.Zero : new Vector3(vector.X, vector.Y, vector.Z);

    public static ProtoVector3 ToCore(Vector3 vector) => new()
    {
        X = vector.X,
        Y = vector.Y,
        Z = vector.Z,
    };

    public static Quaternion ToQuaternion(ProtoQuaternion? rotation) =>
        rotation is null ? Quaternion.Identity : new Quaternion(rotation.X, rotation.Y, rotation.Z, rotation.W);

    /// <summary>
    /// Seconds from the epoch to DateTimeOffset.MaxValue, the upper bound FromUnixSeconds accepts
    /// below.
    /// </summary>
    private static readonly double MaxUnixSeconds = (DateTimeOffset.MaxValue - DateTimeOffset.UnixEpoch).TotalSeconds;
}
