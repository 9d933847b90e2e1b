/*
 * Declares the placement state enums and the delegate signature for game state change events.
 */
namespace OBDALIO.Unity.SDK
{
    public enum PlaceableState
    {
        NotSet,
        Placing,
        Placed,
    }

    public delegate void GameStateEventHandler(object sender, GameStateEventArgs e);
    
    public enum PlacingState
    {
        PlacingCompleted,
        PlacingCancelled,
        PlacingFailed
    }
}
