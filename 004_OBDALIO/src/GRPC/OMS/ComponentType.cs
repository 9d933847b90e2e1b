/*
 * Protobuf enum naming the component kinds: the C# member names lower-case the acronyms, while
 * OriginalName keeps the schema spelling, such as CVSComponent.
 */
using pb = global::Google.Protobuf.Reflection;

namespace OBDALIO.GRPC.OMS {

  /// <summary>
  /// Holder for enum OBDALIO.GRPC.OMS.ComponentType in component_type.proto
  /// </summary>
  public enum ComponentType {
    /// <summary>
    /// Zero default, so an unset component type reads as Omscomponent.
    /// </summary>
    [pb::OriginalName("OMSComponent")] Omscomponent = 0,
    [pb::OriginalName("CVSComponent")] Cvscomponent = 1,
    [pb::OriginalName("DGSComponent")] Dgscomponent = 2,
    [pb::OriginalName("DeviceComponent")] DeviceComponent = 3,
    [pb::OriginalName("CVSCameraComponent")] CvscameraComponent = 4,
    [pb::OriginalName("CVSCalibrationComponent")] CvscalibrationComponent = 5,
    [pb::OriginalName("WatchdogComponent")] WatchdogComponent = 6,
  }

}
