using pb = global::Google.Protobuf.Reflection;

namespace OBDALIO.GRPC.CVS {

  /// <summary>
  /// Holder for enum OBDALIO.GRPC.CVS.EntityDetectionState in entity_detection_type.proto
  /// </summary>
  public enum EntityDetectionState {
    /// <summary>
    /// entity detection is currently registering the player, before actual 
    /// entity detection has not yet started
    /// </summary>
    [pb::OriginalName("EntityRegistration")] EntityRegistration = 0,
    /// <summary>
    /// entity detection is performing entity detection functionality (tracking
    /// and updating entities)
    /// </summary>
    [pb::OriginalName("EntityDetection")] EntityDetection = 1,
  }

}
