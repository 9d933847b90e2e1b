using System;
using System.Numerics;

namespace OBDALIO.Net;

/// <summary>
/// Describes a camera: its identity, live status and calibration.
/// </summary>
/// <param name="Id">Identifier of the camera.</param>
/// <param name="Name">Display name.</param>
/// <param name="Type">Camera type as reported by the server.</param>
/// <param name="IsConnected">Whether the camera is connected.</param>
/// <param name="ServerHost">The host the connection points at.</param>
/// <param name="Width">Frame width.</param>
/// <param name="Height">Frame height.</param>
/// <param name="FrameRate">Frame rate.</param>
/// <param name="Calibration">Intrinsics, distortion and world-to-camera matrix.</param>
public sealed record CameraInfo(
    string Id,
    string Name,
    string Type,
    bool IsConnected,
    string ServerHost,
    int Width,
    int Height,
    int FrameRate,
    CameraCalibration Calibration);

/// <summary>
/// Sensor intrinsics + lens distortion + extrinsics.
/// </summary>
public sealed record CameraCalibration(
    float Fx,
    float Fy,
    float Cx,
    float Cy,
    LensDistortion Distortion,
    Matrix4x4 WorldToCamera);

/// <summary>
/// Five-coefficient lens distortion model. K1/K2 = radial, P1/P2 =
/// tangential, K3 = sixth-order radial.
/// </summary>
public readonly record struct LensDistortion(float K1, float K2, float P1, float P2, float K3);

/// <summary>
/// Options for downsampling/JPEG re-encoding a camera frame before delivering it to the
/// caller. An unset field means "do not apply this option".
/// </summary>
public sealed record PreviewOptions
{
    /// <summary>Width the frames should fit.</summary>
    public int? FitWidth { get; init; }

    /// <summary>Height the frames should fit.</summary>
    public int? FitHeight { get; init; }

    /// <summary>Target frame rate.</summary>
    public int? FrameRate { get; init; }

    /// <summary>JPEG encode quality. Default 70.</summary>
    public int JpegQuality { get; init; } = 70;
}

/// <summary>
/// One frame from a camera stream, as a JPEG buffer with its size, camera frame rate
/// and the time it was received.
/// </summary>
public sealed record CameraFrame(
    ReadOnlyMemory<byte> Jpeg,
    int Width,
    int Height,
    double CameraFps,
    DateTimeOffset ReceivedTime);
