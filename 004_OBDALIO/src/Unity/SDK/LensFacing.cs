using pb = global::Google.Protobuf.Reflection;

namespace OBDALIO.Unity.SDK {

  /// <summary>
  /// Holder for enum OBDALIO.Unity.SDK.LensFacing in camera_definition.proto
  /// </summary>
  public enum LensFacing {
    /// <summary>
    /// Zero is the default, so an unset field reads as Front.
    /// </summary>
    [pb::OriginalName("Front")] Front = 0,
    [pb::OriginalName("Back")] Back = 1,
    /// <summary>
    /// This is 3, not 2. The wire number matters, so keep it as it is.
    /// </summary>
    [pb::OriginalName("External")] External = 3,
  }

}
