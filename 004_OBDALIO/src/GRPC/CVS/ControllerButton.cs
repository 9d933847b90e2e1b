/*
 * Protobuf enum of controller inputs, with OriginalName keeping each member's schema name.
 */
using pb = global::Google.Protobuf.Reflection;

namespace OBDALIO.GRPC.CVS {

  /// <summary>
  /// Holder for enum OBDALIO.GRPC.CVS.ControllerButton in controller_button.proto
  /// </summary>
  public enum ControllerButton {
    /// <summary>
    /// ButtonX is zero, the default, so a message with this field unset reads as ButtonX.
    /// </summary>
    [pb::OriginalName("ButtonX")] ButtonX = 0,
    [pb::OriginalName("ButtonY")] ButtonY = 1,
    [pb::OriginalName("ButtonA")] ButtonA = 2,
    [pb::OriginalName("ButtonB")] ButtonB = 3,
    [pb::OriginalName("Trigger")] Trigger = 4,
  }

}
