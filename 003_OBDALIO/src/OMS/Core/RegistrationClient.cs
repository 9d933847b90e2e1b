using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using OBDALIO.Core;
using Grpc.Core;
using OBDALIO.GRPC.OMS;
using static OBDALIO.GRPC.OMS.RegistrationService;

// ReSharper disable InconsistentlySynchronizedField

namespace OMS.Core
{
    /// <summary>
    /// Wraps one gRPC channel to the registration server. Registering keeps a duplex stream open
    /// and answers every server keep-alive query with the full component list; listening keeps a
    /// separate server stream open.
    /// </summary>
    public class RegistrationClient : IDisposable
    {
        private EventHandler<ComponentListEventArgs> _componentListChanged;

        private readonly RegistrationServiceClient _client;

        private readonly string _address;

        private readonly int _port;
        private readonly string _endPoint;
        private readonly Channel _channel;

        private readonly object _listenLock = new object();
        
        private AsyncDuplexStreamingCall<ComponentList, IsAliveQuery> _duplex;

        private CancellationTokenSource _listenToComponentTokenSource;
        private CancellationTokenSource _keepAliveTokenSource;

        public event EventHandler ConnectionLost;

        /// <summary>
        /// Event Raised when list of interested components has changed.
        /// The First time this is subscribed to it sends the full list of relevent components
        /// which are already registered. Then each time someone changes the list it sends another event.
        /// </summary>
        public event EventHandler<ComponentListEventArgs> ComponentListChanged
        {
            add
            {
                lock (_listenLock)
                {
                    _componentListChanged += value;
                    // Only the first handler opens the listen stream. Later subscribers share it
                    // and get only the messages that arrive after they subscribe, not the initial
                    // full list.
                    if (_componentListChanged.GetInvocationList().Length == 1)
                        StartListening();
                }
            }
            remove
            {
                lock (_listenLock)
                {
                    _componentListChanged -= value;

                    // Once the last handler is gone the delegate is null, so the loop's token is
                    // cancelled.
                    if (_componentListChanged == null)
                        StopListening();
                }
            }
        }

        public string Address => _address;

        public int Port => _port;

        public string EndPoint => _endPoint;

        /// <summary>
        /// False before any subscriber has been added, and false again after StopListening cancels
        /// the token.
        /// </summary>
        public bool IsListeningToComponents => _listenToComponentTokenSource?.IsCancellationRequested == false;

        /// <summary>
        /// Use this property to override where debug print messages should go.
        /// For e.g in Unity you can set it to Debug.Log.
        /// </summary>
        public Action<string> OverrideWriteLine { get; set; }

        public RegistrationClient(IPEndPoint iPEndPoint) : this(iPEndPoint.Address, iPEndPoint.Port) { }

        public RegistrationClient(IPAddress address, int port) : this(address.ToString(), port) { }

        public RegistrationClient(string address, int port)
        {
            _address = address;
            _port = port;
            _endPoint = $"{address}:{port}";
            _channel = new Channel(_address, _port, ChannelCredentials.Insecure);
            _client = new RegistrationServiceClient(_channel);
        }

        /// <summary>
        /// The finalizer runs the same shutdown as Dispose: it cancels both loops and shuts the
        /// channel down.
        /// </summary>
        ~RegistrationClient()
        {
            Dispose();
        }

        public void Dispose() => Shutdown();

        private void WriteLine(string s) => (OverrideWriteLine ?? Console.WriteLine).Invoke(s);

        // ReSharper disable once AsyncConverter.AsyncWait
        private async Task SendKeepAliveResponse(AsyncDuplexStreamingCall<ComponentList, IsAliveQuery> duplex, IEnumerable<ComponentDescriptor> components)
        {
            // Every reply carries the complete list, not a bare heartbeat.
            var componentList = new ComponentList();

            componentList.Components.AddRange(components);

            await duplex.RequestStream.WriteAsync(componentList);
        }

        private async Task KeepAliveLoop(IEnumerable<ComponentDescriptor> components)
        {
            // Each call keeps its own stream and token. The fields hold the latest; cancelling
            // that token cancels the earlier ones too, so Shutdown ends every loop.
            try
            {
                var previous = _keepAliveTokenSource;
                var keepAliveTokenSource = _keepAliveTokenSource = new CancellationTokenSource();
                if (previous != null) keepAliveTokenSource.Token.Register(previous.Cancel);
                var duplex = _duplex = _client.Register();
                var isAliveRequests = duplex.ResponseStream;

                // The first list goes out at once, before any query arrives. It is awaited: a call
                // takes one write at a time, and the server's first query comes straight away.
                await SendKeepAliveResponse(duplex, components);

                // Ends normally when the server closes the stream. Cancellation surfaces as an
                // exception and lands in the catch below.
                while (await isAliveRequests.MoveNext(keepAliveTokenSource.Token))
                {
                    await SendKeepAliveResponse(duplex, components);
                }

                WriteLine("RegistrationClient KeepAliveLoop ended succesfully.");

                if (keepAliveTokenSource.IsCancellationRequested)
                    WriteLine("RegistrationClient KeepAliveLoop canceled.");
            }
            catch (Exception ex)
            {
                // log, we are just not going to be heart beating
                WriteLine("RegistrationClient failed in KeepAliveLoop. Error:" + ex.Message);
            }

            // ConnectionLost fires however the loop ended, including after Shutdown. Handler
            // exceptions are caught so they don't fault the loop's task.
            try
            {
                ConnectionLost?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                WriteLine("RegistrationClient failed in KeepAliveLoop. Error:" + ex.Message);
            }
        }

