// Stands in for the vision server's ObjectDetectionService: the file's markers, and the objects of
// the tracked set that a frame shows, either by name or by a marker of each type the object names.
using System.Collections.Concurrent;
using Grpc.Core;
using OBDALIO.Core;
using OBDALIO.GRPC.CVS;
using N = System.Numerics;

namespace CvsServer;

sealed class ObjectDetectionServiceImpl : ObjectDetectionService.ObjectDetectionServiceBase
{
    readonly Frames _frames;
    readonly WatchdogServiceImpl _watchdog;
    readonly ConcurrentDictionary<string, TrackedObjectDefinition> _objects = new();

    public ObjectDetectionServiceImpl(Frames frames, WatchdogServiceImpl watchdog)
    {
        _frames = frames;
        _watchdog = watchdog;
        // The file's objects are tracked from the start, with their markers where first seen,
        // in the object's own frame.
        foreach (var frame in frames.Items)
            foreach (var item in frame.Objects.Where(o => !_objects.ContainsKey(o.Name)))
            {
                var definition = new TrackedObjectDefinition { Name = item.Name, Enabled = true };
                var rotation = N.Quaternion.Inverse(ToNumerics(Wire.Rotation(item.Rotation)));
                foreach (var marker in frame.Markers.Where(m => item.Markers?.Contains(m.Id) == true))
                    definition.Markers.Add(new MarkerInfo
                    {
                        Type = marker.Type,
                        Position = FromNumerics(N.Vector3.Transform(ToNumerics(marker.Position) - ToNumerics(item.Position), rotation))
                    });
                _objects[item.Name] = definition;
            }
    }

    static N.Vector3 ToNumerics(float[] v) => new(v[0], v[1], v[2]);
    static N.Vector3 ToNumerics(Vector3 v) => new(v.X, v.Y, v.Z);
    static N.Quaternion ToNumerics(Quaternion q) => new(q.X, q.Y, q.Z, q.W);
    static Vector3 FromNumerics(N.Vector3 v) => new() { X = v.X, Y = v.Y, Z = v.Z };

    ObjectDetectionReply Reply(long step, FrameLine frame)
    {
        var reply = new ObjectDetectionReply { CaptureTime = _frames.CaptureTime(step), Cameras = { _frames.Cameras.Select(c => c.Id) } };
        reply.Markers.AddRange(frame.Markers.Select(m => new TrackedMarker { Id = m.Id, Type = m.Type, Position = Wire.Vector(m.Position), Radius = m.Radius }));
        foreach (var definition in _objects.Values.Where(d => d.Enabled).OrderBy(d => d.Name))
        {
            var seen = frame.Objects.FirstOrDefault(o => o.Name == definition.Name);
            if (seen != null)
                reply.Items.Add(new TrackedObject
                {
                    Id = seen.Id, Name = seen.Name, Position = Wire.Vector(seen.Position), Rotation = Wire.Rotation(seen.Rotation),
                    MarkerIds = { seen.Markers ?? [] }
                });
            else if (FromMarkers(definition, frame) is { } found)
                reply.Items.Add(found);
        }
        return reply;
    }

    /// <summary>
    /// An object the file does not name is seen where a marker of each of its types is: at the
    /// markers' centre less its own markers' centre, unturned.
    /// </summary>
    static TrackedObject FromMarkers(TrackedObjectDefinition definition, FrameLine frame)
    {
        if (definition.Markers.Count == 0) return null;
        var used = new List<MarkerLine>();
        foreach (var wanted in definition.Markers)
        {
            var marker = frame.Markers.FirstOrDefault(m => m.Type == wanted.Type && !used.Contains(m));
            if (marker == null) return null;
            used.Add(marker);
        }
        var seenCentre = used.Aggregate(N.Vector3.Zero, (sum, m) => sum + ToNumerics(m.Position)) / used.Count;
        var ownCentre = definition.Markers.Aggregate(N.Vector3.Zero, (sum, m) => sum + ToNumerics(m.Position)) / used.Count;
        return new TrackedObject
        {
            Id = definition.Name, Name = definition.Name, Position = FromNumerics(seenCentre - ownCentre),
            Rotation = new Quaternion { W = 1 }, MarkerIds = { used.Select(m => m.Id) }
        };
    }

    public override Task Register(Empty request, IServerStreamWriter<ObjectDetectionReply> responseStream, ServerCallContext context) =>
        _frames.Play(async (step, frame) =>
        {
            if (_watchdog.IsTracking) await responseStream.WriteAsync(Reply(step, frame));
        }, context.CancellationToken);

    public override Task TrackItem(TrackedObjectInfo request, IServerStreamWriter<Empty> responseStream, ServerCallContext context)
    {
        _objects[request.Name] = new TrackedObjectDefinition { Name = request.Name, Enabled = true, Markers = { request.Markers } };
        Console.WriteLine($"Tracking {request.Name}");
        return Task.CompletedTask;
    }

    public override Task UntrackItem(StringMessage request, IServerStreamWriter<Empty> responseStream, ServerCallContext context)
    {
        _objects.TryRemove(request.Value, out _);
        Console.WriteLine($"No longer tracking {request.Value}");
        return Task.CompletedTask;
    }

    public override Task<Empty> AddObject(AddObjectRequest request, ServerCallContext context)
    {
        foreach (var definition in request.Objects) _objects[definition.Name] = definition;
        return Task.FromResult(new Empty());
    }

    public override Task<Empty> RemoveObject(RemoveObjectRequest request, ServerCallContext context)
    {
        _objects.TryRemove(request.Name, out _);
        return Task.FromResult(new Empty());
    }

    public override Task<Empty> UpdateObject(UpdateObjectRequest request, ServerCallContext context)
    {
        if (!_objects.ContainsKey(request.Object.Name))
            throw new RpcException(new Status(StatusCode.NotFound, $"No object named {request.Object.Name}"));
        _objects[request.Object.Name] = request.Object;
        return Task.FromResult(new Empty());
    }

    public override Task<Empty> ClearObjects(ClearObjectsRequest request, ServerCallContext context)
    {
        _objects.Clear();
        return Task.FromResult(new Empty());
    }

    public override Task<GetObjectsResponse> GetObjects(Empty request, ServerCallContext context) =>
        Task.FromResult(new GetObjectsResponse { Objects = { _objects.Values.OrderBy(d => d.Name) } });
}
