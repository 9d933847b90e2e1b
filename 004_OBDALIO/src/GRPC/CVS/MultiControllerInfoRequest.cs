/*
 * Holds a request made of a string identifier and two optional nested ControllerInfoRequest
 * messages, left and right, and implements the Google.Protobuf message contract for it. Data comes
 * in through the property setters, through MergeFrom of another instance, or from bytes via
 * Parser, which builds an empty instance and fills it with MergeFrom(CodedInputStream). WriteTo
 * and CalculateSize walk the same three fields in field-number order and must stay in step,
 * because the computed size is what a parent writes as this message's length prefix. Fields at
 * their default, an empty string or a null message, are neither written nor counted, and
 * unrecognised tags read while parsing are kept so they are written back out.
 */
namespace OBDALIO.GRPC.CVS {
    public sealed class MultiControllerInfoRequest : global::Google.Protobuf.IMessage<MultiControllerInfoRequest> {
        /// <summary>
        /// The parser's factory hands out a fresh empty instance for each parse, which MergeFrom
        /// then fills, so parsed messages never share state.
        /// </summary>
        static MultiControllerInfoRequest() {
            _parser = new global::Google.Protobuf.MessageParser<MultiControllerInfoRequest>(() => new MultiControllerInfoRequest());
        }
        private static readonly global::Google.Protobuf.MessageParser<MultiControllerInfoRequest> _parser;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static global::Google.Protobuf.MessageParser<MultiControllerInfoRequest> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            // Index 7 picks this message's entry from the descriptor list of the CvsReflection
            // file; it must match the message's position there.
            get { return global::OBDALIO.GRPC.CVS.CvsReflection.Descriptor.MessageTypes[7]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
            get { return Descriptor; }
        }
        /// <summary>
        /// Stays null until an unrecognised field is read or merged in, so messages with no unknown
        /// fields add nothing to equality, hashing, size or output.
        /// </summary>
        private global::Google.Protobuf.UnknownFieldSet _unknownFields;
        public const int SkeletonIdFieldNumber = 1;
        /// <summary>
        /// Starts as the empty string rather than null, so Length checks elsewhere need no null
        /// guard; empty means unset and is not serialised.
        /// </summary>
        private string skeletonId_ = "";
        public const int LeftControllerFieldNumber = 2;
        private global::OBDALIO.GRPC.CVS.ControllerInfoRequest leftController_;
        public const int RightControllerFieldNumber = 3;
        private global::OBDALIO.GRPC.CVS.ControllerInfoRequest rightController_;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public MultiControllerInfoRequest() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public MultiControllerInfoRequest(MultiControllerInfoRequest other) : this() {
            skeletonId_ = other.skeletonId_;
            leftController_ = other.leftController_ != null ? other.leftController_.Clone() : null;
            rightController_ = other.rightController_ != null ? other.rightController_.Clone() : null;
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public MultiControllerInfoRequest Clone() {
            return new MultiControllerInfoRequest(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string SkeletonId {
            get { return skeletonId_; }
            set {
                // A null assignment throws ArgumentNullException, keeping the non-null rule that
                // GetHashCode, WriteTo and CalculateSize depend on.
                skeletonId_ = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::OBDALIO.GRPC.CVS.ControllerInfoRequest LeftController {
            get { return leftController_; }
            // No null check here: null is the valid "absent" state for a nested message field and
            // simply leaves field 2 out of the output.
            set {
                leftController_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::OBDALIO.GRPC.CVS.ControllerInfoRequest RightController {
            get { return rightController_; }
            set {
                rightController_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
            return Equals(other as MultiControllerInfoRequest);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(MultiControllerInfoRequest other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (SkeletonId != other.SkeletonId) return false;
            // object.Equals treats two nulls as equal and otherwise defers to the nested message's
            // own Equals, so comparison is by value, not by reference.
            if (!object.Equals(LeftController, other.LeftController)) return false;
            if (!object.Equals(RightController, other.RightController)) return false;
            // The static object.Equals is used so that two null unknown-field sets count as equal.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
            int hash = 1;
            // Only set fields mix into the hash, matching Equals, where an empty string and a
            // missing message are the default values.
            if (SkeletonId.Length != 0) hash ^= SkeletonId.GetHashCode();
            if (leftController_ != null) hash ^= LeftController.GetHashCode();
            if (rightController_ != null) hash ^= RightController.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
            return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
            if (SkeletonId.Length != 0) {
                // Tag 10 is field 1 shifted left three bits with wire type 2, length-delimited: (1
                // << 3) | 2 = 10; likewise 18 for field 2 and 26 for field 3.
                output.WriteRawTag(10);
                output.WriteString(SkeletonId);
            }
            if (leftController_ != null) {
                output.WriteRawTag(18);
                output.WriteMessage(LeftController);
            }
            if (rightController_ != null) {
                output.WriteRawTag(26);
                output.WriteMessage(RightController);
            }
            // Unknown fields go last, after the known fields, carried over unchanged from parsing.
            if (_unknownFields != null) {
                _unknownFields.WriteTo(output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
            int size = 0;
            if (SkeletonId.Length != 0) {
                // Each of the three fields adds one byte for its tag, since tags 10, 18 and 26
                // each fit in one varint byte, plus the length prefix and payload counted by the
                // Compute helper.
                size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeStringSize(SkeletonId);
            }
            if (leftController_ != null) {
                size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeMessageSize(LeftController);
            }
            if (rightController_ != null) {
                size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeMessageSize(RightController);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(MultiControllerInfoRequest other) {
            // A null source leaves this message untouched instead of throwing.
            if (other == null) {
                return;
            }
            // An empty source string is treated as unset and does not overwrite a value already
            // here; a non-empty one replaces it.
            if (other.SkeletonId.Length != 0) {
                SkeletonId = other.SkeletonId;
            }
            if (other.leftController_ != null) {
                // Nested messages merge field by field into any existing instance instead of being
                // replaced, so fields set only on this side survive.
                if (leftController_ == null) {
                    LeftController = new global::OBDALIO.GRPC.CVS.ControllerInfoRequest();
                }
                LeftController.MergeFrom(other.LeftController);
            }
            if (other.rightController_ != null) {
                if (rightController_ == null) {
                    RightController = new global::OBDALIO.GRPC.CVS.ControllerInfoRequest();
                }
                RightController.MergeFrom(other.RightController);
            }
            // Appends the source's unknown fields to this message's set, creating the set if this
            // side had none.
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(global::Google.Protobuf.CodedInputStream input) {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop; any tag that is not
            // matched goes to the default branch and is kept as an unknown field.
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 10: {
                        // A repeated field 1 in the input simply overwrites the earlier value, so
                        // the last one wins.
                        SkeletonId = input.ReadString();
                        break;
                    }
                    case 18: {
                        // A repeated field 2 merges into the instance already built rather than
                        // replacing it, so its contents accumulate across occurrences, and the
                        // same holds for field 3 below.
                        if (leftController_ == null) {
                            LeftController = new global::OBDALIO.GRPC.CVS.ControllerInfoRequest();
                        }
                        input.ReadMessage(LeftController);
                        break;
                    }
                    case 26: {
                        if (rightController_ == null) {
                            RightController = new global::OBDALIO.GRPC.CVS.ControllerInfoRequest();
                        }
                        input.ReadMessage(RightController);
                        break;
                    }
                }
            }
        }
    }
}
