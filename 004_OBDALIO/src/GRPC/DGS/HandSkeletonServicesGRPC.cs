#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace OBDALIO.GRPC.DGS {
  /// <summary>
  ///sends hand skeleton stream
  /// </summary>
  public static partial class HandSkeletonService
  {
    /// <summary>
    /// Fully qualified service name sent on the wire; it must match the proto package and service
    /// name on both server and client, or calls fail to resolve.
    /// </summary>
    static readonly string __ServiceName = "OBDALIO.HandSkeletonService";

    /// <summary>
    /// Marshallers serialize with protobuf's byte array form and parse with the generated parser;
    /// both ends must use the same message definitions.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.Empty> __Marshaller_OBDALIO_Empty = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.Empty.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.TwoHandsInfoResponse> __Marshaller_OBDALIO_TwoHandsInfoResponse = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.TwoHandsInfoResponse.Parser.ParseFrom);

    /// <summary>
    /// Server streaming: the client sends one Empty request and then reads any number of
    /// TwoHandsInfoResponse messages until the server completes the call.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.DGS.TwoHandsInfoResponse> __Method_StartStreaming = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.DGS.TwoHandsInfoResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "StartStreaming",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_TwoHandsInfoResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Index 7 is this service's position among the services declared in the Dgs proto file;
      // reordering or inserting services there changes which descriptor this returns.
      get { return global::OBDALIO.GRPC.DGS.DgsReflection.Descriptor.Services[7]; }
    }

    /// <summary>Base class for server-side implementations of HandSkeletonService</summary>
    [grpc::BindServiceMethod(typeof(HandSkeletonService), "BindService")]
    public abstract partial class HandSkeletonServiceBase
    {
      /// <summary>
      /// Override to write frames to responseStream; returning from the task ends the stream for
      /// the client.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task StartStreaming(global::OBDALIO.Core.Empty request, grpc::IServerStreamWriter<global::OBDALIO.GRPC.DGS.TwoHandsInfoResponse> responseStream, grpc::ServerCallContext context)
      {
        // Default when a server subclass does not override this method: the client receives an
        // Unimplemented status with an empty detail message.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for HandSkeletonService</summary>
    public partial class HandSkeletonServiceClient : grpc::ClientBase<HandSkeletonServiceClient>
    {
      /// <summary>Creates a new client for HandSkeletonService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public HandSkeletonServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for HandSkeletonService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public HandSkeletonServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected HandSkeletonServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected HandSkeletonServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.GRPC.DGS.TwoHandsInfoResponse> StartStreaming(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Headers, deadline and cancellation token are folded into CallOptions; a null deadline
        // means no deadline.
        return StartStreaming(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.GRPC.DGS.TwoHandsInfoResponse> StartStreaming(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Host is passed as null, so the channel's own target is used.
        return CallInvoker.AsyncServerStreamingCall(__Method_StartStreaming, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override HandSkeletonServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        // Lets ClientBase build reconfigured copies of this client, such as one with added
        // interceptors.
        return new HandSkeletonServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(HandSkeletonServiceBase serviceImpl)
    {
      // Builds a definition holding this one streaming method bound to the given implementation.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_StartStreaming, serviceImpl.StartStreaming).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, HandSkeletonServiceBase serviceImpl)
    {
      // A null implementation still registers the method signature, which suits binders that only
      // need the method list.
      serviceBinder.AddMethod(__Method_StartStreaming, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.DGS.TwoHandsInfoResponse>(serviceImpl.StartStreaming));
    }

  }
}
#endregion
