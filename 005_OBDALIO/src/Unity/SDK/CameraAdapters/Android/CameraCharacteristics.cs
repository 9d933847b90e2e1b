/*
 * Exposes the camera's fixed capabilities as read-only properties, each fetched from the Android
 * plugin when read rather than stored. Every getter calls
 * _videoRecorder.nativeCamera.GetCharacteristic<T> with its own property name taken from nameof.
 * NativeCamera then calls the Java static method named "Get" followed by that name, with the
 * string "0" as the only argument. Nothing is cached: each property read is a new JNI round trip,
 * and nothing here catches an exception from that call, so it reaches the caller. The recorder
 * needs a usable nativeCamera only when a property is read, not when this object is built.
 */
using UnityEngine;

namespace OBDALIO.Unity.SDK.CameraAdapters.Android
{
    /// <summary>
    /// Implements ICameraCharacteristics by forwarding every member to the native camera. The
    /// property name also serves as the suffix of the Java method name, so renaming a property
    /// changes which Java method is called, and a name with no matching Java method fails only when
    /// that property is read.
    /// </summary>
    internal class CameraCharacteristics : ICameraCharacteristics
    {
        /// <summary>
        /// The only state this class holds. It is dereferenced on every property access, so if the
        /// recorder's nativeCamera is later replaced, the next read uses the new instance.
        /// </summary>
        private VideoRecorder _videoRecorder;

        /// <summary>
        /// Stores the recorder without checking it and without touching the native side. A null
        /// argument is accepted here and only fails, with a NullReferenceException, on the first
        /// property read.
        /// </summary>
        public CameraCharacteristics(VideoRecorder videoRecorder)
        {
            _videoRecorder = videoRecorder;
        }

