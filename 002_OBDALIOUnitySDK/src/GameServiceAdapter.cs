/*
 * Exposes an IGameService as the server side of the GameService gRPC API. Each RPC logs its
 * request, forwards the work to the wrapped service through UnityThread.Invoke, awaits it and maps
 * the outcome into a protobuf reply. ListenToEvents instead creates a StreamEventHandler, which
 * subscribes to GameStateChanged and pushes each change to the client; the call stays open until a
 * write fails. PlacingResult carries the outcome of the wrapped SetPlaceable and is copied into
 * SetPlaceableReply.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using OBDALIO.Core;
using OBDALIO.GRPC.DGS;
using Grpc.Core;

namespace OBDALIO.Unity.SDK
{
	internal sealed class GameServiceAdapter : GameService.GameServiceBase, IAdapter
	{
		public IGameService GameService { get; private set; }

		public bool LogRequests { get; set; }

		public GameServiceAdapter( IGameService game ) => GameService = game;

		public override async Task<Empty> Start( Empty request, ServerCallContext context )
		{
			this.Log( request );
			// Only the method group is handed over, so Start is called by Invoke; the empty reply
			// is sent after the returned task finishes.
			await UnityThread.Invoke( GameService.Start );
			return new Empty();
		}

		public override async Task<Empty> Stop( Empty request, ServerCallContext context )
		{
			this.Log( request );
			await UnityThread.Invoke( GameService.Stop );
			return new Empty();
		}

		public override Task ListenToEvents( Empty request, IServerStreamWriter<GameStateReply> responseStream, ServerCallContext context )
		{
			this.Log( request );
			// The RPC stays open while handler.Task is pending. That task completes only when the
			// handler's Stop runs, after a failed write or on disposal.
			var handler = new StreamEventHandler( this, responseStream );
			return handler.Task;
		}

		public override Task<GameStateReply> GetState( Empty request, ServerCallContext context )
		{
			this.Log( request );
			return Task.FromResult( new GameStateReply
			{
				State = GameService.State
			} );
		}

		public override async Task<SetupReply> Setup( Empty request, ServerCallContext context )
		{
			this.Log( request );

			var reply = new SetupReply();
			await UnityThread.Invoke( () =>
			{
				// Select is lazy, so Placeables is enumerated and each icon is encoded only when
				// AddRange runs, still inside the invoked delegate. A null IconJpg makes
				// Convert.ToBase64String throw.
				var placeables = GameService.Placeables.Select( p => new PlaceableDto
				{
					Name = p.Name,
					Icon = Convert.ToBase64String( p.IconJpg )
				} );

				reply.Placeables.AddRange( placeables );
			} );

			return reply;
		}

		public override async Task<SetPlaceableReply> SetPlaceable( SetPlaceableRequest request, ServerCallContext context )
		{
			this.Log( request );
			// Invoke yields the task returned by SetPlaceable, so the first await gets that task
			// and the second gets its result. If no placeable has the requested name,
			// FirstOrDefault gives null and that null is passed on.
			var result = await await UnityThread.Invoke( () =>
			{
				var item = GameService.Placeables.FirstOrDefault( p => p.Name == request.Name );
				return GameService.SetPlaceable( item );
			} );

			// The enum cast maps by numeric value. A null ErrorMessage becomes empty because
			// protobuf string fields reject null.
			return new SetPlaceableReply
			{
				Event = (SetPlaceableEvent)result.PlacingState,
				ErrorMessage = result.ErrorMessage ?? string.Empty,
				AnchorId = result.AnchorId,
			};
		}

		public override async Task<Empty> CancelSetup( Empty request, ServerCallContext context )
		{
			this.Log( request );
			await UnityThread.Invoke( () => GameService.CancelSetup() );
			return new Empty();
		}

		public override async Task<Empty> EnterLobby( Empty request, ServerCallContext context )
		{
			this.Log( request );
			await UnityThread.Invoke( GameService.EnterLobby );
			return new Empty();
		}

		/// <summary>
		/// A null name is sent as an empty string, since protobuf string fields reject null.
		/// </summary>
		public override async Task<StringMessage> GetPlayerName( Empty request, ServerCallContext context ) => new StringMessage
		{
			Value = await UnityThread.Invoke( () => GameService.PlayerName ?? string.Empty )
		};

		public override async Task<Empty> SetPlayerName( StringMessage request, ServerCallContext context )
		{
			await UnityThread.Invoke( () => GameService.PlayerName = request.Value );
			return new Empty();
		}

		private class StreamEventHandler : IDisposable
		{
			private readonly GameServiceAdapter GameAdapter;
			private readonly IServerStreamWriter<GameStateReply> Stream;
			private readonly TaskCompletionSource<bool> TaskCompletion;
			private readonly SemaphoreSlim WriteLock = new SemaphoreSlim( 1, 1 );

			public Task Task => TaskCompletion.Task;

			public StreamEventHandler( GameServiceAdapter gameAdapter, IServerStreamWriter<GameStateReply> stream )
			{
				GameAdapter = gameAdapter;
				Stream = stream;
				TaskCompletion = new TaskCompletionSource<bool>();
				GameAdapter.GameService.GameStateChanged += OnGameStateChanged;
			}

			/// <summary>
			/// The finalizer and Dispose both end in Stop. TrySetResult does not throw when the
			/// task is already complete, so Stop may run more than once.
			/// </summary>
			~StreamEventHandler() => Dispose();
			public void Dispose() => Stop();

			public void Stop()
			{
				TaskCompletion.TrySetResult( true );
				GameAdapter.GameService.GameStateChanged -= OnGameStateChanged;
			}

			private void OnGameStateChanged( object sender, GameStateEventArgs e )
			{
				// Each write runs on its own task so the event raiser never waits on the network;
				// writes to the same stream run one at a time but are not ordered.
				Task.Factory.StartNew( async () =>
				{
					try
					{
						await WriteLock.WaitAsync();
						try
						{
							await Stream.WriteAsync( e.ToGameStateReply() );
						}
						finally
						{
							WriteLock.Release();
						}
					}
					catch ( InvalidOperationException )
					{
						// client disconnected, not a problem
						Dispose();
					}
					catch
					{
						// probably client disconnected, not a problem
						Dispose();
					}
				} );
			}
		}
	}

	public class PlacingResult
	{
		public string AnchorId { get; private set; }
		public PlacingState PlacingState { get; private set; }
		public string ErrorMessage { get; private set; }

		public PlacingResult( string anchorId, PlacingState result, string errorMessage )
		{
			AnchorId = anchorId;
			PlacingState = result;
			ErrorMessage = errorMessage;
		}
	}
}
