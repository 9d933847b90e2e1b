using System.Numerics;
using OBDALIO.GRPC.CVS;
using Google.Protobuf;

namespace OBDALIO.Net.Internal;

/// <summary>The rules that turn camera service answers into the client's own types.</summary>
internal static class CameraMath
{
    /// <summary>
    /// Preview sides are never smaller than 16 pixels, whatever the hint or the rounding.
    /// </summary>
    private const int MinimumPreviewSide = 16;

    // A 4x4 calibration matrix, and the five distortion values.
    private const int MatrixValueCount = 16;
    private const int DistortionValueCount = 5;

    // Distortion terms beyond this are not a lens, they are a corrupted reply.
    private const float LargestPlausibleDistortion = 2f;

    public static CameraInfo ToCameraInfo(CvsCameraInfo info, string serverHost)
    {
        // A blank or whitespace user name falls back to the camera id.
        string name = string.IsNullOrWhiteSpace(info.UserDefinedName) ? info.Id : info.UserDefinedName;
        CameraCalibration? calibration = ToCalibration(info.Intrisic, info.Extrensic, info.Distortion);
        return new CameraInfo(info.Id, name, info.CameraType, info.IsConnected,
            serverHost, info.Width, info.Height, info.FrameRate, calibration);
    }

    /// <summary>
    /// A camera id carrying a second name is a relayed one: its real host is the server the
    /// first sighting came from.
    /// </summary>
    public static bool IsRelayedCamera(string cameraId) => cameraId.Contains('_');

    /// <summary>
    /// Calibration as the operator tools use it. The focal lengths and the principal point come
    /// from the intrinsic matrix; the view is the extrinsic matrix with its first row negated,
    /// transposed. Null when the servers sent nothing usable.
    /// </summary>
    public static CameraCalibration? ToCalibration(ByteString intrinsic, ByteString extrinsic, ByteString distortion)
    {
        float[] intrinsics = Wire.ToFloats(intrinsic);
        float[] extrinsics = Wire.ToFloats(extrinsic);
        // Either matrix with other than 16 values, or a zero focal length, gives no calibration at
        // all.
        if (intrinsics.Length != MatrixValueCount || extrinsics.Length != MatrixValueCount
            || intrinsics[0] == 0 || intrinsics[5] == 0)
            return null;

        // The constructor takes values row by row, so after the transpose extrinsic row one
        // becomes column one. For example, M41 is -extrinsics[3].
        Matrix4x4 view = Matrix4x4.Transpose(new(
            -extrinsics[0], -extrinsics[1], -extrinsics[2], -extrinsics[3],
            extrinsics[4], extrinsics[5], extrinsics[6], extrinsics[7],
            extrinsics[8], extrinsics[9], extrinsics[10], extrinsics[11],
            extrinsics[12], extrinsics[13], extrinsics[14], extrinsics[15]));

        // A rejected distortion leaves the calibration in place with default lens terms.
        LensDistortion lens = ToDistortion(distortion);
        // Row-major 4x4 indexing: 0 and 5 are the diagonal (0,0) and (1,1), while 2 and 6 are
        // (0,2) and (1,2).
        return new CameraCalibration(intrinsics[0], intrinsics[5], intrinsics[2], intrinsics[6], lens, view);
    }

    /// <summary>
    /// The lens terms, rejected as a whole when the answer is not five plausible values.
    /// </summary>
    public static LensDistortion ToDistortion(ByteString bytes)
    {
        float[] values = Wire.ToFloats(bytes);
        // One bad term discards all five. A NaN, an infinity or a 2.5 returns default, not a
        // partial set.
        if (values.Length != DistortionValueCount || !values.All(value => float.IsFinite(value) && Math.Abs(value) <= LargestPlausibleDistortion))
            return default;
        return new(values[0], values[1], values[2], values[3], values[4]);
    }

