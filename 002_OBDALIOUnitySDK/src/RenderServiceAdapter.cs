/*
 * Streams rendered JPEG frames from the render service to gRPC clients that call StartRendering.
 * Calls for the same camera, address and port share one reference count, changed only while
 * locking on RenderService. The first call starts rendering on the Unity thread, and the last one
 * to leave stops it. Each call reads frames from the feed and writes them to its own response
 * stream until the feed completes, the client goes away, or ten reads in a row time out.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using OBDALIO.Core;
using OBDALIO.GRPC.DGS;
using OBDALIO.Unity.SDK;
using Grpc.Core;

namespace OBDALIO.Unity.SDK
{
    public sealed class RenderServiceAdapter : RenderService.RenderServiceBase, IAdapter
    {
        public bool LogRequests { get; set; }
        public IRenderService RenderService { get; private set; }
        
        /// <summary>
        /// Open response streams per "CameraId@IpAddress:Port" key; read and written only inside
        /// lock (RenderService).
        /// </summary>
        readonly Dictionary<string, long> _streamCountByCameraId = new Dictionary<string, long>();

        public RenderServiceAdapter(IRenderService renderService)
        {
            RenderService = renderService;
        }
      

        public async override Task StartRendering(RenderingRequest r, IServerStreamWriter<RenderingResponse> responseStream, ServerCallContext context)
        {
            string cameraKey = null;
            try
            {
                this.Log(r, "StartRendering");
                // The key holds the address and port as well, so one camera sent to two endpoints
                // is counted as two separate renders.
                cameraKey = r.CameraId + "@" + r.IpAddress + ":" + r.Port;
            
                var waitForStream = Task.CompletedTask;
                lock (RenderService) {
                    // A missing key starts at 1, and an existing key, even one already back at 0,
                    // is incremented; a second client for the same key goes from 1 to 2 and starts
                    // nothing.
                    if(!_streamCountByCameraId.TryGetValue(cameraKey, out var streamCounter)) streamCounter = 1;
                    else streamCounter++;

                    UnityThread.Log.Warning($"{nameof(RenderServiceAdapter)}.{nameof(StartRendering)}({cameraKey}). Stream Counter: {streamCounter}");

                    _streamCountByCameraId[cameraKey] = streamCounter;
                    // Only the first stream for a key starts rendering; the queued Unity-thread
                    // task is awaited after the lock is released.
                    if (streamCounter == 1)
                        waitForStream = UnityThread.Invoke(() => RenderService.StartRendering(r.CameraId,
                            r.IpAddress, r.Port, r.Width, r.Height, r.FrameRate, r.JpgQuality));
                }

                await waitForStream;
            
                // Every caller, including later joiners, reads from the feed; a null feed skips
                // the loop.
                var stream = RenderService.GetFeed(r.CameraId, r.IpAddress, r.Port);
                try {
                    var failCount = 0;
                    const int maxFails = 10;

                    while (stream?.IsCompleted == false) {
                        // Each Take waits at most 500 ms, and a timeout becomes an empty frame, so
                        // the loop can notice completion or failures.
                        var cts = new System.Threading.CancellationTokenSource(500);
                        var frame = await Task.Run(() => 
                        {
                            try
                            {
                                return stream.Take(cts.Token);
                            } catch(OperationCanceledException) {
                                return new byte[0];
                            }
                        });

                        // Ten empty frames in a row, about five seconds of timeouts, end the
                        // stream; any real frame resets the count.
                        if (frame.Length == 0) {
                            failCount++;
                            if (failCount >= maxFails)  {
                                UnityThread.Log.Error($"{nameof(RenderServiceAdapter)}.{nameof(StartRendering)}({cameraKey}). Fail count exceed: {maxFails}!");
                                break;
                            }
                        } else {
                            failCount = 0;
                            var response = new RenderingResponse {
                                Jpg = frame.ToByteString()
                            };
                            await responseStream.WriteAsync(response);
                        }
                    }

                    UnityThread.Log.Info($"Camera {cameraKey} stream closed.");
                } catch {
                    UnityThread.Log.Warning($"Camera stream {cameraKey} closed on client side.");
                }
            }
            catch (Exception ex)
            {
                UnityThread.Log.Error($"{nameof(RenderServiceAdapter)}.{nameof(StartRendering)}({cameraKey}). Throw exception: {ex.Message}");
            }
            finally
            {
                // Runs on every exit; when the count returns to 0 rendering is stopped on the
                // Unity thread without waiting.
                lock (RenderService)
                {
                    _streamCountByCameraId[cameraKey]--;
                    UnityThread.Log.Warning($"{nameof(RenderServiceAdapter)}.{nameof(StartRendering)}({r.CameraId}). Exit Stream Counter: {_streamCountByCameraId[cameraKey]}");
                    if (_streamCountByCameraId[cameraKey] == 0)
                        UnityThread.Invoke(() => RenderService.StopRendering(r.CameraId, r.IpAddress, r.Port));
                }
            }
        }
    }
}
