/*
 * Holds three protobuf message classes in the CVS namespace: a response with a list of
 * CvsCameraInfo messages, a camera feed request with an id, four int32 settings and four float
 * bounds, and a request with a camera id and a file name. Each class uses Google.Protobuf's buffer
 * path, where WriteTo and MergeFrom(CodedInputStream) pass through to the explicit IBufferMessage
 * methods that write or read fields by wire tag. A field at its default (empty string, zero, zero
 * float, empty list) is not written, and the size, hash and merge code skip it in the same way.
 * Tags the reader does not recognize are kept in an UnknownFieldSet and written out again.
 * Descriptor links each class to its entry in CvsReflection.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace OBDALIO.GRPC.CVS;

/// <summary>
/// Holds a list of CvsCameraInfo messages under field 1; the debugger shows it as the JSON
/// diagnostic string from ToString.
/// </summary>
[global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
internal sealed class GetAvailableCamerasResponse : global::Google.Protobuf.IMessage<GetAvailableCamerasResponse>, global::Google.Protobuf.IBufferMessage
{
    /// <summary>
    /// Shared parser whose factory builds an empty instance; parsing creates that instance and then
    /// fills it through InternalMergeFrom.
    /// </summary>
    private static readonly global::Google.Protobuf.MessageParser<GetAvailableCamerasResponse> _parser
        = new global::Google.Protobuf.MessageParser<GetAvailableCamerasResponse>(() => new GetAvailableCamerasResponse());

    /// <summary>
    /// Stays null until an unrecognized tag is read or merged in, so the write, size, hash and
    /// equality code all treat null as having no unknown fields.
    /// </summary>
    private Google.Protobuf.UnknownFieldSet? _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static global::Google.Protobuf.MessageParser<GetAvailableCamerasResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
        // Index 24 must match this message's position in CvsReflection's file descriptor; if the
        // messages there were reordered without changing this index, the wrong descriptor would be
        // returned.
        get { return global::OBDALIO.GRPC.CVS.CvsReflection.Descriptor.MessageTypes[24]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      get { return Descriptor; }
    }

    public const int CameraInfosFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 with wire type 2, length-delimited (1 &lt;&lt; 3 | 2 = 10); each list
    /// element is written as its own tag, a length and the CvsCameraInfo bytes.
    /// </summary>
    private static readonly FieldCodec<CvsCameraInfo> _repeated_cameraInfos_codec
        = FieldCodec.ForMessage(10, CvsCameraInfo.Parser);
    /// <summary>
    /// Readonly and never null: the getter hands out this same list, so callers add to it or clear
    /// it in place rather than replacing it.
    /// </summary>
    private readonly RepeatedField<CvsCameraInfo> cameraInfos_ = new RepeatedField<CvsCameraInfo>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetAvailableCamerasResponse() { }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetAvailableCamerasResponse(GetAvailableCamerasResponse other) : this()
    {
        // Cloning the list also clones each CvsCameraInfo element, so editing the copy's entries
        // leaves the source message as it was.
        cameraInfos_ = other.cameraInfos_.Clone();
        _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetAvailableCamerasResponse Clone()
    {
        // Returns a separate copy built by the copy constructor above.
        return new GetAvailableCamerasResponse(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.Collections.RepeatedField<CvsCameraInfo> CameraInfos {
        get { return cameraInfos_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object? other)
    {
        // An argument of another type becomes null through the as cast, and null makes the typed
        // Equals return false.
        return Equals(other as GetAvailableCamerasResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(GetAvailableCamerasResponse? other)
    {
        if (ReferenceEquals(other, null))
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        // List equality goes element by element in order, so the same cameras in a different order
        // make the two messages unequal.
        if(!cameraInfos_.Equals(other.cameraInfos_)) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        // Combines the list hash and the unknown-field hash with XOR, starting from 1; equal
        // messages feed the same parts in and so get equal hashes.
        hash ^= cameraInfos_.GetHashCode();
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString()
    {
        // Returns the JSON diagnostic form, which is also what the DebuggerDisplay attribute
        // shows.
        return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(global::Google.Protobuf.CodedOutputStream output)
    {
      // WriteRawMessage ends up calling InternalWriteTo below with a WriteContext over this
      // stream.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void global::Google.Protobuf.IBufferMessage.InternalWriteTo(ref global::Google.Protobuf.WriteContext output)
    {
        // Writes nothing for an empty list; otherwise it writes one tag-10 record per element in
        // list order, then any kept unknown fields after the known ones.
        cameraInfos_.WriteTo(ref output, _repeated_cameraInfos_codec);
        if (_unknownFields != null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        // Sums one tag byte, a length prefix and the element's own size for each element; for
        // example two elements of 20 bytes each give 2 × (1 + 1 + 20) = 44.
        size += cameraInfos_.CalculateSize(_repeated_cameraInfos_codec);
        if (_unknownFields != null)
        {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(GetAvailableCamerasResponse other)
    {
        // A null source is ignored instead of throwing, and this message stays unchanged.
        if (other == null)
        {
            return;
        }
        // Appends rather than replaces: merging a response with 2 cameras into one with 3 leaves 5
        // entries, duplicates included.
        cameraInfos_.Add(other.cameraInfos_);
        _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(global::Google.Protobuf.CodedInputStream input)
    {
      // Reads until the input ends and merges into the current contents without clearing them
      // first.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void global::Google.Protobuf.IBufferMessage.InternalMergeFrom(ref global::Google.Protobuf.ParseContext input)
    {
        uint tag;
        // ReadTag returns 0 at the end of the input or of the current length-limited section,
        // which ends the loop.
        while ((tag = input.ReadTag()) != 0)
        {
            if ((tag & 7) == 4)
            {
                // Abort on any end group tag.
                return;
            }
            switch(tag)
            {
                default:
                    // Unknown tags, including any other field number, are kept so that
                    // InternalWriteTo writes them back unchanged.
                    _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10: {
                    // Each tag-10 record adds one parsed CvsCameraInfo; records accumulate, so
                    // parsing into an instance that already has entries appends to them.
                    cameraInfos_.AddEntriesFrom(ref input, _repeated_cameraInfos_codec);
                    break;
                }
            }
        }
    }
}

/// <summary>
/// Carries a camera feed request: a camera id string, four int32 settings and four float bounds, as
/// fields 1 to 9.
/// </summary>
[global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
internal sealed class CvsCameraFeedRequest : global::Google.Protobuf.IMessage<CvsCameraFeedRequest>, global::Google.Protobuf.IBufferMessage
{
    private static readonly global::Google.Protobuf.MessageParser<CvsCameraFeedRequest> _parser
        = new global::Google.Protobuf.MessageParser<CvsCameraFeedRequest>(() => new CvsCameraFeedRequest());

    private Google.Protobuf.UnknownFieldSet? _unknownFields;
    /// <summary>
    /// Defaults to an empty string and is never null; the setter's null check keeps it that way.
    /// </summary>
    private string cameraId_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static global::Google.Protobuf.MessageParser<CvsCameraFeedRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
        get { return global::OBDALIO.GRPC.CVS.CvsReflection.Descriptor.MessageTypes[25]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CvsCameraFeedRequest() { }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CvsCameraFeedRequest(CvsCameraFeedRequest other) : this()
    {
        // Strings are immutable, so sharing the reference is a full copy; all other fields are
        // value types and copy by value.
        cameraId_ = other.cameraId_;
        width_ = other.width_;
        height_ = other.height_;
        frameRate_ = other.frameRate_;
        jpgQuality_ = other.jpgQuality_;
        normalizedMinRow_ = other.normalizedMinRow_;
        normalizedMinCol_ = other.normalizedMinCol_;
        normalizedMaxRow_ = other.normalizedMaxRow_;
        normalizedMaxCol_ = other.normalizedMaxCol_;
        _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CvsCameraFeedRequest Clone()
    {
        return new CvsCameraFeedRequest(this);
    }

    public const int CameraIdFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string CameraId {
        get { return cameraId_; }
        // Assigning null throws ArgumentNullException from CheckNotNull; an empty string stands
        // for no id and is then left off the wire.
        set { cameraId_ = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    /// <summary>
    /// Width, height, frame rate and JPEG quality are plain int32 fields with no range check; zero
    /// is treated as the default and not sent, and a negative value is still written.
    /// </summary>
    public const int WidthFieldNumber = 2;
    private int width_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Width {
        get { return width_; }
        set {
    width_ = value;
}
    }

    public const int HeightFieldNumber = 3;
    private int height_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Height {
        get { return height_; }
        set {
    height_ = value;
}
    }

    public const int FrameRateFieldNumber = 4;
    private int frameRate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int FrameRate {
        get { return frameRate_; }
        set {
    frameRate_ = value;
}
    }

    public const int JpgQualityFieldNumber = 5;
    private int jpgQuality_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int JpgQuality {
        get { return jpgQuality_; }
        set {
    jpgQuality_ = value;
}
    }

    /// <summary>
    /// The four normalized bounds are stored and sent as given; nothing here checks that a min is
    /// below its max or that values lie between 0 and 1.
    /// </summary>
    public const int NormalizedMinRowFieldNumber = 6;
    private float normalizedMinRow_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public float NormalizedMinRow {
        get { return normalizedMinRow_; }
        set {
    normalizedMinRow_ = value;
}
    }

    public const int NormalizedMinColFieldNumber = 7;
    private float normalizedMinCol_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public float NormalizedMinCol {
        get { return normalizedMinCol_; }
        set {
    normalizedMinCol_ = value;
}
    }

    public const int NormalizedMaxRowFieldNumber = 8;
    private float normalizedMaxRow_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public float NormalizedMaxRow {
        get { return normalizedMaxRow_; }
        set {
    normalizedMaxRow_ = value;
}
    }

    public const int NormalizedMaxColFieldNumber = 9;
    private float normalizedMaxCol_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public float NormalizedMaxCol {
        get { return normalizedMaxCol_; }
        set {
    normalizedMaxCol_ = value;
}
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object? other)
    {
        // An argument of another type becomes null through the cast and compares unequal.
        return Equals(other as CvsCameraFeedRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(CvsCameraFeedRequest? other)
    {
        if (ReferenceEquals(other, null))
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        // Strings compare by content with ordinal comparison, and the int fields by value.
        if(CameraId != other.CameraId) return false;
        if(Width != other.Width) return false;
        if(Height != other.Height) return false;
        if(FrameRate != other.FrameRate) return false;
        if(JpgQuality != other.JpgQuality) return false;
        // Floats are compared by bit pattern, so a NaN equals a NaN with the same bits, while 0
        // and -0 count as different.
        if(!global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(NormalizedMinRow, other.NormalizedMinRow)) return false;
        if(!global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(NormalizedMinCol, other.NormalizedMinCol)) return false;
        if(!global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(NormalizedMaxRow, other.NormalizedMaxRow)) return false;
        if(!global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(NormalizedMaxCol, other.NormalizedMaxCol)) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        // Each field joins the hash only when it is not at its default, matching the write path; a
        // message with all defaults and no unknown fields hashes to 1.
        if (CameraId.Length != 0) hash ^= CameraId.GetHashCode();
        if (Width != 0) hash ^= Width.GetHashCode();
        if (Height != 0) hash ^= Height.GetHashCode();
        if (FrameRate != 0) hash ^= FrameRate.GetHashCode();
        if (JpgQuality != 0) hash ^= JpgQuality.GetHashCode();
        // Float hashing uses the same bitwise comparer as Equals, so hash and equality agree for
        // NaN values.
        if (NormalizedMinRow != 0F) hash ^= global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(NormalizedMinRow);
        if (NormalizedMinCol != 0F) hash ^= global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(NormalizedMinCol);
        if (NormalizedMaxRow != 0F) hash ^= global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(NormalizedMaxRow);
        if (NormalizedMaxCol != 0F) hash ^= global::Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(NormalizedMaxCol);
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString()
    {
        return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(global::Google.Protobuf.CodedOutputStream output)
    {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void global::Google.Protobuf.IBufferMessage.InternalWriteTo(ref global::Google.Protobuf.WriteContext output)
    {
        // Tag 10 is field 1, length-delimited; the string is written as UTF-8 bytes after a varint
        // length.
        if (CameraId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(CameraId);
      }
      if (Width != 0) {
        // Tags 16, 24, 32 and 40 are fields 2 to 5 with wire type 0 (varint), for example 2 << 3 |
        // 0 = 16.
        output.WriteRawTag(16);
        output.WriteInt32(Width);
      }
      if (Height != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Height);
      }
      if (FrameRate != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(FrameRate);
      }
      if (JpgQuality != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(JpgQuality);
      }
      if (NormalizedMinRow != 0F) {
        // Tags 53, 61, 69 and 77 are fields 6 to 9 with wire type 5, a fixed 4-byte little-endian
        // float, for example 6 << 3 | 5 = 53.
        output.WriteRawTag(53);
        output.WriteFloat(NormalizedMinRow);
      }
      if (NormalizedMinCol != 0F) {
        output.WriteRawTag(61);
        output.WriteFloat(NormalizedMinCol);
      }
      if (NormalizedMaxRow != 0F) {
        output.WriteRawTag(69);
        output.WriteFloat(NormalizedMaxRow);
      }
      if (NormalizedMaxCol != 0F) {
        output.WriteRawTag(77);
        output.WriteFloat(NormalizedMaxCol);
      }
      // Unknown fields go last, after all known fields in field-number order.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        if (CameraId.Length != 0) {
            // One tag byte, then the string's length prefix and UTF-8 bytes; a CameraId of "cam1"
            // takes 1 + (1 + 4) = 6 bytes.
            size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeStringSize(CameraId);
        }
        if (Width != 0) {
            // Varint size depends on the value: a Width of 640 takes 2 bytes, so 3 with the tag,
            // and any negative int32 takes 10 bytes plus the tag.
            size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeInt32Size(Width);
        }
        if (Height != 0) {
            size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeInt32Size(Height);
        }
        if (FrameRate != 0) {
            size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeInt32Size(FrameRate);
        }
        if (JpgQuality != 0) {
            size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeInt32Size(JpgQuality);
        }
        if (NormalizedMinRow != 0F) {
            // A fixed32 float is always 4 bytes after a 1-byte tag, whatever its value.
            size += 1 + 4;
        }
        if (NormalizedMinCol != 0F) {
            size += 1 + 4;
        }
        if (NormalizedMaxRow != 0F) {
            size += 1 + 4;
        }
        if (NormalizedMaxCol != 0F) {
            size += 1 + 4;
        }
        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(CvsCameraFeedRequest other)
    {
        if (other == null) {
            return;
        }
        // Only fields that are not at their default in the source overwrite this message, so a
        // source Width of 0 cannot reset a Width already set here.
        if (other.CameraId.Length != 0) {
          CameraId = other.CameraId;
        }
        if (other.Width != 0) {
          Width = other.Width;
        }
        if (other.Height != 0) {
          Height = other.Height;
        }
        if (other.FrameRate != 0) {
          FrameRate = other.FrameRate;
        }
        if (other.JpgQuality != 0) {
          JpgQuality = other.JpgQuality;
        }
        if (other.NormalizedMinRow != 0F) {
          NormalizedMinRow = other.NormalizedMinRow;
        }
        if (other.NormalizedMinCol != 0F) {
          NormalizedMinCol = other.NormalizedMinCol;
        }
        if (other.NormalizedMaxRow != 0F) {
          NormalizedMaxRow = other.NormalizedMaxRow;
        }
        if (other.NormalizedMaxCol != 0F) {
          NormalizedMaxCol = other.NormalizedMaxCol;
        }
        // Unknown fields from both messages are combined instead of one set replacing the other.
        _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(global::Google.Protobuf.CodedInputStream input)
    {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void global::Google.Protobuf.IBufferMessage.InternalMergeFrom(ref global::Google.Protobuf.ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            if ((tag & 7) == 4)
            {
                // Abort on any end group tag.
                return;
            }
            // Fields may arrive in any order or more than once; for each scalar field the last
            // value read wins.
            switch(tag)
            {
                default:
                    _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10: {
                    CameraId = input.ReadString();
                    break;
                }
                case 16: {
                    Width = input.ReadInt32();
                    break;
                }
                case 24: {
                    Height = input.ReadInt32();
                    break;
                }
                case 32: {
                    FrameRate = input.ReadInt32();
                    break;
                }
                case 40: {
                    JpgQuality = input.ReadInt32();
                    break;
                }
                case 53: {
                    // A zero float is never written by InternalWriteTo, but if the input contains
                    // one it is still read and stored.
                    NormalizedMinRow = input.ReadFloat();
                    break;
                }
                case 61: {
                    NormalizedMinCol = input.ReadFloat();
                    break;
                }
                case 69: {
                    NormalizedMaxRow = input.ReadFloat();
                    break;
                }
                case 77: {
                    NormalizedMaxCol = input.ReadFloat();
                    break;
                }
            }
        }
    }
}

/// <summary>
/// Names a camera by id and a file by name, both strings, as fields 1 and 2.
/// </summary>
[global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
internal sealed class CvsCameraGetRecordingReadyRequest : global::Google.Protobuf.IMessage<CvsCameraGetRecordingReadyRequest>, global::Google.Protobuf.IBufferMessage
{
    private static readonly global::Google.Protobuf.MessageParser<CvsCameraGetRecordingReadyRequest> _parser
        = new global::Google.Protobuf.MessageParser<CvsCameraGetRecordingReadyRequest>(() => new CvsCameraGetRecordingReadyRequest());

    private Google.Protobuf.UnknownFieldSet? _unknownFields;
    private string cameraId_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static global::Google.Protobuf.MessageParser<CvsCameraGetRecordingReadyRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
        // Index 26 ties this class to its entry in CvsReflection's descriptor, right after the
        // feed request at 25.
        get { return global::OBDALIO.GRPC.CVS.CvsReflection.Descriptor.MessageTypes[26]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CvsCameraGetRecordingReadyRequest() { }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CvsCameraGetRecordingReadyRequest(CvsCameraGetRecordingReadyRequest other) : this()
    {
        cameraId_ = other.cameraId_;
        // Both fields are immutable strings, so the copy shares them directly; only the unknown
        // fields need a separate clone.
        fileName_ = other.fileName_;
        _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CvsCameraGetRecordingReadyRequest Clone()
    {
        return new CvsCameraGetRecordingReadyRequest(this);
    }

    public const int CameraIdFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string CameraId {
        get { return cameraId_; }
        set { cameraId_ = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    public const int FileNameFieldNumber = 2;
    /// <summary>
    /// Empty by default, and an empty name is left off the wire.
    /// </summary>
    private string fileName_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string FileName {
        get { return fileName_; }
        set { fileName_ = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object? other)
    {
        return Equals(other as CvsCameraGetRecordingReadyRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(CvsCameraGetRecordingReadyRequest? other)
    {
        if (ReferenceEquals(other, null))
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        // Both strings must match exactly by ordinal content, and the unknown fields must be equal
        // too.
        if(CameraId != other.CameraId) return false;
        if(FileName != other.FileName) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (CameraId.Length != 0) hash ^= CameraId.GetHashCode();
        // An empty FileName adds nothing to the hash, so it hashes the same as a message where the
        // field was never set.
        if (FileName.Length != 0) hash ^= FileName.GetHashCode();
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString()
    {
        return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(global::Google.Protobuf.CodedOutputStream output)
    {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void global::Google.Protobuf.IBufferMessage.InternalWriteTo(ref global::Google.Protobuf.WriteContext output)
    {
        if (CameraId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(CameraId);
      }
      if (FileName.Length != 0) {
        // Tag 18 is field 2 with wire type 2: 2 << 3 | 2 = 18.
        output.WriteRawTag(18);
        output.WriteString(FileName);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        if (CameraId.Length != 0) {
            size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeStringSize(CameraId);
        }
        if (FileName.Length != 0) {
            // A FileName of "a.mp4" costs 1 tag byte + 1 length byte + 5 UTF-8 bytes = 7.
            size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeStringSize(FileName);
        }
        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(CvsCameraGetRecordingReadyRequest other)
    {
        if (other == null) {
            return;
        }
        if (other.CameraId.Length != 0) {
          CameraId = other.CameraId;
        }
        // An empty FileName in the source leaves the current one in place, so merging cannot clear
        // a field.
        if (other.FileName.Length != 0) {
          FileName = other.FileName;
        }
        _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(global::Google.Protobuf.CodedInputStream input)
    {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void global::Google.Protobuf.IBufferMessage.InternalMergeFrom(ref global::Google.Protobuf.ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            if ((tag & 7) == 4)
            {
                // Abort on any end group tag.
                return;
            }
            switch(tag)
            {
                default:
                    _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10: {
                    // If the input carries field 1 twice, the later string replaces the earlier
                    // one.
                    CameraId = input.ReadString();
                    break;
                }
                case 18: {
                    FileName = input.ReadString();
                    break;
                }
            }
        }
    }
}