    /// <summary>
    /// The largest size that fits inside the hint, keeping the camera's proportions. A camera
    /// that is not streaming yet has no size, and the hint, or 640 by 480, is used as it is.
    /// </summary>
    public static (int Width, int Height) FitInside(int cameraWidth, int cameraHeight, int? fitWidth, int? fitHeight)
    {
        // With no camera size no proportion can be kept, so each side falls back on its own and is
        // raised to 16.
        if (cameraWidth <= 0 || cameraHeight <= 0)
            return (Math.Max(fitWidth ?? 640, MinimumPreviewSide), Math.Max(fitHeight ?? 480, MinimumPreviewSide));

        // Scale starts at 1, so the result never exceeds the camera size. For example, 1920x1080
        // with a width hint of 640 gives scale 1/3, which is 640x360.
        double scale = 1.0;
        if (fitWidth is { } width)
            scale = Math.Min(scale, (double)width / cameraWidth);
        if (fitHeight is { } height)
            scale = Math.Min(scale, (double)height / cameraHeight);

        // Raising a tiny side to 16 can break the proportion. Very small hints accept that.
        int fitted = Math.Max((int)Math.Round(cameraWidth * scale), MinimumPreviewSide);
        int fittedHeight = Math.Max((int)Math.Round(cameraHeight * scale), MinimumPreviewSide);
        return (fitted, fittedHeight);
    }

    /// <summary>
    /// Reads the size from a JPEG's own headers, without decoding the picture: the start of
    /// frame segment carries it, in height-then-width order. False leaves the values at zero
    /// and the caller keeps its reported size.
    /// </summary>
    public static bool TryGetJpegSize(ReadOnlySpan<byte> jpeg, out int width, out int height)
    {
        width = height = 0;
        // A JPEG must open with FF D8. Anything shorter than four bytes is rejected before
        // indexing.
        if (jpeg.Length < MinimumJpegLength || jpeg[0] != JpegMarker || jpeg[1] != SegmentStartOfImage)
            return false;

        int offset = WalkSegmentStart;
        // Keeping nine bytes past offset keeps the reads at offset+2 to offset+8 below within the
        // span.
        while (offset + StartOfFrameHeaderLength < jpeg.Length)
        {
            if (jpeg[offset] != JpegMarker)
                return false;
            byte marker = jpeg[offset + 1];

            // Fill bytes before a marker, and the markers that stand alone in the stream.
            if (marker == JpegMarker)
            {
                // A repeated FF is fill, so step one byte and read the next FF as the marker
                // start.
                offset += 1;
                continue;
            }
            // Markers without a length field take exactly their two bytes.
            if (HasNoLength(marker))
            {
                offset += MarkerLength;
                continue;
            }

            if (IsStartOfFrame(marker))
            {
                // Big-endian, height first. For example, the bytes 01 E0 give a height of 480.
                height = (jpeg[offset + 5] << ByteBits) | jpeg[offset + 6];
                width = (jpeg[offset + 7] << ByteBits) | jpeg[offset + 8];
                return width > 0 && height > 0;
            }
            // Compressed data follows the start of scan and cannot be walked, so no size was
            // found.
            if (marker == SegmentStartOfScan)
                return false;

            int length = (jpeg[offset + 2] << ByteBits) | jpeg[offset + 3];
            // The length counts its own two bytes but not the marker, hence the extra two.
            offset += MarkerLength + length;
        }
        return false;
    }

    private static bool HasNoLength(byte marker) =>
        (marker >= Restart0 && marker <= Restart7) || marker == SegmentStartOfImage || marker == FillMarker;

    private static bool IsStartOfFrame(byte marker) =>
        marker is >= 0xC0 and <= 0xCF && marker is not DefineHuffmanTables and not JpegExtensions and not DefineCoding;

    private const byte JpegMarker = 0xFF;
    private const byte SegmentStartOfImage = 0xD8;
    private const byte SegmentStartOfScan = 0xDA;
    private const byte Restart0 = 0xD0;
    private const byte Restart7 = 0xD7;
    private const byte FillMarker = 0x01;
    private const byte DefineHuffmanTables = 0xC4;
    private const byte JpegExtensions = 0xC8;
    private const byte DefineCoding = 0xCC;
    private const int MinimumJpegLength = 4;
    private const int MarkerLength = 2;
    private const int WalkSegmentStart = 2;
    private const int StartOfFrameHeaderLength = 9;
    private const int ByteBits = 8;
}
