// Stands in for the vision server's SkeletonService: the file's skeletons, with the hands and
// controllers that devices send joined to the skeleton they name, and the recording state.
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using Google.Protobuf;
using Grpc.Core;
using OBDALIO.Core;
using OBDALIO.GRPC.CVS;

namespace CvsServer;

static class Wire
{
    public static ByteString Bytes(float[] values) => ByteString.CopyFrom(MemoryMarshal.AsBytes((values ?? []).AsSpan()));
    public static Vector3 Vector(float[] v) => new() { X = v[0], Y = v[1], Z = v[2] };
    public static Quaternion Rotation(float[] q) => q == null ? new Quaternion { W = 1 } : new Quaternion { X = q[0], Y = q[1], Z = q[2], W = q[3] };
}

sealed class SkeletonServiceImpl(Frames frames, WatchdogServiceImpl watchdog) : SkeletonService.SkeletonServiceBase
{
    readonly ConcurrentDictionary<string, HandsInfoRequest> _hands = new();
    readonly ConcurrentDictionary<string, MultiControllerInfoRequest> _controllers = new();
    volatile string _recording;

    SkeletonReply Reply(long step, SkeletonLine skeleton)
    {
        var reply = new SkeletonReply
        {
            Id = skeleton.Id,
            Positions = Wire.Bytes(skeleton.Positions),
            Confidence = Wire.Bytes(skeleton.Confidence),
            CaptureTime = frames.CaptureTime(step)
        };
        if (_hands.TryGetValue(skeleton.Id, out var hands))
        {
            reply.DeviceId = hands.DeviceId;
            reply.CharacterPrefab = hands.CharacterPrefab;
            reply.HasHeadLocalRotation = hands.HeadLocalRotation != null;
            reply.HeadLocalRotation = hands.HeadLocalRotation;
            reply.HasWristPositions = hands.LeftWristPosition != null || hands.RightWristPosition != null;
            reply.LeftWristPosition = hands.LeftWristPosition;
            reply.RightWristPosition = hands.RightWristPosition;
            reply.LeftHandRotation = hands.LeftHandRotation;
            reply.RightHandRotation = hands.RightHandRotation;
            reply.LeftHandPositions = hands.LeftHandPositions;
            reply.RightHandPositions = hands.RightHandPositions;
            reply.LeftHandRawPositions = hands.LeftHandRawPositions;
            reply.RightHandRawPositions = hands.RightHandRawPositions;
        }
        if (_controllers.TryGetValue(skeleton.Id, out var controllers))
            reply.MultiControllerInfo = controllers;
        return reply;
    }

    /// <summary>Each skeleton of each frame from now on, while tracking runs.</summary>
    public override Task Register(Empty request, IServerStreamWriter<SkeletonReply> responseStream, ServerCallContext context) =>
        frames.Play(async (step, frame) =>
        {
            if (!watchdog.IsTracking) return;
            foreach (var skeleton in frame.Skeletons)
                await responseStream.WriteAsync(Reply(step, skeleton));
        }, context.CancellationToken);

    /// <summary>The first skeleton of the frame playing now; an empty reply while tracking is off.</summary>
    public override Task<SkeletonReply> GetSkeleton(Empty request, ServerCallContext context)
    {
        var (step, frame, _) = frames.Now();
        var skeleton = watchdog.IsTracking ? frame.Skeletons.FirstOrDefault() : null;
        return Task.FromResult(skeleton == null ? new SkeletonReply() : Reply(step, skeleton));
    }

    public override Task<Empty> SendHands(HandsInfoRequest request, ServerCallContext context)
    {
        _hands[request.SkeletonId] = request;
        return Task.FromResult(new Empty());
    }

    public override Task<Empty> SendControllerInfo(MultiControllerInfoRequest request, ServerCallContext context)
    {
        _controllers[request.SkeletonId] = request;
        return Task.FromResult(new Empty());
    }

    public override Task<Empty> StartRecording(StringMessage request, ServerCallContext context)
    {
        _recording = request.Value;
        Console.WriteLine($"Skeleton recording started: {request.Value}");
        return Task.FromResult(new Empty());
    }

    public override Task<Empty> StopRecording(Empty request, ServerCallContext context)
    {
        Console.WriteLine($"Skeleton recording stopped: {_recording}");
        _recording = null;
        return Task.FromResult(new Empty());
    }

    public override Task<BoolMessage> GetIsRecording(Empty request, ServerCallContext context) =>
        Task.FromResult(new BoolMessage { Value = _recording != null });
}
