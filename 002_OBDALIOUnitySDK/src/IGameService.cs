/*
 * Declares game flow: entering the lobby, setup and its cancellation, start and stop, a state with
 * a change event, a player name, and asynchronous placement of placeables.
 */
using System.Collections.Concurrent;
using OBDALIO.Core;
using OBDALIO.Discovery;
using OBDALIO.GRPC;
using OBDALIO.Utilities;
using System.Threading.Tasks;

namespace OBDALIO.Unity.SDK
{
    public interface IGameService
    {
        event GameStateEventHandler GameStateChanged;
        GameState State { get; }
        IPlaceable[] Placeables { get; }
        void EnterLobby();
        void Start();
        void Stop();
        void Setup();
        void CancelSetup();
        Task<PlacingResult> SetPlaceable(IPlaceable placeable);
        string PlayerName { get; set; }
    }
}
