#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace OBDALIO.GRPC.CVS {
  public static partial class Calibration
  {
    /// <summary>
    /// Forms the "/OBDALIO.Calibration/&lt;Method&gt;" path that client and server must match
    /// exactly. Renaming it breaks every call across the wire, so it has to stay in step with the
    /// service declaration it was generated from.
    /// </summary>
    static readonly string __ServiceName = "OBDALIO.Calibration";

    /// <summary>
    /// Writes a DeviceInfo with ToByteArray and reads it back with the message parser. Bytes that
    /// do not form a valid message make ParseFrom throw rather than return a partial request.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.CVS.DeviceInfo> __Marshaller_OBDALIO_DeviceInfo = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.CVS.DeviceInfo.Parser.ParseFrom);
    /// <summary>
    /// Serves the reply side of both calibration calls, so a change to CalibrationStatus changes
    /// what RunCameraCalibration and RunCVtoDeviceCalibration stream at the same time.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.CVS.CalibrationStatus> __Marshaller_OBDALIO_CalibrationStatus = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.CVS.CalibrationStatus.Parser.ParseFrom);
    /// <summary>
    /// Like Empty, the anchor request type comes from the OBDALIO.Core namespace and not from the
    /// CVS namespace.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.AnchorRequest> __Marshaller_OBDALIO_AnchorRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.AnchorRequest.Parser.ParseFrom);
    /// <summary>
    /// Each streamed reply of DownloadAnchor is carried as one AnchorBytes message through this
    /// marshaller.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.AnchorBytes> __Marshaller_OBDALIO_AnchorBytes = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.AnchorBytes.Parser.ParseFrom);
    /// <summary>
    /// The Empty type is taken from the OBDALIO.Core namespace, like the anchor messages, not from
    /// the CVS namespace. It serves as the request of GetCaptureBounds and GetVisualization and as
    /// the reply of SetCaptureBounds.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.Empty> __Marshaller_OBDALIO_Empty = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.Empty.Parser.ParseFrom);
    /// <summary>
    /// BoundInfo travels in both directions: it is the reply of GetCaptureBounds and the request of
    /// SetCaptureBounds, so this one marshaller covers both calls.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.CVS.BoundInfo> __Marshaller_OBDALIO_BoundInfo = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.CVS.BoundInfo.Parser.ParseFrom);
    /// <summary>
    /// Used only for the replies streamed by GetVisualization.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.CVS.CalibrationVisualizationMessage> __Marshaller_OBDALIO_CalibrationVisualizationMessage = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.CVS.CalibrationVisualizationMessage.Parser.ParseFrom);

    /// <summary>
    /// Server streaming: the client sends one DeviceInfo and then reads any number of
    /// CalibrationStatus messages until the server ends the call. The name string forms the method
    /// part of the call path.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.DeviceInfo, global::OBDALIO.GRPC.CVS.CalibrationStatus> __Method_RunCameraCalibration = new grpc::Method<global::OBDALIO.GRPC.CVS.DeviceInfo, global::OBDALIO.GRPC.CVS.CalibrationStatus>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "RunCameraCalibration",
        __Marshaller_OBDALIO_DeviceInfo,
        __Marshaller_OBDALIO_CalibrationStatus);

    /// <summary>
    /// Has the same request and reply types as RunCameraCalibration, so only the method name tells
    /// the two apart on the wire; swapping the two strings would silently swap which handler runs.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.DeviceInfo, global::OBDALIO.GRPC.CVS.CalibrationStatus> __Method_RunCVtoDeviceCalibration = new grpc::Method<global::OBDALIO.GRPC.CVS.DeviceInfo, global::OBDALIO.GRPC.CVS.CalibrationStatus>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "RunCVtoDeviceCalibration",
        __Marshaller_OBDALIO_DeviceInfo,
        __Marshaller_OBDALIO_CalibrationStatus);

    /// <summary>
    /// Server streaming: one AnchorRequest in, a stream of AnchorBytes out.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.AnchorRequest, global::OBDALIO.Core.AnchorBytes> __Method_DownloadAnchor = new grpc::Method<global::OBDALIO.Core.AnchorRequest, global::OBDALIO.Core.AnchorBytes>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadAnchor",
        __Marshaller_OBDALIO_AnchorRequest,
        __Marshaller_OBDALIO_AnchorBytes);

    /// <summary>
    /// Unary: one Empty request and exactly one BoundInfo reply, which is why the client offers
    /// both a blocking and an async form for it.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.BoundInfo> __Method_GetCaptureBounds = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.BoundInfo>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetCaptureBounds",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_BoundInfo);

    /// <summary>
    /// Unary in the reverse direction of GetCaptureBounds; the Empty reply only tells the caller
    /// that the call completed.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.BoundInfo, global::OBDALIO.Core.Empty> __Method_SetCaptureBounds = new grpc::Method<global::OBDALIO.GRPC.CVS.BoundInfo, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetCaptureBounds",
        __Marshaller_OBDALIO_BoundInfo,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Server streaming with no input data: the Empty request just opens a stream of visualization
    /// messages.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.CalibrationVisualizationMessage> __Method_GetVisualization = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.CalibrationVisualizationMessage>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "GetVisualization",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_CalibrationVisualizationMessage);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Picks the third service of the descriptor's list by position, so it stays correct only
      // while the services in the schema keep their declared order.
      get { return global::OBDALIO.GRPC.CVS.CvsReflection.Descriptor.Services[2]; }
    }

    /// <summary>Base class for server-side implementations of Calibration</summary>
    [grpc::BindServiceMethod(typeof(Calibration), "BindService")]
    public abstract partial class CalibrationBase
    {
      /// <summary>
      /// Unless a subclass overrides this, each call fails at the client with status Unimplemented
      /// and an empty detail string. An override writes replies to responseStream, and the stream
      /// ends when the returned task completes.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task RunCameraCalibration(global::OBDALIO.GRPC.CVS.DeviceInfo request, grpc::IServerStreamWriter<global::OBDALIO.GRPC.CVS.CalibrationStatus> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Same default as RunCameraCalibration; an override must be supplied for this call to do
      /// anything.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task RunCVtoDeviceCalibration(global::OBDALIO.GRPC.CVS.DeviceInfo request, grpc::IServerStreamWriter<global::OBDALIO.GRPC.CVS.CalibrationStatus> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override sends the anchor data as a series of AnchorBytes writes to responseStream
      /// before its task completes.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task DownloadAnchor(global::OBDALIO.Core.AnchorRequest request, grpc::IServerStreamWriter<global::OBDALIO.Core.AnchorBytes> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Unary handlers return their single reply through the task instead of a stream; without an
      /// override the call fails with Unimplemented.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.GRPC.CVS.BoundInfo> GetCaptureBounds(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override applies the bounds carried by the request and returns an Empty to complete the
      /// call.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetCaptureBounds(global::OBDALIO.GRPC.CVS.BoundInfo request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Without an override a client that opens the visualization stream receives Unimplemented
      /// instead of messages.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task GetVisualization(global::OBDALIO.Core.Empty request, grpc::IServerStreamWriter<global::OBDALIO.GRPC.CVS.CalibrationVisualizationMessage> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for Calibration</summary>
    public partial class CalibrationClient : grpc::ClientBase<CalibrationClient>
    {
      /// <summary>Creates a new client for Calibration</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public CalibrationClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for Calibration that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public CalibrationClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected CalibrationClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected CalibrationClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Packs headers, deadline and cancellation token into CallOptions and forwards to the
      /// overload below; a null deadline leaves the call without a time limit.
      /// </summary>
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.GRPC.CVS.CalibrationStatus> RunCameraCalibration(global::OBDALIO.GRPC.CVS.DeviceInfo request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RunCameraCalibration(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.GRPC.CVS.CalibrationStatus> RunCameraCalibration(global::OBDALIO.GRPC.CVS.DeviceInfo request, grpc::CallOptions options)
      {
        // The null argument is the host, so the channel's own target is used. The call returns at
        // once, and the CalibrationStatus messages are read later from its ResponseStream.
        return CallInvoker.AsyncServerStreamingCall(__Method_RunCameraCalibration, null, options, request);
      }
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.GRPC.CVS.CalibrationStatus> RunCVtoDeviceCalibration(global::OBDALIO.GRPC.CVS.DeviceInfo request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RunCVtoDeviceCalibration(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.GRPC.CVS.CalibrationStatus> RunCVtoDeviceCalibration(global::OBDALIO.GRPC.CVS.DeviceInfo request, grpc::CallOptions options)
      {
        // Returns immediately; statuses for this calibration are read from the returned call's
        // ResponseStream.
        return CallInvoker.AsyncServerStreamingCall(__Method_RunCVtoDeviceCalibration, null, options, request);
      }
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.Core.AnchorBytes> DownloadAnchor(global::OBDALIO.Core.AnchorRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DownloadAnchor(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.Core.AnchorBytes> DownloadAnchor(global::OBDALIO.Core.AnchorRequest request, grpc::CallOptions options)
      {
        // Returns immediately; the anchor data arrives as AnchorBytes messages read from
        // ResponseStream.
        return CallInvoker.AsyncServerStreamingCall(__Method_DownloadAnchor, null, options, request);
      }
      public virtual global::OBDALIO.GRPC.CVS.BoundInfo GetCaptureBounds(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetCaptureBounds(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.GRPC.CVS.BoundInfo GetCaptureBounds(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the single BoundInfo arrives; a failed call, such as an
        // unimplemented handler, surfaces here as an RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_GetCaptureBounds, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.CVS.BoundInfo> GetCaptureBoundsAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetCaptureBoundsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.CVS.BoundInfo> GetCaptureBoundsAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Non-blocking form of the same call; the BoundInfo is obtained by awaiting the returned
        // call.
        return CallInvoker.AsyncUnaryCall(__Method_GetCaptureBounds, null, options, request);
      }
      public virtual global::OBDALIO.Core.Empty SetCaptureBounds(global::OBDALIO.GRPC.CVS.BoundInfo request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetCaptureBounds(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty SetCaptureBounds(global::OBDALIO.GRPC.CVS.BoundInfo request, grpc::CallOptions options)
      {
        // Blocks until the server has handled the bounds; the Empty result carries no data.
        return CallInvoker.BlockingUnaryCall(__Method_SetCaptureBounds, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetCaptureBoundsAsync(global::OBDALIO.GRPC.CVS.BoundInfo request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetCaptureBoundsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetCaptureBoundsAsync(global::OBDALIO.GRPC.CVS.BoundInfo request, grpc::CallOptions options)
      {
        // Awaiting the returned call completes when the server has accepted the bounds or raises
        // RpcException on failure.
        return CallInvoker.AsyncUnaryCall(__Method_SetCaptureBounds, null, options, request);
      }
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.GRPC.CVS.CalibrationVisualizationMessage> GetVisualization(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetVisualization(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.GRPC.CVS.CalibrationVisualizationMessage> GetVisualization(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Returns immediately; visualization messages are read from ResponseStream as the server
        // writes them.
        return CallInvoker.AsyncServerStreamingCall(__Method_GetVisualization, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override CalibrationClient NewInstance(ClientBaseConfiguration configuration)
      {
        // The base client calls this when it needs a copy of the client with a different
        // configuration, so the copy keeps this concrete type.
        return new CalibrationClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(CalibrationBase serviceImpl)
    {
      // Pairs each descriptor with the matching handler of serviceImpl; every one of the six
      // methods is added, so unoverridden handlers still answer with Unimplemented rather than
      // being missing from the server.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_RunCameraCalibration, serviceImpl.RunCameraCalibration)
          .AddMethod(__Method_RunCVtoDeviceCalibration, serviceImpl.RunCVtoDeviceCalibration)
          .AddMethod(__Method_DownloadAnchor, serviceImpl.DownloadAnchor)
          .AddMethod(__Method_GetCaptureBounds, serviceImpl.GetCaptureBounds)
          .AddMethod(__Method_SetCaptureBounds, serviceImpl.SetCaptureBounds)
          .AddMethod(__Method_GetVisualization, serviceImpl.GetVisualization).Build();
    }

    /// <summary>Register service method with binder</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, CalibrationBase serviceImpl)
    {
      // A null serviceImpl registers each method with a null handler, so the binder still receives
      // all six descriptors without an implementation to call.
      serviceBinder.AddMethod(__Method_RunCameraCalibration, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::OBDALIO.GRPC.CVS.DeviceInfo, global::OBDALIO.GRPC.CVS.CalibrationStatus>(serviceImpl.RunCameraCalibration));
      serviceBinder.AddMethod(__Method_RunCVtoDeviceCalibration, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::OBDALIO.GRPC.CVS.DeviceInfo, global::OBDALIO.GRPC.CVS.CalibrationStatus>(serviceImpl.RunCVtoDeviceCalibration));
      serviceBinder.AddMethod(__Method_DownloadAnchor, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::OBDALIO.Core.AnchorRequest, global::OBDALIO.Core.AnchorBytes>(serviceImpl.DownloadAnchor));
      // Unary calls are wrapped as UnaryServerMethod while the streaming ones use
      // ServerStreamingServerMethod; the wrapper type has to match the MethodType set on each
      // descriptor.
      serviceBinder.AddMethod(__Method_GetCaptureBounds, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.BoundInfo>(serviceImpl.GetCaptureBounds));
      serviceBinder.AddMethod(__Method_SetCaptureBounds, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.BoundInfo, global::OBDALIO.Core.Empty>(serviceImpl.SetCaptureBounds));
      serviceBinder.AddMethod(__Method_GetVisualization, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.CalibrationVisualizationMessage>(serviceImpl.GetVisualization));
    }

  }
}
#endregion