        /// <summary>
        /// Whenever the OMS components list is changed, this will send that updated list
        /// to all the observers.
        /// </summary>
        private async void ListenToComponentsLoop()
        {
            // async void returns at the first await, so the StartNew task completes early. Every
            // exception must be caught here because none can reach a caller.
            try
            {
                WriteLine("RegistrationClient starts ListenToComponentsLoop.");
                var componentChangedStream = _client.ListenToComponents(new Empty());

                // The server's first message lists the already registered components as
                // ComponentAdded; each later message is one change.
                while (await componentChangedStream.ResponseStream.MoveNext(_listenToComponentTokenSource.Token))
                {
                    var listChanged = componentChangedStream.ResponseStream.Current;
                    var res = componentChangedStream.ResponseStream.Current;
                    WriteLine($"{nameof(RegistrationClient)} received Type: {res.Type} Components: {string.Join(", ", res.Components.Select(c => c.Name))}.");
                    // Handlers run on the loop's thread, outside _listenLock.
                    _componentListChanged?.Invoke(
                        this,
                        new ComponentListEventArgs(listChanged.Type, listChanged.Components.ToArray())
                    );
                }

                if (_listenToComponentTokenSource?.IsCancellationRequested == true)
                    WriteLine("RegistrationClient ListenToComponentsLoop canceled.");
                else
                    WriteLine("RegistrationClient ListenToComponentsLoop NOT canceled.");
            }
            catch (Exception ex)
            {
                WriteLine("RegistrationClient failed in ListenToComponentsLoop. Error: " + ex.Message);
            }
        }

        void StartListening()
        {
            // Callers already hold _listenLock. This separate lock on the instance guards the
            // token source swap.
            lock (this)
            {
                _listenToComponentTokenSource = new CancellationTokenSource();
                Task.Factory.StartNew(ListenToComponentsLoop);
            }
        }

        void StopListening()
        {
            lock (this)
            {
                _listenToComponentTokenSource?.Cancel();
            }
        }

        /// <summary>
        /// Gets the first component from the server with a matching <param name="type"></param>
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public async Task<ComponentDescriptor> GetComponentDescriptor(ComponentType type)
        {
            // Opens a fresh listen stream on each call and takes no token. If no match ever
            // arrives it waits until the server ends the stream, then returns null.
            // The call is disposed on return, which cancels the stream a match leaves open.
            using var call = _client.ListenToComponents(new Empty());
            var stream = call.ResponseStream;
            while (await stream.MoveNext())
            {
                var listChanged = stream.Current;
                // Removal messages list components that are gone, so they can't be returned.
                if (listChanged.Type == ComponentChangedType.ComponentRemoved)
                    continue;

                var component = listChanged.Components.FirstOrDefault(c => c.Type == type);
                if (component != null)
                    return component;
            }

            return null;
        }


        /// <summary>
        /// Gets a component from the server with a matching <param name="name"></param>
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public async Task<ComponentDescriptor> GetComponentDescriptor(string name)
        {
            using var call = _client.ListenToComponents(new Empty());
            var stream = call.ResponseStream;

            while (await stream.MoveNext())
            {
                var list = stream.Current;
                // Removal messages list components that are gone, so they can't be returned.
                if (list.Type == ComponentChangedType.ComponentRemoved)
                    continue;

                var component = list.Components.FirstOrDefault(c => c.Name == name);
                if (component != null)
                    return component;
            }

            return null;
        }

        public IEnumerable<ComponentDescriptor> GetComponents()
        {
            // Blocking unary call; it throws RpcException if the server is unreachable.
            var components = _client.GetComponents(new Empty());

            return components.Components;
        }

        /// <summary>
        /// Task.Run unwraps the async loop, so awaiting Register waits until the keep-alive stream
        /// ends, not just until registration starts.
        /// </summary>
        private Task StartKeepAliveLoop(IEnumerable<ComponentDescriptor> components) =>
            Task.Run(() => KeepAliveLoop(components));

        private void StopKeepAliveLoop()
        {
            _keepAliveTokenSource?.Cancel();
        }

        /// <summary>
        /// Used to disambiguate when needing to call <see cref="Register(OBDALIO.GRPC.OMS.ComponentDescriptor[])"/> explicitly.
        /// </summary>
        /// <param name="components"></param>
        /// <returns></returns>
        public Task Register(params ComponentDescriptor[] components) => StartKeepAliveLoop(components);

        public Task Register(IEnumerable<ComponentDescriptor> components) => StartKeepAliveLoop(components);

        public void Shutdown()
        {
            // The keep-alive stream is cancelled first, then the listen stream, then the channel
            // is shut down.
            StopKeepAliveLoop();
            StopListening();
            _channel.ShutdownAsync();
        }
    }
}
