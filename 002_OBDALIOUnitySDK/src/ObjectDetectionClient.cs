/*
 * Connects to a gRPC object detection service, reads its stream of detection replies and raises
 * OnObjectDetected for each one through UnityThread.Invoke. Callers can also add or remove tracked
 * objects described by named markers. Connect builds the channel and client, sets IsRunning and
 * starts the read loop on the thread pool. Disconnect, also reached through Stop, Dispose and the
 * finalizer, clears IsRunning, cancels the loop and shuts down the channel. IsRunning gates the
 * track and untrack calls, so they return false instead of calling the service while disconnected.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using OBDALIO.Core;
using OBDALIO.GRPC.CVS;
using static OBDALIO.GRPC.CVS.ObjectDetectionService;

using Grpc.Core;

namespace OBDALIO.Unity.SDK
{
    public class ObjectDetectionClient : IDisposable
    {
        private CancellationTokenSource _tokenSource;

        private Channel _channel;
        private ObjectDetectionServiceClient _client;
        private Task _consumptionTask;

        public event System.EventHandler<ObjectDetectionReply> OnObjectDetected;

        public string Ip { get; private set; }
        public int Port { get; private set; }
        public string Endpoint { get; private set; }
        public bool IsRunning { get; private set; } = false;

        public ObjectDetectionClient()
        {
        }

        ~ObjectDetectionClient() => Dispose();
        public void Dispose() => Stop();
        public void Stop() => Disconnect();

        private async void ConsumeItems(CancellationToken token)
        {
            UnityThread.Log.Info("Starting Object Detection Consumtion Loop...");

            try
            {
                var reader = _client.Register(new Empty());
                // IsRunning is checked before each read, so after Disconnect the loop ends at the
                // next reply even if the read itself was not cancelled.
                while (IsRunning && await reader.ResponseStream.MoveNext(token))
                {
                    var response = reader.ResponseStream.Current;
#pragma warning disable CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
                    // The dispatch is not awaited, so reading continues while subscribers handle
                    // earlier replies. Each closure captures its own reply from this iteration.
                    Task _ = UnityThread.Invoke(() =>
                    {
                        OnObjectDetected?.Invoke(this, response);
                    });
#pragma warning restore CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
                }
            }
            catch (Exception ex)
            {
                // Disconnect cancels the stream and a server that goes away fails it; either ends
                // the loop, and in an async void nothing may escape.
                UnityThread.Log.Warning($"{GetType().Name} consumption loop ended. Error: {ex.Message}");
            }

            UnityThread.Log.Info("Stopping Object Detection Consumtion Loop...");
        }

        public void Connect(string ip, int port)
        {
            // Connecting while already running first cancels the previous loop and shuts down its
            // channel, before the fields are replaced.
            if(IsRunning)
                Disconnect();

            Ip = ip;
            Port = port;
            Endpoint = $"{ip}:{port}";

            UnityThread.Log.Info($"{GetType().Name} is connecting to object detection service on {Endpoint}");
            _channel = new Channel(Endpoint, ChannelCredentials.Insecure);
            _client = new ObjectDetectionServiceClient(_channel);

            // Set before the loop starts, because the loop's while condition checks it on its
            // first pass.
            IsRunning = true;

            _tokenSource = new CancellationTokenSource();
            _consumptionTask = Task.Factory.StartNew(() => ConsumeItems(_tokenSource.Token), _tokenSource.Token);
        }

        public void Disconnect()
        {
            // Cleared first, so AddTrackedObject and RemoveTrackedObject return false before
            // _client is set to null below.
            IsRunning = false;
            _tokenSource?.Cancel();
            _channel?.ShutdownAsync().ContinueWith(t =>
            {
                if (t.IsFaulted)
                    UnityThread.Log.Error($"{GetType().Name}: Failed shuting down channel");
            });
            _client = null;

            // Waits at most 100 ms for the loop and only logs if it is still running. WaitAny
            // does not throw for a loop that the token cancelled before it started.
            if (_consumptionTask != null && Task.WaitAny(new[] { _consumptionTask }, System.TimeSpan.FromMilliseconds(100)) == -1)
            {
                UnityThread.Log.Error($"{GetType().Name} Failed to stop consumption loop!");
            }
        }

        public bool AddTrackedObject(string name, string[] markerTypes, Vector3[] markerPositions)
        {
            if (!IsRunning) return false;

            var objectInfo = new TrackedObjectInfo();
            objectInfo.Name = name;
            // Pairs markers by index, so markerPositions needs at least as many entries as
            // markerTypes. An empty markerTypes sends an object with no markers.
            for (int i = 0; i < markerTypes.Length; i++)
            {
                objectInfo.Markers.Add(new MarkerInfo()
                {
                    Type = markerTypes[i],
                    Position = markerPositions[i]
                });
            }
            // Blocking unary call; a failed call throws rather than returning false.
            _client.TrackItem(objectInfo);
            return true;
        }

        public bool RemoveTrackedObject(string name)
        {
            if (!IsRunning) return false;

            var request = new StringMessage()
            {
                Value = name
            };
            // Also a blocking unary call, so a failure throws here.
            _client.UntrackItem(request);
            return true;
        }
    }
}
