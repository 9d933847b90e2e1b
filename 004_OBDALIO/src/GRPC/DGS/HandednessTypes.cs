using pb = global::Google.Protobuf.Reflection;

namespace OBDALIO.GRPC.DGS {

  /// <summary>
  /// Holder for enum OBDALIO.GRPC.DGS.HandednessTypes in hand_tracing_if_type.proto
  /// </summary>
  public enum HandednessTypes {
    /// <summary>
    /// NoHand is zero, so an unset handedness means no hand.
    /// </summary>
    [pb::OriginalName("NoHand")] NoHand = 0,
    [pb::OriginalName("LeftHand")] LeftHand = 1,
    [pb::OriginalName("RightHand")] RightHand = 2,
  }

}
