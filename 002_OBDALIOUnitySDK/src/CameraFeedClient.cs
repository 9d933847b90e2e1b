/*
 * Streams camera frames from a gRPC camera feed service to registered listeners, and also makes
 * one-off recording and camera-list requests. The outer client owns one channel and keeps one
 * nested consumer per camera id, created on the first Register or Unregister for that id. A
 * consumer runs its own server stream only while it has at least one subscribed handler, and it
 * starts only while the channel is Ready or Idle. It hands each frame to UnityThread.Invoke.
 * Disconnect, which Dispose and the finalizer also call, stops every consumer, starts the channel
 * shutdown without waiting, and forgets all consumers and their subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Grpc.Core;
using static OBDALIO.GRPC.CVS.CameraFeedService;
using OBDALIO.GRPC.CVS;
using OBDALIO.Core;

namespace OBDALIO.Unity.SDK
{
    public sealed class CameraFeedClient : IDisposable
    {
        private Channel _cameraFeedServiceChannel;
        private CameraFeedServiceClient _cameraFeedServiceClient;

        public string Address { get; private set; }
        public int Port { get; private set; }
        public string EndPoint => $"{Address}:{Port}";
        /// <summary>
        /// A null channel (never created, or after Disconnect) matches neither state, so this is
        /// false. Starting a feed requires it to be true, while stopping a feed does not.
        /// </summary>
        public bool IsConnected => _cameraFeedServiceChannel?.State == ChannelState.Ready || _cameraFeedServiceChannel?.State == ChannelState.Idle;

        /// <summary>
        /// Keyed by camera id, so Register and Unregister with the same id reach the same consumer
        /// and the same event subscriptions.
        /// </summary>
        private readonly Dictionary<string, CameraFeedConsumer> _consumerByCameraId = new Dictionary<string, CameraFeedConsumer>();

        public CameraFeedClient(string address, int port)
        {
            Address = address;
            Port = port;

            UnityThread.Log.Info($"{GetType().Name} is connecting to camera feed service on {EndPoint}");
            _cameraFeedServiceChannel = new Channel(EndPoint, ChannelCredentials.Insecure);
            _cameraFeedServiceClient = new CameraFeedServiceClient(_cameraFeedServiceChannel);
            _consumerByCameraId.Values.ForEach(c => c.EnsureSConsumption());
        }

        /// <summary>
        /// Stop keeps the consumer map, their handlers and the channel field, whereas Disconnect
        /// clears all three.
        /// </summary>
        public void Stop()
        {
            UnityThread.Log.Info($"{GetType().Name} is disconnecting from camera feed service on {_cameraFeedServiceChannel?.Target}");
            _consumerByCameraId.Values.ForEach(c => c.StopConsumption());
            _cameraFeedServiceChannel?.ShutdownAsync().ContinueWith(t =>
            {
                if (t.IsFaulted)
                    UnityThread.Log.Error($"{GetType().Name}: Failed shuting down channel for skeleton client");
            });
        }

        /// <summary>
        /// The finalizer takes the same Disconnect path, so a client that is never disposed still
        /// stops its streams and shuts down its channel when it is collected.
        /// </summary>
        ~CameraFeedClient() => Dispose();
        public void Dispose() => Disconnect();

        public void Disconnect()
        {
            _consumerByCameraId.Values.ForEach(consumer => consumer.StopConsumption());
            // Shutdown is started but not awaited, and a failure is only logged from the
            // continuation, so Disconnect returns before the channel has closed.
            _cameraFeedServiceChannel?.ShutdownAsync().ContinueWith(t =>
            {
                if (t.IsFaulted)
                    UnityThread.Log.Error($"{GetType().Name}: Failed shuting down channel");
            });
            // Clearing drops every consumer together with its event handlers, so listeners have to
            // register again. The null channel makes IsConnected false from here on.
            _consumerByCameraId.Clear();
            _cameraFeedServiceChannel = null;
        }

        /// <summary>
        /// Creates the consumer lazily. Unregister also calls this, so unregistering an unknown id
        /// leaves an empty consumer in the map.
        /// </summary>
        private CameraFeedConsumer GetConsumer(string cameraId)
        {
            if (!_consumerByCameraId.TryGetValue(cameraId, out var consumer))
                _consumerByCameraId.Add(cameraId, consumer = new CameraFeedConsumer(this, cameraId));
            return consumer;
        }

        public void Register(string cameraId, ICameraFeedListener listener)
        {
            UnityThread.Log.Info($"{GetType().Name} {listener} is registered to camera feed consumption.");
            var consumer = GetConsumer(cameraId);
            // Delegate subscription adds duplicates, so registering the same listener twice
            // delivers each frame to it twice, and one Unregister removes only one copy.
            consumer.FrameReceived += listener.OnCameraFeedReceived;
            // Starts this camera's stream when it has its first handler and the channel is usable.
            // If a stream is already running, this does nothing.
            consumer.EnsureSConsumption();
        }

        public void Unregister(string cameraId, ICameraFeedListener listener)
        {
            UnityThread.Log.Info($"{GetType().Name} {listener} is unregistered to camera feed consumption.");
            var consumer = GetConsumer(cameraId);
            consumer.FrameReceived -= listener.OnCameraFeedReceived;
            // Re-evaluates after the removal: once the last handler is gone, the consumer stops
            // its stream.
            consumer.EnsureSConsumption();
        }

        public CvsCameraInfo GetCameraInfo(string cameraId)
        {
            // Makes a blocking camera-list call. Returns null when the service client is absent,
            // the list is null, or no camera has this id.
            return GetAvailableCameras()?.FirstOrDefault(i => i.Id == cameraId);
        }

        public void GetRecordingReady(string cameraId, string fileName)
        {
            // Blocking unary call whose response is discarded. It does nothing when the service
            // client is null.
            _cameraFeedServiceClient?.GetRecordingReady(new CvsCameraGetRecordingReadyRequest()
            {
                CameraId = cameraId,
                FileName = fileName
            });
        }

        /// <summary>
        /// Starts the asynchronous gRPC call without awaiting it, so this returns before the server
        /// answers and the outcome is not observed here.
        /// </summary>
        public void StartRecordingAsync(string cameraId)
        {
            _cameraFeedServiceClient?.StartRecordingAsync(new CvsCameraIdRequest()
            {
                CameraId = cameraId
            });
        }

        public void StopRecordingAsync(string cameraId)
        {
            _cameraFeedServiceClient?.StopRecordingAsync(new CvsCameraIdRequest()
            {
                CameraId = cameraId
            });
        }

        public void StopRecording(string cameraId)
        {
            _cameraFeedServiceClient?.StopRecording(new CvsCameraIdRequest()
            {
                CameraId = cameraId
            });
        }

        public CvsCameraInfo[] GetAvailableCameras()
        {
            // Blocking unary call. The repeated field is copied into a new array, and the result
            // is null if the client or the list is null.
            var response = _cameraFeedServiceClient?.GetAvailableCameras(new Empty());
            return response?.CameraInfos?.ToArray();
        }

        public async Task<CvsCameraInfo[]> GetAvailableCamerasAsync()
        {
            // Without a service client this returns an empty array, whereas GetAvailableCameras
            // returns null in the same case.
            if (_cameraFeedServiceClient == null)
                return new CvsCameraInfo[0];
            var response = await _cameraFeedServiceClient?.GetAvailableCamerasAsync(new Empty());
            return response?.CameraInfos?.ToArray();
        }

        public CvsCameraInfo[] TryGetRealCameraInfos()
        {
            try
            {
                // Keeps only cameras whose id contains no underscore. Any failure, including a
                // null list that makes Where throw, yields an empty array instead of an exception.
                return GetAvailableCameras().Where(i => !i.Id.Contains("_")).ToArray();
            }
            catch (Exception ex)
            {
            }
            return new CvsCameraInfo[0];
        }

        public async Task<CvsCameraInfo[]> TryGetRealCameraInfosAsync()
        {
            try
            {
                var cams = await GetAvailableCamerasAsync();
                // Uses the same underscore filter as the synchronous version, and a failed call or
                // a null list again ends in an empty array.
                return cams.Where(i => !i.Id.Contains("_")).ToArray();
            }
            catch
            {
            }
            return new CvsCameraInfo[0];
        }

        /// <summary>
        /// Holds one camera's event subscriptions and the token source of its latest stream.
        /// IsConsuming says whether a stream was started and has not been stopped since.
        /// </summary>
        private class CameraFeedConsumer
        {
            private CancellationTokenSource _tokenSource;

            public CameraFeedClient Client { get; private set; }
            public bool IsConsuming { get; private set; } = false;
            public string CameraId { get; private set; }

            public event CameraFeedEventHandler FrameReceived;

            public CameraFeedConsumer(CameraFeedClient client, string cameraId)
            {
                Client = client;
                CameraId = cameraId;
            }

            /// <summary>
            /// Runs one stream for the token passed in. At the end it clears IsConsuming only if
            /// that token still belongs to the current token source, so an older cancelled loop
            /// that finishes after a restart does not mark the newer stream as stopped.
            /// </summary>
            private async Task Consume(CancellationToken token)
            {
                try
                {
                    UnityThread.Log.Info("CameraFeedConsumer is starting to consume camera feed for id: " + CameraId);
#pragma warning disable CS0618 // Type or member is obsolete
                    // Requests a fixed 320x240 feed at 30 frames per second with JPEG quality 20.
                    // These values do not depend on the listeners.
                    var stream = Client._cameraFeedServiceClient.GetCameraFeed(new CvsCameraFeedRequest()
                    {
                        CameraId = CameraId,
                        Width = 320,
                        Height = 240,
                        FrameRate = 30,
                        JpgQuality = 20
                    });
#pragma warning restore CS0618 // Type or member is obsolete

                    // Returns false when the server ends the stream. Cancelling the token ends the
                    // wait early.
                    while (await stream.ResponseStream.MoveNext(token))
                    {
                        try
                        {
                            // Frames are still read when there are no handlers, but the byte copy
                            // and the dispatch are skipped.
                            if (FrameReceived != null)
                            {
                                CameraFeedEventArgs e = new CameraFeedEventArgs(CameraId, stream.ResponseStream.Current.Jpg.ToByteArray());
                                // The event args are built here, so the closure holds bytes
                                // already copied from the current message rather than reading the
                                // stream later.
                                UnityThread.Invoke(() => FrameReceived?.Invoke(this, e));
                            }
                        }
                        catch (Exception eventCallEx)
                        {
                            // A failure while converting or dispatching one frame is logged, and
                            // reading continues with the next frame.
                            UnityThread.Log.Error(eventCallEx.Message);
                        }
                    }

                    if (token.IsCancellationRequested)
                        UnityThread.Log.Warning("CameraFeedConsumer consume camera feed: " + CameraId + " loop was canceled.");
                    else
                        UnityThread.Log.Warning("CameraFeedConsumer camera feed: " + CameraId + " has closed.");
                }
                catch (Exception ex)
                {
                    UnityThread.Log.Error("CameraFeedConsumer CameraFeedConsumer loop exception: " + ex.Message);
                }
                finally
                {
                    // Cleared on every exit path of the current stream so that EnsureSConsumption
                    // can start the stream again later.
                    if (_tokenSource?.Token == token)
                        IsConsuming = false;
                }
            }

            public void StartConsuming()
            {
                UnityThread.Log.Info($"{GetType().Name} Starting camera: {CameraId} consumption...");
                // A fresh token source for each start means a later StopConsumption cancels only
                // the newest stream.
                _tokenSource = new CancellationTokenSource();
                var token = _tokenSource.Token;
                // Set before the task is scheduled, so another EnsureSConsumption in the meantime
                // does not start a second stream.
                IsConsuming = true;
                // Returns once Consume is scheduled. Passing the token as well means a stream
                // stopped before it is scheduled never runs.
                var task = Task.Factory.StartNew(() => Consume(token), token);
            }

            public void StopConsumption()
            {
                UnityThread.Log.Info($"{GetType().Name} Stopping camera: {CameraId} consumption...");
                _tokenSource?.Cancel();
                // Cleared immediately rather than when the loop exits, so the consumer can be
                // started again right after a stop.
                IsConsuming = false;
            }

            public void EnsureSConsumption()
            {
                // True only when FrameReceived has a handler. After the last -= the event is null,
                // so the comparison with true fails.
                var shouldConsume = FrameReceived?.GetInvocationList()?.Any() == true;
                // For example, one handler with a connected channel and an idle consumer starts a
                // stream, and zero handlers with a running stream stops it. Every other
                // combination does nothing.
                if (Client.IsConnected && shouldConsume && !IsConsuming)
                    StartConsuming();
                else if (!shouldConsume && IsConsuming) StopConsumption();
            }
        }
    }
}
