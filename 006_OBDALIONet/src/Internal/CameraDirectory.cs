using OBDALIO.Core;
using OBDALIO.GRPC.CVS;
using Grpc.Core;
using Microsoft.Extensions.Logging;

namespace OBDALIO.Net.Internal;

/// <summary>One camera, and the server that streams it.</summary>
internal readonly record struct CameraLocation(ServiceAddress Server, CameraInfo Camera);

/// <summary>
/// The cameras of the camera services, found by asking each one for its cameras. Discovery
/// watches the services, not the cameras, so this is the only way to tell one from the next.
/// </summary>
internal sealed class CameraDirectory(IGrpcChannelFactory channels, ILogger logger) : IComponentObserver
{
    private const string ServiceName = "camera service";

    // A camera service that has crashed keeps its registration for a while. Listing has to
    // give up on it, or every call would wait that out.
    private static readonly TimeSpan ListTimeout = TimeSpan.FromSeconds(5);

    /// <summary>
    /// Guards _servers and _locationById. This class only replaces them whole, so a reference read
    /// under the lock stays consistent after it is released.
    /// </summary>
    private readonly object _gate = new();
    private readonly IGrpcChannelFactory _channels = channels;
    private readonly ILogger _logger = logger;

    private IReadOnlyList<ServiceAddress> _servers = [];
    private IReadOnlyDictionary<string, CameraLocation> _locationById = new Dictionary<string, CameraLocation>();

    public IReadOnlyList<ServiceAddress> Servers
    {
        get { lock (_gate) return _servers; }
    }

    public void OnComponentsChanged(SystemComponents components)
    {
        IReadOnlyList<ServiceAddress> servers = components.FindVisionServices("CameraFeedService");
        lock (_gate) _servers = servers;
    }

    public IReadOnlyList<ServiceAddress> RequireServers()
    {
        IReadOnlyList<ServiceAddress> servers = Servers;
        // An empty server list throws instead of returning no cameras, so a missing service is not
        // mistaken for a service without cameras.
        if (servers.Count == 0)
            throw AR51Exception.ServiceUnavailable(ServiceName);
        return servers;
    }

    public async Task<IReadOnlyList<CameraLocation>> RefreshAsync(CancellationToken cancellationToken)
    {
        // One snapshot of the servers for the whole refresh, so later discovery changes do not
        // skew the failure count below.
        IReadOnlyList<ServiceAddress> servers = RequireServers();

        (ServiceAddress Server, IReadOnlyList<CvsCameraInfo> Cameras, AR51Exception? Error)[] results =
            await Task.WhenAll(servers.Select(server => ListAsync(server, cancellationToken))).ConfigureAwait(false);
        // A cancellation that arrives after every list has returned still throws here, before the
        // cache is replaced.
        cancellationToken.ThrowIfCancellationRequested();

        List<(ServiceAddress Server, IReadOnlyList<CvsCameraInfo> Cameras, AR51Exception? Error)> failed =
            [.. results.Where(result => result.Error is not null)];
        // Only a failure of every server is an error, and the first one is thrown. Otherwise a
        // failing server just contributes no cameras.
        if (failed.Count == servers.Count)
            throw failed[0].Error!;

        // When two servers list the same id, the server earlier in the list keeps it.
        Dictionary<string, CameraLocation> locations = new();
        foreach ((ServiceAddress server, IReadOnlyList<CvsCameraInfo> cameras, _) in results)
            foreach (CvsCameraInfo info in cameras)
            {
                // On a relay server the camera ids carry the name of the server that first
                // saw the camera. Handing one back from here would start a second upstream
                // capture for a camera this server already has.
                if (CameraMath.IsRelayedCamera(info.Id) || locations.ContainsKey(info.Id))
                    continue;
                CameraInfo camera = CameraMath.ToCameraInfo(info, server.Host);
                locations[info.Id] = new CameraLocation(server, camera);
            }

        // The whole map is swapped, so cameras of a server that has left disappear as well.
        lock (_gate) _locationById = locations;

        // Sorted by display name, ignoring case.
        return [.. locations.Values.OrderBy(location => location.Camera.Name, StringComparer.OrdinalIgnoreCase)];
    }

    public async Task<CameraLocation> ResolveAsync(string cameraId, CancellationToken cancellationToken)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(cameraId);

        if (TryGetKnown(cameraId, out CameraLocation known))
            return known;

        // A camera found only after the last refresh. Ask once more before saying it is gone,
        // because cameras appear the moment a sensor is plugged in.
        await RefreshAsync(cancellationToken).ConfigureAwait(false);
        if (TryGetKnown(cameraId, out CameraLocation refreshed))
            return refreshed;

        // Reached only when a fresh listing still has no such camera.
        throw new AR51Exception(AR51ErrorCode.Rejected, $"No camera with id \"{cameraId}\" was found.");
    }

    private bool TryGetKnown(string cameraId, out CameraLocation location)
    {
        lock (_gate)
        {
            // A cached camera whose server has since left discovery counts as unknown, which makes
            // ResolveAsync refresh.
            bool found = _locationById.TryGetValue(cameraId, out location) && _servers.Contains(location.Server);
            if (!found)
                _logger.LogDebug("Camera {Camera} is not in the last camera list.", cameraId);
            return found;
        }
    }

    private async Task<(ServiceAddress Server, IReadOnlyList<CvsCameraInfo> Cameras, AR51Exception? Error)>
        ListAsync(ServiceAddress server, CancellationToken cancellationToken)
    {
        using CancellationTokenSource timeout = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
        // The linked token is cancelled by the caller or by the timeout. The catch filter below
        // tells the two apart.
        timeout.CancelAfter(ListTimeout);

        CameraFeedService.CameraFeedServiceClient feed = new(_channels.Get(server));
        try
        {
            GetAvailableCamerasResponse response = await Rpc.CallAsync(
                callOptions => feed.GetAvailableCamerasAsync(new(), callOptions),
                $"Listing the cameras of {server}", timeout.Token).ConfigureAwait(false);

            return (server, response.CameraInfos, null);
        }
        catch (OperationCanceledException) when (!cancellationToken.IsCancellationRequested)
        {
            // Only the timeout lands here. A caller's cancellation fails the filter and propagates
            // out of the refresh.
            _logger.LogWarning("The camera server {Server} did not list its cameras in time; leaving it out.", server);
            AR51Exception timedOut = new(AR51ErrorCode.Timeout, $"The camera server {server} did not answer in time.");
            return (server, [], timedOut);
        }
        catch (AR51Exception error)
        {
            _logger.LogWarning("Could not list the cameras of {Server}: {Error}", server, error.Message);
            // Only AR51Exception becomes a result. Any other exception fails the whole refresh
            // through Task.WhenAll.
            return (server, [], error);
        }
    }
}