        /// <summary>
        /// Trace: reading this property calls
        /// GetCharacteristic&lt;int[]&gt;("ColorCorrectionAvailableAberrationModes"), which calls
        /// the Java static GetColorCorrectionAvailableAberrationModes("0") and returns its
        /// converted result. Unlike most of the members below, it has no explicit cast.
        /// </summary>
        public int[] ColorCorrectionAvailableAberrationModes => _videoRecorder.nativeCamera.GetCharacteristic<int[]>(nameof(ColorCorrectionAvailableAberrationModes));
        /// <summary>
        /// The explicit (int[]) cast does nothing at runtime, because
        /// GetCharacteristic&lt;int[]&gt; already returns int[]. The type argument alone decides
        /// how the JNI result is converted. The casts on the members that follow behave the same
        /// way.
        /// </summary>
        public int[] ControlAeAvailableAntibandingModes => (int[])_videoRecorder.nativeCamera.GetCharacteristic<int[]>(nameof(ControlAeAvailableAntibandingModes));
        public int[] ControlAeAvailableTargetFpsRanges => (int[])_videoRecorder.nativeCamera.GetCharacteristic<int[]>(nameof(ControlAeAvailableTargetFpsRanges));
        public int[] ControlAeCompensationRange => (int[])_videoRecorder.nativeCamera.GetCharacteristic<int[]>(nameof(ControlAeCompensationRange));
        public float[] ControlAeCompensationStep => (float[])_videoRecorder.nativeCamera.GetCharacteristic<float[]>(nameof(ControlAeCompensationStep));
        /// <summary>
        /// The bool, int, long and float getters return value types, so they never yield null. The
        /// result is whatever the Java getter returns, converted to that type by the JNI call.
        /// </summary>
        public bool ControlAeLockAvailable => (bool)_videoRecorder.nativeCamera.GetCharacteristic<bool>(nameof(ControlAeLockAvailable));
        public int[] ControlAfAvailableModes => (int[])_videoRecorder.nativeCamera.GetCharacteristic<int[]>(nameof(ControlAfAvailableModes));
        public int[] ControlAvailableEffects => (int[])_videoRecorder.nativeCamera.GetCharacteristic<int[]>(nameof(ControlAvailableEffects));
        public int[] ControlAvailableModes => (int[])_videoRecorder.nativeCamera.GetCharacteristic<int[]>(nameof(ControlAvailableModes));
        public int[] ControlAvailableSceneModes => (int[])_videoRecorder.nativeCamera.GetCharacteristic<int[]>(nameof(ControlAvailableSceneModes));
        public int[] ControlAvailableVideoStabilizationModes => (int[])_videoRecorder.nativeCamera.GetCharacteristic<int[]>(nameof(ControlAvailableVideoStabilizationModes));
        public int[] ControlAwbAvailableModes => (int[])_videoRecorder.nativeCamera.GetCharacteristic<int[]>(nameof(ControlAwbAvailableModes));
        public bool ControlAwbLockAvailable => (bool)_videoRecorder.nativeCamera.GetCharacteristic<bool>(nameof(ControlAwbLockAvailable));
        /// <summary>
        /// The three ControlMaxRegions getters are independent calls, so reading all three costs
        /// three separate JNI round trips and nothing keeps them consistent with each other.
        /// </summary>
        public int ControlMaxRegionsAe => (int)_videoRecorder.nativeCamera.GetCharacteristic<int>(nameof(ControlMaxRegionsAe));
        public int ControlMaxRegionsAf => (int)_videoRecorder.nativeCamera.GetCharacteristic<int>(nameof(ControlMaxRegionsAf));
        public int ControlMaxRegionsAwb => (int)_videoRecorder.nativeCamera.GetCharacteristic<int>(nameof(ControlMaxRegionsAwb));
        public int[] ControlPostRawSensitivityBoostRange => (int[])_videoRecorder.nativeCamera.GetCharacteristic<int[]>(nameof(ControlPostRawSensitivityBoostRange));
        public bool DepthDepthIsExclusive => (bool)_videoRecorder.nativeCamera.GetCharacteristic<bool>(nameof(DepthDepthIsExclusive));
        public int[] DistortionCorrectionAvailableModes => (int[])_videoRecorder.nativeCamera.GetCharacteristic<int[]>(nameof(DistortionCorrectionAvailableModes));
        public int[] EdgeAvailableEdgeModes => (int[])_videoRecorder.nativeCamera.GetCharacteristic<int[]>(nameof(EdgeAvailableEdgeModes));
        public bool FlashInfoAvailable => (bool)_videoRecorder.nativeCamera.GetCharacteristic<bool>(nameof(FlashInfoAvailable));
        public int[] HotPixelAvailableHotPixelModes => (int[])_videoRecorder.nativeCamera.GetCharacteristic<int[]>(nameof(HotPixelAvailableHotPixelModes));
        public int InfoSupportedHardwareLevel => (int)_videoRecorder.nativeCamera.GetCharacteristic<int>(nameof(InfoSupportedHardwareLevel));
        /// <summary>
        /// This is the only string-typed member. Like ColorCorrectionAvailableAberrationModes it
        /// has no cast, and it returns the Java string as converted by the call.
        /// </summary>
        public string InfoVersion => _videoRecorder.nativeCamera.GetCharacteristic<string>(nameof(InfoVersion));
        public int[] JpegAvailableThumbnailSizes => (int[])_videoRecorder.nativeCamera.GetCharacteristic<int[]>(nameof(JpegAvailableThumbnailSizes));
        public float[] LensDistortion => (float[])_videoRecorder.nativeCamera.GetCharacteristic<float[]>(nameof(LensDistortion));
        /// <summary>
        /// This resolves to the same Java method name, GetLensFacing, that NativeCamera.Initialize
        /// calls for each camera ID, here with "0" as the argument. The result stays a raw int and
        /// is not cast to the LensFacing enum as Initialize does.
        /// </summary>
        public int LensFacing => (int)_videoRecorder.nativeCamera.GetCharacteristic<int>(nameof(LensFacing));
        public float[] LensInfoAvailableApertures => (float[])_videoRecorder.nativeCamera.GetCharacteristic<float[]>(nameof(LensInfoAvailableApertures));
        public float[] LensInfoAvailableFilterDensities => (float[])_videoRecorder.nativeCamera.GetCharacteristic<float[]>(nameof(LensInfoAvailableFilterDensities));
        public float[] LensInfoAvailableFocalLengths => (float[])_videoRecorder.nativeCamera.GetCharacteristic<float[]>(nameof(LensInfoAvailableFocalLengths));
        public int[] LensInfoAvailableOpticalStabilization => (int[])_videoRecorder.nativeCamera.GetCharacteristic<int[]>(nameof(LensInfoAvailableOpticalStabilization));
        public int LensInfoFocusDistanceCalibration => (int)_videoRecorder.nativeCamera.GetCharacteristic<int>(nameof(LensInfoFocusDistanceCalibration));
        public float LensInfoHyperfocalDistance => (float)_videoRecorder.nativeCamera.GetCharacteristic<float>(nameof(LensInfoHyperfocalDistance));
        public float LensInfoMinimumFocusDistance => (float)_videoRecorder.nativeCamera.GetCharacteristic<float>(nameof(LensInfoMinimumFocusDistance));
        public float[] LensIntrinsicCalibration => (float[])_videoRecorder.nativeCamera.GetCharacteristic<float[]>(nameof(LensIntrinsicCalibration));
        public int LensPoseReference => (int)_videoRecorder.nativeCamera.GetCharacteristic<int>(nameof(LensPoseReference));
        public float[] LensPoseRotation => (float[])_videoRecorder.nativeCamera.GetCharacteristic<float[]>(nameof(LensPoseRotation));
        public float[] LensPoseTranslation => (float[])_videoRecorder.nativeCamera.GetCharacteristic<float[]>(nameof(LensPoseTranslation));
        public int LogicalMultiCameraSensorSyncType => (int)_videoRecorder.nativeCamera.GetCharacteristic<int>(nameof(LogicalMultiCameraSensorSyncType));
        public int[] NoiseReductionAvailableNoiseReductionModes => (int[])_videoRecorder.nativeCamera.GetCharacteristic<int[]>(nameof(NoiseReductionAvailableNoiseReductionModes));
        public int ReprocessMaxCaptureStall => (int)_videoRecorder.nativeCamera.GetCharacteristic<int>(nameof(ReprocessMaxCaptureStall));
        public int[] RequestAvailableCapabilities => (int[])_videoRecorder.nativeCamera.GetCharacteristic<int[]>(nameof(RequestAvailableCapabilities));
        public int RequestMaxNumInputStreams => (int)_videoRecorder.nativeCamera.GetCharacteristic<int>(nameof(RequestMaxNumInputStreams));
        public int RequestMaxNumOutputProc => (int)_videoRecorder.nativeCamera.GetCharacteristic<int>(nameof(RequestMaxNumOutputProc));
        public int RequestMaxNumOutputProcStalling => (int)_videoRecorder.nativeCamera.GetCharacteristic<int>(nameof(RequestMaxNumOutputProcStalling));
        public int RequestMaxNumOutputRaw => (int)_videoRecorder.nativeCamera.GetCharacteristic<int>(nameof(RequestMaxNumOutputRaw));
        public int RequestPartialResultCount => (int)_videoRecorder.nativeCamera.GetCharacteristic<int>(nameof(RequestPartialResultCount));
        public bool RequestPipelineMaxDepth => (bool)_videoRecorder.nativeCamera.GetCharacteristic<bool>(nameof(RequestPipelineMaxDepth));
        public float ScalerAvailableMaxDigitalZoom => (float)_videoRecorder.nativeCamera.GetCharacteristic<float>(nameof(ScalerAvailableMaxDigitalZoom));
        public int ScalerCroppingType => (int)_videoRecorder.nativeCamera.GetCharacteristic<int>(nameof(ScalerCroppingType));
        public int[] SensorAvailableTestPatternModes => (int[])_videoRecorder.nativeCamera.GetCharacteristic<int[]>(nameof(SensorAvailableTestPatternModes));
        public int[] SensorInfoActiveArraySize => (int[])_videoRecorder.nativeCamera.GetCharacteristic<int[]>(nameof(SensorInfoActiveArraySize));
        public int SensorInfoColorFilterArrangement => (int)_videoRecorder.nativeCamera.GetCharacteristic<int>(nameof(SensorInfoColorFilterArrangement));
        /// <summary>
        /// Exposure times are read as long, which matches the long type of
        /// NativeCamera.SensorExposureTime.
        /// </summary>
        public long[] SensorInfoExposureTimeRange => (long[])_videoRecorder.nativeCamera.GetCharacteristic<long[]>(nameof(SensorInfoExposureTimeRange));
        public bool SensorInfoLensShadingApplied => (bool)_videoRecorder.nativeCamera.GetCharacteristic<bool>(nameof(SensorInfoLensShadingApplied));
        public long SensorInfoMaxFrameDuration => (long)_videoRecorder.nativeCamera.GetCharacteristic<long>(nameof(SensorInfoMaxFrameDuration));
        public float[] SensorInfoPhysicalSize => (float[])_videoRecorder.nativeCamera.GetCharacteristic<float[]>(nameof(SensorInfoPhysicalSize));
        public int[] SensorInfoPixelArraySize => (int[])_videoRecorder.nativeCamera.GetCharacteristic<int[]>(nameof(SensorInfoPixelArraySize));
        public int[] SensorInfoPreCorrectionActiveArraySize => (int[])_videoRecorder.nativeCamera.GetCharacteristic<int[]>(nameof(SensorInfoPreCorrectionActiveArraySize));
        public int[] SensorInfoSensitivityRange => (int[])_videoRecorder.nativeCamera.GetCharacteristic<int[]>(nameof(SensorInfoSensitivityRange));
        public int SensorInfoTimestampSource => (int)_videoRecorder.nativeCamera.GetCharacteristic<int>(nameof(SensorInfoTimestampSource));
        public int SensorInfoWhiteLevel => (int)_videoRecorder.nativeCamera.GetCharacteristic<int>(nameof(SensorInfoWhiteLevel));
        public int SensorMaxAnalogSensitivity => (int)_videoRecorder.nativeCamera.GetCharacteristic<int>(nameof(SensorMaxAnalogSensitivity));
        /// <summary>
        /// The method name is built from the property name exactly as written, including its
        /// lower-case first letter, so the Java call made here is GetsensorOpticalBlackRegions.
        /// </summary>
        public int[] sensorOpticalBlackRegions => (int[])_videoRecorder.nativeCamera.GetCharacteristic<int[]>(nameof(sensorOpticalBlackRegions));
        public int SensorOrientation => (int)_videoRecorder.nativeCamera.GetCharacteristic<int>(nameof(SensorOrientation));
        public int SensorReferenceIlluminant1 => (int)_videoRecorder.nativeCamera.GetCharacteristic<int>(nameof(SensorReferenceIlluminant1));
        public bool SensorReferenceIlluminant2 => (bool)_videoRecorder.nativeCamera.GetCharacteristic<bool>(nameof(SensorReferenceIlluminant2));
        public int[] ShadingAvailableModes => (int[])_videoRecorder.nativeCamera.GetCharacteristic<int[]>(nameof(ShadingAvailableModes));
        public int[] StatisticsInfoAvailableFaceDetectModes => (int[])_videoRecorder.nativeCamera.GetCharacteristic<int[]>(nameof(StatisticsInfoAvailableFaceDetectModes));
        /// <summary>
        /// This is the only bool array among these members. The array type passed to
        /// GetCharacteristic decides the JNI conversion.
        /// </summary>
        public bool[] StatisticsInfoAvailableHotPixelMapModes => (bool[])_videoRecorder.nativeCamera.GetCharacteristic<bool[]>(nameof(StatisticsInfoAvailableHotPixelMapModes));
        public int[] StatisticsInfoAvailableLensShadingMapModes => (int[])_videoRecorder.nativeCamera.GetCharacteristic<int[]>(nameof(StatisticsInfoAvailableLensShadingMapModes));
        public int[] StatisticsInfoAvailableOisDataModes => (int[])_videoRecorder.nativeCamera.GetCharacteristic<int[]>(nameof(StatisticsInfoAvailableOisDataModes));
        public int StatisticsInfoMaxFaceCount => (int)_videoRecorder.nativeCamera.GetCharacteristic<int>(nameof(StatisticsInfoMaxFaceCount));
        public int SyncMaxLatency => (int)_videoRecorder.nativeCamera.GetCharacteristic<int>(nameof(SyncMaxLatency));
        /// <summary>
        /// The Java method name follows the property name letter for letter, including the capital
        /// M in ToneMap, so the call is GetTonemapAvailableToneMapModes.
        /// </summary>
        public int[] TonemapAvailableToneMapModes => (int[])_videoRecorder.nativeCamera.GetCharacteristic<int[]>(nameof(TonemapAvailableToneMapModes));
        public int TonemapMaxCurvePoints => (int)_videoRecorder.nativeCamera.GetCharacteristic<int>(nameof(TonemapMaxCurvePoints));
    }
}
