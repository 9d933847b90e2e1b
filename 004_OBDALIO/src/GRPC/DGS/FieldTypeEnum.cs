using pb = global::Google.Protobuf.Reflection;

namespace OBDALIO.GRPC.DGS {

  /// <summary>
  /// Holder for enum OBDALIO.GRPC.DGS.FieldTypeEnum in field_type_enum.proto
  /// </summary>
  public enum FieldTypeEnum {
    /// <summary>
    /// BooleanType is zero and is what an unset field type decodes as.
    /// </summary>
    [pb::OriginalName("BooleanType")] BooleanType = 0,
    [pb::OriginalName("Float32Type")] Float32Type = 1,
    [pb::OriginalName("Int32Type")] Int32Type = 2,
    [pb::OriginalName("StringType")] StringType = 3,
  }

}
