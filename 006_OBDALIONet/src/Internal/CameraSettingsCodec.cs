namespace OBDALIO.Net.Internal;

/// <summary>
/// Flattens camera settings into ordered values for the vision service's settings calls, and
/// back. The order is the wire order and never changes; it is written down once, here.
/// </summary>
internal static class CameraSettingsCodec
{
    // Fixed order of field names the vision services' settings calls are flattened into.
    // Values are emitted in this exact order.
    public static readonly IReadOnlyList<string> FieldNames =
    [
        "ExposureTime", "Gain", "Gamma", "Contrast", "Saturation", "GainR", "GainG", "GainB", "Rotate180", "Exclude"
    ];

    /// <summary>
    /// Booleans go out as 1 or 0. The positions must match FieldNames.
    /// </summary>
    public static double[] ToValues(CameraSettings settings) =>
    [
        settings.ExposureMicroseconds, settings.Gain, settings.Gamma, settings.Contrast, settings.Saturation,
        settings.GainRed, settings.GainGreen, settings.GainBlue, settings.Rotate180 ? 1 : 0, settings.ExcludedFromTracking ? 1 : 0
    ];

    /// <summary>
    /// Needs at least ten values, and fewer throws. Any nonzero value counts as true.
    /// </summary>
    public static CameraSettings ToSettings(IReadOnlyList<double> values) => new(
        ExposureMicroseconds: values[0], Gain: values[1], Gamma: values[2],
        Contrast: ToWhole(values[3]), Saturation: ToWhole(values[4]),
        GainRed: ToWhole(values[5]), GainGreen: ToWhole(values[6]), GainBlue: ToWhole(values[7]),
        Rotate180: values[8] != 0, ExcludedFromTracking: values[9] != 0);

    /// <summary>
    /// Math.Round rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
    /// </summary>
    private static int ToWhole(double value) => (int)Math.Round(value);
}
