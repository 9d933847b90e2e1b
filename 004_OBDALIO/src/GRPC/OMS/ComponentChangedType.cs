/*
 * Protobuf enum telling whether a component message reports a snapshot or an addition or removal.
 */
using pb = global::Google.Protobuf.Reflection;

namespace OBDALIO.GRPC.OMS {

  /// <summary>
  /// Holder for enum OBDALIO.GRPC.OMS.ComponentChangedType in component_changed_type.proto
  /// </summary>
  public enum ComponentChangedType {
    /// <summary>
    /// Being zero, this is what an unset field reads as.
    /// </summary>
    [pb::OriginalName("ComponentCurrentState")] ComponentCurrentState = 0,
    [pb::OriginalName("ComponentAdded")] ComponentAdded = 1,
    [pb::OriginalName("ComponentRemoved")] ComponentRemoved = 2,
  }

}
