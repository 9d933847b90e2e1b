/*
 * Hosts this device's gRPC services and keeps it registered with an OMS registration service,
 * mirroring the component list that service reports. Start binds eight service adapters to a gRPC
 * server, then runs a background loop that discovers the registration service (or resolves a
 * dedicated server address), subscribes to component-list changes and registers this device.
 * Component events are marshalled onto the Unity thread and sorted by type: CVS components connect
 * the skeleton, object-detection and camera-feed clients, while device and DGS components become
 * Device entries. One cancellation token source, created by Start and cancelled by ShutdownAsync,
 * ends the reconnect loop. Device calibration runs separately, streaming progress from a component
 * that advertises CalibrationService.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using OBDALIO.Core;
using OBDALIO.Discovery;
using OBDALIO.GRPC;
using OBDALIO.GRPC.OMS;
using OBDALIO.Unity.SDK.Clients;
using Grpc.Core;
using OMS.Core;
using Device = OBDALIO.Unity.SDK.Clients.Device;

using OBDALIO.GRPC.CVS;
using CalibrationClient = OBDALIO.Unity.SDK.Clients.CalibrationClient;
using DGSRenderService = OBDALIO.GRPC.DGS.RenderService;
using DGSRenderServiceBase = OBDALIO.GRPC.DGS.RenderService.RenderServiceBase;
using DGSUnityService = OBDALIO.GRPC.DGS.UnityService;
using DGSUnityServiceBase = OBDALIO.GRPC.DGS.UnityService.UnityServiceBase;

using DGSCameraService = OBDALIO.GRPC.DGS.CameraService;
using DGSCameraServiceBase = OBDALIO.GRPC.DGS.CameraService.CameraServiceBase;
using DGSDrawService = OBDALIO.GRPC.DGS.DrawService;
using DGSDrawServiceBase = OBDALIO.GRPC.DGS.DrawService.DrawServiceBase;
using DGSGameService = OBDALIO.GRPC.DGS.GameService;
using DGSGameServiceBase = OBDALIO.GRPC.DGS.GameService.GameServiceBase;
using DGSAnchorService = OBDALIO.GRPC.DGS.AnchorService;
using DGSAnchorServiceBase = OBDALIO.GRPC.DGS.AnchorService.AnchorServiceBase;

using DGSDebugService = OBDALIO.GRPC.DGS.DebugService;
using DGSDebugServiceBase = OBDALIO.GRPC.DGS.DebugService.DebugServiceBase;

using DGSHandSkeletonService = OBDALIO.GRPC.DGS.HandSkeletonService;
using DGSHandSkeletonServiceBase = OBDALIO.GRPC.DGS.HandSkeletonService.HandSkeletonServiceBase;

namespace OBDALIO.Unity.SDK
{
    public sealed class ServiceContainer
    {
        /// <summary>
        /// Created anew by each Start and read by the reconnect loop and discovery, so it must
        /// exist before StartConnectToOMSLoop runs; ShutdownAsync cancels it to end the loop.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        private readonly IPAddress _localAddress;
        private readonly int _port;
        private Server _server;
        /// <summary>
        /// Set only after the server has started and cleared only after it has shut down; Start and
        /// ShutdownAsync use it to refuse a second start or a stop of a stopped container.
        /// </summary>
        private bool _isRunning = false;
        /// <summary>
        /// One token source per calibration target; a new start for the same DeviceInfo key
        /// replaces the entry, and StopDeviceCalibration cancels whatever entry is stored under
        /// that key.
        /// </summary>
        private readonly Dictionary<DeviceInfo, CancellationTokenSource> _deviceCalibrationToken = new Dictionary<DeviceInfo, CancellationTokenSource>();
        
        private readonly IAdapter[] _adapters;
        private readonly GameServiceAdapter _gameServiceAdapter;
        private readonly AnchorServiceAdapter _anchorServiceAdapter;
        private readonly UnityServiceAdapter _unityServiceAdapter;
        private readonly CameraServiceAdapter _cameraServiceAdapter;
        private readonly DrawServiceAdapter _drawServiceAdapter;
        private readonly RenderServiceAdapter _renderServiceAdapter;
        private readonly HandSkeletonServiceAdapter _handSkeletonServiceAdapter;
        private readonly DebugServiceAdapter _debugServiceAdapter;
        
        /// <summary>
        /// Keyed by ComponentDescriptor.GetUniqueId, holding only device and DGS components; it is
        /// changed from the component handlers, which run on the Unity thread.
        /// </summary>
        private readonly Dictionary<string, Device> _deviceByUniqueId = new Dictionary<string, Device>();
        /// <summary>
        /// Keyed by the CameraFeedClient's EndPoint string; GetCameraFeedClient and the removal
        /// handler rebuild the key as "ip:port", so they depend on EndPoint having that form.
        /// </summary>
        private readonly ConcurrentDictionary<string, CameraFeedClient> _cameraFeedByEndPoint = new ConcurrentDictionary<string, CameraFeedClient>();
        private readonly SkeletonClient _skeletonClient;
        private readonly ObjectDetectionClient _objectDetectionClient;
        private readonly ISkeletonListener _skeletonConsumer;
        
        /// <summary>
        /// The descriptor this device registers with; the constructor fills its identity, address
        /// and service names, the PlatformType and BatteryLevel properties write through to it, and
        /// its Type is set at registration time.
        /// </summary>
        private ComponentDescriptor _registeredComponent = new ComponentDescriptor();
        /// <summary>
        /// Every component currently reported by the registration service, of any type, keyed by
        /// unique id; FindService, GetCalibrationClient and ConnectedComponents read from it.
        /// </summary>
        private readonly ConcurrentDictionary<string, ComponentDescriptor> _connectedComponentByUniqueId = new ConcurrentDictionary<string, ComponentDescriptor>();
        
        /// <summary>
        /// Replaced on every discovery attempt; the previous client is shut down first.
        /// </summary>
        private RegistrationClient _registrationClient;
        /// <summary>
        /// When empty, the registration service is found by discovery; when set, it is resolved by
        /// DNS, and the resolved address is then written over the Ip of every reported component.
        /// </summary>
        public string DedicatedServerAddress = "";
        private IPAddress _dedicatedServerIPAddress;

        /// <summary>
        /// Decides the ComponentType sent at registration: Dgscomponent when true, DeviceComponent
        /// otherwise.
        /// </summary>
        public bool IsDedicatedGameServer { get; set; } = false;

        /// <summary>
        /// Raised on the Unity thread after each handled component-list change and after
        /// ClearAllComponents empties the maps.
        /// </summary>
        public event EventHandler OnRegistrationChanged;

        public bool LogRequests
        {
            // Reads only the game adapter's flag; the setter writes all adapters, so the two agree
            // unless an adapter's flag is changed elsewhere.
            get => _gameServiceAdapter.LogRequests;
            set
            {
                foreach (var adapter in _adapters) adapter.LogRequests = value;
            }
        }

        public IPAddress LocalAddress => _localAddress;
        public IPEndPoint RegistrationServiceEndpoint { get; private set; }
        public bool IsConnected { get; private set; }
        public bool IsRunning => _isRunning;
        public ComponentDescriptor[] ConnectedComponents => _connectedComponentByUniqueId.Values.ToArray();
        public int DiscoveryPort { get; set; }
        /// <summary>
        /// Read from DiscoveryClient by type name, not from this instance.
        /// </summary>
        public int ConnectionAttempts => DiscoveryClient.ConnectionAttempts;
        public string DeviceId { get; private set; }
        public string DeviceName { get; private set; }
        public IGameService Game => _gameServiceAdapter.GameService;
        public PlatformType PlatformType { get => _registeredComponent.Platform;set => _registeredComponent.Platform = value; }

        public float BatteryLevel { get => _registeredComponent.BatteryLevel; set => _registeredComponent.BatteryLevel = value; } 
        public IAnchorService Anchors => _anchorServiceAdapter.AnchorService;
        public IUnityService Unity => _unityServiceAdapter.UnityService;
        public ICameraService Camera => _cameraServiceAdapter.CameraService;
        public IDrawService Draw => _drawServiceAdapter.DrawService;
        public ISkeletonProvider SkeletonProvider => _skeletonClient;
        public CameraFeedClient[] CameraFeedClients => _cameraFeedByEndPoint.Values.ToArray();
        public Device[] Devices => _deviceByUniqueId.Values.ToArray();

        public double CalibrationProgress = 0;

        public SkeletonClient SkeletonClient => _skeletonClient;
        public ObjectDetectionClient ObjectDetectionClient => _objectDetectionClient;

        public ServiceContainer(string deviceId, string deviceName, IGameService gameService, IAnchorService anchorService, IUnityService unityService, ICameraService cameraService, IDrawService drawService, IRenderService renderService, IHandSkeletonService handSkeletonService, ISkeletonListener skeletonConsumer, IPAddress host = null, int? port = default)
        {
            // An omitted or null port falls back to the configured Unity SDK port; an omitted host
            // falls back to the detected local IP below.
            port ??= ConfigLoader.Instance.Discovery.UnitySDKPort;
            
            // When no UnityThread instance exists, a UnityThreadImpl is constructed; every log
            // call and thread hand-off in this class goes through UnityThread.
            if(UnityThread.Instance == null) new UnityThread.UnityThreadImpl();
            DeviceId = deviceId;
            DeviceName = deviceName;

            // Passes all the caller's services and the skeleton listener to the debug service as
            // its categories.
            var debugService = new DebugServiceImpl()
            {
                Categories = new object[]{gameService,
                    anchorService,
                    unityService,
                    cameraService,
                    drawService,
                    renderService,
                    handSkeletonService,
                    skeletonConsumer}
            };

            //  Skeleton client
            _skeletonClient = new SkeletonClient();
            
            //  Object detection client
            _objectDetectionClient = new ObjectDetectionClient();

            _skeletonConsumer = skeletonConsumer;

            // Each adapter is both stored in its own field and collected here, so LogRequests can
            // reach all eight at once while StartServices binds them individually.
            _adapters = new IAdapter[]
            {
                _gameServiceAdapter = new GameServiceAdapter(gameService),
                _anchorServiceAdapter = new AnchorServiceAdapter(anchorService),
                _unityServiceAdapter = new UnityServiceAdapter(unityService),
                _cameraServiceAdapter = new CameraServiceAdapter(cameraService),
                _drawServiceAdapter = new DrawServiceAdapter(drawService),
                _renderServiceAdapter = new RenderServiceAdapter(renderService),
                _handSkeletonServiceAdapter = new HandSkeletonServiceAdapter(handSkeletonService),
                _debugServiceAdapter = new DebugServiceAdapter(debugService)
            };

            _localAddress = host ?? NetworkUtils.GetLocalIPAddress();
            _port = port.Value;

            // Fills the registration descriptor once; the eight service names listed here match
            // the eight services bound in StartServices.
            _registeredComponent.Id = DeviceId;
            _registeredComponent.Ip = _localAddress.ToString();
            _registeredComponent.Port = _port;
            _registeredComponent.Name = DeviceName;
            // Stays Unknown until a caller sets PlatformType, which should happen before Start if
            // the registered value matters.
            _registeredComponent.Platform = PlatformType.Unknown;
            _registeredComponent.Services.Add("GameService");
            _registeredComponent.Services.Add("UnityService");
            _registeredComponent.Services.Add("DrawService");
            _registeredComponent.Services.Add("AnchorService");
            _registeredComponent.Services.Add("CameraService");
            _registeredComponent.Services.Add("RenderService");
            _registeredComponent.Services.Add("HandSkeletonService");
            _registeredComponent.Services.Add("DebugService");
            _registeredComponent.MacAddress = NetworkUtils.GetMacAddress();
        }

        ~ServiceContainer()
        {
            Debug.WriteLine("ServiceContainer: Destructor");
        }

        public CameraFeedClient GetCameraFeedClient(string address, int port)
        {
            _cameraFeedByEndPoint.TryGetValue($"{address}:{port}", out CameraFeedClient v);
            return v;
        }

        private void StartServices()
        {
            UnityThread.Log.Info($"{GetType().Name} is starting services on {_localAddress}:{_port}.");
            // Each adapter is cast to the generated base class that its BindService expects; the
            // server listens on the same address and port that are advertised in the registration
            // descriptor, with insecure credentials.
            _server = new Server
            {
                Services =
                {
                    DGSGameService.BindService((DGSGameServiceBase)_gameServiceAdapter),
                    DGSAnchorService.BindService((DGSAnchorServiceBase)_anchorServiceAdapter),
                    DGSUnityService.BindService((DGSUnityServiceBase)_unityServiceAdapter),
                    DGSCameraService.BindService((DGSCameraServiceBase)_cameraServiceAdapter),
                    DGSDrawService.BindService((DGSDrawServiceBase)_drawServiceAdapter),
                    DGSRenderService.BindService((DGSRenderServiceBase)_renderServiceAdapter),
                    DGSHandSkeletonService.BindService((DGSHandSkeletonServiceBase)_handSkeletonServiceAdapter),
                    DGSDebugService.BindService((DGSDebugServiceBase)_debugServiceAdapter)
                },
                Ports = { new ServerPort(_localAddress.ToString(), _port, ServerCredentials.Insecure) }
            };

            UnityThread.Log.Info($"{GetType().Name} before calling grpc.server start.");

            _server.Start();

            UnityThread.Log.Info($"{GetType().Name} services started.");
        }

        /// <summary>
        /// Returns true when a registration client is ready, false otherwise; either way
        /// RegistrationServiceEndpoint is updated, to IPAddress.None:0 on failure.
        /// </summary>
        private async Task<bool> DiscoverOMS()
        {
            IsConnected = false;

            // Drops the previous client before each attempt so a reconnect never leaves two
            // clients active.
            _registrationClient?.Shutdown();
            _registrationClient = null;

            if (string.IsNullOrEmpty(DedicatedServerAddress))
            {
                // A DiscoveryPort of zero or below means the configured discovery port is used;
                // for example, leaving it at 0 searches on the config value.
                var discoveryPort = DiscoveryPort <= 0 ? ConfigLoader.Instance.Discovery.DiscoveryPort : DiscoveryPort;
                UnityThread.Log.Info($"{GetType().Name} is discovering OMS at discovery port: {discoveryPort}.");
                var (Success, Client) = await OMSUtil.TryGetRegistrationService(discoveryPort, _cancellationTokenSource.Token);

                // Checked after the await because cancellation may arrive while discovery is in
                // progress; a cancelled search is logged as a warning and leaves IsConnected
                // false.
                if (_cancellationTokenSource?.IsCancellationRequested ?? false)
                {
                    UnityThread.Log.Warning("TryGetRegistrationService was cancelled.");
                }
                else if (!Success)
                {
                    UnityThread.Log.Error("TryGetRegistrationService did not succeed. Cannot connect to registration service / OMS.");
                }
                else
                {
                    UnityThread.Log.Info($"{GetType().Name} registration service / OMS discovered on {Client.EndPoint}.");

                    _registrationClient = Client;
                    IsConnected = true;
                }
            }
            else
            {
                IPAddress[] addresses;
                // A name that does not resolve throws; it takes the no-address branch below.
                try { addresses = Dns.GetHostAddresses(DedicatedServerAddress); }
                catch (System.Net.Sockets.SocketException) { addresses = new IPAddress[0]; }
                // Only the first resolved address is used, and it is kept for rewriting component
                // IPs later.
                _dedicatedServerIPAddress = addresses.FirstOrDefault();
                if (_dedicatedServerIPAddress != null)
                {
                    // The dedicated path skips discovery and connects directly to the configured
                    // registration port on the resolved address.
                    var registrationEndPoint = new IPEndPoint(_dedicatedServerIPAddress, ConfigLoader.Instance.Discovery.RegistrationPort);
                    UnityThread.Log.Info($"Connecting to remote registration service at: {registrationEndPoint}");
                    _registrationClient = new RegistrationClient(registrationEndPoint);
                    IsConnected = true;
                }
                else
                {
                    UnityThread.Log.Error($"Failed in {GetType().Name}.DiscoverOMS. Cannot get host addresses for dedicated server address {DedicatedServerAddress}");
                }
            }

            // Only a connected client exists to redirect its output into the Unity log.
            if (IsConnected) _registrationClient.OverrideWriteLine = UnityThread.Log.Info;
            RegistrationServiceEndpoint = IsConnected ? new IPEndPoint(IPAddress.Parse(_registrationClient.Address), _registrationClient.Port) : new IPEndPoint(IPAddress.None, 0);
            
            return IsConnected;
        }

        /// <summary>
        /// Registration type is chosen at call time, so changing IsDedicatedGameServer takes effect
        /// on the next reconnect; the method returns when the register task completes, which the
        /// reconnect loop treats as the connection ending.
        /// </summary>
        private async Task RegisterAndKeepAlive()
        {
            UnityThread.Log.Info($"{GetType().Name} registering component: {_registeredComponent}.");
            _registeredComponent.Type = IsDedicatedGameServer ? ComponentType.Dgscomponent : ComponentType.DeviceComponent;
            var registerTask = _registrationClient.Register(_registeredComponent);
            UnityThread.Log.Info($"{GetType().Name} registration completed.");
            await registerTask;
        }
        
        /// <summary>
        /// Discover, subscribe to component changes, then register; the cancellation checks between
        /// steps stop a shutdown from leading to a fresh subscription or registration.
        /// </summary>
        private async Task ConnectToOMS()
        {
            if (!await DiscoverOMS()) return;
            
            if (_cancellationTokenSource?.IsCancellationRequested ?? false) return;

            // Runs before RegisterAndKeepAlive so the change handler is attached before
            // registration begins.
            InitSkeletonClient();

            if (_cancellationTokenSource?.IsCancellationRequested ?? false) return;

            await RegisterAndKeepAlive();
        }

        /// <summary>
        /// Fire-and-forget loop: each return from ConnectToOMS, including a failed discovery,
        /// clears the mirrored components and starts another attempt until the token is cancelled.
        /// </summary>
        private void StartConnectToOMSLoop()
        {
            Task.Run(async () =>
            {
                while (!_cancellationTokenSource.IsCancellationRequested)
                {
                    await ConnectToOMS();
                    UnityThread.Log.Info("Connection to OMS lost, trying to reconnect!");
                    ClearAllComponents();
                }

                UnityThread.Log.Info("Connection to OMS lost!");
            }).ContinueWith(t =>{if (t.IsFaulted) UnityThread.Log.Error($"{GetType().Assembly} failed in {nameof(ConnectToOMS)}. Error: {t.Exception.Message}");});
        }

        /// <summary>
        /// Re-invokes itself on the Unity thread when called from the loop's background thread, so
        /// the maps and the event are touched only on that thread.
        /// </summary>
        private void ClearAllComponents()
        {
            if (UnityThread.InvokeRequired)
            {
                UnityThread.Invoke(ClearAllComponents);
            }
            else
            {
                _deviceByUniqueId.Clear();
                _cameraFeedByEndPoint.Clear();
                _connectedComponentByUniqueId.Clear();
                OnRegistrationChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A CVS component serves skeleton, object detection and camera feed, so all three clients
        /// are pointed at its address and port.
        /// </summary>
        private void OnCvsComponentAdded(ComponentDescriptor component)
        {
            ComponentDescriptor c = component;
            
            UnityThread.Log.Info($"{this.GetType().Name} found cvs on {c.Ip}:{c.Port}. Registration client is {(_skeletonClient.IsConnected ? "On": "Off")}");
            _skeletonClient.Connect(c.Ip, c.Port);

            UnityThread.Log.Info($"{this.GetType().Name} found cvs on {c.Ip}:{c.Port}. Object detection client");
            _objectDetectionClient.Connect(c.Ip, c.Port);

            OnCvsCameraComponentAdded(component);
        }

        private void OnCvsComponentRemoved(ComponentDescriptor component)
        {
            _skeletonClient.Stop();
            _objectDetectionClient.Disconnect();
            OnCvsCameraComponentRemoved(component);
        }

        /// <summary>
        /// With a dedicated server configured, the feed connects to the dedicated server's resolved
        /// address instead of the component's reported IP.
        /// </summary>
        private void OnCvsCameraComponentAdded(ComponentDescriptor component)
        {
            string ip;
            if (string.IsNullOrEmpty(DedicatedServerAddress))
                ip = component.Ip;
            else
                ip = _dedicatedServerIPAddress.ToString();
            
            var cameraFeedClient = new CameraFeedClient(ip, component.Port);
            // Indexer assignment replaces any existing entry at the same endpoint rather than
            // failing.
            _cameraFeedByEndPoint[cameraFeedClient.EndPoint] = cameraFeedClient;
        }
        
        private void OnCvsCameraComponentRemoved(ComponentDescriptor component)
        {
            string ip;
            if (string.IsNullOrEmpty(DedicatedServerAddress))
                ip = component.Ip;
            else
                ip = _dedicatedServerIPAddress.ToString();

            var endpoint = $"{ip}:{component.Port}";
            // The key is rebuilt the same way as on add, so a feed is found only if its endpoint
            // text matches exactly; an unknown endpoint is ignored.
            if (_cameraFeedByEndPoint.TryRemove(endpoint, out var cameraFeedClient)) cameraFeedClient.Disconnect();
        }

        private void OnRegisteredComponentsAdded(ComponentDescriptor component)
        {
            if (!string.IsNullOrEmpty(DedicatedServerAddress))
            {
                var ip = _dedicatedServerIPAddress.ToString();
                component.Ip = ip;

            }
            // OMS components are only recorded in the connected-components map; nothing else is
            // done for them.
            switch (component.Type)
            {
                case ComponentType.Omscomponent:
                    break;
                case ComponentType.Cvscomponent:
                    OnCvsComponentAdded(component);
                    break;
                case ComponentType.CvscameraComponent:
                    OnCvsCameraComponentAdded(component);
                    break;
                case ComponentType.Dgscomponent:
                case ComponentType.DeviceComponent:
                    string uniqueId = component.GetUniqueId();
                    // A device is marked local when its unique id equals the one computed from
                    // this container's own registration descriptor.
                    bool isLocal = uniqueId == _registeredComponent.GetUniqueId();
                    // TryAdd keeps the first Device for an id; a repeated add is ignored.
                    _deviceByUniqueId.TryAdd(uniqueId, new Device(isLocal, component));
                    break;
            }
        }

        private void OnRegisteredComponentsRemoved(ComponentDescriptor component)
        {
            if (!string.IsNullOrEmpty(DedicatedServerAddress))
            {
                var ip = _dedicatedServerIPAddress.ToString();
                component.Ip = ip;

            }
            switch (component.Type)
            {
                case ComponentType.Omscomponent:
                    break;
                case ComponentType.Cvscomponent:
                    OnCvsComponentRemoved(component);
                    break;
                case ComponentType.CvscameraComponent:
                    OnCvsCameraComponentRemoved(component);
                    break;
                case ComponentType.Dgscomponent:
                case ComponentType.DeviceComponent:
                    string uniqueId = component.GetUniqueId();
                    // A removal for an id that was never added is logged as an error and otherwise
                    // ignored.
                    if (_deviceByUniqueId.ContainsKey(uniqueId))
                    {
                        _deviceByUniqueId.Remove(uniqueId);
                    }
                    else
                    {
                        UnityThread.Log.Error($"Failed in {GetType().Name}.{nameof(OnRegisteredComponentsRemoved)}. Device unique id: '{component.GetUniqueId()}' could not be found.");
                    }
                    break;
            }
        }

        /// <summary>
        /// Entry point for registration-service events; raised off the Unity thread, so it
        /// re-invokes itself there, and any exception in handling is logged and stops
        /// OnRegistrationChanged from being raised for that event.
        /// </summary>
        private void OnRegisteredComponentsChanged(object sender, ComponentListEventArgs e)
        {
            if (UnityThread.InvokeRequired)
            {
                UnityThread.Invoke(() => OnRegisteredComponentsChanged(sender, e));
            }
            else
            {
                try
                {
                    IEnumerable<ComponentDescriptor> elements = e.ComponentList;
                    
                    if (!string.IsNullOrEmpty(DedicatedServerAddress))
                    {
                        var ip = _dedicatedServerIPAddress.ToString();
                        // ToArray runs the IP rewrite once up front, since the elements are
                        // enumerated twice below.
                        elements = elements.Select(c =>
                        {
                            c.Ip = ip;
                            return c;
                        }).ToArray();
                    }
                    
                    switch (e.Type)
                    {
                        case ComponentChangedType.ComponentAdded:
                        // A current-state snapshot is handled exactly like an addition.
                        case ComponentChangedType.ComponentCurrentState:
                            elements.ForEach(c =>
                                {
                                    // A duplicate id is logged but still reaches
                                    // OnRegisteredComponentsAdded below, which decides per type
                                    // whether it matters.
                                    if (!_connectedComponentByUniqueId.TryAdd(c.GetUniqueId(), c))
                                    {
                                        UnityThread.Log.Error($"Failed in {GetType().Name}.{nameof(OnRegistrationChanged)}. Error: Could not add component: {c}");
                                    }
                                }, true);
                            elements.ForEach(OnRegisteredComponentsAdded, true);
                            break;
                        case ComponentChangedType.ComponentRemoved:
                            // Removes each reported component from the map; unknown ids are logged
                            // as errors before the per-type removal runs.
                            lock (_connectedComponentByUniqueId)
                            {
                                foreach (var component in elements)
                                {
                                    string uniqueId = component.GetUniqueId();
                                    if (!_connectedComponentByUniqueId.TryRemove(uniqueId, out _))
                                    {
                                        UnityThread.Log.Error($"Failed in {GetType().Name}.{nameof(OnRegisteredComponentsChanged)}. Error: trying to remove none-existing component: {component.ToShortString()}");
                                    }
                                }
                            }
                            elements.ForEach(OnRegisteredComponentsRemoved, true);
                            break;
                    }
                    OnRegistrationChanged?.Invoke(this, EventArgs.Empty);
                }
                catch (Exception ex)
                {
                    UnityThread.Log.Error($"Failed in {GetType().Name}.{nameof(OnRegisteredComponentsChanged)}. Error: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Subscribes to the registration client's component-list events; it must run after
        /// DiscoverOMS has set a client.
        /// </summary>
        private void InitSkeletonClient()
        {
            UnityThread.Log.Info($"{GetType().Name} initializing skeleton client...");
            _registrationClient.ComponentListChanged += OnRegisteredComponentsChanged;
            UnityThread.Log.Info($"{GetType().Name} initializing skeleton client completed successfully.");
        }

        /// <summary>
        /// Returns the first connected component whose service list contains the name, or null;
        /// with several matches the one returned follows dictionary enumeration order.
        /// </summary>
        public ComponentDescriptor FindService(string serviceName)
        {
            return _connectedComponentByUniqueId.Values.FirstOrDefault(c => c.Services.Contains(serviceName));
        }

        /// <summary>
        /// Creates the token source before the server and loop so both see the current token;
        /// _isRunning is set only after the server starts, so a failing start leaves the container
        /// stopped.
        /// </summary>
        public void Start()
        {
            if (_isRunning)
            {
                UnityThread.Log.Warning($"{GetType().Name}: Cannot start service. Service is already running.");
                return;
            }

            _cancellationTokenSource = new CancellationTokenSource();

            StartServices();
            _isRunning = true;
        
            StartConnectToOMSLoop();
        }

        /// <summary>
        /// Order matters: cancel the loop, stop the registration client, release the CVS clients
        /// and camera feeds, then await server shutdown before resetting state; an exception is
        /// logged and leaves _isRunning true.
        /// </summary>
        public async Task ShutdownAsync()
        {
            try
            {
                if (!_isRunning) {
                    UnityThread.Log.Warning("Cannot stop service. Service is not running.");
                    return;
                }
                
                _cancellationTokenSource?.Cancel();

                _registrationClient?.Shutdown();
                
                _skeletonClient?.Dispose();
                _objectDetectionClient?.Dispose();
                
                _cameraFeedByEndPoint?.Values.ToArray().ForEach(cameraFeedClient => cameraFeedClient?.Disconnect(), true);
                _cameraFeedByEndPoint?.Clear();

                await (_server?.ShutdownAsync() ?? Task.CompletedTask);
                
                _isRunning = false;
                IsConnected = false;
                RegistrationServiceEndpoint = new IPEndPoint(IPAddress.Parse("0.0.0.0"), 0);

                UnityThread.Log.Info($"{GetType().Name}.ShutdownAsync successfully completed.");
            }
            catch (Exception ex)
            {
                UnityThread.Log.Error($"Failed in {nameof(ShutdownAsync)}. Error: {ex.Message}. {ex.StackTrace}");
            }
        }
    
        public async Task Shutdown()
        {
            // Wraps ShutdownAsync and logs a faulted task instead of rethrowing.
            await ShutdownAsync().ContinueWith(t =>{if (t.IsFaulted) UnityThread.Log.Error($"{GetType().Name} failed in {nameof(Shutdown)}. Error: {t.Exception.Message}");});
        }

        /// <summary>
        /// A single-argument call binds to this overload rather than the async one, whose token
        /// parameter is optional; the lambda passes the token explicitly, so it reaches the async
        /// overload on a pool thread.
        /// </summary>
        public void StartDeviceCalibration(DeviceInfo deviceInfo)
        {
            UnityThread.Log.Info($"{GetType().Name} Starting device calibration for ({deviceInfo.Name})");
            _deviceCalibrationToken[deviceInfo] = new CancellationTokenSource();
            Task.Factory.StartNew(() => StartDeviceCalibration(deviceInfo, _deviceCalibrationToken[deviceInfo].Token), _deviceCalibrationToken[deviceInfo].Token);
        }

        /// <summary>
        /// Targets this device, using the same local address, port and name as
        /// StopDeviceCalibration() so both build matching DeviceInfo values.
        /// </summary>
        public void StartDeviceCalibration()
        {
            var deviceInfo = new DeviceInfo
                {
                    IpAddress = _localAddress.ToString(),
                    Port = _port,
                    Name = DeviceName
                };

            StartDeviceCalibration(deviceInfo);
        }

        public void StopDeviceCalibration(DeviceInfo deviceInfo)
        {
            UnityThread.Log.Info($"{GetType().Name} Stopping device calibration");
            
            // Stopping a device with no started calibration does nothing beyond the log line.
            if (_deviceCalibrationToken.ContainsKey(deviceInfo))
                _deviceCalibrationToken[deviceInfo].Cancel();
        }

        public void StopDeviceCalibration()
        {
            var deviceInfo = new DeviceInfo
                {
                    IpAddress = _localAddress.ToString(),
                    Port = _port,
                    Name = DeviceName
                };

            StopDeviceCalibration(deviceInfo);
        }

        /// <summary>
        /// Builds a new client on each call from the first connected component advertising
        /// CalibrationService; returns null after a warning when none is registered.
        /// </summary>
        public CalibrationClient GetCalibrationClient()
        {
            var calibrationService = ConnectedComponents.FirstOrDefault(c => c.Services.Contains("CalibrationService"));
            
            if (calibrationService == null)
            {    
                UnityThread.Log.Warning("No calibration service is registered to OMS");
                return null;
            }
            
            return new CalibrationClient(calibrationService.Ip, calibrationService.Port);
        }

        /// <summary>
        /// Streams CalibrationStatus messages and stores each progress value in
        /// CalibrationProgress; returns silently when no calibration service is available.
        /// </summary>
        public async Task StartDeviceCalibration(DeviceInfo deviceInfo, CancellationToken cancellationToken = default)
        {
            Calibration.CalibrationClient client = GetCalibrationClient()?.Client;
            if (client == null)
                return;

            try
            {
                AsyncServerStreamingCall<CalibrationStatus> calibrationStream = client.RunCVtoDeviceCalibration(deviceInfo);

                // MoveNext observes the token, so cancelling through StopDeviceCalibration ends
                // the stream wait; a cancellation that surfaces as an exception is logged by the
                // outer catch.
                while (await calibrationStream.ResponseStream.MoveNext(cancellationToken))
                {
                    // An error reading one status is logged and the loop continues with the next
                    // message.
                    try
                    {
                        CalibrationStatus calibrationResponse = calibrationStream.ResponseStream.Current;
                        CalibrationProgress = calibrationResponse.Progress;
                    }
                    catch (Exception e)
                    {
                        UnityThread.Log.Error(e.Message);
                    }
                }

                if (cancellationToken.IsCancellationRequested)
                    UnityThread.Log.Warning("Device calibration was canceled.");
                else
                    UnityThread.Log.Warning("Device calibration was closed.");
            }
            catch (Exception e)
            {
                UnityThread.Log.Error($"Device calibration loop exception: {e.Message}");
            }
        }
    }
}
