/*
 * Numbers hand joints for protobuf messages: zero means no joint, 1 and 2 are the wrist and palm,
 * and then each finger gets a contiguous block ordered from its base to its tip.
 */
using pb = global::Google.Protobuf.Reflection;

namespace OBDALIO.GRPC.DGS {

  /// <summary>
  /// Holder for enum OBDALIO.GRPC.DGS.HandJoints in hand_joints.proto
  /// </summary>
  public enum HandJoints {
    /// <summary>
    /// None is zero, so an unset field decodes to None and a missing joint never reads as Wrist.
    /// </summary>
    [pb::OriginalName("None")] None = 0,
    [pb::OriginalName("Wrist")] Wrist = 1,
    [pb::OriginalName("Palm")] Palm = 2,
    /// <summary>
    /// The thumb has four entries, 3 to 6, and no knuckle member, which sets where the other
    /// fingers' blocks start.
    /// </summary>
    [pb::OriginalName("ThumbMetacarpalJoint")] ThumbMetacarpalJoint = 3,
    [pb::OriginalName("ThumbProximalJoint")] ThumbProximalJoint = 4,
    [pb::OriginalName("ThumbDistalJoint")] ThumbDistalJoint = 5,
    [pb::OriginalName("ThumbTip")] ThumbTip = 6,
    /// <summary>
    /// Each remaining finger has five entries starting at 7 + 5 × f, with f from 0 for index to 3
    /// for pinky, so ring starts at 7 + 10 = 17.
    /// </summary>
    [pb::OriginalName("IndexMetacarpal")] IndexMetacarpal = 7,
    [pb::OriginalName("IndexKnuckle")] IndexKnuckle = 8,
    [pb::OriginalName("IndexMiddleJoint")] IndexMiddleJoint = 9,
    [pb::OriginalName("IndexDistalJoint")] IndexDistalJoint = 10,
    [pb::OriginalName("IndexTip")] IndexTip = 11,
    [pb::OriginalName("MiddleMetacarpal")] MiddleMetacarpal = 12,
    [pb::OriginalName("MiddleKnuckle")] MiddleKnuckle = 13,
    [pb::OriginalName("MiddleMiddleJoint")] MiddleMiddleJoint = 14,
    [pb::OriginalName("MiddleDistalJoint")] MiddleDistalJoint = 15,
    [pb::OriginalName("MiddleTip")] MiddleTip = 16,
    [pb::OriginalName("RingMetacarpal")] RingMetacarpal = 17,
    [pb::OriginalName("RingKnuckle")] RingKnuckle = 18,
    [pb::OriginalName("RingMiddleJoint")] RingMiddleJoint = 19,
    [pb::OriginalName("RingDistalJoint")] RingDistalJoint = 20,
    [pb::OriginalName("RingTip")] RingTip = 21,
    [pb::OriginalName("PinkyMetacarpal")] PinkyMetacarpal = 22,
    [pb::OriginalName("PinkyKnuckle")] PinkyKnuckle = 23,
    [pb::OriginalName("PinkyMiddleJoint")] PinkyMiddleJoint = 24,
    [pb::OriginalName("PinkyDistalJoint")] PinkyDistalJoint = 25,
    [pb::OriginalName("PinkyTip")] PinkyTip = 26,
  }

}
