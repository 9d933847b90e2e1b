using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace OBDALIO.Net;

/// <summary>
/// The root of the OBDALIO .NET SDK. It owns the connection to the governing OMS and one typed client
/// per piece of that service:
/// <see cref="Skeletons"/>, <see cref="Cameras"/>, <see cref="Calibration"/>,
/// <see cref="Servers"/>, <see cref="Recording"/>, <see cref="Devices"/> and <see cref="ObjectDetection"/>.
/// </summary>
public interface IAR51Client : IAsyncDisposable
{
    /// <summary>The state of the connection to the OMS.</summary>
    ConnectionState State { get; }

    /// <summary>The OMS this client connects to.</summary>
    System.Net.IPEndPoint ServerEndPoint { get; }

    /// <summary>
    /// Only the two stream clients have their own StartAsync and StopAsync; the others work through
    /// calls and events alone.
    /// </summary>
    ISkeletonClient Skeletons { get; }
    /// <summary>
    /// Tracked objects have a stream of their own, started and stopped apart from skeletons.
    /// </summary>
    IObjectDetectionClient ObjectDetection { get; }
    IServerClient Servers { get; }
    ICameraClient Cameras { get; }
    ICalibrationClient Calibration { get; }
    IRecordingClient Recording { get; }
    IDeviceClient Devices { get; }

    /// <summary>Raised when the connection to the OMS enters a new state.</summary>
    event EventHandler<ConnectionStateChangedEventArgs>? ConnectionStateChanged;

    /// <summary>Connects to the OMS.</summary>
    Task StartAsync(CancellationToken cancellationToken = default);

    /// <summary>Disconnects from the OMS.</summary>
    Task StopAsync(CancellationToken cancellationToken = default);
}

/// <summary>The skeleton stream of a vision OBDALIO server.</summary>
public interface ISkeletonClient
{
    /// <summary>Whether a server is currently known to publish skeletons.</summary>
    bool IsAvailable { get; }

    /// <summary>Raised for every skeleton received, while the stream is running.</summary>
    event EventHandler<SkeletonEventArgs>? SkeletonReceived;

    /// <summary>Subscribes to the skeletons.</summary>
    Task StartAsync(CancellationToken cancellationToken = default);

    /// <summary>Stops receiving skeletons.</summary>
    Task StopAsync(CancellationToken cancellationToken = default);

    /// <summary>Every skeleton received, in the order they arrived.</summary>
    IAsyncEnumerable<Skeleton> StreamAsync(CancellationToken cancellationToken = default);
}

/// <summary>The object tracking stream of a vision OBDALIO server.</summary>
public interface IObjectDetectionClient
{
    /// <summary>Whether a server is currently known to publish tracked objects.</summary>
    bool IsAvailable { get; }

    /// <summary>Raised for every tracked object received, while the stream is running.</summary>
    event EventHandler<TrackedObjectEventArgs>? ObjectReceived;

    /// <summary>Subscribes to the tracked objects.</summary>
    Task StartAsync(CancellationToken cancellationToken = default);

    /// <summary>Stops receiving tracked objects.</summary>
    Task StopAsync(CancellationToken cancellationToken = default);

    /// <summary>Every tracked object received, in the order they arrived.</summary>
    IAsyncEnumerable<TrackedObject> StreamAsync(CancellationToken cancellationToken = default);
}

/// <summary>The commands of a vision OBDALIO server.</summary>
public interface IServerClient
{
    /// <summary>The servers currently known to the governing OMS.</summary>
    IReadOnlyList<ServerInfo> Servers { get; }

    /// <summary>Raised when the set of known servers or their state changes.</summary>
    event EventHandler<ServersChangedEventArgs>? ServersChanged;

    /// <summary>
    /// Every command names its target with a ServerInfo from Servers; that list can change between
    /// reading it and calling, as ServersChanged reports.
    /// </summary>
    Task<ServerStatus> GetStatusAsync(ServerInfo server, CancellationToken cancellationToken = default);
    Task LaunchServerAsync(ServerInfo server, CancellationToken cancellationToken = default);
    Task QuitServerAsync(ServerInfo server, CancellationToken cancellationToken = default);
    Task ForceQuitServerAsync(ServerInfo server, CancellationToken cancellationToken = default);
    Task RelaunchServerAsync(ServerInfo server, CancellationToken cancellationToken = default);
    /// <summary>
    /// Tracking is controlled apart from the process, so launching a server and starting its
    /// tracking are two calls.
    /// </summary>
    Task StartTrackingAsync(ServerInfo server, CancellationToken cancellationToken = default);
    Task StopTrackingAsync(ServerInfo server, CancellationToken cancellationToken = default);
}

/// <summary>Recording of a server's capture.</summary>
public interface IRecordingClient
{
    /// <summary>Whether recording is in progress.</summary>
    bool IsRecording { get; }

    /// <summary>Raised when recording starts or stops.</summary>
    event EventHandler<RecordingStateEventArgs>? RecordingStateChanged;

    /// <summary>
    /// These tasks return no state; read IsRecording or wait for RecordingStateChanged to see the
    /// change.
    /// </summary>
    Task StartRecordingAsync(RecordingOptions options, CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes no options or target; it stops whatever recording is in progress.
    /// </summary>
    Task StopRecordingAsync(CancellationToken cancellationToken = default);
}

/// <summary>The devices a vision OBDALIO system knows about.</summary>
public interface IDeviceClient
{
    /// <summary>The devices currently known to the system.</summary>
    IReadOnlyList<DeviceInfo> Devices { get; }

    /// <summary>Raised when the devices the system knows about change.</summary>
    event EventHandler<DevicesChangedEventArgs>? DevicesChanged;
}
