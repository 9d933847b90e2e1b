/*
 * String constants for service names, so callers share one spelling; ObjectDetectionService's
 * value differs from its constant's name.
 */
namespace OBDALIO.Unity.SDK
{
    public static class ServiceNames
    {
        public const string SkeletonService       = "SkeletonService";
        public const string ObjectDetectionService = "6DofService";
        public const string CalibrationService    = "CalibrationService";
        public const string CameraFeedService     = "CameraFeedService";
    }
}
