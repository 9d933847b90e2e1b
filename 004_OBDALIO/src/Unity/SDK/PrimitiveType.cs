/*
 * Protobuf enum of primitive shape kinds, with each member keeping its schema name through
 * OriginalName.
 */
using pb = global::Google.Protobuf.Reflection;

namespace OBDALIO.Unity.SDK {

  /// <summary>
  /// Holder for enum OBDALIO.Unity.SDK.PrimitiveType in primitive_type.proto
  /// </summary>
  public enum PrimitiveType {
    /// <summary>
    /// Zero default, so an unset field yields Sphere.
    /// </summary>
    [pb::OriginalName("Sphere")] Sphere = 0,
    [pb::OriginalName("Capsule")] Capsule = 1,
    [pb::OriginalName("Cylinder")] Cylinder = 2,
    [pb::OriginalName("Cube")] Cube = 3,
    [pb::OriginalName("Plane")] Plane = 4,
    [pb::OriginalName("Quad")] Quad = 5,
  }

}
