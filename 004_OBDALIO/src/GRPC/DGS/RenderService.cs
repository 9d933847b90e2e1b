#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace OBDALIO.GRPC.DGS {
  /// <summary>
  /// RenderService
  /// </summary>
  public static partial class RenderService
  {
    /// <summary>
    /// This is the wire name of the service, not the C# namespace. Joined with a method name it
    /// forms the call path "/OBDALIO.RenderService/StartRendering", so it must match the server's
    /// name exactly, or every call fails to find the method.
    /// </summary>
    static readonly string __ServiceName = "OBDALIO.RenderService";

    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.RenderingRequest> __Marshaller_OBDALIO_RenderingRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.RenderingRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.RenderingResponse> __Marshaller_OBDALIO_RenderingResponse = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.RenderingResponse.Parser.ParseFrom);

    /// <summary>
    /// Server streaming means the client sends one request and then reads any number of responses,
    /// until the server completes the stream or the call fails.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.RenderingRequest, global::OBDALIO.GRPC.DGS.RenderingResponse> __Method_StartRendering = new grpc::Method<global::OBDALIO.GRPC.DGS.RenderingRequest, global::OBDALIO.GRPC.DGS.RenderingResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "StartRendering",
        __Marshaller_OBDALIO_RenderingRequest,
        __Marshaller_OBDALIO_RenderingResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // This is a zero-based index into the services listed by DgsReflection's file descriptor. It
      // stays correct only while RenderService is third in that list, and reordering the services
      // there would return another service's descriptor.
      get { return global::OBDALIO.GRPC.DGS.DgsReflection.Descriptor.Services[2]; }
    }

    /// <summary>
    /// Base class for server-side implementations of RenderService
    /// </summary>
    [grpc::BindServiceMethod(typeof(RenderService), "BindService")]
    public abstract partial class RenderServiceBase
    {
      public virtual global::System.Threading.Tasks.Task StartRendering(global::OBDALIO.GRPC.DGS.RenderingRequest request, grpc::IServerStreamWriter<global::OBDALIO.GRPC.DGS.RenderingResponse> responseStream, grpc::ServerCallContext context)
      {
        // This is the default when a host does not override the method. The client's stream then
        // fails with status Unimplemented and receives no frames.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>
    /// Client for RenderService
    /// </summary>
    public partial class RenderServiceClient : grpc::ClientBase<RenderServiceClient>
    {
      /// <summary>Creates a new client for RenderService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public RenderServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for RenderService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public RenderServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected RenderServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected RenderServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.GRPC.DGS.RenderingResponse> StartRendering(global::OBDALIO.GRPC.DGS.RenderingRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // A null deadline means the call has no deadline, and the default token never cancels.
        return StartRendering(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.GRPC.DGS.RenderingResponse> StartRendering(global::OBDALIO.GRPC.DGS.RenderingRequest request, grpc::CallOptions options)
      {
        // The null host lets the channel's own target decide where the call goes.
        return CallInvoker.AsyncServerStreamingCall(__Method_StartRendering, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override RenderServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase uses this to build configured copies that keep the RenderServiceClient type.
        return new RenderServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(RenderServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_StartRendering, serviceImpl.StartRendering).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, RenderServiceBase serviceImpl)
    {
      // A null serviceImpl still registers the method, with no handler, so a binder can collect
      // method descriptions without an implementation.
      serviceBinder.AddMethod(__Method_StartRendering, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::OBDALIO.GRPC.DGS.RenderingRequest, global::OBDALIO.GRPC.DGS.RenderingResponse>(serviceImpl.StartRendering));
    }

  }
}
#endregion
