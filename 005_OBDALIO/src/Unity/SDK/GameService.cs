/*
 * Holds a simple game state and a timed placing step. Every assignment to State, even to the same
 * value, raises GameStateChanged with an empty message. Start, Stop and EnterLobby log and then
 * set Started, Stopped or Lobby. SetPlaceable starts a coroutine that, after one second, marks the
 * placeable Placed, anchors it through AnchorService and completes the returned task. Setup and
 * CancelSetup only log.
 */
using System.Collections;
using System.Threading.Tasks;
using UnityEngine;


namespace OBDALIO.Unity.SDK
{
    public sealed class GameService : Singleton<GameService>, IGameService
    {
        GamePlaceable _currentPlaceable;
        GameState _state;
        /// <summary>
        /// Each change is raised as GameStateChanged, which ListenToEvents streams.
        /// </summary>
        public GameState State
        {
            get => _state;
            private set
            {
                _state = value;
                GameStateChanged?.Invoke(this, new GameStateEventArgs(value, string.Empty));
            }
        }
        /// <summary>
        /// Public fields like this are serialized by Unity and editable in the Inspector. The
        /// IGameService property reads and writes this field directly.
        /// </summary>
        public string PlayerName = "Player#1";

        public GamePlaceable[] Placeables;

        string IGameService.PlayerName { get => PlayerName; set => PlayerName = value; }
        IPlaceable[] IGameService.Placeables => Placeables;

        public event GameStateEventHandler GameStateChanged;

        void LogInvoke([System.Runtime.CompilerServices.CallerMemberName] string caller = null)
        {
            Debug.Log($"GameService.{caller} invoked");
        }

        void IGameService.Start()
        {
            LogInvoke();
            State = GameState.Started;
        }

        void IGameService.Stop()
        {
            LogInvoke();
            State = GameState.Stopped;
        }

        public void EnterLobby()
        {
            LogInvoke();
            State = GameState.Lobby;
        }

        IEnumerator PlacingProcess(TaskCompletionSource<PlacingResult> task)
        {
            yield return new WaitForSeconds(1);
            // _currentPlaceable is read only after the wait. A second SetPlaceable within that
            // second makes both coroutines act on the newer placeable.
            _currentPlaceable.State = PlaceableState.Placed;
            _currentPlaceable.AnchorId = AnchorService.Instance.AttachAnchor(_currentPlaceable.transform);
            // The task always completes with PlacingCompleted. Because this runs on the main thread,
            // awaiting code resumes from inside the coroutine.
            task.SetResult(new PlacingResult(_currentPlaceable.AnchorId, PlacingState.PlacingCompleted, null));
        }

        public Task<PlacingResult> SetPlaceable(IPlaceable placeable)
        {
            LogInvoke();
            // Only GamePlaceable instances can be placed. For other types the cast yields null,
            // the coroutine throws on its first access, and the task is never completed.
            _currentPlaceable = placeable as GamePlaceable;
            TaskCompletionSource<PlacingResult> task = new TaskCompletionSource<PlacingResult>();
            StartCoroutine(PlacingProcess(task));
            return task.Task;
        }

        public void Setup()
        {
            LogInvoke();
        }

        public void CancelSetup()
        {
            LogInvoke();
        }
    }
}
