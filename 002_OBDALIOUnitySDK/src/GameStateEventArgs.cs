/*
 * Event data holding a game state and message that can be copied into a GameStateReply.
 */
using System;
using OBDALIO.GRPC.DGS;

namespace OBDALIO.Unity.SDK
{
    public class GameStateEventArgs : EventArgs
    {
        public readonly GameState State;
        public readonly string Message;

        public GameStateEventArgs(GameState state, string message)
        {
            State = state;
            Message = message;
        }

        /// <summary>
        /// Builds a new reply from both fields each time it is called.
        /// </summary>
        internal GameStateReply ToGameStateReply() => new GameStateReply { State = State, Message = Message };
    }
}
