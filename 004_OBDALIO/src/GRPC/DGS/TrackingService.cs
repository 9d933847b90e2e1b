#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace OBDALIO.GRPC.DGS {
  public static partial class TrackingService
  {
    /// <summary>
    /// Every call is routed by the path "/OBDALIO.TrackingService/&lt;method name&gt;", built from
    /// this string and the name in each Method below. It must match the name the server registers
    /// exactly, including case. The C# namespace OBDALIO.GRPC.DGS plays no part in routing. Static
    /// readonly fields in this file initialize in textual order, so this field and the marshallers
    /// must stay above the Method fields that read them. Moved below, those constructors would
    /// receive null, and the type would fail to initialize on first use.
    /// </summary>
    static readonly string __ServiceName = "OBDALIO.TrackingService";

    /// <summary>
    /// Each marshaller pairs a serializer with one message type's generated Parser.ParseFrom. One
    /// instance per type is shared by every Method that sends or receives that type. Empty, for
    /// example, is used by all fifteen calls: as the request of every getter and Force call, and as
    /// the reply of every setter and Force call.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.Empty> __Marshaller_OBDALIO_Empty = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.Empty.Parser.ParseFrom);
    /// <summary>
    /// BytesMessage appears here only as the reply type of the two server-streaming calls,
    /// GetMarkerPNGImage and GetTrackedIMage. No unary call in this service carries it.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.BytesMessage> __Marshaller_OBDALIO_BytesMessage = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.BytesMessage.Parser.ParseFrom);
    /// <summary>
    /// Int32Message is the request of SetMarkerPNGImageWidth and the reply of four getters:
    /// GetMarkerPNGImageWidth, GetTrackablesCount, GetTrackablePixelWidth and
    /// GetTrackablePixelHeight.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.Int32Message> __Marshaller_OBDALIO_Int32Message = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.Int32Message.Parser.ParseFrom);
    /// <summary>
    /// BoolMessage serves the three toggle pairs, DebugMode, DifferentialRendering and
    /// TrackedTargetFrustrumPlanesEnabled. It is the reply of each getter and the request of each
    /// setter.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.BoolMessage> __Marshaller_OBDALIO_BoolMessage = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.BoolMessage.Parser.ParseFrom);

    /// <summary>
    /// Server streaming: one Empty request, then any number of BytesMessage replies until the
    /// server completes the call. The method name is matched exactly on the server. A name the
    /// server does not know ends the call with StatusCode.Unimplemented instead of reaching a
    /// handler.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BytesMessage> __Method_GetMarkerPNGImage = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BytesMessage>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "GetMarkerPNGImage",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_BytesMessage);

    /// <summary>
    /// Unary: exactly one Empty goes out and one Int32Message comes back. This getter and
    /// SetMarkerPNGImageWidth are separate round trips, and nothing in these bindings ties a read
    /// to a later write.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Int32Message> __Method_GetMarkerPNGImageWidth = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Int32Message>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetMarkerPNGImageWidth",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_Int32Message);

    /// <summary>
    /// The Int32Message is forwarded as given. No range check happens in these bindings, so zero or
    /// a negative width reaches the server unchanged. The Empty reply only signals that the handler
    /// finished.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Int32Message, global::OBDALIO.Core.Empty> __Method_SetMarkerPNGImageWidth = new grpc::Method<global::OBDALIO.Core.Int32Message, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetMarkerPNGImageWidth",
        __Marshaller_OBDALIO_Int32Message,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Each toggle in this service is a Get/Set pair of separate method paths. Adding another
    /// toggle therefore needs two Method fields, two base stubs, eight client overloads and one
    /// line per pair member in each BindService overload.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage> __Method_GetDebugMode = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDebugMode",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_BoolMessage);

    /// <summary>
    /// The setter's reply is Empty, so the value actually in effect can only be learned by calling
    /// GetDebugMode afterwards.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.BoolMessage, global::OBDALIO.Core.Empty> __Method_SetDebugMode = new grpc::Method<global::OBDALIO.Core.BoolMessage, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetDebugMode",
        __Marshaller_OBDALIO_BoolMessage,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Server streaming, sharing the BytesMessage marshaller with GetMarkerPNGImage. The spelling
    /// "GetTrackedIMage" is part of the wire path. It has to stay identical in this string, in the
    /// server's registration and in the handler names below.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BytesMessage> __Method_GetTrackedIMage = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BytesMessage>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "GetTrackedIMage",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_BytesMessage);

    /// <summary>
    /// The count arrives as an Int32Message. Nothing in these bindings constrains its sign or size.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Int32Message> __Method_GetTrackablesCount = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Int32Message>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTrackablesCount",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_Int32Message);

    /// <summary>
    /// Width and height of a trackable are read by two separate unary calls. A caller that needs
    /// both makes two round trips, and nothing here guarantees both values describe the same
    /// moment.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Int32Message> __Method_GetTrackablePixelWidth = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Int32Message>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTrackablePixelWidth",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_Int32Message);

    /// <summary>
    /// Pairs with GetTrackablePixelWidth above. Neither call takes an argument that selects a
    /// trackable, so each request is an Empty.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Int32Message> __Method_GetTrackablePixelHeight = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Int32Message>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTrackablePixelHeight",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_Int32Message);

    /// <summary>
    /// Getter half of the DifferentialRendering toggle. It returns the current flag and takes no
    /// argument.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage> __Method_GetDifferentialRendering = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDifferentialRendering",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_BoolMessage);

    /// <summary>
    /// The BoolMessage is passed through as given. The Empty reply carries no confirmation of the
    /// resulting state.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.BoolMessage, global::OBDALIO.Core.Empty> __Method_SetDifferentialRendering = new grpc::Method<global::OBDALIO.Core.BoolMessage, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetDifferentialRendering",
        __Marshaller_OBDALIO_BoolMessage,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// The string "GetTrackedTargetFrustrumPlanesEnabled" is matched literally. Changing its
    /// spelling on one side only makes the call fail with Unimplemented.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage> __Method_GetTrackedTargetFrustrumPlanesEnabled = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTrackedTargetFrustrumPlanesEnabled",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_BoolMessage);

    /// <summary>
    /// It must use the same spelling as the getter above, because each string is an independent
    /// method path.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.BoolMessage, global::OBDALIO.Core.Empty> __Method_SetTrackedTargetFrustrumPlanesEnabled = new grpc::Method<global::OBDALIO.Core.BoolMessage, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetTrackedTargetFrustrumPlanesEnabled",
        __Marshaller_OBDALIO_BoolMessage,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Empty both ways: the request carries no parameters, and a reply without error is the only
    /// result the caller receives.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty> __Method_ForceTracking = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ForceTracking",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Has the same Empty-in, Empty-out shape as ForceTracking. The two calls are told apart only
    /// by their method name.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty> __Method_ForceResetTracking = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ForceResetTracking",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_Empty);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::OBDALIO.GRPC.DGS.TrackingServiceReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of TrackingService</summary>
    [grpc::BindServiceMethod(typeof(TrackingService), "BindService")]
    public abstract partial class TrackingServiceBase
    {
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="responseStream">Used for sending responses back to the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>A task indicating completion of the handler.</returns>
      public virtual global::System.Threading.Tasks.Task GetMarkerPNGImage(global::OBDALIO.Core.Empty request, grpc::IServerStreamWriter<global::OBDALIO.Core.BytesMessage> responseStream, grpc::ServerCallContext context)
      {
        // Every handler in this base class defaults to throwing RpcException with
        // StatusCode.Unimplemented and an empty detail string. The server turns that into the
        // call's final status, so a client sees Unimplemented for any method the derived class
        // does not override. For this streaming handler, nothing is written to responseStream
        // before the error.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Int32Message> GetMarkerPNGImageWidth(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        // A unary override returns a Task of the reply. Throwing RpcException from it sets the
        // call's status code and detail seen by the client.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetMarkerPNGImageWidth(global::OBDALIO.Core.Int32Message request, grpc::ServerCallContext context)
      {
        // The request's Int32Message is the only input. An override receives it without any range
        // check from this layer.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.BoolMessage> GetDebugMode(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetDebugMode(global::OBDALIO.Core.BoolMessage request, grpc::ServerCallContext context)
      {
        // SetDebugMode and GetDebugMode are overridden independently. Overriding only one leaves
        // the other answering Unimplemented.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task GetTrackedIMage(global::OBDALIO.Core.Empty request, grpc::IServerStreamWriter<global::OBDALIO.Core.BytesMessage> responseStream, grpc::ServerCallContext context)
      {
        // A streaming override sends its replies through responseStream.WriteAsync, and the call
        // ends when the returned Task completes. Only one write may be pending at a time, so each
        // WriteAsync must be awaited before the next.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Int32Message> GetTrackablesCount(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        // The default answers Unimplemented. A client treating the count as required then gets
        // RpcException, not zero.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Int32Message> GetTrackablePixelWidth(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Int32Message> GetTrackablePixelHeight(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.BoolMessage> GetDifferentialRendering(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetDifferentialRendering(global::OBDALIO.Core.BoolMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.BoolMessage> GetTrackedTargetFrustrumPlanesEnabled(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetTrackedTargetFrustrumPlanesEnabled(global::OBDALIO.Core.BoolMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> ForceTracking(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        // ForceTracking returns Empty. An override signals failure only by throwing RpcException,
        // since the reply has no field for it.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> ForceResetTracking(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        // Same default as every other stub. It is overridden separately from ForceTracking.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for TrackingService</summary>
    public partial class TrackingServiceClient : grpc::ClientBase<TrackingServiceClient>
    {
      /// <summary>Creates a new client for TrackingService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public TrackingServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for TrackingService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public TrackingServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected TrackingServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected TrackingServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.Core.BytesMessage> GetMarkerPNGImage(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // This overload only packs headers, deadline and cancellationToken into CallOptions and
        // forwards, so both overloads behave the same. A null deadline means the call has none, so
        // a stream nobody cancels stays open until the server completes it.
        return GetMarkerPNGImage(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.Core.BytesMessage> GetMarkerPNGImage(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // The null argument is the host, and null uses the channel's own target. The returned
        // AsyncServerStreamingCall belongs to the caller. Read ResponseStream until MoveNext
        // returns false, then dispose it. Disposing earlier cancels the call.
        return CallInvoker.AsyncServerStreamingCall(__Method_GetMarkerPNGImage, null, options, request);
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Int32Message GetMarkerPNGImageWidth(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking overload: the calling thread waits until the reply or an error arrives. With a
        // null deadline that wait has no upper bound.
        return GetMarkerPNGImageWidth(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Int32Message GetMarkerPNGImageWidth(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // BlockingUnaryCall reports a failed call by throwing RpcException from this method. The
        // Async variant reports the same failure when its ResponseAsync is awaited.
        return CallInvoker.BlockingUnaryCall(__Method_GetMarkerPNGImageWidth, null, options, request);
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Int32Message> GetMarkerPNGImageWidthAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The returned AsyncUnaryCall is awaitable through ResponseAsync. Disposing it before the
        // reply arrives cancels the call.
        return GetMarkerPNGImageWidthAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Int32Message> GetMarkerPNGImageWidthAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Uses the same Method as the blocking overload, so the server cannot tell the two client
        // paths apart.
        return CallInvoker.AsyncUnaryCall(__Method_GetMarkerPNGImageWidth, null, options, request);
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty SetMarkerPNGImageWidth(global::OBDALIO.Core.Int32Message request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocks until the server's Empty reply arrives, which only shows that the handler
        // finished.
        return SetMarkerPNGImageWidth(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty SetMarkerPNGImageWidth(global::OBDALIO.Core.Int32Message request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetMarkerPNGImageWidth, null, options, request);
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetMarkerPNGImageWidthAsync(global::OBDALIO.Core.Int32Message request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetMarkerPNGImageWidthAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetMarkerPNGImageWidthAsync(global::OBDALIO.Core.Int32Message request, grpc::CallOptions options)
      {
        // The Task completes once the server replies. Awaiting it is the only way to learn whether
        // the width was accepted or the call failed.
        return CallInvoker.AsyncUnaryCall(__Method_SetMarkerPNGImageWidth, null, options, request);
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.BoolMessage GetDebugMode(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetDebugMode(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.BoolMessage GetDebugMode(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Returns a BoolMessage snapshot taken when the server handled the call. It is not updated
        // afterwards.
        return CallInvoker.BlockingUnaryCall(__Method_GetDebugMode, null, options, request);
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> GetDebugModeAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetDebugModeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> GetDebugModeAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetDebugMode, null, options, request);
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty SetDebugMode(global::OBDALIO.Core.BoolMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetDebugMode(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty SetDebugMode(global::OBDALIO.Core.BoolMessage request, grpc::CallOptions options)
      {
        // Blocking setter. A thrown RpcException means the call failed, and the reply says nothing
        // about the new value.
        return CallInvoker.BlockingUnaryCall(__Method_SetDebugMode, null, options, request);
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetDebugModeAsync(global::OBDALIO.Core.BoolMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetDebugModeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetDebugModeAsync(global::OBDALIO.Core.BoolMessage request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetDebugMode, null, options, request);
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.Core.BytesMessage> GetTrackedIMage(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetTrackedIMage(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.Core.BytesMessage> GetTrackedIMage(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Same ownership rule as GetMarkerPNGImage: the caller reads and disposes the returned
        // stream. Two calls open two independent streams.
        return CallInvoker.AsyncServerStreamingCall(__Method_GetTrackedIMage, null, options, request);
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Int32Message GetTrackablesCount(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetTrackablesCount(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Int32Message GetTrackablesCount(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Blocking read of the count. A caller polling it pays a full round trip per value.
        return CallInvoker.BlockingUnaryCall(__Method_GetTrackablesCount, null, options, request);
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Int32Message> GetTrackablesCountAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetTrackablesCountAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Int32Message> GetTrackablesCountAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetTrackablesCount, null, options, request);
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Int32Message GetTrackablePixelWidth(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetTrackablePixelWidth(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Int32Message GetTrackablePixelWidth(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Width and height need two calls. Issuing both Async variants at once avoids waiting on
        // the first before sending the second.
        return CallInvoker.BlockingUnaryCall(__Method_GetTrackablePixelWidth, null, options, request);
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Int32Message> GetTrackablePixelWidthAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetTrackablePixelWidthAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Int32Message> GetTrackablePixelWidthAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetTrackablePixelWidth, null, options, request);
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Int32Message GetTrackablePixelHeight(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetTrackablePixelHeight(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Int32Message GetTrackablePixelHeight(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Blocking counterpart of GetTrackablePixelHeightAsync. It takes no argument that picks a
        // trackable.
        return CallInvoker.BlockingUnaryCall(__Method_GetTrackablePixelHeight, null, options, request);
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Int32Message> GetTrackablePixelHeightAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetTrackablePixelHeightAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Int32Message> GetTrackablePixelHeightAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetTrackablePixelHeight, null, options, request);
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.BoolMessage GetDifferentialRendering(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetDifferentialRendering(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.BoolMessage GetDifferentialRendering(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Reads the flag that SetDifferentialRendering changes. The two calls are separate round
        // trips.
        return CallInvoker.BlockingUnaryCall(__Method_GetDifferentialRendering, null, options, request);
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> GetDifferentialRenderingAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetDifferentialRenderingAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> GetDifferentialRenderingAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetDifferentialRendering, null, options, request);
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty SetDifferentialRendering(global::OBDALIO.Core.BoolMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetDifferentialRendering(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty SetDifferentialRendering(global::OBDALIO.Core.BoolMessage request, grpc::CallOptions options)
      {
        // Blocks until the server has handled the new value.
        return CallInvoker.BlockingUnaryCall(__Method_SetDifferentialRendering, null, options, request);
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetDifferentialRenderingAsync(global::OBDALIO.Core.BoolMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetDifferentialRenderingAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetDifferentialRenderingAsync(global::OBDALIO.Core.BoolMessage request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetDifferentialRendering, null, options, request);
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.BoolMessage GetTrackedTargetFrustrumPlanesEnabled(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetTrackedTargetFrustrumPlanesEnabled(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.BoolMessage GetTrackedTargetFrustrumPlanesEnabled(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // The method name used here comes from the Method field, so the literal spelling is
        // defined in one place only.
        return CallInvoker.BlockingUnaryCall(__Method_GetTrackedTargetFrustrumPlanesEnabled, null, options, request);
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> GetTrackedTargetFrustrumPlanesEnabledAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetTrackedTargetFrustrumPlanesEnabledAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> GetTrackedTargetFrustrumPlanesEnabledAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetTrackedTargetFrustrumPlanesEnabled, null, options, request);
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty SetTrackedTargetFrustrumPlanesEnabled(global::OBDALIO.Core.BoolMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetTrackedTargetFrustrumPlanesEnabled(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty SetTrackedTargetFrustrumPlanesEnabled(global::OBDALIO.Core.BoolMessage request, grpc::CallOptions options)
      {
        // The bool is forwarded as given. The Empty reply does not echo it.
        return CallInvoker.BlockingUnaryCall(__Method_SetTrackedTargetFrustrumPlanesEnabled, null, options, request);
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetTrackedTargetFrustrumPlanesEnabledAsync(global::OBDALIO.Core.BoolMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetTrackedTargetFrustrumPlanesEnabledAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetTrackedTargetFrustrumPlanesEnabledAsync(global::OBDALIO.Core.BoolMessage request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetTrackedTargetFrustrumPlanesEnabled, null, options, request);
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty ForceTracking(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ForceTracking(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty ForceTracking(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // A blocking call with no parameters. Its only observable result is returning normally or
        // throwing RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_ForceTracking, null, options, request);
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> ForceTrackingAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ForceTrackingAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> ForceTrackingAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Disposing the returned call before the reply cancels it. The server may already have
        // acted on the request by then.
        return CallInvoker.AsyncUnaryCall(__Method_ForceTracking, null, options, request);
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty ForceResetTracking(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ForceResetTracking(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty ForceResetTracking(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Has the same blocking semantics as ForceTracking but a distinct method path.
        return CallInvoker.BlockingUnaryCall(__Method_ForceResetTracking, null, options, request);
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> ForceResetTrackingAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ForceResetTrackingAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///tracking_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> ForceResetTrackingAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // The async form of ForceResetTracking. Nothing orders it against a ForceTrackingAsync
        // sent at the same time on the same channel.
        return CallInvoker.AsyncUnaryCall(__Method_ForceResetTracking, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override TrackingServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase<T> calls this when it needs a copy with a changed configuration. A subclass
        // of TrackingServiceClient must override it again, or copies made through it are plain
        // TrackingServiceClient instances.
        return new TrackingServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(TrackingServiceBase serviceImpl)
    {
      // Each Method may be added only once. The builder rejects a second entry with the same full
      // name, so a duplicated AddMethod line throws when this runs rather than when a call
      // arrives. serviceImpl must not be null here, because forming a delegate from a method of a
      // null instance throws. Use the ServiceBinderBase overload below when no implementation
      // exists yet.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_GetMarkerPNGImage, serviceImpl.GetMarkerPNGImage)
          .AddMethod(__Method_GetMarkerPNGImageWidth, serviceImpl.GetMarkerPNGImageWidth)
          .AddMethod(__Method_SetMarkerPNGImageWidth, serviceImpl.SetMarkerPNGImageWidth)
          .AddMethod(__Method_GetDebugMode, serviceImpl.GetDebugMode)
          .AddMethod(__Method_SetDebugMode, serviceImpl.SetDebugMode)
          .AddMethod(__Method_GetTrackedIMage, serviceImpl.GetTrackedIMage)
          .AddMethod(__Method_GetTrackablesCount, serviceImpl.GetTrackablesCount)
          .AddMethod(__Method_GetTrackablePixelWidth, serviceImpl.GetTrackablePixelWidth)
          .AddMethod(__Method_GetTrackablePixelHeight, serviceImpl.GetTrackablePixelHeight)
          .AddMethod(__Method_GetDifferentialRendering, serviceImpl.GetDifferentialRendering)
          .AddMethod(__Method_SetDifferentialRendering, serviceImpl.SetDifferentialRendering)
          .AddMethod(__Method_GetTrackedTargetFrustrumPlanesEnabled, serviceImpl.GetTrackedTargetFrustrumPlanesEnabled)
          .AddMethod(__Method_SetTrackedTargetFrustrumPlanesEnabled, serviceImpl.SetTrackedTargetFrustrumPlanesEnabled)
          .AddMethod(__Method_ForceTracking, serviceImpl.ForceTracking)
          .AddMethod(__Method_ForceResetTracking, serviceImpl.ForceResetTracking).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, TrackingServiceBase serviceImpl)
    {
      // Unlike the builder overload above, this one accepts a null serviceImpl. It then registers
      // every Method with a null handler, so a binder can collect the method descriptors without
      // an implementation. The BindServiceMethod attribute on TrackingServiceBase names
      // "BindService" only as a string, so renaming these methods breaks any lookup that follows
      // the attribute. The two overloads must list the same fifteen Methods. A method added to
      // only one of them is served by one hosting path and answered Unimplemented by the other.
      serviceBinder.AddMethod(__Method_GetMarkerPNGImage, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BytesMessage>(serviceImpl.GetMarkerPNGImage));
      serviceBinder.AddMethod(__Method_GetMarkerPNGImageWidth, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Int32Message>(serviceImpl.GetMarkerPNGImageWidth));
      serviceBinder.AddMethod(__Method_SetMarkerPNGImageWidth, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Int32Message, global::OBDALIO.Core.Empty>(serviceImpl.SetMarkerPNGImageWidth));
      serviceBinder.AddMethod(__Method_GetDebugMode, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage>(serviceImpl.GetDebugMode));
      serviceBinder.AddMethod(__Method_SetDebugMode, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.BoolMessage, global::OBDALIO.Core.Empty>(serviceImpl.SetDebugMode));
      // The delegate type must match each Method's MethodType. GetMarkerPNGImage and
      // GetTrackedIMage take ServerStreamingServerMethod, and every other line here takes
      // UnaryServerMethod.
      serviceBinder.AddMethod(__Method_GetTrackedIMage, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BytesMessage>(serviceImpl.GetTrackedIMage));
      serviceBinder.AddMethod(__Method_GetTrackablesCount, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Int32Message>(serviceImpl.GetTrackablesCount));
      serviceBinder.AddMethod(__Method_GetTrackablePixelWidth, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Int32Message>(serviceImpl.GetTrackablePixelWidth));
      serviceBinder.AddMethod(__Method_GetTrackablePixelHeight, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Int32Message>(serviceImpl.GetTrackablePixelHeight));
      serviceBinder.AddMethod(__Method_GetDifferentialRendering, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage>(serviceImpl.GetDifferentialRendering));
      serviceBinder.AddMethod(__Method_SetDifferentialRendering, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.BoolMessage, global::OBDALIO.Core.Empty>(serviceImpl.SetDifferentialRendering));
      serviceBinder.AddMethod(__Method_GetTrackedTargetFrustrumPlanesEnabled, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage>(serviceImpl.GetTrackedTargetFrustrumPlanesEnabled));
      serviceBinder.AddMethod(__Method_SetTrackedTargetFrustrumPlanesEnabled, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.BoolMessage, global::OBDALIO.Core.Empty>(serviceImpl.SetTrackedTargetFrustrumPlanesEnabled));
      serviceBinder.AddMethod(__Method_ForceTracking, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty>(serviceImpl.ForceTracking));
      // ForceResetTracking is the last of fifteen registrations. The count has to match the
      // AddMethod calls in the builder overload above.
      serviceBinder.AddMethod(__Method_ForceResetTracking, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty>(serviceImpl.ForceResetTracking));
    }

  }
}
#endregion
