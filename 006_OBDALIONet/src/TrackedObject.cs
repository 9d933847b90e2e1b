using System.Numerics;

namespace OBDALIO.Net;

/// <summary>A tracked object: a non-person object the server found in a frame, reported through
/// <see cref="IObjectDetectionClient"/>.</summary>
public sealed class TrackedObject
{
    /// <summary>
    /// Only the library constructs these. All values are set here once and never change afterwards.
    /// </summary>
    internal TrackedObject(
        string id, string name, Vector3 position, Quaternion rotation,
        DateTimeOffset captureTime, DateTimeOffset receivedTime)
    {
        Id = id;
        Name = name;
        Position = position;
        Rotation = rotation;
        CaptureTime = captureTime;
        ReceivedTime = receivedTime;
    }

    /// <summary>The server's identifier of the object.</summary>
    public string Id { get; }

    /// <summary>What the server recognised the object as.</summary>
    public string Name { get; }

    /// <summary>Position of the object in the tracking volume.</summary>
    public Vector3 Position { get; }

    /// <summary>Orientation of the object in the tracking volume.</summary>
    public Quaternion Rotation { get; }

    /// <summary>Time at which the sample was captured.</summary>
    public DateTimeOffset CaptureTime { get; }

    /// <summary>Local time on this computer at which the sample was received.</summary>
    public DateTimeOffset ReceivedTime { get; }
}
