/*
 * Protobuf enum of transform properties: every value except NoTransform is its own power of two,
 * so values can be combined into a bit mask.
 */
using pb = global::Google.Protobuf.Reflection;

namespace OBDALIO.Unity.SDK {

  /// <summary>
  /// Holder for enum OBDALIO.Unity.SDK.TransformTypes in read_transform_type.proto
  /// </summary>
  public enum TransformTypes {
    /// <summary>
    /// Zero is the empty mask and also the value an unset field decodes to.
    /// </summary>
    [pb::OriginalName("NoTransform")] NoTransform = 0,
    [pb::OriginalName("position")] Position = 1,
    [pb::OriginalName("localPosition")] LocalPosition = 2,
    /// <summary>
    /// 3 is skipped because it equals position | localPosition; position together with rotation
    /// gives 1 | 4 = 5.
    /// </summary>
    [pb::OriginalName("rotation")] Rotation = 4,
    [pb::OriginalName("localRotation")] LocalRotation = 8,
    [pb::OriginalName("localScale")] LocalScale = 16,
    [pb::OriginalName("lossyScale")] LossyScale = 32,
    [pb::OriginalName("eulerAngles")] EulerAngles = 64,
    [pb::OriginalName("localEulerAngles")] LocalEulerAngles = 128,
    [pb::OriginalName("worldToLocalMatrix")] WorldToLocalMatrix = 256,
    [pb::OriginalName("localToWorldMatrix")] LocalToWorldMatrix = 512,
  }

}
