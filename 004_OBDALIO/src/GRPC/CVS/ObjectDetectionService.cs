#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace OBDALIO.GRPC.CVS {
  /// <summary>
  /// Service is used to communicate with the Computer Vision Service
  /// </summary>
  public static class ObjectDetectionService
  {
    /// <summary>
    /// Prefix of every method's full name: gRPC routes a call by the path
    /// /OBDALIO.ObjectDetectionService/&lt;method&gt;. Changing this string stops calls from
    /// reaching peers built against the other name.
    /// </summary>
    static readonly string __ServiceName = "OBDALIO.ObjectDetectionService";

    /// <summary>
    /// Each marshaller serializes with Google.Protobuf's ToByteArray and deserializes with the
    /// message type's static Parser.ParseFrom. This Empty marshaller is shared by every method that
    /// sends or returns Empty, both as request and as reply.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.Empty> __Marshaller_OBDALIO_Empty = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.Empty.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.CVS.ObjectDetectionReply> __Marshaller_OBDALIO_ObjectDetectionReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.CVS.ObjectDetectionReply.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.CVS.TrackedObjectInfo> __Marshaller_OBDALIO_TrackedObjectInfo = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.CVS.TrackedObjectInfo.Parser.ParseFrom);
    /// <summary>
    /// StringMessage comes from the OBDALIO.Core namespace like Empty, while the other request and
    /// reply types live in this CVS namespace; here it is used only as the UntrackItem request.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.StringMessage> __Marshaller_OBDALIO_StringMessage = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.StringMessage.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.CVS.AddObjectRequest> __Marshaller_OBDALIO_AddObjectRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.CVS.AddObjectRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.CVS.RemoveObjectRequest> __Marshaller_OBDALIO_RemoveObjectRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.CVS.RemoveObjectRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.CVS.UpdateObjectRequest> __Marshaller_OBDALIO_UpdateObjectRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.CVS.UpdateObjectRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.CVS.ClearObjectsRequest> __Marshaller_OBDALIO_ClearObjectsRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.CVS.ClearObjectsRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.CVS.GetObjectsResponse> __Marshaller_OBDALIO_GetObjectsResponse = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.CVS.GetObjectsResponse.Parser.ParseFrom);
    /// <summary>
    /// MarkersMessage and MarkerSettingsMessage serve the two marker calls: GetMarkers replies with
    /// the first and EditMarker sends the second.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.CVS.MarkersMessage> __Marshaller_OBDALIO_MarkersMessage = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.CVS.MarkersMessage.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.CVS.MarkerSettingsMessage> __Marshaller_OBDALIO_MarkerSettingsMessage = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.CVS.MarkerSettingsMessage.Parser.ParseFrom);

    /// <summary>
    /// Server streaming: the client sends one Empty and then reads ObjectDetectionReply messages
    /// until the server ends the stream or the call is cancelled. This call kind must match the
    /// AsyncServerStreamingCall used by the client and the ServerStreamingServerMethod used in the
    /// binder, or the two sides disagree on the wire.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.ObjectDetectionReply> __Method_Register = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.ObjectDetectionReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "Register",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_ObjectDetectionReply);

    /// <summary>
    /// Also declared server streaming, so the server may write any number of Empty messages,
    /// including none, before completing. The client receives them through an
    /// AsyncServerStreamingCall rather than as a single reply.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.TrackedObjectInfo, global::OBDALIO.Core.Empty> __Method_TrackItem = new grpc::Method<global::OBDALIO.GRPC.CVS.TrackedObjectInfo, global::OBDALIO.Core.Empty>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "TrackItem",
        __Marshaller_OBDALIO_TrackedObjectInfo,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Uses StringMessage as its request instead of the TrackedObjectInfo that TrackItem takes, and
    /// is server streaming in the same way, with Empty as each streamed element.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.StringMessage, global::OBDALIO.Core.Empty> __Method_UntrackItem = new grpc::Method<global::OBDALIO.Core.StringMessage, global::OBDALIO.Core.Empty>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "UntrackItem",
        __Marshaller_OBDALIO_StringMessage,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Unary: exactly one request and one reply. The four object calls AddObject, RemoveObject,
    /// UpdateObject and ClearObjects each have their own request type but share Empty as the reply,
    /// so success is signalled only by the call ending with an OK status.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.AddObjectRequest, global::OBDALIO.Core.Empty> __Method_AddObject = new grpc::Method<global::OBDALIO.GRPC.CVS.AddObjectRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddObject",
        __Marshaller_OBDALIO_AddObjectRequest,
        __Marshaller_OBDALIO_Empty);

    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.RemoveObjectRequest, global::OBDALIO.Core.Empty> __Method_RemoveObject = new grpc::Method<global::OBDALIO.GRPC.CVS.RemoveObjectRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveObject",
        __Marshaller_OBDALIO_RemoveObjectRequest,
        __Marshaller_OBDALIO_Empty);

    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.UpdateObjectRequest, global::OBDALIO.Core.Empty> __Method_UpdateObject = new grpc::Method<global::OBDALIO.GRPC.CVS.UpdateObjectRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateObject",
        __Marshaller_OBDALIO_UpdateObjectRequest,
        __Marshaller_OBDALIO_Empty);

    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.ClearObjectsRequest, global::OBDALIO.Core.Empty> __Method_ClearObjects = new grpc::Method<global::OBDALIO.GRPC.CVS.ClearObjectsRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ClearObjects",
        __Marshaller_OBDALIO_ClearObjectsRequest,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// GetObjects and GetMarkers take Empty, so they carry no parameters beyond call metadata;
    /// everything they report is in the response message.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.GetObjectsResponse> __Method_GetObjects = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.GetObjectsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetObjects",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_GetObjectsResponse);

    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.MarkersMessage> __Method_GetMarkers = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.MarkersMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetMarkers",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_MarkersMessage);

    /// <summary>
    /// EditMarker is the only call that sends a MarkerSettingsMessage, and its reply carries no
    /// data of its own.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.MarkerSettingsMessage, global::OBDALIO.Core.Empty> __Method_EditMarker = new grpc::Method<global::OBDALIO.GRPC.CVS.MarkerSettingsMessage, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EditMarker",
        __Marshaller_OBDALIO_MarkerSettingsMessage,
        __Marshaller_OBDALIO_Empty);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Index 4 picks a service by its zero-based position in the descriptor of the file that
      // declares it. The index therefore depends on the order of service declarations in that
      // schema; reordering them without updating this index returns another service's descriptor.
      get { return global::OBDALIO.GRPC.CVS.CvsReflection.Descriptor.Services[4]; }
    }

    /// <summary>Base class for server-side implementations of ObjectDetectionService</summary>
    [grpc::BindServiceMethod(typeof(ObjectDetectionService), "BindService")]
    public abstract partial class ObjectDetectionServiceBase
    {
      /// <summary>
      /// Every handler in this base throws RpcException with StatusCode.Unimplemented and an empty
      /// detail, so a client calling a method that no subclass overrides gets that status instead
      /// of a reply. An override of Register writes ObjectDetectionReply messages to
      /// responseStream, and the stream ends when the returned Task completes.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task Register(global::OBDALIO.Core.Empty request, grpc::IServerStreamWriter<global::OBDALIO.GRPC.CVS.ObjectDetectionReply> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server streaming handler: Empty messages written to responseStream reach the client in
      /// order, and completing the Task ends the call with OK status unless it throws.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task TrackItem(global::OBDALIO.GRPC.CVS.TrackedObjectInfo request, grpc::IServerStreamWriter<global::OBDALIO.Core.Empty> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Receives a StringMessage; as with TrackItem, the only signals the client gets are the
      /// streamed Empty elements and the final status.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task UntrackItem(global::OBDALIO.Core.StringMessage request, grpc::IServerStreamWriter<global::OBDALIO.Core.Empty> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Unary handler: the result of the returned Task becomes the single reply. A thrown
      /// RpcException is sent to the client with its own status, while other exceptions reach the
      /// client as an Unknown status.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> AddObject(global::OBDALIO.GRPC.CVS.AddObjectRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> RemoveObject(global::OBDALIO.GRPC.CVS.RemoveObjectRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> UpdateObject(global::OBDALIO.GRPC.CVS.UpdateObjectRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> ClearObjects(global::OBDALIO.GRPC.CVS.ClearObjectsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The request is Empty, so an override builds the GetObjectsResponse only from server state
      /// and the call context.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.GRPC.CVS.GetObjectsResponse> GetObjects(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Same shape as GetObjects: no input beyond the context, and the returned MarkersMessage is
      /// the whole answer.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.GRPC.CVS.MarkersMessage> GetMarkers(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override receives the marker settings to apply; the base version, like every other
      /// handler here, rejects the call as Unimplemented.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> EditMarker(global::OBDALIO.GRPC.CVS.MarkerSettingsMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for ObjectDetectionService</summary>
    public partial class ObjectDetectionServiceClient : grpc::ClientBase<ObjectDetectionServiceClient>
    {
      /// <summary>Creates a new client for ObjectDetectionService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public ObjectDetectionServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for ObjectDetectionService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public ObjectDetectionServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected ObjectDetectionServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected ObjectDetectionServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Each client method has an overload that folds the optional headers, deadline and
      /// cancellation token into a CallOptions and forwards to the overload that takes CallOptions
      /// directly. A null deadline means the call has no deadline, and the default token never
      /// cancels.
      /// </summary>
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.GRPC.CVS.ObjectDetectionReply> Register(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Register(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Passes null as the host, so the channel's own target is used, and returns at once without
      /// waiting for data. The caller reads replies from the call's ResponseStream and should
      /// dispose the call when done, which also cancels it if it is still running.
      /// </summary>
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.GRPC.CVS.ObjectDetectionReply> Register(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncServerStreamingCall(__Method_Register, null, options, request);
      }
      /// <summary>
      /// TrackItem and UntrackItem have no blocking variant; as streaming calls they only return an
      /// AsyncServerStreamingCall whose ResponseStream yields Empty elements.
      /// </summary>
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.Core.Empty> TrackItem(global::OBDALIO.GRPC.CVS.TrackedObjectInfo request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return TrackItem(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.Core.Empty> TrackItem(global::OBDALIO.GRPC.CVS.TrackedObjectInfo request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncServerStreamingCall(__Method_TrackItem, null, options, request);
      }
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.Core.Empty> UntrackItem(global::OBDALIO.Core.StringMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UntrackItem(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.Core.Empty> UntrackItem(global::OBDALIO.Core.StringMessage request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncServerStreamingCall(__Method_UntrackItem, null, options, request);
      }
      /// <summary>
      /// Unary calls get four entry points: blocking and Async, each with the headers form and the
      /// CallOptions form. The blocking form waits for the reply on the calling thread and throws
      /// RpcException if the call ends with a non-OK status.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty AddObject(global::OBDALIO.GRPC.CVS.AddObjectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AddObject(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// BlockingUnaryCall returns the deserialized Empty reply directly, using the same null host
      /// as every other call here.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty AddObject(global::OBDALIO.GRPC.CVS.AddObjectRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_AddObject, null, options, request);
      }
      /// <summary>
      /// The Async form returns an AsyncUnaryCall that can be awaited for the reply and also
      /// exposes the response headers and the final status.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> AddObjectAsync(global::OBDALIO.GRPC.CVS.AddObjectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AddObjectAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Uses the same AddObject descriptor as the blocking form, so both forms reach the same
      /// server handler.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> AddObjectAsync(global::OBDALIO.GRPC.CVS.AddObjectRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_AddObject, null, options, request);
      }
      /// <summary>
      /// RemoveObject and the overloads after it follow the AddObject pattern exactly, differing
      /// only in descriptor and message types.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty RemoveObject(global::OBDALIO.GRPC.CVS.RemoveObjectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveObject(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty RemoveObject(global::OBDALIO.GRPC.CVS.RemoveObjectRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_RemoveObject, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> RemoveObjectAsync(global::OBDALIO.GRPC.CVS.RemoveObjectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveObjectAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> RemoveObjectAsync(global::OBDALIO.GRPC.CVS.RemoveObjectRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RemoveObject, null, options, request);
      }
      public virtual global::OBDALIO.Core.Empty UpdateObject(global::OBDALIO.GRPC.CVS.UpdateObjectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UpdateObject(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty UpdateObject(global::OBDALIO.GRPC.CVS.UpdateObjectRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_UpdateObject, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> UpdateObjectAsync(global::OBDALIO.GRPC.CVS.UpdateObjectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UpdateObjectAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> UpdateObjectAsync(global::OBDALIO.GRPC.CVS.UpdateObjectRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_UpdateObject, null, options, request);
      }
      public virtual global::OBDALIO.Core.Empty ClearObjects(global::OBDALIO.GRPC.CVS.ClearObjectsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ClearObjects(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty ClearObjects(global::OBDALIO.GRPC.CVS.ClearObjectsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ClearObjects, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> ClearObjectsAsync(global::OBDALIO.GRPC.CVS.ClearObjectsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ClearObjectsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> ClearObjectsAsync(global::OBDALIO.GRPC.CVS.ClearObjectsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ClearObjects, null, options, request);
      }
      /// <summary>
      /// A request object is still required even though it is Empty; a new Empty instance is enough
      /// to make the call.
      /// </summary>
      public virtual global::OBDALIO.GRPC.CVS.GetObjectsResponse GetObjects(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetObjects(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.GRPC.CVS.GetObjectsResponse GetObjects(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetObjects, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.CVS.GetObjectsResponse> GetObjectsAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetObjectsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.CVS.GetObjectsResponse> GetObjectsAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetObjects, null, options, request);
      }
      /// <summary>
      /// The reply is a MarkersMessage deserialized through its own marshaller; the blocking form
      /// throws RpcException on a failing status, as with the other unary calls.
      /// </summary>
      public virtual global::OBDALIO.GRPC.CVS.MarkersMessage GetMarkers(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetMarkers(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.GRPC.CVS.MarkersMessage GetMarkers(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetMarkers, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.CVS.MarkersMessage> GetMarkersAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetMarkersAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.CVS.MarkersMessage> GetMarkersAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetMarkers, null, options, request);
      }
      /// <summary>
      /// EditMarker follows the same four-overload pattern; as with the object calls, its Empty
      /// reply means success is known only from the call finishing without an error status.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty EditMarker(global::OBDALIO.GRPC.CVS.MarkerSettingsMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return EditMarker(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty EditMarker(global::OBDALIO.GRPC.CVS.MarkerSettingsMessage request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_EditMarker, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> EditMarkerAsync(global::OBDALIO.GRPC.CVS.MarkerSettingsMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return EditMarkerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> EditMarkerAsync(global::OBDALIO.GRPC.CVS.MarkerSettingsMessage request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_EditMarker, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override ObjectDetectionServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls NewInstance when it derives a client with a changed configuration, for
        // example a different host. It must return this type built from that configuration instead
        // of reusing this instance.
        return new ObjectDetectionServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(ObjectDetectionServiceBase serviceImpl)
    {
      // Builds a fixed definition with all ten methods bound to the given implementation, in the
      // same order as the descriptors above. serviceImpl must be non-null here because each method
      // group is taken from it, and unlike the binder overload there is no null check.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_Register, serviceImpl.Register)
          .AddMethod(__Method_TrackItem, serviceImpl.TrackItem)
          .AddMethod(__Method_UntrackItem, serviceImpl.UntrackItem)
          .AddMethod(__Method_AddObject, serviceImpl.AddObject)
          .AddMethod(__Method_RemoveObject, serviceImpl.RemoveObject)
          .AddMethod(__Method_UpdateObject, serviceImpl.UpdateObject)
          .AddMethod(__Method_ClearObjects, serviceImpl.ClearObjects)
          .AddMethod(__Method_GetObjects, serviceImpl.GetObjects)
          .AddMethod(__Method_GetMarkers, serviceImpl.GetMarkers)
          .AddMethod(__Method_EditMarker, serviceImpl.EditMarker).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, ObjectDetectionServiceBase serviceImpl)
    {
      // When serviceImpl is null, each method is still added with a null handler, which lets a
      // binder collect method names and types without an implementation. When it is set, each
      // handler delegate wraps the matching override.
      serviceBinder.AddMethod(__Method_Register, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.ObjectDetectionReply>(serviceImpl.Register));
      // The delegate type chosen for each method must match the call kind of its descriptor:
      // server streaming methods get ServerStreamingServerMethod, unary ones get
      // UnaryServerMethod.
      serviceBinder.AddMethod(__Method_TrackItem, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::OBDALIO.GRPC.CVS.TrackedObjectInfo, global::OBDALIO.Core.Empty>(serviceImpl.TrackItem));
      serviceBinder.AddMethod(__Method_UntrackItem, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::OBDALIO.Core.StringMessage, global::OBDALIO.Core.Empty>(serviceImpl.UntrackItem));
      // From here on all methods are unary, so each is wrapped in UnaryServerMethod with its
      // request and reply types in that order.
      serviceBinder.AddMethod(__Method_AddObject, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.AddObjectRequest, global::OBDALIO.Core.Empty>(serviceImpl.AddObject));
      serviceBinder.AddMethod(__Method_RemoveObject, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.RemoveObjectRequest, global::OBDALIO.Core.Empty>(serviceImpl.RemoveObject));
      serviceBinder.AddMethod(__Method_UpdateObject, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.UpdateObjectRequest, global::OBDALIO.Core.Empty>(serviceImpl.UpdateObject));
      serviceBinder.AddMethod(__Method_ClearObjects, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.ClearObjectsRequest, global::OBDALIO.Core.Empty>(serviceImpl.ClearObjects));
      // GetObjects and GetMarkers take Empty as the request type parameter, mirroring their
      // descriptors.
      serviceBinder.AddMethod(__Method_GetObjects, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.GetObjectsResponse>(serviceImpl.GetObjects));
      serviceBinder.AddMethod(__Method_GetMarkers, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.MarkersMessage>(serviceImpl.GetMarkers));
      // EditMarker is bound last. Adding a method to the service needs a descriptor, a base
      // handler, client overloads and a line in both BindService overloads, or one side will not
      // know the call.
      serviceBinder.AddMethod(__Method_EditMarker, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.MarkerSettingsMessage, global::OBDALIO.Core.Empty>(serviceImpl.EditMarker));
    }

  }
}
#endregion
