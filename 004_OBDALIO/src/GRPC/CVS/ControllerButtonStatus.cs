using pb = global::Google.Protobuf.Reflection;

namespace OBDALIO.GRPC.CVS {

  /// <summary>
  /// Holder for enum OBDALIO.GRPC.CVS.ControllerButtonStatus in controller_button.proto
  /// </summary>
  public enum ControllerButtonStatus {
    /// <summary>
    /// Up is zero, so an unset status reads as released.
    /// </summary>
    [pb::OriginalName("Up")] Up = 0,
    [pb::OriginalName("Down")] Down = 1,
    [pb::OriginalName("Pressed")] Pressed = 2,
  }

}
