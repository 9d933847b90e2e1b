/*
 * Keeps the list of AR 51 servers and sends status and control calls to each server's watchdog
 * service. The list changes only in OnComponentsChanged, which keeps the watchdog components,
 * compares them with the previous list and raises ServersChanged with what was added and removed.
 * Every call goes through Watchdog, which rejects a null server or a disposed client and builds a
 * client for that server's address. The call then goes through Rpc.CallAsync, which adds the
 * deadline and translates errors. Control calls also pass through RunAsync, which turns an
 * unsuccessful OperationResult into an exception.
 */
using OBDALIO.GRPC.Watchdog;
using Grpc.Core;
using Microsoft.Extensions.Logging;
using WatchdogServiceClient = OBDALIO.GRPC.Watchdog.WatchdogService.WatchdogServiceClient;

namespace OBDALIO.Net.Internal;

/// <summary>
/// Reads server status and controls a running AR 51 server over the watchdog service.
/// </summary>
internal sealed class ServerClient : IServerClient, IComponentObserver, IAsyncDisposable {
    private readonly IGrpcChannelFactory _channels;
    private readonly EventDispatcher _events;
    private readonly ILogger _logger;

    // Guards the server list and the disposed flag.
    private readonly object _gate = new();
    /// <summary>
    /// The list is replaced as a whole and never changed in place, so a reader holding an earlier
    /// list keeps a stable snapshot.
    /// </summary>
    private IReadOnlyList<ServerInfo> _servers = [];
    private bool _disposed;

    public event EventHandler<ServersChangedEventArgs>? ServersChanged;

    public IReadOnlyList<ServerInfo> Servers {
        get {
            lock (_gate) {
                return _servers;
            }
        }
    }

    public ServerClient(IGrpcChannelFactory channels, EventDispatcher events, ILogger logger) {
        _channels = channels;
        _events = events;
        _logger = logger;
    }

    // ---------------------------------------------------------------------
    // IServerClient
    // ---------------------------------------------------------------------

    public async Task<ServerStatus> GetStatusAsync(ServerInfo server, CancellationToken cancellationToken = default) {
        // Resolving the client first means a disposed client or a null server fails before
        // anything is sent.
        WatchdogServiceClient watchdog = Watchdog(server);
        GetStatusResponse response = await Rpc.CallAsync(
            call: options => watchdog.GetStatusAsync(new GetStatusRequest(), options),
            operation: $"Getting the status of {server.Name}",
            cancellationToken).ConfigureAwait(false);
        return WatchdogStatus.ToServerStatus(response);
    }

    public Task LaunchServerAsync(ServerInfo server, CancellationToken cancellationToken = default) =>
        RunAsync(server, (watchdog, options) => watchdog.ReviveProcessAsync(new ReviveProcessRequest(), options),
            "Launching the server program", cancellationToken);

    /// <summary>
    /// The Force flag on the kill request is the only difference between this and
    /// ForceQuitServerAsync.
    /// </summary>
    public Task QuitServerAsync(ServerInfo server, CancellationToken cancellationToken = default) =>
        RunAsync(server, (watchdog, options) => watchdog.KillProcessAsync(new KillProcessRequest { Force = false }, options),
            "Quitting the server program", cancellationToken);

    public Task ForceQuitServerAsync(ServerInfo server, CancellationToken cancellationToken = default) =>
        RunAsync(server, (watchdog, options) => watchdog.KillProcessAsync(new KillProcessRequest { Force = true }, options),
            "Force-quitting the server program", cancellationToken);

    public Task RelaunchServerAsync(ServerInfo server, CancellationToken cancellationToken = default) =>
        RunAsync(server, (watchdog, options) => watchdog.RestartSystemAsync(new RestartSystemRequest(), options),
            "Relaunching the server program", cancellationToken);

    public Task StartTrackingAsync(ServerInfo server, CancellationToken cancellationToken = default) =>
        RunAsync(server, (watchdog, options) => watchdog.StartSystemAsync(new StartSystemRequest(), options),
            "Starting tracking", cancellationToken);

    public Task StopTrackingAsync(ServerInfo server, CancellationToken cancellationToken = default) =>
        RunAsync(server, (watchdog, options) => watchdog.StopSystemAsync(new StopSystemRequest(), options),
            "Stopping tracking", cancellationToken);

    // ---------------------------------------------------------------------
    // Components
    // ---------------------------------------------------------------------

    /// <inheritdoc cref="IComponentObserver.OnComponentsChanged" />
    /// <remarks>
    /// The watchdogs among the reported components are the servers.
    /// </remarks>
    public void OnComponentsChanged(SystemComponents components) {
        List<ServerInfo> servers = WatchdogStatus.ToServers(components.All);
        lock (_gate) {
            // The sets are compared with Except and the type's default equality; for example, old
            // [A, B] and new [B, C] give added [C] and removed [A].
            List<ServerInfo> added = [.. servers.Except(_servers)];
            List<ServerInfo> removed = [.. _servers.Except(servers)];
            // An unchanged set leaves the stored list as it is and raises no event.
            if (added.Count == 0 && removed.Count == 0) {
                return;
            }
            _servers = servers;
            // Raise is called while the lock is held, so successive notifications are passed on in
            // the same order as the list replacements.
            _events.Raise(ServersChanged, this, new ServersChangedEventArgs(added, removed, servers), nameof(ServersChanged));
        }
    }

    // ---------------------------------------------------------------------
    // IAsyncDisposable
    // ---------------------------------------------------------------------

    public ValueTask DisposeAsync() {
        lock (_gate) {
            // Disposal only stops new calls from starting; calls already in progress are not
            // cancelled.
            _disposed = true;
        }
        return ValueTask.CompletedTask;
    }

    private async Task RunAsync(ServerInfo server,
        Func<WatchdogServiceClient, CallOptions, AsyncUnaryCall<OperationResult>> call,
        string operation, CancellationToken cancellationToken) {
        WatchdogServiceClient watchdog = Watchdog(server);
        OperationResult result = await Rpc.CallAsync(
            call: options => call(watchdog, options),
            operation: $"{operation} on {server.Name}",
            cancellationToken).ConfigureAwait(false);
        // This is a call the server received but refused. Transport failures and cancellation have
        // already surfaced from Rpc.CallAsync as AR51Exception or OperationCanceledException.
        if (!result.Success) {
            throw new AR51Exception(AR51ErrorCode.Rejected, $"{operation} on {server.Name} was refused: {result.Message}");
        }
        _logger.LogInformation("{Operation} on {Server}: {Message}", operation, server.Name, result.Message);
    }

    private WatchdogServiceClient Watchdog(ServerInfo server) {
        ArgumentNullException.ThrowIfNull(server);
        lock (_gate) {
            // The disposal flag is checked under the same lock that DisposeAsync sets it under.
            ObjectDisposedException.ThrowIf(_disposed, this);
        }
        var address = ServiceAddress.ForWatchdog(server.Host, server.Port);
        // A new client is built for each call, using the channel that the factory returns for this
        // watchdog address.
        return new WatchdogServiceClient(_channels.Get(address));
    }
}
