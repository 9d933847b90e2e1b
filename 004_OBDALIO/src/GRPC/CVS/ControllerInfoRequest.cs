/*
 * Holds one controller state as a protobuf message and converts it to and from the protobuf wire
 * format. The message has a detection flag, two opaque byte blobs and two repeated enum lists.
 * Callers get instances from Parser or MergeFrom and serialize them with WriteTo. CalculateSize
 * must skip exactly the fields WriteTo skips so that the predicted length matches the bytes
 * written. Tags this schema does not list are kept in _unknownFields while parsing and written
 * back out, so a parse-and-write round trip preserves them. Equality and hashing also take those
 * unknown fields into account.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace OBDALIO.GRPC.CVS {
#region Messages
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString()}")]
public sealed class ControllerInfoRequest : pb::IMessage<ControllerInfoRequest>
{
  /// <summary>
  /// Shared parser whose factory makes a fresh empty instance for each parse. Parser exposes it.
  /// </summary>
  private static readonly pb::MessageParser<ControllerInfoRequest> _parser = new pb::MessageParser<ControllerInfoRequest>(() => new ControllerInfoRequest());
  /// <summary>
  /// Stays null until a parse or merge meets an unlisted tag, and every user of it checks for null
  /// first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<ControllerInfoRequest> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 6 picks this type from the descriptor's message list, so it must follow the order of
    // messages in the schema that CvsReflection loads.
    get { return global::OBDALIO.GRPC.CVS.CvsReflection.Descriptor.MessageTypes[6]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ControllerInfoRequest() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ControllerInfoRequest(ControllerInfoRequest other) : this() {
    // ByteString is immutable, so sharing the two blobs is enough, but each list is cloned so
    // later edits to one instance's lists don't show in the other.
    isDetected_ = other.isDetected_;
    localToWorldLH_ = other.localToWorldLH_;
    localToAnchorLH_ = other.localToAnchorLH_;
    buttons_ = other.buttons_.Clone();
    buttonStatus_ = other.buttonStatus_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ControllerInfoRequest Clone() {
    return new ControllerInfoRequest(this);
  }

  /// <summary>Field number for the "IsDetected" field.</summary>
  public const int IsDetectedFieldNumber = 1;
  private bool isDetected_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsDetected {
    get { return isDetected_; }
    set {
      isDetected_ = value;
    }
  }

  /// <summary>Field number for the "LocalToWorldLH" field.</summary>
  public const int LocalToWorldLHFieldNumber = 2;
  /// <summary>
  /// Defaults to ByteString.Empty rather than null, and the setter rejects null, so the Length
  /// checks elsewhere never meet null.
  /// </summary>
  private pb::ByteString localToWorldLH_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString LocalToWorldLH {
    get { return localToWorldLH_; }
    set {
      localToWorldLH_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "LocalToAnchorLH" field.</summary>
  public const int LocalToAnchorLHFieldNumber = 3;
  private pb::ByteString localToAnchorLH_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString LocalToAnchorLH {
    get { return localToAnchorLH_; }
    set {
      localToAnchorLH_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "Buttons" field.</summary>
  public const int ButtonsFieldNumber = 4;
  /// <summary>
  /// The tag 34 is field 4 with the length-delimited wire type (4 &lt;&lt; 3 | 2), which makes
  /// WriteTo emit all buttons as one packed block.
  /// </summary>
  private static readonly pb::FieldCodec<global::OBDALIO.GRPC.CVS.ControllerButton> _repeated_buttons_codec
      = pb::FieldCodec.ForEnum(34, x => (int) x, x => (global::OBDALIO.GRPC.CVS.ControllerButton) x);
  /// <summary>
  /// Readonly and exposed only through a getter, so callers change the list in place instead of
  /// replacing it.
  /// </summary>
  private readonly pbc::RepeatedField<global::OBDALIO.GRPC.CVS.ControllerButton> buttons_ = new pbc::RepeatedField<global::OBDALIO.GRPC.CVS.ControllerButton>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::OBDALIO.GRPC.CVS.ControllerButton> Buttons {
    get { return buttons_; }
  }

  /// <summary>Field number for the "ButtonStatus" field.</summary>
  public const int ButtonStatusFieldNumber = 5;
  /// <summary>
  /// Same packed scheme for field 5: 42 = 5 &lt;&lt; 3 | 2.
  /// </summary>
  private static readonly pb::FieldCodec<global::OBDALIO.GRPC.CVS.ControllerButtonStatus> _repeated_buttonStatus_codec
      = pb::FieldCodec.ForEnum(42, x => (int) x, x => (global::OBDALIO.GRPC.CVS.ControllerButtonStatus) x);
  private readonly pbc::RepeatedField<global::OBDALIO.GRPC.CVS.ControllerButtonStatus> buttonStatus_ = new pbc::RepeatedField<global::OBDALIO.GRPC.CVS.ControllerButtonStatus>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::OBDALIO.GRPC.CVS.ControllerButtonStatus> ButtonStatus {
    get { return buttonStatus_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // A non-ControllerInfoRequest argument becomes null through 'as' and so compares unequal.
    return Equals(other as ControllerInfoRequest);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(ControllerInfoRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (IsDetected != other.IsDetected) return false;
    // ByteString equality compares content, so two requests whose bytes match in separate buffers
    // are still equal.
    if (LocalToWorldLH != other.LocalToWorldLH) return false;
    if (LocalToAnchorLH != other.LocalToAnchorLH) return false;
    if(!buttons_.Equals(other.buttons_)) return false;
    if(!buttonStatus_.Equals(other.buttonStatus_)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // Fields at their default value are left out of the hash, just as WriteTo leaves them off the
    // wire.
    if (IsDetected != false) hash ^= IsDetected.GetHashCode();
    if (LocalToWorldLH.Length != 0) hash ^= LocalToWorldLH.GetHashCode();
    if (LocalToAnchorLH.Length != 0) hash ^= LocalToAnchorLH.GetHashCode();
    hash ^= buttons_.GetHashCode();
    hash ^= buttonStatus_.GetHashCode();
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
    // False, empty bytes and empty lists are not written, so a default field costs no bytes. Tag 8
    // is field 1 with the varint wire type (1 << 3 | 0).
    if (IsDetected != false) {
      output.WriteRawTag(8);
      output.WriteBool(IsDetected);
    }
    if (LocalToWorldLH.Length != 0) {
      // Tag 18 is field 2, length-delimited (2 << 3 | 2); tag 26 below is field 3 in the same way.
      output.WriteRawTag(18);
      output.WriteBytes(LocalToWorldLH);
    }
    if (LocalToAnchorLH.Length != 0) {
      output.WriteRawTag(26);
      output.WriteBytes(LocalToAnchorLH);
    }
    buttons_.WriteTo(output, _repeated_buttons_codec);
    buttonStatus_.WriteTo(output, _repeated_buttonStatus_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (IsDetected != false) {
      // One byte for tag 8 plus one for the bool varint, because true encodes as a single byte.
      size += 1 + 1;
    }
    if (LocalToWorldLH.Length != 0) {
      // One tag byte plus the length prefix and content counted by ComputeBytesSize; for example,
      // a 64-byte blob costs 1 + 1 + 64 = 66.
      size += 1 + pb::CodedOutputStream.ComputeBytesSize(LocalToWorldLH);
    }
    if (LocalToAnchorLH.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeBytesSize(LocalToAnchorLH);
    }
    size += buttons_.CalculateSize(_repeated_buttons_codec);
    size += buttonStatus_.CalculateSize(_repeated_buttonStatus_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(ControllerInfoRequest other) {
    // A null source is ignored rather than thrown on.
    if (other == null) {
      return;
    }
    // Scalars are overwritten only by non-default source values, so merging a default message
    // changes nothing. The lists below append instead of replace, so [A] merged with [B] gives [A,
    // B].
    if (other.IsDetected != false) {
      IsDetected = other.IsDetected;
    }
    if (other.LocalToWorldLH.Length != 0) {
      LocalToWorldLH = other.LocalToWorldLH;
    }
    if (other.LocalToAnchorLH.Length != 0) {
      LocalToAnchorLH = other.LocalToAnchorLH;
    }
    buttons_.Add(other.buttons_);
    buttonStatus_.Add(other.buttonStatus_);
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of input, which ends the loop. A field may appear more than
    // once, and the last scalar value read wins.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Unlisted tags are stored, not dropped, so WriteTo can emit them again.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          IsDetected = input.ReadBool();
          break;
        }
        case 18: {
          LocalToWorldLH = input.ReadBytes();
          break;
        }
        case 26: {
          LocalToAnchorLH = input.ReadBytes();
          break;
        }
        // Both encodings are accepted: 34 is the packed list and 32 (4 << 3 | 0) is a single
        // unpacked value. AddEntriesFrom appends either form.
        case 34:
        case 32: {
          buttons_.AddEntriesFrom(input, _repeated_buttons_codec);
          break;
        }
        // Same pair for field 5: 42 is packed and 40 is one unpacked value.
        case 42:
        case 40: {
          buttonStatus_.AddEntriesFrom(input, _repeated_buttonStatus_codec);
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
