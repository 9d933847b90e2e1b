/*
 * Protobuf enum of overall system states, with OriginalName keeping the upper-case, prefixed
 * schema names.
 */
using pb = global::Google.Protobuf.Reflection;

namespace OBDALIO.GRPC.Watchdog {

  /// <summary>
  /// Holder for enum OBDALIO.GRPC.Watchdog.SystemState in watchdog_messages.proto
  /// </summary>
  public enum SystemState {
    /// <summary>
    /// Zero, so an unset field reads as Unknown.
    /// </summary>
    [pb::OriginalName("SYSTEM_STATE_UNKNOWN")] Unknown = 0,
    [pb::OriginalName("SYSTEM_STATE_IDLE")] Idle = 1,
    [pb::OriginalName("SYSTEM_STATE_RUNNING")] Running = 2,
    [pb::OriginalName("SYSTEM_STATE_SHUTTING_DOWN")] ShuttingDown = 3,
    /// <summary>
    /// WarmingUp is 4, above ShuttingDown, so the numbers do not rank states.
    /// </summary>
    [pb::OriginalName("SYSTEM_STATE_WARMING_UP")] WarmingUp = 4,
  }

}
