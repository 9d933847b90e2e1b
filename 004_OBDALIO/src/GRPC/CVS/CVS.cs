/*
 * Defines two protobuf message types: MarkersMessage, a list of MarkerSettingsMessage entries, and
 * FrameMessage, a capture time plus lists of SkeletonReply and ObjectDetectionReply entries. Each
 * type serializes by calling CalculateSize for its length, then WriteTo, which emits fields in
 * field-number order and then any unknown fields. Parsing goes through the static Parser, which
 * creates an empty instance and fills it with MergeFrom(CodedInputStream). Tags that are not
 * recognized are kept in _unknownFields, so they survive a parse and re-serialize round trip. Also
 * suppresses the C# warnings for missing XML docs (1591), obsolete members (0612) and
 * CLS-compliance attributes (3021).
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace OBDALIO.GRPC.CVS {
#region Messages
/// <summary>
/// Markers message
/// </summary>	
public sealed partial class MarkersMessage : pb::IMessage<MarkersMessage> {
  /// <summary>
  /// Every parse starts from a fresh instance built by this factory, so nothing leaks between
  /// parses.
  /// </summary>
  private static readonly pb::MessageParser<MarkersMessage> _parser = new pb::MessageParser<MarkersMessage>(() => new MarkersMessage());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<MarkersMessage> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Looks the descriptor up by its position in the file's message list, so it stays correct only
    // while that order holds.
    get { return global::OBDALIO.GRPC.CVS.CvsReflection.Descriptor.MessageTypes[43]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public MarkersMessage() {
    OnConstruction();
  }

  /// <summary>
  /// A hook for other parts of this partial class; the call has no effect unless one of them
  /// implements it.
  /// </summary>
  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public MarkersMessage(MarkersMessage other) : this() {
    // Builds a new list through Clone, so adding to or removing from the copy's Markers does not
    // change the source's list.
    markers_ = other.markers_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public MarkersMessage Clone() {
    return new MarkersMessage(this);
  }

  /// <summary>Field number for the "markers" field.</summary>
  public const int MarkersFieldNumber = 1;
  /// <summary>
  /// Tag 10 is field 1 with wire type 2 (length-delimited): (1 &lt;&lt; 3) | 2 = 10.
  /// </summary>
  private static readonly pb::FieldCodec<global::OBDALIO.GRPC.CVS.MarkerSettingsMessage> _repeated_markers_codec
      = pb::FieldCodec.ForMessage(10, global::OBDALIO.GRPC.CVS.MarkerSettingsMessage.Parser);
  private readonly pbc::RepeatedField<global::OBDALIO.GRPC.CVS.MarkerSettingsMessage> markers_ = new pbc::RepeatedField<global::OBDALIO.GRPC.CVS.MarkerSettingsMessage>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::OBDALIO.GRPC.CVS.MarkerSettingsMessage> Markers {
    get { return markers_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as MarkersMessage);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(MarkersMessage other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (!markers_.Equals(other.markers_)) return false;
    // Unknown fields take part in equality, so two messages with the same markers but different
    // unparsed data are not equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in each part, so equal messages (same list, same unknown fields) give
    // equal hashes.
    int hash = 1;
    hash ^= markers_.GetHashCode();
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
    markers_.WriteTo(output, _repeated_markers_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    size += markers_.CalculateSize(_repeated_markers_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(MarkersMessage other) {
    if (other == null) {
      return;
    }
    // Appends rather than replaces: merging a message with 3 markers into one with 2 leaves 5.
    markers_.Add(other.markers_);
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unrecognized tags are skipped into _unknownFields instead of failing, so data from
          // newer schema versions is not lost.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          markers_.AddEntriesFrom(input, _repeated_markers_codec);
          break;
        }
      }
    }
  }

}

/// <summary>
/// Frame message
/// </summary>	
public sealed partial class FrameMessage : pb::IMessage<FrameMessage> {
  private static readonly pb::MessageParser<FrameMessage> _parser = new pb::MessageParser<FrameMessage>(() => new FrameMessage());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<FrameMessage> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::OBDALIO.GRPC.CVS.CvsReflection.Descriptor.MessageTypes[44]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public FrameMessage() {
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public FrameMessage(FrameMessage other) : this() {
    // CaptureTime is a double, so plain assignment copies it; only the two lists need Clone.
    captureTime_ = other.captureTime_;
    skeletonFrame_ = other.skeletonFrame_.Clone();
    objectDetectionFrame_ = other.objectDetectionFrame_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public FrameMessage Clone() {
    return new FrameMessage(this);
  }

  /// <summary>Field number for the "captureTime" field.</summary>
  public const int CaptureTimeFieldNumber = 1;
  private double captureTime_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public double CaptureTime {
    get { return captureTime_; }
    set {
      captureTime_ = value;
    }
  }

  /// <summary>Field number for the "skeletonFrame" field.</summary>
  public const int SkeletonFrameFieldNumber = 2;
  /// <summary>
  /// Tag 18 is field 2, length-delimited: (2 &lt;&lt; 3) | 2 = 18. Each SkeletonReply is written as
  /// its own length-prefixed entry.
  /// </summary>
  private static readonly pb::FieldCodec<global::OBDALIO.GRPC.CVS.SkeletonReply> _repeated_skeletonFrame_codec
      = pb::FieldCodec.ForMessage(18, global::OBDALIO.GRPC.CVS.SkeletonReply.Parser);
  private readonly pbc::RepeatedField<global::OBDALIO.GRPC.CVS.SkeletonReply> skeletonFrame_ = new pbc::RepeatedField<global::OBDALIO.GRPC.CVS.SkeletonReply>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::OBDALIO.GRPC.CVS.SkeletonReply> SkeletonFrame {
    get { return skeletonFrame_; }
  }

  /// <summary>Field number for the "objectDetectionFrame" field.</summary>
  public const int ObjectDetectionFrameFieldNumber = 3;
  /// <summary>
  /// Tag 26 is field 3, length-delimited: (3 &lt;&lt; 3) | 2 = 26.
  /// </summary>
  private static readonly pb::FieldCodec<global::OBDALIO.GRPC.CVS.ObjectDetectionReply> _repeated_objectDetectionFrame_codec
      = pb::FieldCodec.ForMessage(26, global::OBDALIO.GRPC.CVS.ObjectDetectionReply.Parser);
  private readonly pbc::RepeatedField<global::OBDALIO.GRPC.CVS.ObjectDetectionReply> objectDetectionFrame_ = new pbc::RepeatedField<global::OBDALIO.GRPC.CVS.ObjectDetectionReply>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::OBDALIO.GRPC.CVS.ObjectDetectionReply> ObjectDetectionFrame {
    get { return objectDetectionFrame_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as FrameMessage);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(FrameMessage other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Compares the bit patterns of the doubles, so NaN equals NaN while 0.0 and -0.0 differ,
    // unlike the == operator.
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(CaptureTime, other.CaptureTime)) return false;
    if(!skeletonFrame_.Equals(other.skeletonFrame_)) return false;
    if(!objectDetectionFrame_.Equals(other.objectDetectionFrame_)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // A zero capture time adds nothing, the same as an unset field in proto3.
    if (CaptureTime != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(CaptureTime);
    hash ^= skeletonFrame_.GetHashCode();
    hash ^= objectDetectionFrame_.GetHashCode();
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
    // Proto3 leaves default values off the wire, so a capture time equal to 0 is omitted and reads
    // back as 0 anyway.
    if (CaptureTime != 0D) {
      // Tag 9 is field 1 with wire type 1 (fixed 64-bit): (1 << 3) | 1 = 9.
      output.WriteRawTag(9);
      output.WriteDouble(CaptureTime);
    }
    skeletonFrame_.WriteTo(output, _repeated_skeletonFrame_codec);
    objectDetectionFrame_.WriteTo(output, _repeated_objectDetectionFrame_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (CaptureTime != 0D) {
      // One byte for tag 9 plus eight bytes for the fixed-width double; this must match what
      // WriteTo writes.
      size += 1 + 8;
    }
    size += skeletonFrame_.CalculateSize(_repeated_skeletonFrame_codec);
    size += objectDetectionFrame_.CalculateSize(_repeated_objectDetectionFrame_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(FrameMessage other) {
    if (other == null) {
      return;
    }
    // A zero capture time in other counts as unset, so it never overwrites a nonzero value here.
    if (other.CaptureTime != 0D) {
      CaptureTime = other.CaptureTime;
    }
    // Both lists are appended in order after the existing entries, matching how repeated fields
    // concatenate when serialized messages are joined.
    skeletonFrame_.Add(other.skeletonFrame_);
    objectDetectionFrame_.Add(other.objectDetectionFrame_);
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 9: {
          // If field 1 occurs more than once in the input, the last value read wins.
          CaptureTime = input.ReadDouble();
          break;
        }
        case 18: {
          // AddEntriesFrom reads one length-prefixed SkeletonReply per occurrence of tag 18 and
          // adds it to the list.
          skeletonFrame_.AddEntriesFrom(input, _repeated_skeletonFrame_codec);
          break;
        }
        case 26: {
          objectDetectionFrame_.AddEntriesFrom(input, _repeated_objectDetectionFrame_codec);
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
