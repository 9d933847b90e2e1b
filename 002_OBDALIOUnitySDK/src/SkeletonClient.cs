/*
 * Client for a gRPC skeleton service. Connect opens an insecure channel, and a background loop
 * streams skeleton replies to registered listeners as events on the Unity thread. The loop runs
 * only while at least one listener is registered and the channel is Idle, Connecting or Ready.
 * Connect, Register and Unregister each call EnsureSkeletonConsumption, which decides from the
 * listener count, _isConsumingSkeletons and _tokenSource whether to start or cancel it.
 * GetSkeleton, SendControllerInfo and SendHands check IsConnected first, while the recording calls
 * only check that a client exists. Stop, and through it Dispose and the finalizer, cancels the
 * loop and shuts the channel down.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using OBDALIO.Core;
using OBDALIO.GRPC.CVS;
using Grpc.Core;

namespace OBDALIO.Unity.SDK
{
    public sealed class SkeletonClient : ISkeletonProvider, IDisposable
    {
        /// <summary>
        /// Replaced on each start, so a finishing older loop can compare its own token against it
        /// before clearing the consuming flag.
        /// </summary>
        private CancellationTokenSource _tokenSource;

        private Channel _skeletonServiceChannel;
        private SkeletonService.SkeletonServiceClient _skeletonServiceClient;

        /// <summary>
        /// A new channel starts Idle and only connects on its first call, so Idle and Connecting
        /// count as connected and calls made before the channel reaches Ready are still attempted.
        /// </summary>
        public bool IsConnected => _skeletonServiceChannel?.State == ChannelState.Idle || _skeletonServiceChannel?.State == ChannelState.Connecting || _skeletonServiceChannel?.State == ChannelState.Ready;

        /// <summary>
        /// Set when a loop starts and cleared by that loop's finally; together with the token it
        /// tells EnsureSkeletonConsumption whether a new loop is needed.
        /// </summary>
        private bool _isConsumingSkeletons;

        // Events
        private event SkeletonEventHandler SkeletonChanged;

        /// <summary>
        /// Cancels the loop, then shuts the channel down without waiting; only a faulted shutdown
        /// is logged. Listeners and the client object are kept.
        /// </summary>
        public void Stop()
        {
            UnityThread.Log.Info(GetType().Name + " is disconnecting from skeleton service on " + _skeletonServiceChannel?.Target);

            StopSkeletonConsumption();

            _skeletonServiceChannel?.ShutdownAsync().ContinueWith(t =>
            {
                if (t.IsFaulted)
                    UnityThread.Log.Error(GetType().Name + ": Failed shuting down channel!");
            });
        }
        
        /// <summary>
        /// Reads the server stream until it ends or the token is cancelled, and raises each reply
        /// as an event on the Unity main thread. Errors never escape: they are logged, and the
        /// consuming flag is cleared on exit, unless a newer loop has started, so a later
        /// EnsureSkeletonConsumption can start again.
        /// </summary>
        private async Task ConsumeSkeleton(CancellationToken token)
        {
            try
            {
                UnityThread.Log.Info("SkeletonClient is starting to consume skeletons.");
                // Opens the server stream; passing the token to MoveNext lets cancellation end a
                // pending wait.
                var stream = _skeletonServiceClient.Register(new Empty());
                while (await stream.ResponseStream.MoveNext(token))
                {
                    try
                    {
                        if (SkeletonChanged != null)
                        {
                            var e = new SkeletonEventArgs(stream.ResponseStream.Current);
                            // While the Unity queue is full, the current reply is dropped and the
                            // inner loop reads and discards further replies until the queue has
                            // room or the stream ends. The reply read when room appears is also
                            // discarded, because the outer MoveNext moves past it.
                            if (UnityThread.QueueCount >= UnityThread.MaxQueueSize)
                            {
                                UnityThread.Log.Warning(
                                    $"Failed in {nameof(ConsumeSkeleton)}. Error: Skeleton updates on queue ({UnityThread.QueueCount}) exceed managable amount of: {UnityThread.MaxQueueSize}");
                                
                                // Drain this shitbox
                                while (await stream.ResponseStream.MoveNext(token) && UnityThread.QueueCount >= UnityThread.MaxQueueSize)
                                {
                                }
                            }
                            else
                            {
                                // The args are built on this thread, but handlers run later on the
                                // Unity thread; ?. checks again because listeners may have
                                // unregistered in between.
                                UnityThread.Invoke(() => SkeletonChanged?.Invoke(this, e));
                            }
                        }
                    }
                    catch (Exception eventCallEx)
                    {
                        UnityThread.Log.Error(eventCallEx.Message);
                    }
                }

                if (token.IsCancellationRequested)
                    UnityThread.Log.Warning("SkeletonClient consume skeleton loop was canceled.");
                else
                    UnityThread.Log.Warning("SkeletonClient skeleton stream has closed.");
            }
            catch (RpcException ex)
            {
                // Cancelled, Unavailable and Internal with "Stream removed" detail are treated as
                // ordinary disconnects and logged as warnings; any other status is an error.
                var isWarning = ex.StatusCode == StatusCode.Cancelled ||
                                ex.StatusCode == StatusCode.Unavailable ||
                                (ex.StatusCode == StatusCode.Internal && ex.Status.Detail != null && ex.Status.Detail.Contains("Stream removed"));

                var message = "SkeletonClient ConsumeSkeleton loop exception: " + ex.Message;
                if (isWarning)
                    UnityThread.Log.Warning(message);
                else UnityThread.Log.Error(message);
            }
            catch (Exception ex)
            {
                UnityThread.Log.Error("SkeletonClient ConsumeSkeleton loop exception: " + ex.Message);
            }
            finally
            {
                if (_tokenSource == null || _tokenSource.Token == token)
                    _isConsumingSkeletons = false;
            }
        }

        /// <summary>
        /// Runs the same Stop as Dispose; Dispose does not suppress finalization, so Stop can run
        /// twice.
        /// </summary>
        ~SkeletonClient()
        {
            Dispose();
        }
        
        public void Dispose() => Stop();
        
        public void Connect(string skeletonAddress, int port)
        {
            var target = $"{skeletonAddress}:{port}";

            UnityThread.Log.Info(GetType().Name + " is connecting to skeleton service on " + target);

            // If listeners registered before Connect, the EnsureSkeletonConsumption call below
            // starts the loop at once.
            _skeletonServiceChannel = new Channel(target, ChannelCredentials.Insecure);
            _skeletonServiceClient = new SkeletonService.SkeletonServiceClient(_skeletonServiceChannel);

            EnsureSkeletonConsumption();
        }

        private void StartSkeletonConsumption()
        {
            UnityThread.Log.Info(GetType().Name + " Starting skeleton consumption...");

            // The flag is set before the task starts, so an immediate second Ensure call does not
            // start a duplicate loop.
            _tokenSource = new CancellationTokenSource();
            _isConsumingSkeletons = true;
            var token = _tokenSource.Token;
            // The task is not awaited, so the loop runs in the background; a token already
            // cancelled keeps it from starting.
            Task.Factory.StartNew(() => ConsumeSkeleton(token), token);
        }

        private void StopSkeletonConsumption()
        {
            UnityThread.Log.Info(GetType().Name + " Stopping skeleton consumption...");

            // Only cancels; _isConsumingSkeletons stays true until the loop's finally runs, so
            // Ensure uses IsCancellationRequested to allow a restart meanwhile.
            _tokenSource?.Cancel();
        }

        private void EnsureSkeletonConsumption()
        {
            // True when at least one handler is subscribed.
            var shouldBeConsuming = SkeletonChanged?.GetInvocationList()?.Any() == true;

            var debugInfo = $"Debug Info: shouldBeConsuming: {shouldBeConsuming}, IsConnected: {IsConnected}, " +
                            $"_isConsumingSkeletons: {_isConsumingSkeletons}, _skeletonServiceChannel?.State: {_skeletonServiceChannel?.State}";
            UnityThread.Log.Info(GetType().Name + " EnsureSkeletonConsumption is registered to skeleton consumption. " + debugInfo);

            // Example: removing the last listener cancels the loop. Registering again before that
            // loop exits finds the flag still true but the token cancelled, so a new loop starts
            // and the old loop leaves the flag alone.
            if (IsConnected && shouldBeConsuming && (_isConsumingSkeletons == false || _tokenSource?.IsCancellationRequested == true))
                StartSkeletonConsumption();
            else if (shouldBeConsuming == false && _isConsumingSkeletons)
                StopSkeletonConsumption();
        }

        public void Register(ISkeletonListener listener)
        {
            UnityThread.Log.Info(
                $"{GetType().Name} {listener} is registered to skeleton consumption.");

            // Registering the same listener twice adds its handler twice, so it gets each event
            // twice; each Unregister removes one.
            SkeletonChanged += listener.OnSkeleton;

            EnsureSkeletonConsumption();
        }

        public void Unregister(ISkeletonListener listener)
        {
            SkeletonChanged -= listener.OnSkeleton;

            EnsureSkeletonConsumption();
        }

        public Skeleton GetSkeleton()
        {
            if (!IsConnected)
            {
                UnityThread.Log.Warning(GetType().Name + ".GetSkeleton is not connected. Returning empty skeleton!");
                return Skeleton.Empty;
            }
            // Blocking unary call; returns Skeleton.Empty instead when the channel is not
            // connected.
            return new Skeleton(_skeletonServiceClient.GetSkeleton(new Empty()));
        }

        /// <summary>
        /// Makes a blocking call on every read; false before Connect, when there is no client.
        /// </summary>
        public bool IsRecording => _skeletonServiceClient?.GetIsRecording(new Empty()).Value ?? false;

        public void StartRecording(string filename)
        {
            _skeletonServiceClient?.StartRecording(new StringMessage() {Value =  filename});
        }
        
        /// <summary>
        /// The returned call is discarded, so this returns without waiting for the server or seeing
        /// its errors.
        /// </summary>
        public void StartRecordingAsync(string filename)
        {
            _skeletonServiceClient?.StartRecordingAsync(new StringMessage() {Value = filename});
        }

        public void StopRecording()
        {
            _skeletonServiceClient?.StopRecording(new Empty());
        }

        public void StopRecordingAsync()
        {
            _skeletonServiceClient?.StopRecordingAsync(new Empty());
        }

        public void SendControllerInfo(MultiControllerInfoRequest request)
        {
            if (!IsConnected) return;

            // Does not wait for the reply; does nothing when not connected.
            _skeletonServiceClient.SendControllerInfoAsync(request);
        }

        public void SendHands(string skeletonId, Quaternion headLocalRotation,
            Vector3 leftWristPosition, Vector3 rightWristPosition, byte[] leftHandRotationsBytes,
            byte[] rightHandRotationsBytes, byte[] leftHandPositionsBytes, byte[] rightHandPositionsBytes,
            byte[] leftHandRawPositionsBytes, byte[] rightHandRawPositionsBytes, string deviceId, string characterPrefab)
        {
            if (!IsConnected)
            {
                UnityThread.Log.Warning(GetType().Name + ".SendHands is not connected. Ignoring hands!");
                return;
            }

            // Each byte array is converted to a ByteString for the request, which is sent without
            // waiting for the reply.
            _skeletonServiceClient.SendHandsAsync(new HandsInfoRequest()
            {
                SkeletonId = skeletonId,
                DeviceId = deviceId,
                HeadLocalRotation = headLocalRotation,
                LeftWristPosition = leftWristPosition,
                RightWristPosition = rightWristPosition,
                LeftHandRotation = leftHandRotationsBytes.ConvertToByteString(),
                RightHandRotation = rightHandRotationsBytes.ConvertToByteString(),
                CharacterPrefab = characterPrefab,
                LeftHandPositions = leftHandPositionsBytes.ConvertToByteString(),
                RightHandPositions = rightHandPositionsBytes.ConvertToByteString(),
                LeftHandRawPositions = leftHandRawPositionsBytes.ConvertToByteString(),
                RightHandRawPositions = rightHandRawPositionsBytes.ConvertToByteString()
            });
        }
    }
}
