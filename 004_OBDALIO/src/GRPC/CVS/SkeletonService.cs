#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace OBDALIO.GRPC.CVS {
  /// <summary>
  /// Every field here is static readonly and is set once, in textual order, when the type is first
  /// used. Each marshaller must therefore stay declared above the Method fields that read it;
  /// otherwise a descriptor would capture a null marshaller.
  /// </summary>
  public static class SkeletonService
  {
    /// <summary>
    /// This name plus each method name forms the call path, e.g.
    /// "/OBDALIO.SkeletonService/GetSkeleton". It is the proto package name, not this C#
    /// namespace. Client and server must agree on it exactly, so renaming it breaks
    /// interoperability with existing peers.
    /// </summary>
    static readonly string __ServiceName = "OBDALIO.SkeletonService";

    /// <summary>
    /// Serialization calls ToByteArray on the outgoing message, and deserialization runs the type's
    /// Parser.ParseFrom over the received bytes. A payload that is not a valid message makes
    /// ParseFrom throw, and the call fails. This marshaller is shared as the request side, the
    /// response side or both by most of the methods below.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.Empty> __Marshaller_OBDALIO_Empty = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.Empty.Parser.ParseFrom);
    /// <summary>
    /// Used only as the response side, by both GetSkeleton and the Register stream, so both deliver
    /// the same message shape.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.CVS.SkeletonReply> __Marshaller_OBDALIO_SkeletonReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.CVS.SkeletonReply.Parser.ParseFrom);
    /// <summary>
    /// Request side of SendHands only.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.CVS.HandsInfoRequest> __Marshaller_OBDALIO_HandsInfoRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.CVS.HandsInfoRequest.Parser.ParseFrom);
    /// <summary>
    /// Request side of SendControllerInfo only. Each RPC gets its own request type, so changing one
    /// message never changes another call's wire format.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.CVS.MultiControllerInfoRequest> __Marshaller_OBDALIO_MultiControllerInfoRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.CVS.MultiControllerInfoRequest.Parser.ParseFrom);

    //Recording API
    static readonly grpc::Marshaller<global::OBDALIO.Core.StringMessage> __Marshaller_OBDALIO_StringMessage = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.StringMessage.Parser.ParseFrom);
    /// <summary>
    /// Response side of GetIsRecording. The StringMessage marshaller just above is the request side
    /// of StartRecording.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.BoolMessage> __Marshaller_OBDALIO_BoolMessage = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.BoolMessage.Parser.ParseFrom);

    //Entity Detection API
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.CVS.EntityDetectionStateMessage> __Marshaller_OBDALIO_EntityDetectionStateMessage = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.CVS.EntityDetectionStateMessage.Parser.ParseFrom);
    /// <summary>
    /// Response side of GetEntityRegistryList. The EntityDetectionStateMessage marshaller above
    /// serves both as a response and as a request.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.CVS.EntityListMessage> __Marshaller_OBDALIO_EntityListMessage = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.CVS.EntityListMessage.Parser.ParseFrom);
    /// <summary>
    /// Shared as the request side of both UpdateEntityRegistry and DeleteEntityRegistry.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.CVS.EntityMessage> __Marshaller_OBDALIO_EntityMessage = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.CVS.EntityMessage.Parser.ParseFrom);
    
    /// <summary>
    /// A unary call: one Empty request in, exactly one SkeletonReply out. The string "GetSkeleton"
    /// is joined to the service name to route the call, so it must match the peer's name character
    /// for character.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.SkeletonReply> __Method_GetSkeleton = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.SkeletonReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetSkeleton",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_SkeletonReply);

    /// <summary>
    /// Uses the same message types as GetSkeleton but is ServerStreaming, so one Empty request may
    /// produce zero or more SkeletonReply messages. The call type must agree with the
    /// ServerStreamingServerMethod handler in both BindService overloads and with
    /// AsyncServerStreamingCall on the client. A change here alone would leave the two sides
    /// mismatched.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.SkeletonReply> __Method_Register = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.SkeletonReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "Register",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_SkeletonReply);

    /// <summary>
    /// The client pushes a HandsInfoRequest and gets back only an Empty acknowledgement. The reply
    /// carries no data, so a successful return only means the server accepted the call.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.HandsInfoRequest, global::OBDALIO.Core.Empty> __Method_SendHands = new grpc::Method<global::OBDALIO.GRPC.CVS.HandsInfoRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SendHands",
        __Marshaller_OBDALIO_HandsInfoRequest,
        __Marshaller_OBDALIO_Empty);
    
    /// <summary>
    /// Same request-and-acknowledge shape as SendHands, but for a MultiControllerInfoRequest.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.MultiControllerInfoRequest, global::OBDALIO.Core.Empty> __Method_SendControllerInfo = new grpc::Method<global::OBDALIO.GRPC.CVS.MultiControllerInfoRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SendControllerInfo",
        __Marshaller_OBDALIO_MultiControllerInfoRequest,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Takes a StringMessage. How the string is used is left to the server override. The reply is
    /// an Empty acknowledgement.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.StringMessage, global::OBDALIO.Core.Empty> __Method_StartRecording = new grpc::Method<global::OBDALIO.Core.StringMessage, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StartRecording",
        __Marshaller_OBDALIO_StringMessage,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Takes no input and returns nothing. Only the call status tells the client whether the server
    /// accepted it.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty> __Method_StopRecording = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StopRecording",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Lets a client ask for the current recording state as a BoolMessage, without starting or
    /// stopping anything.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage> __Method_GetIsRecording = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetIsRecording",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_BoolMessage);

    /// <summary>
    /// Get and Set use the same EntityDetectionStateMessage type, so a value read here can be sent
    /// back unchanged through SetEntityDetectionState.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.EntityDetectionStateMessage> __Method_GetEntityDetectionState = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.EntityDetectionStateMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetEntityDetectionState",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_EntityDetectionStateMessage);

    /// <summary>
    /// Mirror of the call above. The state message is the request, and the reply is an Empty
    /// acknowledgement.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.EntityDetectionStateMessage, global::OBDALIO.Core.Empty> __Method_SetEntityDetectionState = new grpc::Method<global::OBDALIO.GRPC.CVS.EntityDetectionStateMessage, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetEntityDetectionState",
        __Marshaller_OBDALIO_EntityDetectionStateMessage,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Returns the whole registry in a single EntityListMessage rather than as a stream, so the
    /// full list arrives in one reply.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.EntityListMessage> __Method_GetEntityRegistryList = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.EntityListMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetEntityRegistryList",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_EntityListMessage);

    /// <summary>
    /// UpdateEntityRegistry and DeleteEntityRegistry share the same request and response types.
    /// Only the method-name string tells them apart on the wire, so swapping those strings would
    /// silently route updates to the delete handler.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.EntityMessage, global::OBDALIO.Core.Empty> __Method_UpdateEntityRegistry = new grpc::Method<global::OBDALIO.GRPC.CVS.EntityMessage, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateEntityRegistry",
        __Marshaller_OBDALIO_EntityMessage,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Same signature as UpdateEntityRegistry. The server override decides how the EntityMessage
    /// identifies what to remove.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.EntityMessage, global::OBDALIO.Core.Empty> __Method_DeleteEntityRegistry = new grpc::Method<global::OBDALIO.GRPC.CVS.EntityMessage, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteEntityRegistry",
        __Marshaller_OBDALIO_EntityMessage,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Empty in and Empty out. It needs no argument because it acts on the whole registry.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty> __Method_ClearEntityRegistry = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ClearEntityRegistry",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_Empty);
    
    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
        // Gives reflection-based tooling the protobuf description of this service.
        get
        {
            // Index 1 is a position in the list of services declared in the proto file that
            // CvsReflection describes, so this is the second service in that file. Reordering or
            // inserting services there changes which descriptor this returns, and nothing fails at
            // compile time.
            return global::OBDALIO.GRPC.CVS.CvsReflection.Descriptor.Services[1];
        }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(SkeletonServiceBase serviceImpl)
    {
      // Builds a server definition by pairing each descriptor with a delegate bound to the
      // matching override on serviceImpl, then freezing the set with Build. Each delegate type
      // must match its descriptor's MethodType, which is why Register alone uses
      // ServerStreamingServerMethod. serviceImpl must be non-null here; only the binder overload
      // below handles null. Any new RPC has to be added to both overloads.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_GetSkeleton, new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.SkeletonReply>(serviceImpl.GetSkeleton))
          .AddMethod(__Method_Register, new grpc::ServerStreamingServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.SkeletonReply>(serviceImpl.Register))
          .AddMethod(__Method_SendHands, new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.HandsInfoRequest, global::OBDALIO.Core.Empty>(serviceImpl.SendHands))
          .AddMethod(__Method_SendControllerInfo, new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.MultiControllerInfoRequest, global::OBDALIO.Core.Empty>(serviceImpl.SendControllerInfo))
          .AddMethod(__Method_StartRecording, new grpc::UnaryServerMethod<global::OBDALIO.Core.StringMessage, global::OBDALIO.Core.Empty>(serviceImpl.StartRecording))
          .AddMethod(__Method_StopRecording, new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty>(serviceImpl.StopRecording))
          .AddMethod(__Method_GetIsRecording, new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage>(serviceImpl.GetIsRecording))
          .AddMethod(__Method_GetEntityDetectionState, new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.EntityDetectionStateMessage>(serviceImpl.GetEntityDetectionState))
          .AddMethod(__Method_SetEntityDetectionState, new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.EntityDetectionStateMessage, global::OBDALIO.Core.Empty>(serviceImpl.SetEntityDetectionState))
          .AddMethod(__Method_GetEntityRegistryList, new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.EntityListMessage>(serviceImpl.GetEntityRegistryList))
          .AddMethod(__Method_UpdateEntityRegistry, new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.EntityMessage, global::OBDALIO.Core.Empty>(serviceImpl.UpdateEntityRegistry))
          .AddMethod(__Method_DeleteEntityRegistry, new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.EntityMessage, global::OBDALIO.Core.Empty>(serviceImpl.DeleteEntityRegistry))
          .AddMethod(__Method_ClearEntityRegistry, new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty>(serviceImpl.ClearEntityRegistry))
          .Build();
    }

    /// <summary>Registers service methods with a service binder, optionally with an implementation.</summary>
    /// <param name="serviceBinder">The service binder to add the methods to.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, SkeletonServiceBase serviceImpl)
    {
      // When serviceImpl is null, every method is registered with a null handler. A binder can
      // then collect the method descriptors without needing an implementation instance. The
      // BindServiceMethod attribute on SkeletonServiceBase names this method as "BindService", so
      // renaming it would break that lookup.
      serviceBinder.AddMethod(__Method_GetSkeleton, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.SkeletonReply>(serviceImpl.GetSkeleton));
      // Mirrors the builder overload: Register is the only entry bound with a streaming delegate,
      // and every other call uses UnaryServerMethod.
      serviceBinder.AddMethod(__Method_Register, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.SkeletonReply>(serviceImpl.Register));
      serviceBinder.AddMethod(__Method_SendHands, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.HandsInfoRequest, global::OBDALIO.Core.Empty>(serviceImpl.SendHands));
      serviceBinder.AddMethod(__Method_SendControllerInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.MultiControllerInfoRequest, global::OBDALIO.Core.Empty>(serviceImpl.SendControllerInfo));
      serviceBinder.AddMethod(__Method_StartRecording, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.StringMessage, global::OBDALIO.Core.Empty>(serviceImpl.StartRecording));
      serviceBinder.AddMethod(__Method_StopRecording, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty>(serviceImpl.StopRecording));
      serviceBinder.AddMethod(__Method_GetIsRecording, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage>(serviceImpl.GetIsRecording));
      serviceBinder.AddMethod(__Method_GetEntityDetectionState, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.EntityDetectionStateMessage>(serviceImpl.GetEntityDetectionState));
      serviceBinder.AddMethod(__Method_SetEntityDetectionState, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.EntityDetectionStateMessage, global::OBDALIO.Core.Empty>(serviceImpl.SetEntityDetectionState));
      serviceBinder.AddMethod(__Method_GetEntityRegistryList, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.EntityListMessage>(serviceImpl.GetEntityRegistryList));
      serviceBinder.AddMethod(__Method_UpdateEntityRegistry, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.EntityMessage, global::OBDALIO.Core.Empty>(serviceImpl.UpdateEntityRegistry));
      serviceBinder.AddMethod(__Method_DeleteEntityRegistry, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.EntityMessage, global::OBDALIO.Core.Empty>(serviceImpl.DeleteEntityRegistry));
      // The thirteen registrations here follow the same descriptor-to-override pairing as the
      // builder overload. A descriptor missing from either list is not served through that path.
      serviceBinder.AddMethod(__Method_ClearEntityRegistry, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty>(serviceImpl.ClearEntityRegistry));
    }

    /// <summary>Base class for server-side implementations of SkeletonService</summary>
    [grpc::BindServiceMethod(typeof(SkeletonService), "BindService")]
    public abstract class SkeletonServiceBase
    {
      /// <summary>
      /// Each handler is virtual, so a server overrides only the calls it supports, and the rest
      /// keep the default below.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.GRPC.CVS.SkeletonReply> GetSkeleton(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        // Throwing RpcException makes the framework end the call with status Unimplemented and an
        // empty detail string, instead of reporting an internal error. Clients see this for every
        // call the derived class does not override.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// An override sends each SkeletonReply with responseStream.WriteAsync, and the stream ends
      /// when the returned Task completes. gRPC allows only one pending write at a time, so each
      /// write must finish before the next begins. context.CancellationToken signals when the
      /// client has gone away.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task Register(global::OBDALIO.Core.Empty request, grpc::IServerStreamWriter<global::OBDALIO.GRPC.CVS.SkeletonReply> responseStream, grpc::ServerCallContext context)
      {
        // Same Unimplemented default as the unary handlers. A client reading the stream receives
        // that status instead of any messages.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Returning a completed Empty acknowledges the hand data. Throwing an RpcException reports a
      /// failure status back to the caller.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SendHands(global::OBDALIO.GRPC.CVS.HandsInfoRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      
      /// <summary>
      /// The Empty reply only acknowledges the call, so any failure must be reported by throwing an
      /// RpcException.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SendControllerInfo(global::OBDALIO.GRPC.CVS.MultiControllerInfoRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      //Recording API
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> StartRecording(global::OBDALIO.Core.StringMessage request, grpc::ServerCallContext context)
      {
        // Until this is overridden, a StartRecording call fails with Unimplemented and never
        // reaches any recording logic.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default for StopRecording, which takes and returns Empty. Unless overridden, the call
      /// fails with Unimplemented.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> StopRecording(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The BoolMessage returned by an override is the only data a client gets from this call.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.BoolMessage> GetIsRecording(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      //Entity Detection API
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.GRPC.CVS.EntityDetectionStateMessage> GetEntityDetectionState(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        // Default for GetEntityDetectionState. An override returns the same message type that
        // SetEntityDetectionState accepts.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default for SetEntityDetectionState. Unless overridden, the call fails with Unimplemented.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetEntityDetectionState(global::OBDALIO.GRPC.CVS.EntityDetectionStateMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override returns the whole registry in one EntityListMessage. An empty registry can be
      /// returned as a list with no entries.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.GRPC.CVS.EntityListMessage> GetEntityRegistryList(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default for UpdateEntityRegistry. It shares its request type with DeleteEntityRegistry, so
      /// each override must interpret the EntityMessage for its own purpose.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> UpdateEntityRegistry(global::OBDALIO.GRPC.CVS.EntityMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default for DeleteEntityRegistry. The base class keeps no registry of its own; any
      /// registry lives in the derived class.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> DeleteEntityRegistry(global::OBDALIO.GRPC.CVS.EntityMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default for ClearEntityRegistry, which takes no argument and acts on the whole registry.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> ClearEntityRegistry(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        // Last of the Unimplemented defaults. Every handler in this class fails this way until it
        // is overridden.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
    }
    
    /// <summary>Client for SkeletonService</summary>
    public class SkeletonServiceClient : grpc::ClientBase<SkeletonServiceClient>
    {
      /// <summary>Creates a new client for SkeletonService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public SkeletonServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for SkeletonService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public SkeletonServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected SkeletonServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected SkeletonServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Each RPC has two forms. The first packs headers, deadline and cancellation token into a
      /// CallOptions and forwards to the second. Leaving all three at their defaults means no extra
      /// headers, no deadline and no cancellation.
      /// </summary>
      public virtual global::OBDALIO.GRPC.CVS.SkeletonReply GetSkeleton(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds the CallOptions here, so every convenience overload funnels into the same code
        // path as callers that supply options directly.
        return GetSkeleton(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Overload for callers that already hold a CallOptions, for example one reused across
      /// several calls.
      /// </summary>
      public virtual global::OBDALIO.GRPC.CVS.SkeletonReply GetSkeleton(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // BlockingUnaryCall holds the calling thread until the reply arrives or the call fails,
        // and a failure surfaces as an RpcException. The null host argument means the channel's
        // own target is used.
        return CallInvoker.BlockingUnaryCall(__Method_GetSkeleton, null, options, request);
      }
      /// <summary>
      /// Asynchronous form of GetSkeleton. It takes the same optional arguments and packs them into
      /// CallOptions in the same way.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.CVS.SkeletonReply> GetSkeletonAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetSkeletonAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous form of GetSkeleton for callers that already hold a CallOptions.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.CVS.SkeletonReply> GetSkeletonAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // AsyncUnaryCall starts the call and returns at once. Awaiting the result yields the
        // SkeletonReply, or throws RpcException if the call fails. Disposing the call before it
        // completes cancels it.
        return CallInvoker.AsyncUnaryCall(__Method_GetSkeleton, null, options, request);
      }
      /// <summary>
      /// Register has no blocking form, because a stream must be read step by step. The returned
      /// call is consumed through its ResponseStream.
      /// </summary>
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.GRPC.CVS.SkeletonReply> Register(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Register(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Register overload that takes a prepared CallOptions.
      /// </summary>
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.GRPC.CVS.SkeletonReply> Register(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Read the replies by looping on ResponseStream.MoveNext and taking Current. The loop ends
        // when the server completes the stream, or throws RpcException on failure. Disposing the
        // call before the stream finishes requests cancellation.
        return CallInvoker.AsyncServerStreamingCall(__Method_Register, null, options, request);
      }
      /// <summary>
      /// Blocking SendHands. The returned Empty carries nothing, so a normal return is the only
      /// sign that the server accepted the data.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty SendHands(global::OBDALIO.GRPC.CVS.HandsInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SendHands(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty SendHands(global::OBDALIO.GRPC.CVS.HandsInfoRequest request, grpc::CallOptions options)
      {
        // Blocking unary call for SendHands through the shared descriptor. It throws RpcException
        // if the server rejects the call or has not implemented it.
        return CallInvoker.BlockingUnaryCall(__Method_SendHands, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SendHandsAsync(global::OBDALIO.GRPC.CVS.HandsInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SendHandsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous form. Awaiting the call is still needed to learn whether the server accepted
      /// the hand data.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SendHandsAsync(global::OBDALIO.GRPC.CVS.HandsInfoRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SendHands, null, options, request);
      }
      
      /// <summary>
      /// SendControllerInfo has the same four overloads as SendHands, differing only in the
      /// MultiControllerInfoRequest payload.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty SendControllerInfo(global::OBDALIO.GRPC.CVS.MultiControllerInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SendControllerInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty SendControllerInfo(global::OBDALIO.GRPC.CVS.MultiControllerInfoRequest request, grpc::CallOptions options)
      {
        // Blocking unary call for SendControllerInfo. Failures surface as RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_SendControllerInfo, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SendControllerInfoAsync(global::OBDALIO.GRPC.CVS.MultiControllerInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SendControllerInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SendControllerInfoAsync(global::OBDALIO.GRPC.CVS.MultiControllerInfoRequest request, grpc::CallOptions options)
      {
        // Asynchronous unary call for SendControllerInfo.
        return CallInvoker.AsyncUnaryCall(__Method_SendControllerInfo, null, options, request);
      }

      /// <summary>
      /// Sends the StringMessage that the server's StartRecording override receives as its request.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty StartRecording(global::OBDALIO.Core.StringMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StartRecording(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty StartRecording(global::OBDALIO.Core.StringMessage request, grpc::CallOptions options)
      {
        // Blocking unary call for StartRecording. An Unimplemented status arrives as an
        // RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_StartRecording, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> StartRecordingAsync(global::OBDALIO.Core.StringMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StartRecordingAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> StartRecordingAsync(global::OBDALIO.Core.StringMessage request, grpc::CallOptions options)
      {
        // Asynchronous form of StartRecording.
        return CallInvoker.AsyncUnaryCall(__Method_StartRecording, null, options, request);
      }

      /// <summary>
      /// Takes an Empty request because StopRecording carries no arguments.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty StopRecording(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StopRecording(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty StopRecording(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Blocking unary call for StopRecording.
        return CallInvoker.BlockingUnaryCall(__Method_StopRecording, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> StopRecordingAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StopRecordingAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> StopRecordingAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_StopRecording, null, options, request);
      }

      /// <summary>
      /// Returns the BoolMessage directly. The caller reads its value to learn the recording state.
      /// </summary>
      public virtual global::OBDALIO.Core.BoolMessage GetIsRecording(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetIsRecording(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.BoolMessage GetIsRecording(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Blocking query of the recording state.
        return CallInvoker.BlockingUnaryCall(__Method_GetIsRecording, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> GetIsRecordingAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetIsRecordingAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> GetIsRecordingAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Asynchronous query of the recording state. Awaiting the call yields the BoolMessage.
        return CallInvoker.AsyncUnaryCall(__Method_GetIsRecording, null, options, request);
      }

      /// <summary>
      /// Reads the entity detection state. The result can be passed straight back to
      /// SetEntityDetectionState.
      /// </summary>
      public virtual global::OBDALIO.GRPC.CVS.EntityDetectionStateMessage GetEntityDetectionState(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetEntityDetectionState(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.GRPC.CVS.EntityDetectionStateMessage GetEntityDetectionState(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Blocking unary call for GetEntityDetectionState.
        return CallInvoker.BlockingUnaryCall(__Method_GetEntityDetectionState, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.CVS.EntityDetectionStateMessage> GetEntityDetectionStateAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetEntityDetectionStateAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.CVS.EntityDetectionStateMessage> GetEntityDetectionStateAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetEntityDetectionState, null, options, request);
      }

      /// <summary>
      /// Sends a full EntityDetectionStateMessage. The reply is an Empty acknowledgement.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty SetEntityDetectionState(global::OBDALIO.GRPC.CVS.EntityDetectionStateMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetEntityDetectionState(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty SetEntityDetectionState(global::OBDALIO.GRPC.CVS.EntityDetectionStateMessage request, grpc::CallOptions options)
      {
        // Blocking unary call for SetEntityDetectionState.
        return CallInvoker.BlockingUnaryCall(__Method_SetEntityDetectionState, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetEntityDetectionStateAsync(global::OBDALIO.GRPC.CVS.EntityDetectionStateMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetEntityDetectionStateAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetEntityDetectionStateAsync(global::OBDALIO.GRPC.CVS.EntityDetectionStateMessage request, grpc::CallOptions options)
      {
        // Asynchronous unary call for SetEntityDetectionState.
        return CallInvoker.AsyncUnaryCall(__Method_SetEntityDetectionState, null, options, request);
      }

      /// <summary>
      /// Fetches the whole registry in one reply, not as a stream.
      /// </summary>
      public virtual global::OBDALIO.GRPC.CVS.EntityListMessage GetEntityRegistryList(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetEntityRegistryList(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.GRPC.CVS.EntityListMessage GetEntityRegistryList(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Blocking unary call for GetEntityRegistryList.
        return CallInvoker.BlockingUnaryCall(__Method_GetEntityRegistryList, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.CVS.EntityListMessage> GetEntityRegistryListAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetEntityRegistryListAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.CVS.EntityListMessage> GetEntityRegistryListAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Asynchronous unary call for GetEntityRegistryList.
        return CallInvoker.AsyncUnaryCall(__Method_GetEntityRegistryList, null, options, request);
      }

      /// <summary>
      /// Sends one EntityMessage for the server's UpdateEntityRegistry override to apply.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty UpdateEntityRegistry(global::OBDALIO.GRPC.CVS.EntityMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UpdateEntityRegistry(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty UpdateEntityRegistry(global::OBDALIO.GRPC.CVS.EntityMessage request, grpc::CallOptions options)
      {
        // Blocking unary call for UpdateEntityRegistry.
        return CallInvoker.BlockingUnaryCall(__Method_UpdateEntityRegistry, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> UpdateEntityRegistryAsync(global::OBDALIO.GRPC.CVS.EntityMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UpdateEntityRegistryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> UpdateEntityRegistryAsync(global::OBDALIO.GRPC.CVS.EntityMessage request, grpc::CallOptions options)
      {
        // Asynchronous unary call for UpdateEntityRegistry.
        return CallInvoker.AsyncUnaryCall(__Method_UpdateEntityRegistry, null, options, request);
      }

      /// <summary>
      /// Uses the same EntityMessage type as UpdateEntityRegistry. Only the descriptor passed below
      /// sends it to the delete handler.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty DeleteEntityRegistry(global::OBDALIO.GRPC.CVS.EntityMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeleteEntityRegistry(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty DeleteEntityRegistry(global::OBDALIO.GRPC.CVS.EntityMessage request, grpc::CallOptions options)
      {
        // Routes through __Method_DeleteEntityRegistry. Passing the update descriptor here would
        // reach the other handler with an identical payload.
        return CallInvoker.BlockingUnaryCall(__Method_DeleteEntityRegistry, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> DeleteEntityRegistryAsync(global::OBDALIO.GRPC.CVS.EntityMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeleteEntityRegistryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous form of the delete call.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> DeleteEntityRegistryAsync(global::OBDALIO.GRPC.CVS.EntityMessage request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_DeleteEntityRegistry, null, options, request);
      }

      /// <summary>
      /// Clears the registry and takes only an Empty request.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty ClearEntityRegistry(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ClearEntityRegistry(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty ClearEntityRegistry(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Blocking unary call for ClearEntityRegistry.
        return CallInvoker.BlockingUnaryCall(__Method_ClearEntityRegistry, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> ClearEntityRegistryAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ClearEntityRegistryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous form of the clear call.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> ClearEntityRegistryAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ClearEntityRegistry, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override SkeletonServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this when it needs a copy of the client with changed configuration, for
        // example a host override or added interceptors. The new client reuses the same static
        // descriptors, so it behaves identically apart from that configuration.
        return new SkeletonServiceClient(configuration);
      }
    }

  }
}
#endregion
