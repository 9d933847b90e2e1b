using OBDALIO.Core;
using OBDALIO.GRPC.OMS;
using Grpc.Core;
using Microsoft.Extensions.Logging;

namespace OBDALIO.Net.Internal;

/// <summary>
/// Keeps the list of devices known to the Registration service and raises <see cref="DevicesChanged"/> when it
/// changes.
/// </summary>
/// <remarks>
/// The device list follows the component snapshots passed to <see cref="OnComponentsChanged"/>. Battery levels are
/// not part of those updates, so they are refreshed by polling the Registration service's component list.
/// </remarks>
internal sealed class DeviceClient : IDeviceClient, IComponentObserver, IFeedArea
{
    /// <summary>
    /// The handler for channels shared by every address this client calls;
    /// RefreshBatteryLevelsAsync takes its channel from here.
    /// </summary>
    private readonly IGrpcChannelFactory _channels;
    private readonly EventDispatcher _events;
    private readonly ILogger _logger;
    private readonly TimeSpan _refreshInterval;
    private readonly FeedSet<ServiceAddress> _batteryFeed;
    private readonly object _gate = new();
    private IReadOnlyList<DeviceInfo> _devices = [];
    private bool _disposed;

    /// <inheritdoc />
    public event EventHandler<DevicesChangedEventArgs>? DevicesChanged;

    /// <inheritdoc />
    public IReadOnlyList<DeviceInfo> Devices
    {
        get
        {
            // The list is always replaced and never changed in place, so the returned list is a
            // stable snapshot.
            lock (_gate)
                return _devices;
        }
    }

    public DeviceClient(IGrpcChannelFactory channels, EventDispatcher events, ILogger logger, TimeSpan retryDelay, TimeSpan refreshInterval)
    {
        _channels = channels;
        _events = events;
        _logger = logger;
        _refreshInterval = refreshInterval;
        _batteryFeed = new FeedSet<ServiceAddress>(logger, retryDelay, "battery refresh", RefreshBatteryLevelsAsync);
    }

    /// <inheritdoc />
    public void OnComponentsChanged(SystemComponents components)
    {
        List<DeviceInfo> devices = DeviceMapping.ToDevices(components.All);
        lock (_gate)
        {
            // ToDictionary throws on duplicate ids. Both lists come from DeviceMapping.ToDevices,
            // which keeps one device per id.
            Dictionary<string, DeviceInfo> before = _devices.ToDictionary(device => device.Id);
            Dictionary<string, DeviceInfo> after = devices.ToDictionary(device => device.Id);
            var added = devices.Where(device => !before.ContainsKey(device.Id)).ToList();
            var removed = _devices.Where(device => !after.ContainsKey(device.Id)).ToList();

            // The indexer cannot miss here: Any runs only when nothing was added or removed, so
            // every id is in before. Record equality also catches changes in name, address or
            // battery.
            if (added.Count > 0 || removed.Count > 0 || devices.Any(device => before[device.Id] != device))
            {
                _devices = devices;
                // Raised under the lock so occurrences are queued in the same order as the list
                // changes. The dispatcher runs handlers later, not under this lock.
                _events.Raise(DevicesChanged, this, new DevicesChangedEventArgs(added, removed, devices), nameof(DevicesChanged));
            }
        }

        // Outside the lock; FeedSet takes its own. With no Registration service, the targets are
        // empty and the battery loop is stopped.
        _batteryFeed.SetTargets(components.Registration is { } registration ? [registration] : []);
    }

    /// <summary>
    /// Starts refreshing battery levels from the Registration service.
    /// </summary>
    public void Activate()
    {
        lock (_gate)
        {
            // Keeps Activate from restarting the feed once DisposeAsync has set the flag.
            if (_disposed)
            {
                _logger.LogDebug("Not activating devices: the client is disposed.");
                return;
            }
        }

        _batteryFeed.Activate();
    }

    /// <summary>
    /// Stops refreshing battery levels and waits for the feed to finish.
    /// </summary>
    public Task DeactivateAsync() => _batteryFeed.DeactivateAsync();

    /// <summary>
    /// Stops reading from the Registration service.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        lock (_gate)
            _disposed = true;

        await DeactivateAsync().ConfigureAwait(false);
    }

    // Polls the Registration service's component list at the refresh interval and applies the battery levels it
    // reports, until stopped.
    private async Task RefreshBatteryLevelsAsync(ServiceAddress registration, CancellationToken stop)
    {
        var client = new RegistrationService.RegistrationServiceClient(_channels.Get(registration));
        while (true)
        {
            // Waits before the first call because the snapshot has just supplied battery levels.
            await Task.Delay(_refreshInterval, stop).ConfigureAwait(false);

            // A failure here ends this run; FeedSet logs it and starts again after the retry
            // delay.
            ComponentList components = await Rpc.CallAsync(
                callOptions => client.GetComponentsAsync(new Empty(), callOptions),
                "Reading the device list",
                stop).ConfigureAwait(false);

            UpdateBatteryLevels(components.Components);
        }
    }

    private void UpdateBatteryLevels(IEnumerable<ComponentDescriptor> components)
    {
        // A poll only updates devices already in the list. Ids missing from the poll keep their
        // old level. A level of zero or below clears it to null.
        Dictionary<string, int?> batteryById = DeviceMapping.ToDevices(components)
            .ToDictionary(device => device.Id, device => device.BatteryPercent);

        lock (_gate)
        {
            List<DeviceInfo> devices = _devices
                .Select(device => batteryById.TryGetValue(device.Id, out int? battery)
                    ? device with { BatteryPercent = battery }
                    : device)
                .ToList();
            // Record equality per element, so no event is raised when no level changed.
            if (devices.SequenceEqual(_devices))
                return;

            _devices = devices;
            // Polling never adds or removes devices, so both lists are empty.
            _events.Raise(DevicesChanged, this, new DevicesChangedEventArgs([], [], devices), nameof(DevicesChanged));
        }
    }
}
