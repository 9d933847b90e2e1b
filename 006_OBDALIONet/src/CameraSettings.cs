namespace OBDALIO.Net;

/// <summary>
/// Manual camera parameters.
/// </summary>
/// <param name="ExposureMicroseconds">Exposure time in microseconds.</param>
/// <param name="Gain">Analog gain.</param>
/// <param name="Gamma">Gamma.</param>
/// <param name="Contrast">Contrast.</param>
/// <param name="Saturation">Saturation.</param>
/// <param name="GainRed">Red white-balance gain.</param>
/// <param name="GainGreen">Green white-balance gain.</param>
/// <param name="GainBlue">Blue white-balance gain.</param>
/// <param name="Rotate180">Rotates the captured image by 180 degrees.</param>
/// <param name="ExcludedFromTracking">Excludes the camera from tracking.</param>
public sealed record CameraSettings(
    double ExposureMicroseconds,
    double Gain,
    double Gamma,
    int Contrast,
    int Saturation,
    int GainRed,
    int GainGreen,
    int GainBlue,
    bool Rotate180,
    bool ExcludedFromTracking);
