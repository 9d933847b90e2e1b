using pb = global::Google.Protobuf.Reflection;

namespace OBDALIO.GRPC.Watchdog {

  /// <summary>
  /// Holder for enum OBDALIO.GRPC.Watchdog.ProcessState in watchdog_messages.proto
  /// </summary>
  public enum ProcessState {
    /// <summary>
    /// Unknown is zero, so an unset state is not mistaken for Dead or Alive.
    /// </summary>
    [pb::OriginalName("PROCESS_STATE_UNKNOWN")] Unknown = 0,
    [pb::OriginalName("PROCESS_STATE_DEAD")] Dead = 1,
    [pb::OriginalName("PROCESS_STATE_ALIVE")] Alive = 2,
  }

}
