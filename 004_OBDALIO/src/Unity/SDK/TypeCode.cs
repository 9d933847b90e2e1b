using pb = global::Google.Protobuf.Reflection;

namespace OBDALIO.Unity.SDK {

  /// <summary>
  /// Holder for enum OBDALIO.Unity.SDK.TypeCode in json_value.proto
  /// </summary>
  public enum TypeCode {
    /// <summary>
    /// Null
    /// </summary>
    [pb::OriginalName("NoCode")] NoCode = 0,
    /// <summary>
    /// A general type representing any reference or value type not explicitly
    /// represented by another TypeCode.
    /// </summary>
    [pb::OriginalName("Object")] Object = 1,
    /// <summary>
    /// A database null (column) value
    /// </summary>
    [pb::OriginalName("DBNull")] Dbnull = 2,
    /// <summary>
    /// A simple type representing Boolean values of true or false.
    /// </summary>
    [pb::OriginalName("Boolean")] Boolean = 3,
    /// <summary>
    /// An integral type representing unsigned 16-bit integers with values
    /// between 0 and 65535. The set of possible values for the Char
    /// type corresponds to the Unicode character set.
    /// </summary>
    [pb::OriginalName("Char")] Char = 4,
    /// <summary>
    /// An integral type representing signed 8-bit integers with values between
    /// -128 and 127.
    /// </summary>
    [pb::OriginalName("SByte")] Sbyte = 5,
    /// <summary>
    /// An integral type representing unsigned 8-bit integers with values
    /// between 0 and 255.
    /// </summary>
    [pb::OriginalName("Byte")] Byte = 6,
    /// <summary>
    /// An integral type representing signed 16-bit integers with values between
    /// -32768 and 32767.
    /// </summary>
    [pb::OriginalName("Int16")] Int16 = 7,
    /// <summary>
    /// An integral type representing unsigned 16-bit integers with values
    /// between 0 and 65535.
    /// </summary>
    [pb::OriginalName("UInt16")] Uint16 = 8,
    /// <summary>
    /// An integral type representing signed 32-bit integers with values between
    /// -2147483648 and 2147483647.
    /// </summary>
    [pb::OriginalName("Int32")] Int32 = 9,
    /// <summary>
    /// An integral type representing unsigned 32-bit integers with values
    /// between 0 and 4294967295.
    /// </summary>
    [pb::OriginalName("UInt32")] Uint32 = 10,
    /// <summary>
    /// An integral type representing signed 64-bit integers with values between
    /// -9223372036854775808 and 9223372036854775807.
    /// </summary>
    [pb::OriginalName("Int64")] Int64 = 11,
    /// <summary>
    /// An integral type representing unsigned 64-bit integers with values
    /// between 0 and 18446744073709551615.
    /// </summary>
    [pb::OriginalName("UInt64")] Uint64 = 12,
    /// <summary>
    /// A floating point type representing values ranging from
    /// approximately 1.5 x 10^-45 to 3.4 x 10^38 with a precision of 7 digits.
    /// </summary>
    [pb::OriginalName("Single")] Single = 13,
    /// <summary>
    /// A floating point type representing values ranging from
    /// approximately 5.0 x 10^-324 to 1.7 x 10^308 with a precision of 15-16
    /// digits.
    /// </summary>
    [pb::OriginalName("Double")] Double = 14,
    /// <summary>
    /// A simple type representing values ranging from 1.0 x 10^-28 to
    /// approximately 7.9 x 10^28 with 28-29 significant digits.
    /// </summary>
    [pb::OriginalName("Decimal")] Decimal = 15,
    /// <summary>
    /// A type representing a date and time value.
    /// </summary>
    [pb::OriginalName("DateTime")] DateTime = 16,
    /// <summary>
    /// A sealed class type representing Unicode character strings.
    /// </summary>
    [pb::OriginalName("String")] String = 18,
  }

}
