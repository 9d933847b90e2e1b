using pb = global::Google.Protobuf.Reflection;

namespace OBDALIO.Unity.SDK {

  /// <summary>
  /// Holder for enum OBDALIO.Unity.SDK.InputType in input_type.proto
  /// </summary>
  public enum InputType {
    /// <summary>
    /// NoInput is zero, the value when no input is set.
    /// </summary>
    [pb::OriginalName("NoInput")] NoInput = 0,
    [pb::OriginalName("Clicked")] Clicked = 1,
  }

}
