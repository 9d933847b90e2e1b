using OBDALIO.Core;
using OBDALIO.Discovery;
using OBDALIO.GRPC.OMS;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace OBDALIO.Unity.SDK
{
    /// <summary>
    /// Serivice container for SDK.
    /// </summary>
    public sealed class ServiceManager : Singleton<ServiceManager>
    {
        /// <summary>
        /// Gets a container for all SDK Services
        /// </summary>
        public static ServiceContainer Server { get; private set; }

        /// <summary>
        /// Gets a value indicating whether SDK is currently connected to OMS
        /// </summary>
        public static bool IsConnected => Server?.IsConnected ?? false;

        /// <summary>
        /// Gets a value indicating whether SDK is currently connected to MainServer (CVS).
        /// </summary>
        public static bool IsCvsConnected => GetMainServerComponents().Any();

        /// <summary>
        /// Gets an enumerator to OMS connected Main Servers (CVS)
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<ComponentDescriptor> GetMainServerComponents()
        {
            // Yields an empty sequence rather than null when there is no server or component list.
            return Server?.ConnectedComponents?.Where(c => c.Type == ComponentType.Cvscomponent)
                ?? Array.Empty<ComponentDescriptor>();
        }

        /// <summary>
        /// Gets a value indicating whether SDK is currently connected to Calibration service provider.
        /// </summary>
        public static bool IsCalibrationConnected =>
            Server?.ConnectedComponents?.Any(c => c.Type == ComponentType.CvscalibrationComponent) ?? false;

        /// <summary>
        /// Represents a delayed message for internal use
        /// </summary>
        private class DelayedMessage
        {
            /// <summary>
            /// Seconds on the same scale as OverrideTimeSeconds; the message runs once the override
            /// time reaches it.
            /// </summary>
            public double Timestamp;
            public string Caller;
            public Action Action;
        }

        /// <summary>
        /// A container for delayed messages, usually <see cref="CameraConfig"/> and skeleton
        /// </summary>
        private readonly ConcurrentQueue<DelayedMessage> _delayedMessagesQueue = new ConcurrentQueue<DelayedMessage>();

        /// <summary>
        /// Is message enqueue required.
        /// </summary>
        /// <param name="timestamp"></param>
        /// <returns></returns>
        public bool IsEnqueueRequired(double timestamp)
        {
            // In order to stop timestamp override, need to set OverrideTimeSeconds to any negative number, -1 for example
            return this.OverrideTimeSeconds >= 0.0 && timestamp > this.OverrideTimeSeconds;
        }
        
        /// <summary>
        /// Messages are expected in timestamp order; the queue is FIFO, so one with a later time at
        /// the head holds back every message queued behind it.
        /// </summary>
        public void EnqueueDelayedMessages(double timestamp, Action action, [CallerMemberName] string caller = null)
        {
            var m = new DelayedMessage() {
                Timestamp = timestamp, 
                Action = action, 
                Caller = caller
            };
            _delayedMessagesQueue.Enqueue(m);
        }

        /// <summary>
        /// Consumes all messages added to <see cref="_delayedMessagesQueue"/>
        /// </summary>
        /// <returns></returns>
        private IEnumerator ConsumeDelayedMessagesCoroutine()
        {
            // Runs on the Unity main thread, so queued actions run there even when other threads
            // enqueue them.
            DelayedMessage m = null;
            while (true)
            {
                // Standby while 'OverrideTimeSeconds' is unchanged
                while (_delayedMessagesQueue.TryPeek(out m) == false || (OverrideTimeSeconds >= 0.0 && m.Timestamp > OverrideTimeSeconds))
                    yield return null;

                // Checks the dequeue result again after peeking rather than trusting the earlier
                // peek.
                if (_delayedMessagesQueue.TryDequeue(out m))
                {
                    try
                    {
                        m.Action.Invoke();
                    }
                    catch (Exception e)
                    {
                        Debug.LogError($"Delayed message from {m.Caller} failed. Error: {e.Message}");
                    }
                }
            }
        }

#pragma warning disable
        
        /// <summary>
        /// Gets or sets a value indicating whether to log all API requests in UnitySDK and SkeletonBodyAnchor.
        /// </summary>
        public bool LogRequests;

        /// <summary>
        /// Gets or sets the maximum size of the queue of Unity incoming actions invoker. The oldest actions are removed from the queue when it reaches this level.
        /// </summary>
        public int MaxQueueSize = 100;

        /// <summary>
        /// Gets or sets a value type of platform the SDK is working on
        /// </summary>
        [Tooltip("Gets or sets a value type of platform the SDK is working on")]
        [HideInInspector]
        public PlatformType Platform;

        /// <summary>
        /// Gets or sets a value type of hand provide the SDK is working with
        /// </summary>
        [Tooltip("Gets or sets a value type of hand provide the SDK is working with")]
        [HideInInspector]
        public HandProviderType HandProvider;
      
        /// <summary>
        /// The battery level of calling device
        /// </summary>
        [Range(-1f, 100f)]
        public float BatteryLevel;

        /// <summary>
        /// Occurs when <see cref="ServiceManager"/> is completely initialized and loaded. 
        /// <br/>For this event to fire, SDK must be able to connect to OMS.
        /// </summary>
        public event EventHandler OnStarted;

        /// <summary>
        /// Occurs when <see cref="ServiceManager"/> new name has been registered.
        /// </summary>
        public event EventHandler OnRegistrationChanged;


        /// <summary>
        /// Port used by the discovery service to listen for special UDP messages that allows OMS discovery over the network and enable discovery service to register a new device.
        /// <para>The client application can be connected to OMS only if it is sending and receiving UDP datagrams from the same device and the same discovery port as <see cref="OMS"/>.</para>
        /// </summary>
        public int DiscoveryPort = 1500;

        /// <summary>
        /// Gets or sets the dedicated OMS address. It should be provided only for Dedicated Game Server, i.e. when <see cref="IsDedicatedGameServer"/> is true.
        /// </summary>
        public string DedicatedOmsAddress = "";

        /// <summary>
        /// Use of option that sets client's TCP/IP port number to any free port number.
        /// </summary>
        /// <remarks>
        /// The <see cref="ServicePort"/> should be free and secured and set by Firewall, this way the attack surface is narrowed.
        /// </remarks>
        public bool UseRandomServicePort = true;

        /// <summary>
        /// The default port for client requests if <see cref="UseRandomServicePort"/> is set to false.
        /// <para>This port should be managed and protected by Firewall, this way the attack surface is narrowed.</para>
        /// </summary>
        public int ServicePort = 1502;

        /// <summary>
        /// Number of milliseconds after which client's registration is removed.
        /// </summary>
        public int KeepAliveTimeoutInMillis = LivelihoodChecker.KeepAliveTimeoutInMillis;

        /// <summary>
        /// Override the current timestamp value with this value
        /// </summary>
        [HideInInspector]
        public double OverrideTimeSeconds = -1;

        /// <summary>
        /// Gets or sets a value indicating whether this Unity game instance is the Dedicated Game Server, i.e. DGS
        /// </summary>
        [Tooltip("Gets or sets a value indicating whether this Unity game instance is the Dedicated Game Server, i.e. DGS")]
        public bool IsDedicatedGameServer;
        
        /// <summary>
        /// Is OMS host enabled or not.
        /// </summary>
        public bool RunOMS;

#pragma warning restore

        /// <summary>
        /// Static, so one dispatcher and the Console redirect in its constructor are shared by
        /// every ServiceManager.
        /// </summary>
        private static readonly UnityThreadImp _unityThread = new UnityThreadImp();

        /// <summary>
        /// Pause and resume requests are chained onto this task so shutdown and restart run one
        /// after another, in the order they were asked for.
        /// </summary>
        private Task<Task> _disconnectTask = Task.FromResult(Task.CompletedTask);

        private class UnityThreadImp : UnityThread
        {
            public UnityThreadImp()
            {
                Log = new UnityLog();
                // Console output from the libraries is routed to the Unity log via the main
                // thread.
                Console.SetOut(new DefaultOutWriter());
            }

            private class DefaultOutWriter : TextWriter
            {
                public override Encoding Encoding => Encoding.UTF8;

                public override void WriteLine(string value)
                {
                    Log.Info(value);
                }
            }

            private class UnityLog : ILog
            {
                /// <summary>
                /// Log calls are marshalled so Debug output happens on the Unity thread, whatever
                /// thread logs.
                /// </summary>
                public void Info(string s) => Invoke(() => Debug.Log(s));
                public void Warning(string s) => Invoke(() => Debug.LogWarning(s));
                public void Error(string s) => Invoke(() => Debug.LogError(s));
            }

            /// <summary>
            /// Unity calls these from the matching MonoBehaviour methods below, which pump the
            /// dispatcher's queued work once per phase.
            /// </summary>
            public void OnLateUpdate() => LateUpdate();
            public void OnUpdate() => Update();
            public void OnFixedUpdate() => FixedUpdate();
        }

        void Start()
        {
            try
            {
                // Started first so queued delayed messages get processed even if setup below
                // throws.
                StartCoroutine(ConsumeDelayedMessagesCoroutine());

                Screen.sleepTimeout = SleepTimeout.NeverSleep;

                Platform = PlatformTypeExtensions.GetSystemPlatformType(Platform);

                UnityThread.MaxQueueSize = MaxQueueSize;

                string guid = SystemInfo.deviceUniqueIdentifier;
                // Falls back to a fresh random id when the platform gives none, so this device
                // gets a new identity on each run.
                if (guid == "n/a")
                    guid = Guid.NewGuid().ToString();

                // With a random port the client gets a different port every start, so a firewall
                // rule cannot target it.
                int servicePort = UseRandomServicePort ? NetworkUtils.GetFreeTcpPort() : ServicePort;
                
                Debug.Log($"ServiceManager starting services on port: {servicePort}");

                // Manual DI is not ideal but for now it is less error prone
                Server = new ServiceContainer(
                    guid,
                    SystemInfo.deviceName,
                    gameService: Singleton<GameService>.Instance,
                    anchorService: Singleton<AnchorService>.Instance,
                    unityService: Singleton<UnityService>.Instance,
                    cameraService: Singleton<CameraService>.Instance,
                    drawService: Singleton<DrawService>.Instance,
                    renderService: Singleton<RenderService>.Instance,
                    handSkeletonService: Singleton<HandSkeletonService>.Instance,
                    skeletonConsumer: Singleton<SkeletonConsumer>.Instance,
                    host: null,
                    port: servicePort)
                {
                    DedicatedServerAddress = DedicatedOmsAddress,
                    DiscoveryPort = DiscoveryPort,
                    IsDedicatedGameServer = IsDedicatedGameServer,
                    LogRequests = LogRequests,
                    PlatformType = Platform
                };

                // Registered after construction and before Start so the skeleton consumer is
                // attached before any data flows.
                Server.SkeletonProvider.Register(Singleton<SkeletonConsumer>.Instance);
                Server.OnRegistrationChanged += (sender, args) => { OnRegistrationChanged?.Invoke(sender, args); };
                Server.Start();
                // Raised only when everything above succeeds; a failure is logged and OnStarted
                // never fires.
                OnStarted?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception e)
            {
                Debug.LogError($"Failed in ServiceManager.Start. Error: {e.Message}");
            }
        }

        /// <summary>
        /// Both routes go through the same path as Unity's pause callback, so manual calls and app
        /// pauses share one queue.
        /// </summary>
        public void Reconnect()
        {
            this.OnApplicationPause(false);
        }
        
        public void Disconnect()
        {
            this.OnApplicationPause(true);
        }
        
        private async void OnApplicationPause(bool isPause)
        {
            // The lock object is the task field, which is reassigned inside, so callers that read
            // it before and after the swap do not lock the same object.
            lock (_disconnectTask)
            {
                if (Server == null)
                    return;

                // A finished chain is reset so continuations do not build up forever.
                if (_disconnectTask.IsCompleted) _disconnectTask = Task.FromResult(Task.CompletedTask);

                if (isPause)
                {
                    Debug.Log("OnApplicationPause Pause");
                    // The shutdown task is unwrapped, so the outer task finishes only when
                    // shutdown ends.
                    _disconnectTask = _disconnectTask.ContinueWith(t => Server?.Shutdown() ?? Task.CompletedTask).Unwrap().ContinueWith(t => t);
                }
                else
                {
                    Debug.Log("OnApplicationPause Resume");
                    _disconnectTask = _disconnectTask.ContinueWith(t =>
                    {
                        Server.Start();
                        return Task.CompletedTask;
                    });
                }
            }

            await _disconnectTask;
        }

        private async void OnDestroy()
        {
            StopOms();

            Debug.Log("Shutdown of OBDALIO.UnitySDK services...");

            // Server is cleared only after shutdown finishes; frames that run meanwhile still see
            // it.
            await (Server?.ShutdownAsync() ?? Task.CompletedTask);

            Debug.Log("Shutdown of OBDALIO.UnitySDK services completed successfully.");

            Server = null;
        }

        void FixedUpdate()
        {
            _unityThread.OnFixedUpdate();
        }

        private async void StopOms()
        {
            if (_oms == null)
                return;

            Debug.Log("Stopping OMS...");
            await _oms.Stop();
            
            _oms = null;
            Debug.Log("OMS stopped.");
        }

        private PicoOms _oms;

        async void Update()
        {
            _unityThread.OnUpdate();

            // The keep-alive timeout is clamped to at least 100 ms and is pushed into the shared
            // checker every frame, so inspector changes apply live.
            LivelihoodChecker.KeepAliveTimeoutInMillis = Mathf.Max(100, KeepAliveTimeoutInMillis);

            if (Server != null)
            {
                Server.DiscoveryPort = DiscoveryPort;
                // A negative BatteryLevel, the range minimum, means report the device's own
                // battery reading.
                Server.BatteryLevel = BatteryLevel < 0 ? SystemInfo.batteryLevel : BatteryLevel;
            }

            // _oms is set before the await, so later frames do not start a second host while this
            // one is starting.
            if (RunOMS && _oms == null)
            {
                Debug.Log("Starting OMS...");
                _oms = new PicoOms();

                await _oms.Start();
                
                Debug.Log("OMS started.");
            }
            else if(!RunOMS && _oms != null)
            {
                Debug.Log("Stopping OMS...");
                // StopOms is not awaited, so "OMS stopped." here is logged before shutdown
                // actually ends.
                StopOms();
                Debug.Log("OMS stopped.");
            }
        }

        void LateUpdate()
        {
            _unityThread.OnLateUpdate();
        }

        /// <summary>
        /// Find a component by service name
        /// </summary>
        /// <param name="serviceName"></param>
        /// <returns></returns>
        public static ComponentDescriptor FindComponentByService(string serviceName)
        {
            // Returns null when there is no server or no match.
            return Server?.ConnectedComponents?.FirstOrDefault(c => c.Services.Contains(serviceName));
        }

        /// <summary>
        /// Find component by service name
        /// </summary>
        /// <param name="serviceName"></param>
        /// <returns></returns>
        public static ComponentDescriptor[] FindComponentsByService(string serviceName)
        {
            return Server?.ConnectedComponents?.Where(c => c.Services.Contains(serviceName))?.ToArray() 
                ?? Array.Empty<ComponentDescriptor>();
        }

        /// <summary>
        /// Waits for service availability on the server
        /// </summary>
        /// <param name="serviceName"></param>
        /// <param name="token"></param>
        /// <param name="millisecondsTimeout"></param>
        /// <returns></returns>
        public static async Task<ComponentDescriptor[]> WaitForService(string serviceName, CancellationToken token = default, float millisecondsTimeout = Single.MaxValue)
        {
            var duration = Stopwatch.StartNew();

            // Polls every 8 ms until any component offers the service, the timeout passes or the
            // token is cancelled; cancelling does not throw.
            while (FindComponentByService(serviceName) == null && duration.ElapsedMilliseconds < millisecondsTimeout && !token.IsCancellationRequested)
                await Task.Delay(8);

            // On timeout or cancel this returns an empty array, so callers check the length rather
            // than catch an exception.
            return FindComponentsByService(serviceName);
        }
    }
}
