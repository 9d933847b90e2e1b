/*
 * Serves hand skeleton frames from one IHandSkeletonService to any number of gRPC clients. The
 * service starts streaming when the first client arrives and stops when the last one leaves. Each
 * call takes items from the service's stream and writes them to its client until the stream
 * completes or a write fails.
 */
using System;
using System.Threading.Tasks;
using OBDALIO.Core;
using OBDALIO.GRPC.DGS;
using Grpc.Core;

namespace OBDALIO.Unity.SDK
{
	internal class HandSkeletonServiceAdapter : HandSkeletonService.HandSkeletonServiceBase, IAdapter
	{
		public bool LogRequests { get; set; }

		public IHandSkeletonService HandSkeletonService { get; private set; }

		/// <summary>
		/// Counts open StartStreaming calls and changes only under the lock. With two clients, the
		/// count goes 1 (start), 2, 1, 0, and StopStreaming runs only at 0.
		/// </summary>
		private int _streamCount = 0;

		public HandSkeletonServiceAdapter( IHandSkeletonService handSkeletonService ) => HandSkeletonService = handSkeletonService;

		public override async Task StartStreaming( Empty r, IServerStreamWriter<TwoHandsInfoResponse> responseStream, ServerCallContext context )
		{
			try
			{
				this.Log( r );

				var waitForStream = Task.CompletedTask;
				lock ( HandSkeletonService )
				{
					_streamCount++;
					if ( _streamCount == 1 )
						waitForStream = UnityThread.Invoke( HandSkeletonService.StartStreaming );
				}

				await waitForStream;
				var stream = HandSkeletonService.GetStream();
				try
				{
					// A null stream makes this condition false, so the loop is skipped.
					while ( stream?.IsCompleted == false )
					{
						var handInfos = await Task.Run( stream.Take );
						await responseStream.WriteAsync( handInfos );
					}

					UnityThread.Log.Info( "Hand skeleton stream closed." );
				}
				catch
				{
					UnityThread.Log.Warning( "Hand skeleton stream closed on client side." );
				}
			}
			catch ( Exception ex )
			{
				UnityThread.Log.Error( ex.Message );
			}
			finally
			{
				lock ( HandSkeletonService )
				{
					_streamCount--;
					if ( _streamCount == 0 )
						UnityThread.Invoke( HandSkeletonService.StopStreaming );
				}
			}
		}
	}
}
