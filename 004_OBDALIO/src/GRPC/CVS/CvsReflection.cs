#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace OBDALIO.GRPC.CVS {

  /// <summary>Holder for reflection information generated from cvs.proto</summary>
  public static class CvsReflection {

    #region Descriptor
    /// <summary>
    /// Holds the finished file descriptor. It is written in exactly one place, the static
    /// constructor, and no other shown code assigns it. The CLR runs that constructor before any
    /// static member of this class is used. Readers going through Descriptor therefore never see
    /// the unset null value. If construction fails, they get a TypeInitializationException instead.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Public way into the descriptor. The first read of this property starts type initialization
    /// and so builds the descriptor; later reads cost only a field load. If the static constructor
    /// threw, for example on malformed Base64 or a descriptor that does not match the listed types,
    /// every read of this property throws TypeInitializationException for the rest of the process
    /// rather than returning null.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the field as it is, with no lazy build or null check. Construction is entirely the
      // static constructor's job, and the type-initialization guarantee already ensures the field
      // is set before this getter can run.
      get { return descriptor; }
    }
    /// <summary>
    /// Runs once, before first use of the class. The CLR makes type initialization thread-safe, so
    /// concurrent first readers of Descriptor wait for a single build instead of racing. The steps
    /// must run in this order: the raw bytes are decoded first, and the field is assigned only
    /// after FromGeneratedCode returns successfully. A failure part-way therefore never leaves a
    /// half-built descriptor stored in the field.
    /// </summary>
    static CvsReflection() {
      // string.Concat joins the Base64 chunks in the order written, and the joined text is decoded
      // into the serialized descriptor bytes. The chunks are only split for line length, so their
      // order and exact characters matter. Changing a single character either makes
      // FromBase64String throw FormatException or yields bytes that fail descriptor parsing in the
      // next step. When the schema changes, the whole block has to be replaced together with the
      // type table below, never edited by hand.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CgljdnMucHJvdG8SBEFSNTEaD0FSNTEuQ29yZS5wcm90byIcCgxIZWxsb1Jl",
            "cXVlc3QSDAoEbmFtZRgBIAEoCSIdCgpIZWxsb1JlcGx5Eg8KB21lc3NhZ2UY",
            "ASABKAkiSAobRW50aXR5RGV0ZWN0aW9uU3RhdGVNZXNzYWdlEikKBVN0YXRl",
            "GAEgASgOMhouQVI1MS5FbnRpdHlEZXRlY3Rpb25TdGF0ZSJBCg1FbnRpdHlN",
            "ZXNzYWdlEgoKAklkGAEgASgJEhMKC0Rpc3BsYXlOYW1lGAIgASgJEg8KB0Vu",
            "YWJsZWQYAyABKAgiOgoRRW50aXR5TGlzdE1lc3NhZ2USJQoIRW50aXRpZXMY",
            "ASADKAsyEy5BUjUxLkVudGl0eU1lc3NhZ2Ui/AIKEEhhbmRzSW5mb1JlcXVl",
            "c3QSEgoKU2tlbGV0b25JZBgBIAEoCRIoChFMZWZ0V3Jpc3RQb3NpdGlvbhgC",
            "IAEoCzINLkFSNTEuVmVjdG9yMxIpChJSaWdodFdyaXN0UG9zaXRpb24YAyAB",
            "KAsyDS5BUjUxLlZlY3RvcjMSGAoQTGVmdEhhbmRSb3RhdGlvbhgEIAEoDBIZ",
            "ChFSaWdodEhhbmRSb3RhdGlvbhgFIAEoDBIrChFIZWFkTG9jYWxSb3RhdGlv",
            "bhgGIAEoCzIQLkFSNTEuUXVhdGVybmlvbhIZChFMZWZ0SGFuZFBvc2l0aW9u",
            "cxgHIAEoDBIaChJSaWdodEhhbmRQb3NpdGlvbnMYCCABKAwSEAoIRGV2aWNl",
            "SWQYCSABKAkSFwoPQ2hhcmFjdGVyUHJlZmFiGAogASgJEhwKFExlZnRIYW5k",
            "UmF3UG9zaXRpb25zGAsgASgMEh0KFVJpZ2h0SGFuZFJhd1Bvc2l0aW9ucxgM",
            "IAEoDCK5AQoVQ29udHJvbGxlckluZm9SZXF1ZXN0EhIKCklzRGV0ZWN0ZWQY",
            "ASABKAgSFgoOTG9jYWxUb1dvcmxkTEgYAiABKAwSFwoPTG9jYWxUb0FuY2hv",
            "ckxIGAMgASgMEicKB0J1dHRvbnMYBCADKA4yFi5BUjUxLkNvbnRyb2xsZXJC",
            "dXR0b24SMgoMQnV0dG9uU3RhdHVzGAUgAygOMhwuQVI1MS5Db250cm9sbGVy",
            "QnV0dG9uU3RhdHVzIpsBChpNdWx0aUNvbnRyb2xsZXJJbmZvUmVxdWVzdBIS",
            "CgpTa2VsZXRvbklkGAEgASgJEjMKDkxlZnRDb250cm9sbGVyGAIgASgLMhsu",
            "QVI1MS5Db250cm9sbGVySW5mb1JlcXVlc3QSNAoPUmlnaHRDb250cm9sbGVy",
            "GAMgASgLMhsuQVI1MS5Db250cm9sbGVySW5mb1JlcXVlc3Qi5AQKDVNrZWxl",
            "dG9uUmVwbHkSCgoCSWQYASABKAkSEAoIQW5jaG9ySWQYAiABKAkSEQoJUG9z",
            "aXRpb25zGAMgASgMEhgKEExlZnRIYW5kUm90YXRpb24YBCABKAwSGQoRUmln",
            "aHRIYW5kUm90YXRpb24YBSABKAwSHAoUSGFzSGVhZExvY2FsUm90YXRpb24Y",
            "BiABKAgSKwoRSGVhZExvY2FsUm90YXRpb24YByABKAsyEC5BUjUxLlF1YXRl",
            "cm5pb24SGQoRSGFzV3Jpc3RQb3NpdGlvbnMYCCABKAgSKAoRTGVmdFdyaXN0",
            "UG9zaXRpb24YCSABKAsyDS5BUjUxLlZlY3RvcjMSKQoSUmlnaHRXcmlzdFBv",
            "c2l0aW9uGAogASgLMg0uQVI1MS5WZWN0b3IzEhkKEUxlZnRIYW5kUG9zaXRp",
            "b25zGAsgASgMEhoKElJpZ2h0SGFuZFBvc2l0aW9ucxgMIAEoDBITCgtDYXB0",
            "dXJlVGltZRgNIAEoARISCgpDb25maWRlbmNlGA4gASgMEj0KE011bHRpQ29u",
            "dHJvbGxlckluZm8YDyABKAsyIC5BUjUxLk11bHRpQ29udHJvbGxlckluZm9S",
            "ZXF1ZXN0EhAKCERldmljZUlkGBAgASgJEhcKD0NoYXJhY3RlclByZWZhYhgR",
            "IAEoCRIcChRMZWZ0SGFuZFJhd1Bvc2l0aW9ucxgSIAEoDBIdChVSaWdodEhh",
            "bmRSYXdQb3NpdGlvbnMYEyABKAwSEAoIRW50aXR5SWQYFCABKAkSGQoRRW50",
            "aXR5RGlzcGxheU5hbWUYFSABKAkiQQoHQm91bmQyRBIaCgNNaW4YASABKAsy",
            "DS5BUjUxLlZlY3RvcjISGgoDTWF4GAIgASgLMg0uQVI1MS5WZWN0b3IyIkoK",
            "CUJvdW5kSW5mbxIdCgZDZW50ZXIYASABKAsyDS5BUjUxLlZlY3RvcjMSHgoH",
            "RXh0ZW50cxgCIAEoCzINLkFSNTEuVmVjdG9yMyI7CgpEZXZpY2VJbmZvEgwK",
            "BE5hbWUYASABKAkSEQoJSXBBZGRyZXNzGAIgASgJEgwKBFBvcnQYAyABKAUi",
            "sQEKEUNhbGlicmF0aW9uU3RhdHVzEhAKCFByb2dyZXNzGAEgASgBEg8KB1F1",
            "YWxpdHkYAiABKAESGQoRUmVwcm9qZWN0aW9uRXJyb3IYAyABKAESDgoGUmVz",
            "dWx0GAQgASgJEhAKCEFuY2hvcklkGAUgASgJEhYKDkFuY2hvckJ5dGVTaXpl",
            "GAYgASgFEiQKBE1vZGUYByABKA4yFi5BUjUxLkNhbGlicmF0aW9uTW9kZXMi",
            "rwEKHENhbGlicmF0aW9uUG9pbnRDbG91ZE1lc3NhZ2USDAoETmFtZRgBIAEo",
            "CRINCgVDb3VudBgCIAEoBRIfCgpTdGFydENvbG9yGAMgASgLMgsuQVI1MS5D",
            "b2xvchIdCghFbmRDb2xvchgEIAEoCzILLkFSNTEuQ29sb3ISEQoJU3RhcnRT",
            "aXplGAUgASgBEg8KB0VuZFNpemUYBiABKAESDgoGUG9pbnRzGAcgASgMItkB",
            "Ch9DYWxpYnJhdGlvblZpc3VhbGl6YXRpb25NZXNzYWdlEiQKBE1vZGUYASAB",
            "KA4yFi5BUjUxLkNhbGlicmF0aW9uTW9kZXMSEAoIUHJvZ3Jlc3MYAiABKAES",
            "DwoHUXVhbGl0eRgDIAEoARIZChFSZXByb2plY3Rpb25FcnJvchgEIAEoARIN",
            "CgVUaXRsZRgFIAEoCRIPCgdNZXNzYWdlGAYgASgJEjIKBlBvaW50cxgHIAMo",
            "CzIiLkFSNTEuQ2FsaWJyYXRpb25Qb2ludENsb3VkTWVzc2FnZSJ2ChRTdGFy",
            "dEF1dG9UdW5lUmVxdWVzdBIcChRhcHBseV90b19hbGxfY2FtZXJhcxgBIAEo",
            "CBISCgpjYW1lcmFfaWRzGAIgAygJEiwKCnBhcmFtZXRlcnMYAyABKAsyGC5B",
            "UjUxLkF1dG9UdW5lUGFyYW1ldGVycyK4AQoSQXV0b1R1bmVQYXJhbWV0ZXJz",
            "EhQKDGVuYWJsZV9nYW1tYRgBIAEoCBITCgtlbmFibGVfZ2FpbhgCIAEoCBIX",
            "Cg9lbmFibGVfY29udHJhc3QYAyABKAgSGQoRZW5hYmxlX3NhdHVyYXRpb24Y",
            "BCABKAgSFQoNZW5hYmxlX2dhaW5fchgFIAEoCBIVCg1lbmFibGVfZ2Fpbl9n",
            "GAYgASgIEhUKDWVuYWJsZV9nYWluX2IYByABKAgiMgoQQXV0b1R1bmVSZXNw",
            "b25zZRIPCgdzdWNjZXNzGAEgASgIEg0KBWVycm9yGAIgASgJIjgKFEF1dG9U",
            "dW5lTW9kZVJlc3BvbnNlEiAKBG1vZGUYASABKA4yEi5BUjUxLkF1dG9UdW5l",
            "TW9kZSJbChRDYW1lcmFBdXRvVHVuZVN0YXR1cxIRCgljYW1lcmFfaWQYASAB",
            "KAkSEAoIcHJvZ3Jlc3MYAiABKAISDQoFZXJyb3IYAyABKAkSDwoHbWVzc2Fn",
            "ZRgEIAEoCSKXAQoOQXV0b1R1bmVTdGF0dXMSIAoEbW9kZRgBIAEoDjISLkFS",
            "NTEuQXV0b1R1bmVNb2RlEjEKDWNhbWVyYV9zdGF0dXMYAiADKAsyGi5BUjUx",
            "LkNhbWVyYUF1dG9UdW5lU3RhdHVzEhAKCHByb2dyZXNzGAMgASgCEg0KBWVy",
            "cm9yGAQgASgJEg8KB21lc3NhZ2UYBSABKAkiQQoRU2V0Q3ZzQ2FtZXJhRmll",
            "bGQSCgoCSWQYASABKAkSEQoJRmllbGROYW1lGAIgASgJEg0KBVZhbHVlGAMg",
            "ASgBIjIKEUdldEN2c0NhbWVyYUZpZWxkEgoKAklkGAEgASgJEhEKCUZpZWxk",
            "TmFtZRgCIAEoCSKCAgoNQ3ZzQ2FtZXJhSW5mbxIKCgJJZBgBIAEoCRIQCghJ",
            "bnRyaXNpYxgCIAEoDBIRCglFeHRyZW5zaWMYAyABKAwSDQoFV2lkdGgYBCAB",
            "KAUSDgoGSGVpZ2h0GAUgASgFEhEKCUZyYW1lUmF0ZRgGIAEoBRITCgtJc0Nv",
            "bm5lY3RlZBgHIAEoCBInCgZGaWVsZHMYCCADKAsyFy5BUjUxLlNldEN2c0Nh",
            "bWVyYUZpZWxkEhAKCElzUmVtb3RlGAkgASgIEhYKDlJlbW90ZUVuZHBvaW50",
            "GAogASgJEhIKCkNhbWVyYVR5cGUYCyABKAkSEgoKRGlzdG9ydGlvbhgMIAEo",
            "DCJHChtHZXRBdmFpbGFibGVDYW1lcmFzUmVzcG9uc2USKAoLQ2FtZXJhSW5m",
            "b3MYASADKAsyEy5BUjUxLkN2c0NhbWVyYUluZm8ibgoUQ3ZzQ2FtZXJhRmVl",
            "ZFJlcXVlc3QSEAoIQ2FtZXJhSWQYASABKAkSDQoFV2lkdGgYAiABKAUSDgoG",
            "SGVpZ2h0GAMgASgFEhEKCUZyYW1lUmF0ZRgEIAEoBRISCgpKcGdRdWFsaXR5",
            "GAUgASgFIkcKIUN2c0NhbWVyYUdldFJlY29yZGluZ1JlYWR5UmVxdWVzdBIQ",
            "CghDYW1lcmFJZBgBIAEoCRIQCghGaWxlTmFtZRgCIAEoCSImChJDdnNDYW1l",
            "cmFJZFJlcXVlc3QSEAoIQ2FtZXJhSWQYASABKAkiYAoVQ3ZzQ2FtZXJhRmVl",
            "ZFJlc3BvbnNlEgsKA0pwZxgBIAEoDBIRCglBY3R1YWxGUFMYAiABKAISJwoQ",
            "VXBsb2FkZWRCb3VuZHMyRBgDIAEoCzINLkFSNTEuQm91bmQyRCKXAQoNVHJh",
            "Y2tlZE1hcmtlchIKCgJJZBgBIAEoCRIMCgRUeXBlGAIgASgJEh8KCFBvc2l0",
            "aW9uGAMgASgLMg0uQVI1MS5WZWN0b3IzEg4KBlJhZGl1cxgEIAEoAhIbCgRS",
            "YXlzGAUgAygLMg0uQVI1MS5WZWN0b3IzEh4KCVJheUNvbG9ycxgGIAMoCzIL",
            "LkFSNTEuQ29sb3IigQEKDVRyYWNrZWRPYmplY3QSCgoCSWQYASABKAkSDAoE",
            "TmFtZRgCIAEoCRIfCghQb3NpdGlvbhgDIAEoCzINLkFSNTEuVmVjdG9yMxIi",
            "CghSb3RhdGlvbhgEIAEoCzIQLkFSNTEuUXVhdGVybmlvbhIRCglNYXJrZXJJ",
            "ZHMYBSADKAkihgEKFE9iamVjdERldGVjdGlvblJlcGx5EiQKB01hcmtlcnMY",
            "ASADKAsyEy5BUjUxLlRyYWNrZWRNYXJrZXISIgoFSXRlbXMYAiADKAsyEy5B",
            "UjUxLlRyYWNrZWRPYmplY3QSDwoHQ2FtZXJhcxgDIAMoCRITCgtDYXB0dXJl",
            "VGltZRgEIAEoASI7CgpNYXJrZXJJbmZvEgwKBFR5cGUYASABKAkSHwoIUG9z",
            "aXRpb24YAiABKAsyDS5BUjUxLlZlY3RvcjMiRAoRVHJhY2tlZE9iamVjdElu",
            "Zm8SDAoETmFtZRgBIAEoCRIhCgdNYXJrZXJzGAIgAygLMhAuQVI1MS5NYXJr",
            "ZXJJbmZvIm8KF1RyYWNrZWRPYmplY3REZWZpbml0aW9uEgwKBG5hbWUYASAB",
            "KAkSDwoHZW5hYmxlZBgCIAEoCBISCgptb2RlbF9uYW1lGAMgASgJEiEKB21h",
            "cmtlcnMYBCADKAsyEC5BUjUxLk1hcmtlckluZm8iQgoQQWRkT2JqZWN0UmVx",
            "dWVzdBIuCgdvYmplY3RzGAEgAygLMh0uQVI1MS5UcmFja2VkT2JqZWN0RGVm",
            "aW5pdGlvbiIjChNSZW1vdmVPYmplY3RSZXF1ZXN0EgwKBG5hbWUYASABKAki",
            "RAoTVXBkYXRlT2JqZWN0UmVxdWVzdBItCgZvYmplY3QYASABKAsyHS5BUjUx",
            "LlRyYWNrZWRPYmplY3REZWZpbml0aW9uIhUKE0NsZWFyT2JqZWN0c1JlcXVl",
            "c3QiRAoSR2V0T2JqZWN0c1Jlc3BvbnNlEi4KB29iamVjdHMYASADKAsyHS5B",
            "UjUxLlRyYWNrZWRPYmplY3REZWZpbml0aW9uIi0KCkhTVk1lc3NhZ2USCQoB",
            "aBgBIAEoBRIJCgFzGAIgASgFEgkKAXYYAyABKAUiTwoPSFNWUmFuZ2VNZXNz",
            "YWdlEh0KA01pbhgBIAEoCzIQLkFSNTEuSFNWTWVzc2FnZRIdCgNNYXgYAiAB",
            "KAsyEC5BUjUxLkhTVk1lc3NhZ2UiuAEKFU1hcmtlclNldHRpbmdzTWVzc2Fn",
            "ZRIMCgROYW1lGAEgASgJEhEKCUlzRW5hYmxlZBgCIAEoCBIOCgZSYWRpdXMY",
            "AyABKAISIwoEU29mdBgEIAEoCzIVLkFSNTEuSFNWUmFuZ2VNZXNzYWdlEiQK",
            "BVNvZnQyGAUgASgLMhUuQVI1MS5IU1ZSYW5nZU1lc3NhZ2USIwoESGFyZBgG",
            "IAEoCzIVLkFSNTEuSFNWUmFuZ2VNZXNzYWdlIj4KDk1hcmtlcnNNZXNzYWdl",
            "EiwKB01hcmtlcnMYASADKAsyGy5BUjUxLk1hcmtlclNldHRpbmdzTWVzc2Fn",
            "ZSKJAQoMRnJhbWVNZXNzYWdlEhMKC0NhcHR1cmVUaW1lGAEgASgBEioKDVNr",
            "ZWxldG9uRnJhbWUYAiADKAsyEy5BUjUxLlNrZWxldG9uUmVwbHkSOAoUT2Jq",
            "ZWN0RGV0ZWN0aW9uRnJhbWUYAyADKAsyGi5BUjUxLk9iamVjdERldGVjdGlv",
            "blJlcGx5KkMKFEVudGl0eURldGVjdGlvblN0YXRlEhYKEkVudGl0eVJlZ2lz",
            "dHJhdGlvbhAAEhMKD0VudGl0eURldGVjdGlvbhABKlMKEENvbnRyb2xsZXJC",
            "dXR0b24SCwoHQnV0dG9uWBAAEgsKB0J1dHRvblkQARILCgdCdXR0b25BEAIS",
            "CwoHQnV0dG9uQhADEgsKB1RyaWdnZXIQBCo3ChZDb250cm9sbGVyQnV0dG9u",
            "U3RhdHVzEgYKAlVwEAASCAoERG93bhABEgsKB1ByZXNzZWQQAiphChBDYWxp",
            "YnJhdGlvbk1vZGVzEhcKE0NhbGlicmF0aW9uTW9kZUlkbGUQABIZChVDYWxp",
            "YnJhdGlvbk1vZGVDYW1lcmEQARIZChVDYWxpYnJhdGlvbk1vZGVEZXZpY2UQ",
            "AiqLAQoMQXV0b1R1bmVNb2RlEhQKEEF1dG9UdW5lTW9kZUlkbGUQABIXChNB",
            "dXRvVHVuZU1vZGVSdW5uaW5nEAESGQoVQXV0b1R1bmVNb2RlQ29tcGxldGVk",
            "EAISFgoSQXV0b1R1bmVNb2RlRmFpbGVkEAMSGQoVQXV0b1R1bmVNb2RlQ2Fu",
            "Y2VsbGVkEAQycwoDQ3ZzEjgKDlNheUhlbGxvU2luZ2xlEhIuQVI1MS5IZWxs",
            "b1JlcXVlc3QaEC5BUjUxLkhlbGxvUmVwbHkiABIyCghTYXlIZWxsbxISLkFS",
            "NTEuSGVsbG9SZXF1ZXN0GhAuQVI1MS5IZWxsb1JlcGx5MAEy9AUKD1NrZWxl",
            "dG9uU2VydmljZRIvCgtHZXRTa2VsZXRvbhILLkFSNTEuRW1wdHkaEy5BUjUx",
            "LlNrZWxldG9uUmVwbHkSLgoIUmVnaXN0ZXISCy5BUjUxLkVtcHR5GhMuQVI1",
            "MS5Ta2VsZXRvblJlcGx5MAESMAoJU2VuZEhhbmRzEhYuQVI1MS5IYW5kc0lu",
            "Zm9SZXF1ZXN0GgsuQVI1MS5FbXB0eRJDChJTZW5kQ29udHJvbGxlckluZm8S",
            "IC5BUjUxLk11bHRpQ29udHJvbGxlckluZm9SZXF1ZXN0GgsuQVI1MS5FbXB0",
            "eRIyCg5TdGFydFJlY29yZGluZxITLkFSNTEuU3RyaW5nTWVzc2FnZRoLLkFS",
            "NTEuRW1wdHkSKQoNU3RvcFJlY29yZGluZxILLkFSNTEuRW1wdHkaCy5BUjUx",
            "LkVtcHR5EjAKDkdldElzUmVjb3JkaW5nEgsuQVI1MS5FbXB0eRoRLkFSNTEu",
            "Qm9vbE1lc3NhZ2USSQoXR2V0RW50aXR5RGV0ZWN0aW9uU3RhdGUSCy5BUjUx",
            "LkVtcHR5GiEuQVI1MS5FbnRpdHlEZXRlY3Rpb25TdGF0ZU1lc3NhZ2USSQoX",
            "U2V0RW50aXR5RGV0ZWN0aW9uU3RhdGUSIS5BUjUxLkVudGl0eURldGVjdGlv",
            "blN0YXRlTWVzc2FnZRoLLkFSNTEuRW1wdHkSPQoVR2V0RW50aXR5UmVnaXN0",
            "cnlMaXN0EgsuQVI1MS5FbXB0eRoXLkFSNTEuRW50aXR5TGlzdE1lc3NhZ2US",
            "OAoUVXBkYXRlRW50aXR5UmVnaXN0cnkSEy5BUjUxLkVudGl0eU1lc3NhZ2Ua",
            "Cy5BUjUxLkVtcHR5EjgKFERlbGV0ZUVudGl0eVJlZ2lzdHJ5EhMuQVI1MS5F",
            "bnRpdHlNZXNzYWdlGgsuQVI1MS5FbXB0eRIvChNDbGVhckVudGl0eVJlZ2lz",
            "dHJ5EgsuQVI1MS5FbXB0eRoLLkFSNTEuRW1wdHkyhQMKC0NhbGlicmF0aW9u",
            "EkMKFFJ1bkNhbWVyYUNhbGlicmF0aW9uEhAuQVI1MS5EZXZpY2VJbmZvGhcu",
            "QVI1MS5DYWxpYnJhdGlvblN0YXR1czABEkcKGFJ1bkNWdG9EZXZpY2VDYWxp",
            "YnJhdGlvbhIQLkFSNTEuRGV2aWNlSW5mbxoXLkFSNTEuQ2FsaWJyYXRpb25T",
            "dGF0dXMwARI6Cg5Eb3dubG9hZEFuY2hvchITLkFSNTEuQW5jaG9yUmVxdWVz",
            "dBoRLkFSNTEuQW5jaG9yQnl0ZXMwARIwChBHZXRDYXB0dXJlQm91bmRzEgsu",
            "QVI1MS5FbXB0eRoPLkFSNTEuQm91bmRJbmZvEjAKEFNldENhcHR1cmVCb3Vu",
            "ZHMSDy5BUjUxLkJvdW5kSW5mbxoLLkFSNTEuRW1wdHkSSAoQR2V0VmlzdWFs",
            "aXphdGlvbhILLkFSNTEuRW1wdHkaJS5BUjUxLkNhbGlicmF0aW9uVmlzdWFs",
            "aXphdGlvbk1lc3NhZ2UwATLBCwoRQ2FtZXJhRmVlZFNlcnZpY2USRQoTR2V0",
            "QXZhaWxhYmxlQ2FtZXJhcxILLkFSNTEuRW1wdHkaIS5BUjUxLkdldEF2YWls",
            "YWJsZUNhbWVyYXNSZXNwb25zZRJKCg1HZXRDYW1lcmFGZWVkEhouQVI1MS5D",
            "dnNDYW1lcmFGZWVkUmVxdWVzdBobLkFSNTEuQ3ZzQ2FtZXJhRmVlZFJlc3Bv",
            "bnNlMAESQAoVU2V0Q2FtZXJhRmVlZFNldHRpbmdzEhouQVI1MS5DdnNDYW1l",
            "cmFGZWVkUmVxdWVzdBoLLkFSNTEuRW1wdHkSSQoRR2V0UmVjb3JkaW5nUmVh",
            "ZHkSJy5BUjUxLkN2c0NhbWVyYUdldFJlY29yZGluZ1JlYWR5UmVxdWVzdBoL",
            "LkFSNTEuRW1wdHkSNwoOU3RhcnRSZWNvcmRpbmcSGC5BUjUxLkN2c0NhbWVy",
            "YUlkUmVxdWVzdBoLLkFSNTEuRW1wdHkSNgoNU3RvcFJlY29yZGluZxIYLkFS",
            "NTEuQ3ZzQ2FtZXJhSWRSZXF1ZXN0GgsuQVI1MS5FbXB0eRI+Cg1HZXRGaWVs",
            "ZFZhbHVlEhcuQVI1MS5HZXRDdnNDYW1lcmFGaWVsZBoULkFSNTEuRmxvYXQ2",
            "NE1lc3NhZ2USPgoNU2V0RmllbGRWYWx1ZRIXLkFSNTEuU2V0Q3ZzQ2FtZXJh",
            "RmllbGQaFC5BUjUxLkZsb2F0NjRNZXNzYWdlEioKDlNhdmVDYW1lcmFKc29u",
            "EgsuQVI1MS5FbXB0eRoLLkFSNTEuRW1wdHkSTAoaVmlkZW9Db250cm9sR2V0",
            "Q3VycmVudFRpbWUSGC5BUjUxLkN2c0NhbWVyYUlkUmVxdWVzdBoULkFSNTEu",
            "RmxvYXQ2NE1lc3NhZ2USSQoXVmlkZW9Db250cm9sR2V0RHVyYXRpb24SGC5B",
            "UjUxLkN2c0NhbWVyYUlkUmVxdWVzdBoULkFSNTEuRmxvYXQ2NE1lc3NhZ2US",
            "RwoYVmlkZW9Db250cm9sR2V0SXNQbGF5aW5nEhguQVI1MS5DdnNDYW1lcmFJ",
            "ZFJlcXVlc3QaES5BUjUxLkJvb2xNZXNzYWdlEkYKF1ZpZGVvQ29udHJvbEdl",
            "dElzUGF1c2VkEhguQVI1MS5DdnNDYW1lcmFJZFJlcXVlc3QaES5BUjUxLkJv",
            "b2xNZXNzYWdlEj4KEFZpZGVvQ29udHJvbFNlZWsSFy5BUjUxLlNldEN2c0Nh",
            "bWVyYUZpZWxkGhEuQVI1MS5Cb29sTWVzc2FnZRI/ChBWaWRlb0NvbnRyb2xQ",
            "bGF5EhguQVI1MS5DdnNDYW1lcmFJZFJlcXVlc3QaES5BUjUxLkJvb2xNZXNz",
            "YWdlEkAKEVZpZGVvQ29udHJvbFBhdXNlEhguQVI1MS5DdnNDYW1lcmFJZFJl",
            "cXVlc3QaES5BUjUxLkJvb2xNZXNzYWdlEkQKFVZpZGVvQ29udHJvbE5leHRG",
            "cmFtZRIYLkFSNTEuQ3ZzQ2FtZXJhSWRSZXF1ZXN0GhEuQVI1MS5Cb29sTWVz",
            "c2FnZRJEChVWaWRlb0NvbnRyb2xQcmV2RnJhbWUSGC5BUjUxLkN2c0NhbWVy",
            "YUlkUmVxdWVzdBoRLkFSNTEuQm9vbE1lc3NhZ2USQwoNU3RhcnRBdXRvVHVu",
            "ZRIaLkFSNTEuU3RhcnRBdXRvVHVuZVJlcXVlc3QaFi5BUjUxLkF1dG9UdW5l",
            "UmVzcG9uc2USNQoOQ2FuY2VsQXV0b1R1bmUSCy5BUjUxLkVtcHR5GhYuQVI1",
            "MS5BdXRvVHVuZVJlc3BvbnNlEjoKD0dldEF1dG9UdW5lTW9kZRILLkFSNTEu",
            "RW1wdHkaGi5BUjUxLkF1dG9UdW5lTW9kZVJlc3BvbnNlEj4KF1N1YnNjcmli",
            "ZUF1dG9UdW5lU3RhdHVzEgsuQVI1MS5FbXB0eRoULkFSNTEuQXV0b1R1bmVT",
            "dGF0dXMwATK5BAoWT2JqZWN0RGV0ZWN0aW9uU2VydmljZRI1CghSZWdpc3Rl",
            "chILLkFSNTEuRW1wdHkaGi5BUjUxLk9iamVjdERldGVjdGlvblJlcGx5MAES",
            "OAoJVHJhY2tJdGVtEhcuQVI1MS5UcmFja2VkT2JqZWN0SW5mbxoLLkFSNTEu",
            "RW1wdHkiA4gCATABEjYKC1VudHJhY2tJdGVtEhMuQVI1MS5TdHJpbmdNZXNz",
            "YWdlGgsuQVI1MS5FbXB0eSIDiAIBMAESMAoJQWRkT2JqZWN0EhYuQVI1MS5B",
            "ZGRPYmplY3RSZXF1ZXN0GgsuQVI1MS5FbXB0eRI2CgxSZW1vdmVPYmplY3QS",
            "GS5BUjUxLlJlbW92ZU9iamVjdFJlcXVlc3QaCy5BUjUxLkVtcHR5EjYKDFVw",
            "ZGF0ZU9iamVjdBIZLkFSNTEuVXBkYXRlT2JqZWN0UmVxdWVzdBoLLkFSNTEu",
            "RW1wdHkSNgoMQ2xlYXJPYmplY3RzEhkuQVI1MS5DbGVhck9iamVjdHNSZXF1",
            "ZXN0GgsuQVI1MS5FbXB0eRIzCgpHZXRPYmplY3RzEgsuQVI1MS5FbXB0eRoY",
            "LkFSNTEuR2V0T2JqZWN0c1Jlc3BvbnNlEi8KCkdldE1hcmtlcnMSCy5BUjUx",
            "LkVtcHR5GhQuQVI1MS5NYXJrZXJzTWVzc2FnZRI2CgpFZGl0TWFya2VyEhsu",
            "QVI1MS5NYXJrZXJTZXR0aW5nc01lc3NhZ2UaCy5BUjUxLkVtcHR5QhCqAg1B",
            "UjUxLkdSUEMuQ1ZTYgZwcm90bzM="));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::OBDALIO.Core.AR51CoreReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::OBDALIO.GRPC.CVS.EntityDetectionState), typeof(global::OBDALIO.GRPC.CVS.ControllerButton), typeof(global::OBDALIO.GRPC.CVS.ControllerButtonStatus), typeof(global::OBDALIO.GRPC.CVS.CalibrationModes), typeof(global::OBDALIO.GRPC.CVS.AutoTuneMode), }, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.HelloRequest), global::OBDALIO.GRPC.CVS.HelloRequest.Parser, new[]{ "Name" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.HelloReply), global::OBDALIO.GRPC.CVS.HelloReply.Parser, new[]{ "Message" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.EntityDetectionStateMessage), global::OBDALIO.GRPC.CVS.EntityDetectionStateMessage.Parser, new[]{ "State" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.EntityMessage), global::OBDALIO.GRPC.CVS.EntityMessage.Parser, new[]{ "Id", "DisplayName", "Enabled" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.EntityListMessage), global::OBDALIO.GRPC.CVS.EntityListMessage.Parser, new[]{ "Entities" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.HandsInfoRequest), global::OBDALIO.GRPC.CVS.HandsInfoRequest.Parser, new[]{ "SkeletonId", "LeftWristPosition", "RightWristPosition", "LeftHandRotation", "RightHandRotation", "HeadLocalRotation", "LeftHandPositions", "RightHandPositions", "DeviceId", "CharacterPrefab", "LeftHandRawPositions", "RightHandRawPositions" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.ControllerInfoRequest), global::OBDALIO.GRPC.CVS.ControllerInfoRequest.Parser, new[]{ "IsDetected", "LocalToWorldLH", "LocalToAnchorLH", "Buttons", "ButtonStatus" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.MultiControllerInfoRequest), global::OBDALIO.GRPC.CVS.MultiControllerInfoRequest.Parser, new[]{ "SkeletonId", "LeftController", "RightController" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.SkeletonReply), global::OBDALIO.GRPC.CVS.SkeletonReply.Parser, new[]{ "Id", "AnchorId", "Positions", "LeftHandRotation", "RightHandRotation", "HasHeadLocalRotation", "HeadLocalRotation", "HasWristPositions", "LeftWristPosition", "RightWristPosition", "LeftHandPositions", "RightHandPositions", "CaptureTime", "Confidence", "MultiControllerInfo", "DeviceId", "CharacterPrefab", "LeftHandRawPositions", "RightHandRawPositions", "EntityId", "EntityDisplayName" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.Bound2D), global::OBDALIO.GRPC.CVS.Bound2D.Parser, new[]{ "Min", "Max" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.BoundInfo), global::OBDALIO.GRPC.CVS.BoundInfo.Parser, new[]{ "Center", "Extents" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.DeviceInfo), global::OBDALIO.GRPC.CVS.DeviceInfo.Parser, new[]{ "Name", "IpAddress", "Port" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.CalibrationStatus), global::OBDALIO.GRPC.CVS.CalibrationStatus.Parser, new[]{ "Progress", "Quality", "ReprojectionError", "Result", "AnchorId", "AnchorByteSize", "Mode" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.CalibrationPointCloudMessage), global::OBDALIO.GRPC.CVS.CalibrationPointCloudMessage.Parser, new[]{ "Name", "Count", "StartColor", "EndColor", "StartSize", "EndSize", "Points" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.CalibrationVisualizationMessage), global::OBDALIO.GRPC.CVS.CalibrationVisualizationMessage.Parser, new[]{ "Mode", "Progress", "Quality", "ReprojectionError", "Title", "Message", "Points" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.StartAutoTuneRequest), global::OBDALIO.GRPC.CVS.StartAutoTuneRequest.Parser, new[]{ "ApplyToAllCameras", "CameraIds", "Parameters" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.AutoTuneParameters), global::OBDALIO.GRPC.CVS.AutoTuneParameters.Parser, new[]{ "EnableGamma", "EnableGain", "EnableContrast", "EnableSaturation", "EnableGainR", "EnableGainG", "EnableGainB" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.AutoTuneResponse), global::OBDALIO.GRPC.CVS.AutoTuneResponse.Parser, new[]{ "Success", "Error" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.AutoTuneModeResponse), global::OBDALIO.GRPC.CVS.AutoTuneModeResponse.Parser, new[]{ "Mode" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.CameraAutoTuneStatus), global::OBDALIO.GRPC.CVS.CameraAutoTuneStatus.Parser, new[]{ "CameraId", "Progress", "Error", "Message" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.AutoTuneStatus), global::OBDALIO.GRPC.CVS.AutoTuneStatus.Parser, new[]{ "Mode", "CameraStatus", "Progress", "Error", "Message" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.SetCvsCameraField), global::OBDALIO.GRPC.CVS.SetCvsCameraField.Parser, new[]{ "Id", "FieldName", "Value" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.GetCvsCameraField), global::OBDALIO.GRPC.CVS.GetCvsCameraField.Parser, new[]{ "Id", "FieldName" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.CvsCameraInfo), global::OBDALIO.GRPC.CVS.CvsCameraInfo.Parser, new[]{ "Id", "Intrisic", "Extrensic", "Width", "Height", "FrameRate", "IsConnected", "Fields", "IsRemote", "RemoteEndpoint", "CameraType", "Distortion" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.GetAvailableCamerasResponse), global::OBDALIO.GRPC.CVS.GetAvailableCamerasResponse.Parser, new[]{ "CameraInfos" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.CvsCameraFeedRequest), global::OBDALIO.GRPC.CVS.CvsCameraFeedRequest.Parser, new[]{ "CameraId", "Width", "Height", "FrameRate", "JpgQuality" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.CvsCameraGetRecordingReadyRequest), global::OBDALIO.GRPC.CVS.CvsCameraGetRecordingReadyRequest.Parser, new[]{ "CameraId", "FileName" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest), global::OBDALIO.GRPC.CVS.CvsCameraIdRequest.Parser, new[]{ "CameraId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.CvsCameraFeedResponse), global::OBDALIO.GRPC.CVS.CvsCameraFeedResponse.Parser, new[]{ "Jpg", "ActualFPS", "UploadedBounds2D" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.TrackedMarker), global::OBDALIO.GRPC.CVS.TrackedMarker.Parser, new[]{ "Id", "Type", "Position", "Radius", "Rays", "RayColors" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.TrackedObject), global::OBDALIO.GRPC.CVS.TrackedObject.Parser, new[]{ "Id", "Name", "Position", "Rotation", "MarkerIds" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.ObjectDetectionReply), global::OBDALIO.GRPC.CVS.ObjectDetectionReply.Parser, new[]{ "Markers", "Items", "Cameras", "CaptureTime" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.MarkerInfo), global::OBDALIO.GRPC.CVS.MarkerInfo.Parser, new[]{ "Type", "Position" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.TrackedObjectInfo), global::OBDALIO.GRPC.CVS.TrackedObjectInfo.Parser, new[]{ "Name", "Markers" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.TrackedObjectDefinition), global::OBDALIO.GRPC.CVS.TrackedObjectDefinition.Parser, new[]{ "Name", "Enabled", "ModelName", "Markers" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.AddObjectRequest), global::OBDALIO.GRPC.CVS.AddObjectRequest.Parser, new[]{ "Objects" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.RemoveObjectRequest), global::OBDALIO.GRPC.CVS.RemoveObjectRequest.Parser, new[]{ "Name" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.UpdateObjectRequest), global::OBDALIO.GRPC.CVS.UpdateObjectRequest.Parser, new[]{ "Object" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.ClearObjectsRequest), global::OBDALIO.GRPC.CVS.ClearObjectsRequest.Parser, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.GetObjectsResponse), global::OBDALIO.GRPC.CVS.GetObjectsResponse.Parser, new[]{ "Objects" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.HSVMessage), global::OBDALIO.GRPC.CVS.HSVMessage.Parser, new[]{ "H", "S", "V" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.HSVRangeMessage), global::OBDALIO.GRPC.CVS.HSVRangeMessage.Parser, new[]{ "Min", "Max" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.MarkerSettingsMessage), global::OBDALIO.GRPC.CVS.MarkerSettingsMessage.Parser, new[]{ "Name", "IsEnabled", "Radius", "Soft", "Soft2", "Hard" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.MarkersMessage), global::OBDALIO.GRPC.CVS.MarkersMessage.Parser, new[]{ "Markers" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::OBDALIO.GRPC.CVS.FrameMessage), global::OBDALIO.GRPC.CVS.FrameMessage.Parser, new[]{ "CaptureTime", "SkeletonFrame", "ObjectDetectionFrame" }, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
