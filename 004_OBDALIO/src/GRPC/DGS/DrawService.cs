/*
 * Defines the network contract for a drawing service with seven unary calls (Line2D, Line3D, Rect,
 * Cube, Circle, Sphere and Clear), each of which answers with an OBDALIO.Core.Empty message.
 * Static marshallers turn each protobuf message into bytes and back, and static Method objects
 * pair those marshallers with the service name and a method name. On the server side, an
 * implementation subclasses DrawServiceBase, overrides the calls it supports, and is registered
 * through one of the BindService overloads, which map each Method object to its override. On the
 * client side, DrawServiceClient wraps a channel or CallInvoker and sends each call through the
 * same Method objects, either blocking or async. Because both sides use these shared static
 * objects, their paths and wire formats match.
 */
#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace OBDALIO.GRPC.DGS {
  /// <summary>
  /// DrawService
  /// </summary>
  public static partial class DrawService
  {
    /// <summary>
    /// This is the wire name of the service, independent of the C# namespace. With a method name it
    /// forms paths such as "/OBDALIO.DrawService/Line2D". Server and client must agree on it
    /// letter for letter, or calls find no method.
    /// </summary>
    static readonly string __ServiceName = "OBDALIO.DrawService";

    /// <summary>
    /// The serializer writes the message with ToByteArray, and the deserializer reads it back with
    /// the message type's own Parser.ParseFrom. ParseFrom throws on bytes that do not form a valid
    /// message of that type, so a mismatched payload ends the call with an error instead of
    /// producing a value.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.DrawLine2DRequest> __Marshaller_OBDALIO_DrawLine2DRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.DrawLine2DRequest.Parser.ParseFrom);
    /// <summary>
    /// One marshaller serves every method. It is the response of all seven methods and also the
    /// request of Clear. Its type comes from OBDALIO.Core rather than this namespace, so both
    /// sides must share that message definition.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.Empty> __Marshaller_OBDALIO_Empty = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.Empty.Parser.ParseFrom);
    /// <summary>
    /// Each remaining request type gets its own marshaller built the same way, because a marshaller
    /// is typed to one message class and cannot parse another.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.DrawLine3DRequest> __Marshaller_OBDALIO_DrawLine3DRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.DrawLine3DRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.DrawRectRequest> __Marshaller_OBDALIO_DrawRectRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.DrawRectRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.DrawCubeRequest> __Marshaller_OBDALIO_DrawCubeRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.DrawCubeRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.DrawCircleRequest> __Marshaller_OBDALIO_DrawCircleRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.DrawCircleRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.DrawSphereRequest> __Marshaller_OBDALIO_DrawSphereRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.DrawSphereRequest.Parser.ParseFrom);

    /// <summary>
    /// Static field initializers run in textual order, so these Method objects must stay below
    /// __ServiceName and the marshallers they read; if they were moved above, they would capture
    /// null values.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.DrawLine2DRequest, global::OBDALIO.Core.Empty> __Method_Line2D = new grpc::Method<global::OBDALIO.GRPC.DGS.DrawLine2DRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Line2D",
        __Marshaller_OBDALIO_DrawLine2DRequest,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Same shape as Line2D: a unary call whose path ends in "Line3D", which the server must bind
    /// under the same name.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.DrawLine3DRequest, global::OBDALIO.Core.Empty> __Method_Line3D = new grpc::Method<global::OBDALIO.GRPC.DGS.DrawLine3DRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Line3D",
        __Marshaller_OBDALIO_DrawLine3DRequest,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// The string "Rect" becomes the last segment of the call path, so renaming it on one side only
    /// breaks every Rect call.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.DrawRectRequest, global::OBDALIO.Core.Empty> __Method_Rect = new grpc::Method<global::OBDALIO.GRPC.DGS.DrawRectRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Rect",
        __Marshaller_OBDALIO_DrawRectRequest,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Unary Cube call, using the Cube request marshaller for the request and the shared Empty
    /// marshaller for the reply.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.DrawCubeRequest, global::OBDALIO.Core.Empty> __Method_Cube = new grpc::Method<global::OBDALIO.GRPC.DGS.DrawCubeRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Cube",
        __Marshaller_OBDALIO_DrawCubeRequest,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Unary Circle call; like the others, the only reply it can carry is an empty message.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.DrawCircleRequest, global::OBDALIO.Core.Empty> __Method_Circle = new grpc::Method<global::OBDALIO.GRPC.DGS.DrawCircleRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Circle",
        __Marshaller_OBDALIO_DrawCircleRequest,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Unary Sphere call; Sphere is the last of the six shape methods that each take their own
    /// request type.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.DrawSphereRequest, global::OBDALIO.Core.Empty> __Method_Sphere = new grpc::Method<global::OBDALIO.GRPC.DGS.DrawSphereRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Sphere",
        __Marshaller_OBDALIO_DrawSphereRequest,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Clear is the only method that takes no data: both its request and its response are Empty, so
    /// both sides use the same marshaller.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty> __Method_Clear = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Clear",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_Empty);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Index 3 picks the fourth service declared in the descriptor of the protocol file, so it
      // depends on the order of the services there; RenderService reads index 2 of the same list.
      get { return global::OBDALIO.GRPC.DGS.DgsReflection.Descriptor.Services[3]; }
    }

    /// <summary>
    /// Base class for server-side implementations of DrawService
    /// </summary>
    [grpc::BindServiceMethod(typeof(DrawService), "BindService")]
    public abstract partial class DrawServiceBase
    {
      /// <summary>
      /// Each virtual method has a default that fails the call. An implementation overrides the
      /// calls it supports and returns a Task holding an Empty reply; any call it does not override
      /// still reaches this body.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> Line2D(global::OBDALIO.GRPC.DGS.DrawLine2DRequest request, grpc::ServerCallContext context)
      {
        // The exception is thrown at once, before any Task is returned. The server turns it into a
        // status with code Unimplemented and an empty detail, and that status is what the client
        // receives.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// If this is not overridden, every Line3D call fails with Unimplemented, as in Line2D.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> Line3D(global::OBDALIO.GRPC.DGS.DrawLine3DRequest request, grpc::ServerCallContext context)
      {
        // Same empty-detail Unimplemented status as the other defaults.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override takes the parsed request and a ServerCallContext, which carries the call's
      /// deadline, headers and cancellation for the handler.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> Rect(global::OBDALIO.GRPC.DGS.DrawRectRequest request, grpc::ServerCallContext context)
      {
        // Unimplemented is reported to the client as a status, not as a dropped connection.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// If this is not overridden, Cube calls fail with Unimplemented.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> Cube(global::OBDALIO.GRPC.DGS.DrawCubeRequest request, grpc::ServerCallContext context)
      {
        // Same default failure as the other shape methods.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// If this is not overridden, Circle calls fail with Unimplemented.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> Circle(global::OBDALIO.GRPC.DGS.DrawCircleRequest request, grpc::ServerCallContext context)
      {
        // Same default failure as the other shape methods.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// If this is not overridden, Sphere calls fail with Unimplemented.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> Sphere(global::OBDALIO.GRPC.DGS.DrawSphereRequest request, grpc::ServerCallContext context)
      {
        // Same default failure as the other shape methods.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The request is Empty, so an override gets no input from the client; what Clear does
      /// depends entirely on the server's own state.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> Clear(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        // A client that calls Clear on a server without this override gets Unimplemented, like any
        // other unbound shape call.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>
    /// Client for DrawService
    /// </summary>
    public partial class DrawServiceClient : grpc::ClientBase<DrawServiceClient>
    {
      /// <summary>Creates a new client for DrawService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public DrawServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for DrawService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public DrawServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected DrawServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected DrawServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Convenience form. A null headers value means no extra metadata is sent, a null deadline
      /// means the call has no time limit, and the default token never cancels.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty Line2D(global::OBDALIO.GRPC.DGS.DrawLine2DRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the three optional arguments into CallOptions and forwards them, so a test double
        // that overrides only the CallOptions overload also covers this one.
        return Line2D(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Every blocking Line2D call ends up in this overload.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty Line2D(global::OBDALIO.GRPC.DGS.DrawLine2DRequest request, grpc::CallOptions options)
      {
        // BlockingUnaryCall holds the calling thread until the reply or an error arrives; a
        // failure status, such as Unimplemented from the base class, reaches the caller as an
        // RpcException. The null argument is the host, which leaves the channel's own target in
        // place.
        return CallInvoker.BlockingUnaryCall(__Method_Line2D, null, options, request);
      }
      /// <summary>
      /// Async convenience form with the same defaults as the blocking one.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> Line2DAsync(global::OBDALIO.GRPC.DGS.DrawLine2DRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload, as the blocking form does.
        return Line2DAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Every async Line2D call ends up in this overload.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> Line2DAsync(global::OBDALIO.GRPC.DGS.DrawLine2DRequest request, grpc::CallOptions options)
      {
        // AsyncUnaryCall returns at once with a call object. Awaiting it yields the Empty reply,
        // or throws RpcException if the call fails; the same object also exposes the response
        // headers and the final status.
        return CallInvoker.AsyncUnaryCall(__Method_Line2D, null, options, request);
      }
      /// <summary>
      /// Line3D follows the same four-overload pattern as Line2D: two blocking and two async, with
      /// the headers form forwarding to the CallOptions form.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty Line3D(global::OBDALIO.GRPC.DGS.DrawLine3DRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwarding keeps the CallOptions overload as the single place that touches the invoker.
        return Line3D(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty Line3D(global::OBDALIO.GRPC.DGS.DrawLine3DRequest request, grpc::CallOptions options)
      {
        // Blocks until Line3D returns or fails.
        return CallInvoker.BlockingUnaryCall(__Method_Line3D, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> Line3DAsync(global::OBDALIO.GRPC.DGS.DrawLine3DRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Line3DAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> Line3DAsync(global::OBDALIO.GRPC.DGS.DrawLine3DRequest request, grpc::CallOptions options)
      {
        // Non-blocking Line3D; the reply is read by awaiting the result.
        return CallInvoker.AsyncUnaryCall(__Method_Line3D, null, options, request);
      }
      /// <summary>
      /// Rect uses the same overload pattern as Line2D.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty Rect(global::OBDALIO.GRPC.DGS.DrawRectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Rect(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty Rect(global::OBDALIO.GRPC.DGS.DrawRectRequest request, grpc::CallOptions options)
      {
        // Blocks until Rect returns or fails.
        return CallInvoker.BlockingUnaryCall(__Method_Rect, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> RectAsync(global::OBDALIO.GRPC.DGS.DrawRectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RectAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> RectAsync(global::OBDALIO.GRPC.DGS.DrawRectRequest request, grpc::CallOptions options)
      {
        // Non-blocking Rect call.
        return CallInvoker.AsyncUnaryCall(__Method_Rect, null, options, request);
      }
      /// <summary>
      /// Cube uses the same overload pattern as Line2D.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty Cube(global::OBDALIO.GRPC.DGS.DrawCubeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Cube(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty Cube(global::OBDALIO.GRPC.DGS.DrawCubeRequest request, grpc::CallOptions options)
      {
        // Blocks until Cube returns or fails.
        return CallInvoker.BlockingUnaryCall(__Method_Cube, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> CubeAsync(global::OBDALIO.GRPC.DGS.DrawCubeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CubeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> CubeAsync(global::OBDALIO.GRPC.DGS.DrawCubeRequest request, grpc::CallOptions options)
      {
        // Non-blocking Cube call.
        return CallInvoker.AsyncUnaryCall(__Method_Cube, null, options, request);
      }
      /// <summary>
      /// Circle uses the same overload pattern as Line2D.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty Circle(global::OBDALIO.GRPC.DGS.DrawCircleRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Circle(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty Circle(global::OBDALIO.GRPC.DGS.DrawCircleRequest request, grpc::CallOptions options)
      {
        // Blocks until Circle returns or fails.
        return CallInvoker.BlockingUnaryCall(__Method_Circle, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> CircleAsync(global::OBDALIO.GRPC.DGS.DrawCircleRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CircleAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> CircleAsync(global::OBDALIO.GRPC.DGS.DrawCircleRequest request, grpc::CallOptions options)
      {
        // Non-blocking Circle call.
        return CallInvoker.AsyncUnaryCall(__Method_Circle, null, options, request);
      }
      /// <summary>
      /// Sphere uses the same overload pattern as Line2D.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty Sphere(global::OBDALIO.GRPC.DGS.DrawSphereRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Sphere(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty Sphere(global::OBDALIO.GRPC.DGS.DrawSphereRequest request, grpc::CallOptions options)
      {
        // Blocks until Sphere returns or fails.
        return CallInvoker.BlockingUnaryCall(__Method_Sphere, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SphereAsync(global::OBDALIO.GRPC.DGS.DrawSphereRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SphereAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SphereAsync(global::OBDALIO.GRPC.DGS.DrawSphereRequest request, grpc::CallOptions options)
      {
        // Non-blocking Sphere call.
        return CallInvoker.AsyncUnaryCall(__Method_Sphere, null, options, request);
      }
      /// <summary>
      /// Clear still takes an Empty request argument, because the method is typed Empty to Empty.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty Clear(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Clear(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty Clear(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Blocks until Clear returns or fails.
        return CallInvoker.BlockingUnaryCall(__Method_Clear, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> ClearAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ClearAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> ClearAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Non-blocking Clear; awaiting it only tells the caller that the server finished or
        // failed.
        return CallInvoker.AsyncUnaryCall(__Method_Clear, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override DrawServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this when it needs a copy of the client with a changed configuration,
        // for example through WithHost, so the copy stays a DrawServiceClient.
        return new DrawServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(DrawServiceBase serviceImpl)
    {
      // Binds all seven methods to the given implementation in one definition. Methods left
      // without overrides are still bound, and they answer with Unimplemented. This overload has
      // no null check, unlike the binder overload below.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_Line2D, serviceImpl.Line2D)
          .AddMethod(__Method_Line3D, serviceImpl.Line3D)
          .AddMethod(__Method_Rect, serviceImpl.Rect)
          .AddMethod(__Method_Cube, serviceImpl.Cube)
          .AddMethod(__Method_Circle, serviceImpl.Circle)
          .AddMethod(__Method_Sphere, serviceImpl.Sphere)
          .AddMethod(__Method_Clear, serviceImpl.Clear).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, DrawServiceBase serviceImpl)
    {
      // A null serviceImpl registers the method with a null handler, so the binder learns the
      // method's name and marshallers without an implementation.
      serviceBinder.AddMethod(__Method_Line2D, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.DrawLine2DRequest, global::OBDALIO.Core.Empty>(serviceImpl.Line2D));
      // The UnaryServerMethod delegate type must match the Method's request and response types, or
      // the call will not compile.
      serviceBinder.AddMethod(__Method_Line3D, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.DrawLine3DRequest, global::OBDALIO.Core.Empty>(serviceImpl.Line3D));
      // Same binding pattern as Line2D, for Rect.
      serviceBinder.AddMethod(__Method_Rect, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.DrawRectRequest, global::OBDALIO.Core.Empty>(serviceImpl.Rect));
      // Same binding pattern as Line2D, for Cube.
      serviceBinder.AddMethod(__Method_Cube, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.DrawCubeRequest, global::OBDALIO.Core.Empty>(serviceImpl.Cube));
      // Same binding pattern as Line2D, for Circle.
      serviceBinder.AddMethod(__Method_Circle, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.DrawCircleRequest, global::OBDALIO.Core.Empty>(serviceImpl.Circle));
      // Same binding pattern as Line2D, for Sphere.
      serviceBinder.AddMethod(__Method_Sphere, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.DrawSphereRequest, global::OBDALIO.Core.Empty>(serviceImpl.Sphere));
      // Clear is bound with Empty as both the request type and the response type, matching its
      // Method object.
      serviceBinder.AddMethod(__Method_Clear, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty>(serviceImpl.Clear));
    }

  }
}
#endregion
