// Stands in for the vision server (CVS) and its Watchdog, which can't be had here: serves 006's
// contract (proto/ of 006_OBDALIONet) under the wire names OBDALIO.<Service>, playing a frames
// file, and registers with the OMS that discovery finds: a CVS component listing its services, a
// calibration component, a camera component per camera of the file (each on a port of its own)
// and a Watchdog component.
// Usage: CvsServer FRAMES_FILE
using Grpc.Core;
using OBDALIO;
using OBDALIO.GRPC.CVS;
using OBDALIO.GRPC.OMS;
using OBDALIO.GRPC.Watchdog;
using CvsServer;

if (args.Length != 1)
{
    Console.Error.WriteLine("Usage: CvsServer FRAMES_FILE");
    return 2;
}

var frames = new Frames(args[0]);
var watchdog = new WatchdogServiceImpl();
var host = NetworkUtils.GetLocalIPAddress().ToString();
var server = new Server
{
    Services =
    {
        WireNames.Bind(b => SkeletonService.BindService(b, new SkeletonServiceImpl(frames, watchdog))),
        WireNames.Bind(b => ObjectDetectionService.BindService(b, new ObjectDetectionServiceImpl(frames, watchdog))),
        WireNames.Bind(b => CameraFeedService.BindService(b, new CameraFeedServiceImpl(frames))),
        WireNames.Bind(b => Calibration.BindService(b, new CalibrationServiceImpl(frames))),
        WireNames.Bind(b => WatchdogService.BindService(b, watchdog))
    }
};
foreach (var _ in frames.Cameras.Prepend(null))
    server.Ports.Add(new ServerPort(host, ServerPort.PickUnused, ServerCredentials.Insecure));
server.Start();
var ports = server.Ports.Select(p => p.BoundPort).ToArray();

ComponentDescriptor Component(string id, ComponentType type, int port, params string[] services) => new()
{
    Id = id, Name = id, Ip = host, Port = port, Type = type, Platform = OBDALIO.Core.PlatformType.MocapStudioLinux,
    Services = { services }, MacAddress = NetworkUtils.GetMacAddress()
};
var components = new[]
    {
        Component("cvs", ComponentType.Cvscomponent, ports[0], "SkeletonService", "ObjectDetectionService", "CameraFeedService", "CalibrationService"),
        Component("calibration", ComponentType.CvscalibrationComponent, ports[0], "CalibrationService"),
        Component("watchdog", ComponentType.WatchdogComponent, ports[0], "WatchdogService")
    }
    .Concat(frames.Cameras.Select((c, i) => Component(c.Id, ComponentType.CvscameraComponent, ports[i + 1])))
    .ToArray();

var stop = new CancellationTokenSource();
Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.Cancel(); };
using var terminate = System.Runtime.InteropServices.PosixSignalRegistration.Create(System.Runtime.InteropServices.PosixSignal.SIGTERM, c =>
{
    c.Cancel = true;
    stop.Cancel();
});
Console.WriteLine($"CvsServer on {host}:{ports[0]}: {frames.Items.Length} frames, {frames.Cameras.Length} cameras; looking for the OMS.");
await Registration.KeepRegistered(GlobalConsts.DiscoveryPort, components, stop.Token);
// Devices get a few seconds to end their streams once the components are gone; then they are cut.
for (var waited = 0; frames.Listeners > 0 && waited < 5000; waited += 100)
    await Task.Delay(100);
if (frames.Listeners > 0) Console.WriteLine($"{frames.Listeners} streams still open after the components went; cutting them.");
await server.KillAsync();
Console.WriteLine("CvsServer stopped.");
return 0;
