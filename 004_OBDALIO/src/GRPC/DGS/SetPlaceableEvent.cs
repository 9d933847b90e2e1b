using pb = global::Google.Protobuf.Reflection;

namespace OBDALIO.GRPC.DGS {

  /// <summary>
  /// Holder for enum OBDALIO.GRPC.DGS.SetPlaceableEvent in set_placeable_event_message.proto
  /// </summary>
  public enum SetPlaceableEvent {
    /// <summary>
    /// Zero is the default, so an unset event reads as PlacingCompleted, not as a failure.
    /// </summary>
    [pb::OriginalName("PlacingCompleted")] PlacingCompleted = 0,
    [pb::OriginalName("PlacingCancelled")] PlacingCancelled = 1,
    [pb::OriginalName("PlacingFailed")] PlacingFailed = 2,
  }

}
