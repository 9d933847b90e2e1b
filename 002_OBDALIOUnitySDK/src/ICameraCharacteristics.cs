/*
 * Declares a read-only set of camera capability values. Each member is a getter that returns a
 * scalar, a string, or an array of ints, floats, longs or bools.
 */
using Grpc.Core;
using System.Collections.Concurrent;
using OBDALIO.Core;
using OBDALIO.Utilities;

namespace OBDALIO.Unity.SDK
{
	/// <summary>
	/// No setters appear, so a consumer cannot change any capability through this interface; it
	/// only reads values that an implementation supplies.
	/// </summary>
	public interface ICameraCharacteristics
	{

		/// <summary>
		/// Array-valued members declare no fixed length, so callers check Length before indexing.
		/// An empty array has no element to read.
		/// </summary>
		int[] 	ColorCorrectionAvailableAberrationModes { get; }
		int[] 	ControlAeAvailableAntibandingModes { get; }	
		int[] 	ControlAeAvailableTargetFpsRanges { get; }	
		int[] 	ControlAeCompensationRange { get; }	
		float[] ControlAeCompensationStep { get; }
		bool 	ControlAeLockAvailable { get; }
		int[] 	ControlAfAvailableModes { get; }	
		int[] 	ControlAvailableEffects { get; }	
		int[] 	ControlAvailableModes { get; }	
		int[] 	ControlAvailableSceneModes { get; }	
		int[] 	ControlAvailableVideoStabilizationModes { get; }
		int[] 	ControlAwbAvailableModes { get; }	
		bool 	ControlAwbLockAvailable { get; }
		/// <summary>
		/// Single int members such as the maximum region counts are plain values with no array
		/// bounds to check.
		/// </summary>
		int 	ControlMaxRegionsAe { get; }
		int 	ControlMaxRegionsAf { get; }
		int 	ControlMaxRegionsAwb { get; }
		int[] 	ControlPostRawSensitivityBoostRange { get; }
		bool 	DepthDepthIsExclusive { get; }
		int[] 	DistortionCorrectionAvailableModes { get; }
		int[] 	EdgeAvailableEdgeModes { get; }
		bool 	FlashInfoAvailable { get; }
		int[] 	HotPixelAvailableHotPixelModes { get; }
		int		InfoSupportedHardwareLevel { get; }
		/// <summary>
		/// This is the only string member; every other value is numeric or boolean.
		/// </summary>
		string 	InfoVersion { get; }
		int[]	JpegAvailableThumbnailSizes { get; }
		/// <summary>
		/// Lens distortion, intrinsic calibration, and pose rotation and translation are float
		/// arrays. The interface fixes neither their length nor their element order.
		/// </summary>
		float[] LensDistortion { get; }
		int		LensFacing { get; }
		float[] LensInfoAvailableApertures { get; }
		float[] LensInfoAvailableFilterDensities { get; }
		float[] LensInfoAvailableFocalLengths { get; }
		int[] 	LensInfoAvailableOpticalStabilization { get; }
		int 	LensInfoFocusDistanceCalibration { get; }
		float 	LensInfoHyperfocalDistance { get; }
		float 	LensInfoMinimumFocusDistance { get; }
		float[] LensIntrinsicCalibration { get; }
		int 	LensPoseReference { get; }
		float[] LensPoseRotation { get; }
		float[] LensPoseTranslation { get; }
		int 	LogicalMultiCameraSensorSyncType { get; }
		int[] 	NoiseReductionAvailableNoiseReductionModes { get; }
		int 	ReprocessMaxCaptureStall { get; }
		/// <summary>
		/// Capability and mode lists are int arrays whose entries are codes. The interface does not
		/// define what each code means.
		/// </summary>
		int[] 	RequestAvailableCapabilities { get; }
		int 	RequestMaxNumInputStreams { get; }
		int 	RequestMaxNumOutputProc { get; }
		int 	RequestMaxNumOutputProcStalling { get; }
		int 	RequestMaxNumOutputRaw { get; }
		int 	RequestPartialResultCount { get; }
		bool 	RequestPipelineMaxDepth { get; }
		float 	ScalerAvailableMaxDigitalZoom { get; }
		int 	ScalerCroppingType { get; }
		int[] 	SensorAvailableTestPatternModes { get; }
		int[] 	SensorInfoActiveArraySize { get; }
		int 	SensorInfoColorFilterArrangement { get; }
		/// <summary>
		/// The exposure time bounds and the maximum frame duration use long rather than int, which
		/// gives them the 64-bit range.
		/// </summary>
		long[] 	SensorInfoExposureTimeRange { get; }
		bool 	SensorInfoLensShadingApplied { get; }
		long	SensorInfoMaxFrameDuration { get; }
		float[] SensorInfoPhysicalSize { get; }
		int[] 	SensorInfoPixelArraySize { get; }
		int[] 	SensorInfoPreCorrectionActiveArraySize { get; }
		int[] 	SensorInfoSensitivityRange { get; }
		int		SensorInfoTimestampSource { get; }
		int		SensorInfoWhiteLevel { get; }
		int		SensorMaxAnalogSensitivity { get; }
		int[]	sensorOpticalBlackRegions { get; }
		int		SensorOrientation { get; }
		int		SensorReferenceIlluminant1 { get; }
		bool 	SensorReferenceIlluminant2 { get; }
		int[]	ShadingAvailableModes { get; }
		int[]	StatisticsInfoAvailableFaceDetectModes { get; }
		bool[]	StatisticsInfoAvailableHotPixelMapModes { get; }
		int[]	StatisticsInfoAvailableLensShadingMapModes { get; }
		int[]	StatisticsInfoAvailableOisDataModes { get; }
		int		StatisticsInfoMaxFaceCount { get; }
		int 	SyncMaxLatency { get; }
		int[] 	TonemapAvailableToneMapModes { get; }
		int 	TonemapMaxCurvePoints { get; }
	}
}
