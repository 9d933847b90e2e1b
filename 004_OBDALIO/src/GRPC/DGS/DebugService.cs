#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace OBDALIO.GRPC.DGS {
  /// <summary>
  /// Defines the DebugService
  /// </summary>
  public static class DebugService
  {
    /// <summary>
    /// This is the gRPC service name, not the C# namespace. Every call goes to a path of the form
    /// "/OBDALIO.DebugService/GetAllFields", so client and server must be built from the same name
    /// or calls end in Unimplemented.
    /// </summary>
    static readonly string __ServiceName = "OBDALIO.DebugService";

    /// <summary>
    /// Each marshaller encodes with protobuf ToByteArray and decodes with the type's Parser.
    /// Methods that carry the same message type share one instance, so Empty is used by both
    /// GetAllFields and SetField.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.Empty> __Marshaller_OBDALIO_Empty = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.Empty.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.FieldInfos> __Marshaller_OBDALIO_FieldInfos = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.FieldInfos.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.FieldInfo> __Marshaller_OBDALIO_FieldInfo = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.FieldInfo.Parser.ParseFrom);

    /// <summary>
    /// "GetAllFields" and the other method names below are case-sensitive wire names. Renaming one
    /// on only one side breaks the call even though the C# still compiles.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.DGS.FieldInfos> __Method_GetAllFields = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.DGS.FieldInfos>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAllFields",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_FieldInfos);

    /// <summary>
    /// SetField replies with Empty, so a caller learns of success only when no RpcException is
    /// thrown. Nothing in the reply confirms the value that was stored.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.FieldInfo, global::OBDALIO.Core.Empty> __Method_SetField = new grpc::Method<global::OBDALIO.GRPC.DGS.FieldInfo, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetField",
        __Marshaller_OBDALIO_FieldInfo,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// GetField takes a FieldInfo and returns a FieldInfo. The request identifies the field and the
    /// reply carries its current value, and both directions share one marshaller.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.FieldInfo, global::OBDALIO.GRPC.DGS.FieldInfo> __Method_GetField = new grpc::Method<global::OBDALIO.GRPC.DGS.FieldInfo, global::OBDALIO.GRPC.DGS.FieldInfo>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetField",
        __Marshaller_OBDALIO_FieldInfo,
        __Marshaller_OBDALIO_FieldInfo);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // The index 6 is this service's position among the services declared in the proto file that
      // DgsReflection describes. Reordering, adding or removing a service above it in that file
      // makes this return a different service's descriptor.
      get { return global::OBDALIO.GRPC.DGS.DgsReflection.Descriptor.Services[6]; }
    }

    /// <summary>Base class for server-side implementations of DebugService</summary>
    [grpc::BindServiceMethod(typeof(DebugService), "BindService")]
    public abstract class DebugServiceBase
    {
      /// <summary>
      /// Gets all fields from editor
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.GRPC.DGS.FieldInfos> GetAllFields(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        // Any method a subclass does not override answers the client with StatusCode.Unimplemented
        // and an empty detail string. Binding never fails because of a missing override.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Sets specified field
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetField(global::OBDALIO.GRPC.DGS.FieldInfo request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Gets specified field
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.GRPC.DGS.FieldInfo> GetField(global::OBDALIO.GRPC.DGS.FieldInfo request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for DebugService</summary>
    public class DebugServiceClient : grpc::ClientBase<DebugServiceClient>
    {
      /// <summary>Creates a new client for DebugService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public DebugServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for DebugService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public DebugServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected DebugServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected DebugServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Gets all fields from editor
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.GRPC.DGS.FieldInfos GetAllFields(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Leaving deadline null sets no deadline, so this blocking call can wait indefinitely if
        // the server never replies.
        return GetAllFields(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Gets all fields from editor
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.GRPC.DGS.FieldInfos GetAllFields(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // The null host argument makes the call use the channel's own target. The calling thread
        // blocks until the reply arrives, the deadline passes or the token is cancelled, and any
        // failure surfaces as RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_GetAllFields, null, options, request);
      }
      /// <summary>
      /// Gets all fields from editor
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.FieldInfos> GetAllFieldsAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAllFieldsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Gets all fields from editor
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.FieldInfos> GetAllFieldsAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // This returns at once. The response, status and trailers are read later from the returned
        // call object, and an error surfaces as RpcException when the response is awaited.
        return CallInvoker.AsyncUnaryCall(__Method_GetAllFields, null, options, request);
      }
      /// <summary>
      /// Sets specified field
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty SetField(global::OBDALIO.GRPC.DGS.FieldInfo request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetField(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Sets specified field
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty SetField(global::OBDALIO.GRPC.DGS.FieldInfo request, grpc::CallOptions options)
      {
        // SetField blocks like GetAllFields. Its Empty result carries no data, so the only useful
        // outcome is whether an exception is thrown.
        return CallInvoker.BlockingUnaryCall(__Method_SetField, null, options, request);
      }
      /// <summary>
      /// Sets specified field
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetFieldAsync(global::OBDALIO.GRPC.DGS.FieldInfo request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetFieldAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Sets specified field
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetFieldAsync(global::OBDALIO.GRPC.DGS.FieldInfo request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetField, null, options, request);
      }
      /// <summary>
      /// Gets specified field
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.GRPC.DGS.FieldInfo GetField(global::OBDALIO.GRPC.DGS.FieldInfo request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetField(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Gets specified field
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.GRPC.DGS.FieldInfo GetField(global::OBDALIO.GRPC.DGS.FieldInfo request, grpc::CallOptions options)
      {
        // GetField blocks like GetAllFields, and the request message is sent exactly as passed.
        return CallInvoker.BlockingUnaryCall(__Method_GetField, null, options, request);
      }
      /// <summary>
      /// Gets specified field
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.FieldInfo> GetFieldAsync(global::OBDALIO.GRPC.DGS.FieldInfo request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetFieldAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Gets specified field
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.FieldInfo> GetFieldAsync(global::OBDALIO.GRPC.DGS.FieldInfo request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetField, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE1006:NamingStyle", Justification = "Internal use only.")]
      protected override DebugServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this when it derives a new client with a changed configuration, such as
        // through WithHost. The copy must be of this same type, which is why the protected
        // configuration constructor exists.
        return new DebugServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(DebugServiceBase serviceImpl)
    {
      // The server must get a non-null serviceImpl here, because creating each method group
      // delegate from a null instance throws. Each method binds to the virtual member, so an
      // override in serviceImpl takes effect.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_GetAllFields, serviceImpl.GetAllFields)
          .AddMethod(__Method_SetField, serviceImpl.SetField)
          .AddMethod(__Method_GetField, serviceImpl.GetField).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, DebugServiceBase serviceImpl)
    {
      // With a null serviceImpl, each method is registered with a null handler, so the binder sees
      // the method descriptors without any implementation. With a non-null one, the same three
      // methods are bound as in the overload above.
      serviceBinder.AddMethod(__Method_GetAllFields, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.DGS.FieldInfos>(serviceImpl.GetAllFields));
      serviceBinder.AddMethod(__Method_SetField, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.FieldInfo, global::OBDALIO.Core.Empty>(serviceImpl.SetField));
      serviceBinder.AddMethod(__Method_GetField, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.FieldInfo, global::OBDALIO.GRPC.DGS.FieldInfo>(serviceImpl.GetField));
    }

  }
}
#endregion
