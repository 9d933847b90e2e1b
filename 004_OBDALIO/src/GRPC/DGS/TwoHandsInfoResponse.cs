/*
 * Holds a protobuf message with two optional sub-messages of type HandInfoResponse, one for the
 * left hand and one for the right. Values come in through MergeFrom on a CodedInputStream, which
 * reads tagged fields until the input ends, or through the setters and MergeFrom of another
 * instance. WriteTo and CalculateSize emit the same fields in field-number order, followed by any
 * unknown fields kept from parsing. A null field is absent on the wire and is skipped by
 * serialization, hashing and merging. Clone and the copy constructor deep-copy both sub-messages,
 * so a copy shares no mutable state with its source.
 */
using Google.Protobuf;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;
using System;
using System.Diagnostics;
namespace OBDALIO.GRPC.DGS {
  public sealed class TwoHandsInfoResponse : pb::IMessage<TwoHandsInfoResponse>
  {
    /// <summary>
    /// Parser uses this factory, so each parse starts from an empty instance.
    /// </summary>
    private static readonly pb::MessageParser<TwoHandsInfoResponse> _parser = new pb::MessageParser<TwoHandsInfoResponse>(() => new TwoHandsInfoResponse());
    /// <summary>
    /// Fields read with unrecognized tags are kept here so that a parse and rewrite keeps them; the
    /// field stays null until one is seen.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<TwoHandsInfoResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::Reflection.MessageDescriptor Descriptor {
      // The descriptor is taken by position from the DgsReflection file descriptor's list of
      // message types.
      get { return global::OBDALIO.GRPC.DGS.DgsReflection.Descriptor.MessageTypes[54]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pb::Reflection.MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TwoHandsInfoResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TwoHandsInfoResponse(TwoHandsInfoResponse other) : this() {
      // Sub-messages are cloned rather than shared, so editing the copy's hands leaves the source
      // untouched.
      leftHandInfo_ = other.leftHandInfo_ != null ? other.leftHandInfo_.Clone() : null;
      rightHandInfo_ = other.rightHandInfo_ != null ? other.rightHandInfo_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TwoHandsInfoResponse Clone() {
      return new TwoHandsInfoResponse(this);
    }

    /// <summary>Field number for the "left_hand_info" field.</summary>
    public const int LeftHandInfoFieldNumber = 1;
    private global::OBDALIO.GRPC.DGS.HandInfoResponse leftHandInfo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::OBDALIO.GRPC.DGS.HandInfoResponse LeftHandInfo {
      get { return leftHandInfo_; }
      set {
        // Assigning null clears the field, which WriteTo then leaves out.
        leftHandInfo_ = value;
      }
    }

    /// <summary>Field number for the "right_hand_info" field.</summary>
    public const int RightHandInfoFieldNumber = 2;
    private global::OBDALIO.GRPC.DGS.HandInfoResponse rightHandInfo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::OBDALIO.GRPC.DGS.HandInfoResponse RightHandInfo {
      get { return rightHandInfo_; }
      set {
        rightHandInfo_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as TwoHandsInfoResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(TwoHandsInfoResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two null fields as equal and a null field against a set one as
      // unequal, so presence counts toward equality.
      if (!object.Equals(LeftHandInfo, other.LeftHandInfo)) return false;
      if (!object.Equals(RightHandInfo, other.RightHandInfo)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The hash starts at 1 and XORs in each present field, while null fields add nothing, which
      // matches how Equals treats them.
      if (leftHandInfo_ != null) hash ^= LeftHandInfo.GetHashCode();
      if (rightHandInfo_ != null) hash ^= RightHandInfo.GetHashCode();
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
      if (leftHandInfo_ != null) {
        // Tag 10 is field 1 with wire type 2 (length-delimited), since (1 << 3) | 2 = 10.
        // WriteMessage then writes the length prefix and the nested bytes.
        output.WriteRawTag(10);
        output.WriteMessage(LeftHandInfo);
      }
      if (rightHandInfo_ != null) {
        // Tag 18 is field 2 with wire type 2, since (2 << 3) | 2 = 18.
        output.WriteRawTag(18);
        output.WriteMessage(RightHandInfo);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (leftHandInfo_ != null) {
        // Both tags (10 and 18) fit in one varint byte, so 1 is added to ComputeMessageSize, which
        // counts the length prefix plus the nested message.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(LeftHandInfo);
      }
      if (rightHandInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(RightHandInfo);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(TwoHandsInfoResponse other) {
      if (other == null) {
        return;
      }
      // A present sub-message is merged field by field into the existing one instead of replacing
      // it, and a null field in other leaves this instance's value unchanged.
      if (other.leftHandInfo_ != null) {
        if (leftHandInfo_ == null) {
          LeftHandInfo = new global::OBDALIO.GRPC.DGS.HandInfoResponse();
        }
        LeftHandInfo.MergeFrom(other.LeftHandInfo);
      }
      if (other.rightHandInfo_ != null) {
        if (rightHandInfo_ == null) {
          RightHandInfo = new global::OBDALIO.GRPC.DGS.HandInfoResponse();
        }
        RightHandInfo.MergeFrom(other.RightHandInfo);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag other than 10 or 18 is stored rather than rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // If field 1 occurs more than once in the stream, later occurrences merge into the
            // same instance instead of replacing it.
            if (leftHandInfo_ == null) {
              LeftHandInfo = new global::OBDALIO.GRPC.DGS.HandInfoResponse();
            }
            input.ReadMessage(LeftHandInfo);
            break;
          }
          case 18: {
            if (rightHandInfo_ == null) {
              RightHandInfo = new global::OBDALIO.GRPC.DGS.HandInfoResponse();
            }
            input.ReadMessage(RightHandInfo);
            break;
          }
        }
      }
    }

  }

}
