// OBDALIO.Net's example: connects to the OMS, lists the servers and devices it knows, prints the
// first skeletons that arrive, and stops.
// usage: ClientExample [OMS host]   (without a host the OMS is found by discovery)
using OBDALIO.Net;

var options = new AR51ClientOptions { Host = args.Length > 0 ? args[0] : null };
await using var client = new AR51Client(options);
client.ConnectionStateChanged += (_, e) => Console.WriteLine($"Connection: {e.Previous} -> {e.State}");

using (var connecting = new CancellationTokenSource(TimeSpan.FromSeconds(30)))
    await client.StartAsync(connecting.Token);
Console.WriteLine($"{client.State} to the OMS at {client.ServerEndPoint}");

foreach (ServerInfo server in client.Servers.Servers)
    Console.WriteLine($"Server: {server.Name} at {server.Host}:{server.Port}");
foreach (DeviceInfo device in client.Devices.Devices)
    Console.WriteLine($"Device: {device.Name ?? device.Id} ({device.Type}, {device.Platform}) at {device.Host}, battery {(device.BatteryPercent is int battery ? $"{battery}%" : "unknown")}");

Console.WriteLine(client.Skeletons.IsAvailable ? "Waiting for skeletons..." : "No skeleton server is known.");
using (var waiting = new CancellationTokenSource(TimeSpan.FromSeconds(10)))
{
    int count = 0;
    try
    {
        await foreach (Skeleton skeleton in client.Skeletons.StreamAsync(waiting.Token))
        {
            Console.WriteLine($"Skeleton {skeleton.Id}: nose at {skeleton.GetPosition(Joint.Nose)}, captured {skeleton.CaptureTime:HH:mm:ss.fff}");
            if (++count == 5)
                break;
        }
    }
    catch (OperationCanceledException)
    {
        Console.WriteLine($"{count} skeleton(s) in 10 s.");
    }
}

await client.StopAsync();
Console.WriteLine($"Stopped: {client.State}");
