/*
 * Turns CVS skeleton and object detection replies into the library's value types. Wire unpacks the
 * packed byte fields and the Unix-seconds capture time. Each result carries both the time the
 * message was captured and the receive time the caller passes in.
 */
using System.Numerics;
using Google.Protobuf;
using CVS = OBDALIO.GRPC.CVS;

namespace OBDALIO.Net.Internal;

/// <summary>Converts CVS skeleton messages into friendly value types.</summary>
internal static class SkeletonDecoder {
    public static Skeleton Decode(CVS.SkeletonReply reply, DateTimeOffset receivedTime) {
        var positions = Wire.ToVector3s(reply.Positions);
        var confidence = Wire.ToFloats(reply.Confidence);
        // A hand whose byte field unpacks to no positions becomes null rather than an empty
        // HandPose.
        HandPose? left = ToHand(reply.LeftHandRawPositions);
        HandPose? right = ToHand(reply.RightHandRawPositions);
        DateTimeOffset captureTime = Wire.FromUnixSeconds(reply.CaptureTime);
        return new Skeleton(reply.Id, reply.EntityId, reply.EntityDisplayName, reply.DeviceId,
            positions, confidence, left, right, captureTime, receivedTime);
    }

    private static HandPose? ToHand(ByteString bytes) {
        var positions = Wire.ToVector3s(bytes);
        return positions.Length == 0 ? null : new HandPose(positions);
    }
}

/// <summary>Converts CVS object detection messages into friendly value types.</summary>
internal static class ObjectDetectionDecoder {
    public static IEnumerable<TrackedObject> Decode(CVS.ObjectDetectionReply reply, DateTimeOffset receivedTime) {
        DateTimeOffset captureTime = Wire.FromUnixSeconds(reply.CaptureTime);
        // The array has exactly the reply's item count, so an empty reply gives an empty sequence,
        // not null. Every item shares the reply's single capture time.
        var items = new TrackedObject[reply.Items.Count];
        for (var i = 0; i < items.Length; i++) {
            CVS.TrackedObject item = reply.Items[i];
            Vector3 position = Wire.ToVector3(item.Position);
            Quaternion rotation = Wire.ToQuaternion(item.Rotation);
            items[i] = new TrackedObject(item.Id, item.Name, position, rotation, captureTime, receivedTime);
        }
        return items;
    }
}
