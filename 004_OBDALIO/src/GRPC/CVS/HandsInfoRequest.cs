/*
 * Holds a twelve-field protobuf message and converts it to and from the protobuf wire format. The
 * fields are strings, opaque ByteString blobs and three nested messages, two Vector3 and one
 * Quaternion. Strings and blobs treat empty as unset, while the nested messages treat null as
 * unset. WriteTo, CalculateSize, Equals, GetHashCode and both MergeFrom overloads all test
 * presence in these same two ways, so sizes, bytes and equality stay consistent. Tags the schema
 * does not list are kept in _unknownFields and written back out.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace OBDALIO.GRPC.CVS {
#region Messages
/// <summary>
/// hands data part
/// </summary>
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString()}")]
public sealed class HandsInfoRequest : pb::IMessage<HandsInfoRequest>
{
  /// <summary>
  /// Shared parser whose factory builds an empty instance for each parse.
  /// </summary>
  private static readonly pb::MessageParser<HandsInfoRequest> _parser = new pb::MessageParser<HandsInfoRequest>(() => new HandsInfoRequest());
  /// <summary>
  /// Null until a parse or merge meets an unlisted tag; every reader checks for null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<HandsInfoRequest> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 5 must match this message's position in the descriptor that CvsReflection loads.
    get { return global::OBDALIO.GRPC.CVS.CvsReflection.Descriptor.MessageTypes[5]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public HandsInfoRequest() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public HandsInfoRequest(HandsInfoRequest other) : this() {
    // Strings and ByteStrings are immutable, so sharing them is enough. The three nested messages
    // are cloned, or stay null when the source has none, so editing a copy's wrist or head does
    // not reach the original.
    skeletonId_ = other.skeletonId_;
    leftWristPosition_ = other.leftWristPosition_ != null ? other.leftWristPosition_.Clone() : null;
    rightWristPosition_ = other.rightWristPosition_ != null ? other.rightWristPosition_.Clone() : null;
    leftHandRotation_ = other.leftHandRotation_;
    rightHandRotation_ = other.rightHandRotation_;
    headLocalRotation_ = other.headLocalRotation_ != null ? other.headLocalRotation_.Clone() : null;
    leftHandPositions_ = other.leftHandPositions_;
    rightHandPositions_ = other.rightHandPositions_;
    deviceId_ = other.deviceId_;
    characterPrefab_ = other.characterPrefab_;
    leftHandRawPositions_ = other.leftHandRawPositions_;
    rightHandRawPositions_ = other.rightHandRawPositions_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public HandsInfoRequest Clone() {
    // Deep copy made through the copy constructor above.
    return new HandsInfoRequest(this);
  }

  /// <summary>Field number for the "SkeletonId" field.</summary>
  public const int SkeletonIdFieldNumber = 1;
  /// <summary>
  /// An empty string marks the field as unset, and the setter rejects null so the Length checks
  /// never meet null.
  /// </summary>
  private string skeletonId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string SkeletonId {
    get { return skeletonId_; }
    set {
      skeletonId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "LeftWristPosition" field.</summary>
  public const int LeftWristPositionFieldNumber = 2;
  /// <summary>
  /// Null means absent. Unlike the string and bytes setters, this one accepts null, which clears
  /// the field so WriteTo skips it.
  /// </summary>
  private global::OBDALIO.Core.Vector3 leftWristPosition_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::OBDALIO.Core.Vector3 LeftWristPosition {
    get { return leftWristPosition_; }
    set {
      leftWristPosition_ = value;
    }
  }

  /// <summary>Field number for the "RightWristPosition" field.</summary>
  public const int RightWristPositionFieldNumber = 3;
  private global::OBDALIO.Core.Vector3 rightWristPosition_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::OBDALIO.Core.Vector3 RightWristPosition {
    get { return rightWristPosition_; }
    set {
      rightWristPosition_ = value;
    }
  }

  /// <summary>Field number for the "LeftHandRotation" field.</summary>
  public const int LeftHandRotationFieldNumber = 4;
  /// <summary>
  /// Opaque byte payload that defaults to ByteString.Empty; the setter refuses null.
  /// </summary>
  private pb::ByteString leftHandRotation_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString LeftHandRotation {
    get { return leftHandRotation_; }
    set {
      leftHandRotation_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "RightHandRotation" field.</summary>
  public const int RightHandRotationFieldNumber = 5;
  private pb::ByteString rightHandRotation_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString RightHandRotation {
    get { return rightHandRotation_; }
    set {
      rightHandRotation_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "HeadLocalRotation" field.</summary>
  public const int HeadLocalRotationFieldNumber = 6;
  /// <summary>
  /// Nested message that stays null while absent; both MergeFrom overloads create it on demand.
  /// </summary>
  private global::OBDALIO.Core.Quaternion headLocalRotation_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::OBDALIO.Core.Quaternion HeadLocalRotation {
    get { return headLocalRotation_; }
    set {
      headLocalRotation_ = value;
    }
  }

  /// <summary>Field number for the "LeftHandPositions" field.</summary>
  public const int LeftHandPositionsFieldNumber = 7;
  /// <summary>
  /// Position data is kept as raw bytes, and this class neither checks nor interprets its layout.
  /// </summary>
  private pb::ByteString leftHandPositions_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString LeftHandPositions {
    get { return leftHandPositions_; }
    set {
      leftHandPositions_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "RightHandPositions" field.</summary>
  public const int RightHandPositionsFieldNumber = 8;
  private pb::ByteString rightHandPositions_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString RightHandPositions {
    get { return rightHandPositions_; }
    set {
      rightHandPositions_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "DeviceId" field.</summary>
  public const int DeviceIdFieldNumber = 9;
  private string deviceId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string DeviceId {
    get { return deviceId_; }
    set {
      deviceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "CharacterPrefab" field.</summary>
  public const int CharacterPrefabFieldNumber = 10;
  private string characterPrefab_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string CharacterPrefab {
    get { return characterPrefab_; }
    set {
      characterPrefab_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "LeftHandRawPositions" field.</summary>
  public const int LeftHandRawPositionsFieldNumber = 11;
  /// <summary>
  /// The raw variants in fields 11 and 12 are stored independently of fields 7 and 8, and nothing
  /// here ties their lengths together.
  /// </summary>
  private pb::ByteString leftHandRawPositions_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString LeftHandRawPositions {
    get { return leftHandRawPositions_; }
    set {
      leftHandRawPositions_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "RightHandRawPositions" field.</summary>
  public const int RightHandRawPositionsFieldNumber = 12;
  private pb::ByteString rightHandRawPositions_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString RightHandRawPositions {
    get { return rightHandRawPositions_; }
    set {
      rightHandRawPositions_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // A non-HandsInfoRequest argument becomes null through 'as' and so compares unequal.
    return Equals(other as HandsInfoRequest);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(HandsInfoRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (SkeletonId != other.SkeletonId) return false;
    // object.Equals handles null on either side. Two nulls match, one null against a set value
    // does not, and otherwise the nested message's own Equals decides.
    if (!object.Equals(LeftWristPosition, other.LeftWristPosition)) return false;
    if (!object.Equals(RightWristPosition, other.RightWristPosition)) return false;
    // ByteString equality compares content, not reference.
    if (LeftHandRotation != other.LeftHandRotation) return false;
    if (RightHandRotation != other.RightHandRotation) return false;
    if (!object.Equals(HeadLocalRotation, other.HeadLocalRotation)) return false;
    if (LeftHandPositions != other.LeftHandPositions) return false;
    if (RightHandPositions != other.RightHandPositions) return false;
    if (DeviceId != other.DeviceId) return false;
    if (CharacterPrefab != other.CharacterPrefab) return false;
    if (LeftHandRawPositions != other.LeftHandRawPositions) return false;
    if (RightHandRawPositions != other.RightHandRawPositions) return false;
    // Unknown fields count too, so two messages that differ only in unlisted tags are unequal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (SkeletonId.Length != 0) hash ^= SkeletonId.GetHashCode();
    // Nested messages are tested on the field rather than the property because null is their unset
    // state; an absent wrist adds nothing to the hash.
    if (leftWristPosition_ != null) hash ^= LeftWristPosition.GetHashCode();
    if (rightWristPosition_ != null) hash ^= RightWristPosition.GetHashCode();
    if (LeftHandRotation.Length != 0) hash ^= LeftHandRotation.GetHashCode();
    if (RightHandRotation.Length != 0) hash ^= RightHandRotation.GetHashCode();
    if (headLocalRotation_ != null) hash ^= HeadLocalRotation.GetHashCode();
    if (LeftHandPositions.Length != 0) hash ^= LeftHandPositions.GetHashCode();
    if (RightHandPositions.Length != 0) hash ^= RightHandPositions.GetHashCode();
    if (DeviceId.Length != 0) hash ^= DeviceId.GetHashCode();
    if (CharacterPrefab.Length != 0) hash ^= CharacterPrefab.GetHashCode();
    if (LeftHandRawPositions.Length != 0) hash ^= LeftHandRawPositions.GetHashCode();
    if (RightHandRawPositions.Length != 0) hash ^= RightHandRawPositions.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Fields are written in field-number order and only when set. Every tag here is
    // length-delimited: 10 = 1 << 3 | 2, up to 98 = 12 << 3 | 2.
    if (SkeletonId.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(SkeletonId);
    }
    if (leftWristPosition_ != null) {
      // A present nested message is written even when all its own fields are default, because
      // presence here is decided by null, not by content. WriteMessage adds the length prefix.
      output.WriteRawTag(18);
      output.WriteMessage(LeftWristPosition);
    }
    if (rightWristPosition_ != null) {
      output.WriteRawTag(26);
      output.WriteMessage(RightWristPosition);
    }
    if (LeftHandRotation.Length != 0) {
      output.WriteRawTag(34);
      output.WriteBytes(LeftHandRotation);
    }
    if (RightHandRotation.Length != 0) {
      output.WriteRawTag(42);
      output.WriteBytes(RightHandRotation);
    }
    if (headLocalRotation_ != null) {
      output.WriteRawTag(50);
      output.WriteMessage(HeadLocalRotation);
    }
    if (LeftHandPositions.Length != 0) {
      output.WriteRawTag(58);
      output.WriteBytes(LeftHandPositions);
    }
    if (RightHandPositions.Length != 0) {
      output.WriteRawTag(66);
      output.WriteBytes(RightHandPositions);
    }
    if (DeviceId.Length != 0) {
      output.WriteRawTag(74);
      output.WriteString(DeviceId);
    }
    if (CharacterPrefab.Length != 0) {
      output.WriteRawTag(82);
      output.WriteString(CharacterPrefab);
    }
    if (LeftHandRawPositions.Length != 0) {
      output.WriteRawTag(90);
      output.WriteBytes(LeftHandRawPositions);
    }
    if (RightHandRawPositions.Length != 0) {
      output.WriteRawTag(98);
      output.WriteBytes(RightHandRawPositions);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    // Each set field costs a one-byte tag, since all twelve tags are below 128, plus the length
    // prefix and content from the Compute helper. For example, a 10-character ASCII SkeletonId
    // costs 1 + 1 + 10 = 12.
    if (SkeletonId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(SkeletonId);
    }
    if (leftWristPosition_ != null) {
      // ComputeMessageSize adds the nested message's own size and its length prefix, so it must
      // stay in step with WriteMessage in WriteTo.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(LeftWristPosition);
    }
    if (rightWristPosition_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(RightWristPosition);
    }
    if (LeftHandRotation.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeBytesSize(LeftHandRotation);
    }
    if (RightHandRotation.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeBytesSize(RightHandRotation);
    }
    if (headLocalRotation_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(HeadLocalRotation);
    }
    if (LeftHandPositions.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeBytesSize(LeftHandPositions);
    }
    if (RightHandPositions.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeBytesSize(RightHandPositions);
    }
    if (DeviceId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(DeviceId);
    }
    if (CharacterPrefab.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(CharacterPrefab);
    }
    if (LeftHandRawPositions.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeBytesSize(LeftHandRawPositions);
    }
    if (RightHandRawPositions.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeBytesSize(RightHandRawPositions);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(HandsInfoRequest other) {
    // A null source is ignored rather than thrown on.
    if (other == null) {
      return;
    }
    // Strings and blobs replace the current value only when the source's value is non-empty, so an
    // empty field in other never erases data here.
    if (other.SkeletonId.Length != 0) {
      SkeletonId = other.SkeletonId;
    }
    // Nested messages are merged field by field rather than replaced. A missing target is created
    // first and then receives the source's set fields, so values already here that the source
    // leaves at default survive.
    if (other.leftWristPosition_ != null) {
      if (leftWristPosition_ == null) {
        LeftWristPosition = new global::OBDALIO.Core.Vector3();
      }
      LeftWristPosition.MergeFrom(other.LeftWristPosition);
    }
    if (other.rightWristPosition_ != null) {
      if (rightWristPosition_ == null) {
        RightWristPosition = new global::OBDALIO.Core.Vector3();
      }
      RightWristPosition.MergeFrom(other.RightWristPosition);
    }
    if (other.LeftHandRotation.Length != 0) {
      LeftHandRotation = other.LeftHandRotation;
    }
    if (other.RightHandRotation.Length != 0) {
      RightHandRotation = other.RightHandRotation;
    }
    if (other.headLocalRotation_ != null) {
      if (headLocalRotation_ == null) {
        HeadLocalRotation = new global::OBDALIO.Core.Quaternion();
      }
      HeadLocalRotation.MergeFrom(other.HeadLocalRotation);
    }
    if (other.LeftHandPositions.Length != 0) {
      LeftHandPositions = other.LeftHandPositions;
    }
    if (other.RightHandPositions.Length != 0) {
      RightHandPositions = other.RightHandPositions;
    }
    if (other.DeviceId.Length != 0) {
      DeviceId = other.DeviceId;
    }
    if (other.CharacterPrefab.Length != 0) {
      CharacterPrefab = other.CharacterPrefab;
    }
    if (other.LeftHandRawPositions.Length != 0) {
      LeftHandRawPositions = other.LeftHandRawPositions;
    }
    if (other.RightHandRawPositions.Length != 0) {
      RightHandRawPositions = other.RightHandRawPositions;
    }
    // Combines this message's unknown fields with the source's.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at end of input, which stops the loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Unlisted tags are stored, not skipped, so WriteTo can emit them again.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          SkeletonId = input.ReadString();
          break;
        }
        case 18: {
          // A repeated tag 18 merges into the existing Vector3 instead of replacing it, matching
          // MergeFrom(HandsInfoRequest).
          if (leftWristPosition_ == null) {
            LeftWristPosition = new global::OBDALIO.Core.Vector3();
          }
          input.ReadMessage(LeftWristPosition);
          break;
        }
        case 26: {
          if (rightWristPosition_ == null) {
            RightWristPosition = new global::OBDALIO.Core.Vector3();
          }
          input.ReadMessage(RightWristPosition);
          break;
        }
        case 34: {
          // Bytes and strings, by contrast, are replaced outright, so the last occurrence in the
          // input wins.
          LeftHandRotation = input.ReadBytes();
          break;
        }
        case 42: {
          RightHandRotation = input.ReadBytes();
          break;
        }
        case 50: {
          // Same create-then-merge step as the wrists, so several head rotation entries in one
          // input combine into one Quaternion.
          if (headLocalRotation_ == null) {
            HeadLocalRotation = new global::OBDALIO.Core.Quaternion();
          }
          input.ReadMessage(HeadLocalRotation);
          break;
        }
        case 58: {
          LeftHandPositions = input.ReadBytes();
          break;
        }
        case 66: {
          RightHandPositions = input.ReadBytes();
          break;
        }
        case 74: {
          DeviceId = input.ReadString();
          break;
        }
        case 82: {
          CharacterPrefab = input.ReadString();
          break;
        }
        case 90: {
          LeftHandRawPositions = input.ReadBytes();
          break;
        }
        case 98: {
          RightHandRawPositions = input.ReadBytes();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
