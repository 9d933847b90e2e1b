using System.Net;
using OBDALIO.Net.Internal;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace OBDALIO.Net;

/// <summary>
/// The SDK's entry point: a connection to the OMS that <see cref="AR51ClientOptions"/> names, with
/// one client per piece of the system. See <see cref="IAR51Client"/>.
/// </summary>
public sealed class AR51Client : IAR51Client
{
    readonly AR51ClientCore _core;

    /// <summary>Creates a client. Nothing connects until <see cref="StartAsync"/>.</summary>
    public AR51Client(AR51ClientOptions? options = null, ILoggerFactory? loggerFactory = null)
    {
        _core = new AR51ClientCore(options ?? new AR51ClientOptions(),
                                   loggerFactory ?? NullLoggerFactory.Instance, new GrpcChannelPool());
    }

    public ConnectionState State => _core.State;

    public IPEndPoint? ServerEndPoint => _core.ServerEndPoint;

    public ISkeletonClient Skeletons => _core.Skeletons;

    public IObjectDetectionClient ObjectDetection => _core.ObjectDetection;

    public IServerClient Servers => _core.Servers;

    public ICameraClient Cameras => _core.Cameras;

    public ICalibrationClient Calibration => _core.Calibration;

    public IRecordingClient Recording => _core.Recording;

    public IDeviceClient Devices => _core.Devices;

    public event EventHandler<ConnectionStateChangedEventArgs>? ConnectionStateChanged
    {
        add => _core.ConnectionStateChanged += value;
        remove => _core.ConnectionStateChanged -= value;
    }

    public Task StartAsync(CancellationToken cancellationToken = default) => _core.StartAsync(cancellationToken);

    public Task StopAsync(CancellationToken cancellationToken = default) => _core.StopAsync(cancellationToken);

    public ValueTask DisposeAsync() => _core.DisposeAsync();
}
