using System.Numerics;

namespace OBDALIO.Net;

/// <summary>
/// Body skeleton reported by the server's pose estimation service.
/// </summary>
public sealed class Skeleton
{
    /// <summary>
    /// These arrays back the index lookups, and the public lists below wrap the same arrays, so
    /// nothing is copied.
    /// </summary>
    readonly Vector3[] _positions;
    readonly float[] _confidences;

    /// <summary>
    /// Gets the server-assigned skeleton identifier.
    /// </summary>
    public string Id { get; }

    /// <summary>
    /// Gets the server entity identifier associated with this skeleton, if supplied.
    /// </summary>
    public string EntityId { get; }

    /// <summary>
    /// Gets the display name of the associated entity, if supplied.
    /// </summary>
    public string EntityDisplayName { get; }

    /// <summary>
    /// Gets the device identifier for this skeleton.
    /// </summary>
    public string DeviceId { get; }

    /// <summary>
    /// Gets the raw 3D landmark positions.
    /// </summary>
    public IReadOnlyList<Vector3> Positions { get; }

    /// <summary>
    /// Gets per-landmark confidence, when the server supplied it.
    /// </summary>
    public IReadOnlyList<float> Confidences { get; }

    /// <summary>
    /// Gets the optional left-hand pose.
    /// </summary>
    public HandPose? LeftHand { get; }

    /// <summary>
    /// Gets the optional right-hand pose.
    /// </summary>
    public HandPose? RightHand { get; }

    /// <summary>
    /// Gets the capture time reported by the server.
    /// </summary>
    public DateTimeOffset CaptureTime { get; }

    /// <summary>
    /// Gets the local time at which this skeleton message was received.
    /// </summary>
    public DateTimeOffset ReceivedTime { get; }

    internal Skeleton(
        string id,
        string entityId,
        string entityDisplayName,
        string deviceId,
        Vector3[] positions,
        float[] confidences,
        HandPose? leftHand,
        HandPose? rightHand,
        DateTimeOffset captureTime,
        DateTimeOffset receivedTime)
    {
        Id = id;
        EntityId = entityId;
        EntityDisplayName = entityDisplayName;
        DeviceId = deviceId;
        _positions = positions;
        _confidences = confidences;
        Positions = Array.AsReadOnly(positions);
        Confidences = Array.AsReadOnly(confidences);
        LeftHand = leftHand;
        RightHand = rightHand;
        CaptureTime = captureTime;
        ReceivedTime = receivedTime;
    }

    /// <summary>
    /// Gets the position for a known body joint.
    /// </summary>
    public Vector3 GetPosition(Joint joint)
    {
        // The joint's enum value is the array index. Negative or out-of-range values, such as a
        // skeleton with fewer landmarks, return Vector3.Zero instead of throwing.
        int index = (int)joint;
        return index < 0 || index >= _positions.Length
            ? Vector3.Zero
            : _positions[index];
    }

    /// <summary>
    /// Gets the reported confidence for a known body joint.
    /// </summary>
    public float GetConfidence(Joint joint)
    {
        // A missing entry, including when no confidences were sent at all, reads as 0 instead of
        // throwing.
        int index = (int)joint;
        return index < 0 || index >= _confidences.Length
            ? 0
            : _confidences[index];
    }

    /// <summary>
    /// Obtains a joint position and reports whether it is usable: a positive confidence when
    /// confidences are present, otherwise a non-zero position.
    /// </summary>
    public bool TryGetPosition(Joint joint, out Vector3 position)
    {
        // Without confidences, a joint exactly at the origin counts as unusable. With confidences,
        // only a positive value counts, whatever the position. For example, confidence 0 with
        // position (1,2,3) returns false.
        position = GetPosition(joint);
        return _confidences.Length == 0
            ? position != Vector3.Zero
            : GetConfidence(joint) > 0;
    }
}
