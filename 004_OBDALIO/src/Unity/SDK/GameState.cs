using pb = global::Google.Protobuf.Reflection;

namespace OBDALIO.Unity.SDK {

  /// <summary>
  /// Holder for enum OBDALIO.Unity.SDK.GameState in game_state.proto
  /// </summary>
  public enum GameState {
    /// <summary>
    /// An unset game state decodes as Ready because Ready is zero.
    /// </summary>
    [pb::OriginalName("Ready")] Ready = 0,
    [pb::OriginalName("Lobby")] Lobby = 1,
    [pb::OriginalName("Started")] Started = 2,
    [pb::OriginalName("Stopped")] Stopped = 3,
    [pb::OriginalName("Setup")] Setup = 4,
  }

}
