#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace OBDALIO.GRPC.DGS {
  public static partial class AnchorService
  {
    /// <summary>
    /// Each method path is built as "/" + this name + "/" + method name, for example
    /// "/OBDALIO.AnchorService/CreateAnchor". Client and server must agree on it character for
    /// character. A server registered under any other name treats the call as an unknown method and
    /// answers with Unimplemented.
    /// </summary>
    static readonly string __ServiceName = "OBDALIO.AnchorService";

    /// <summary>
    /// Serializes with the protobuf ToByteArray extension and parses with the message type's static
    /// Parser. A marshaller is a pair of stateless functions, so one instance serves every call and
    /// every thread. ParseFrom throws on bytes that are not a valid encoding of
    /// CreateAnchorRequest, so a malformed payload fails the call before any handler sees it.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.CreateAnchorRequest> __Marshaller_OBDALIO_CreateAnchorRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.CreateAnchorRequest.Parser.ParseFrom);
    /// <summary>
    /// Empty is the response of 14 of the 19 methods and the request of GetAnchorIds, Clear,
    /// GetGuardianIds, ClearGuardians, ShowAllGuardians and HideAllGuardians, and this one
    /// marshaller serves all of them.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.Empty> __Marshaller_OBDALIO_Empty = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.Empty.Parser.ParseFrom);
    /// <summary>
    /// AnchorRequest and Empty live in OBDALIO.Core, while the other request types live in
    /// OBDALIO.GRPC.DGS. The namespace must match where each message class is declared.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.AnchorRequest> __Marshaller_OBDALIO_AnchorRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.AnchorRequest.Parser.ParseFrom);
    /// <summary>
    /// BoolMessage travels both ways: it is the response of GetAnchorVisibility and the request of
    /// SetAllAnchorVisibility. A marshaller has no direction of its own; the Method descriptor
    /// decides which side serializes and which side parses.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.BoolMessage> __Marshaller_OBDALIO_BoolMessage = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.BoolMessage.Parser.ParseFrom);
    /// <summary>
    /// Only SetAnchorVisibility uses this request type. Protobuf encodes field numbers rather than
    /// type names, so the class name matters to the compiler and not to the bytes on the wire.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.SetAnchorVisiliblityRequest> __Marshaller_OBDALIO_SetAnchorVisiliblityRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.SetAnchorVisiliblityRequest.Parser.ParseFrom);
    /// <summary>
    /// AnchorBytes is the element type of both streaming methods. Each streamed message is
    /// marshalled on its own, so one DownloadAnchor or UploadAnchor call runs this marshaller once
    /// per message, and each message is subject to the channel's maximum message size.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.AnchorBytes> __Marshaller_OBDALIO_AnchorBytes = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.AnchorBytes.Parser.ParseFrom);
    /// <summary>
    /// Only GetAnchorIds returns AnchorIdsReply.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.AnchorIdsReply> __Marshaller_OBDALIO_AnchorIdsReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.AnchorIdsReply.Parser.ParseFrom);
    /// <summary>
    /// GuardianRequest is the request of four methods: GetGuardian, DestroyGuardian, ShowGuardian
    /// and HideGuardian.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.GuardianRequest> __Marshaller_OBDALIO_GuardianRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.GuardianRequest.Parser.ParseFrom);
    /// <summary>
    /// Only GetGuardian returns GetGuardianResponse; the GuardianRequest it answers shares its
    /// marshaller with three other methods.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.GetGuardianResponse> __Marshaller_OBDALIO_GetGuardianResponse = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.GetGuardianResponse.Parser.ParseFrom);
    /// <summary>
    /// Only GetGuardianIds returns GetGuardianIdsResponse, in answer to an Empty request.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.GetGuardianIdsResponse> __Marshaller_OBDALIO_GetGuardianIdsResponse = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.GetGuardianIdsResponse.Parser.ParseFrom);
    /// <summary>
    /// Only CreateGuardian takes CreateGuardianRequest. This is the last marshaller, and like the
    /// others it must stay above the Method fields that refer to it.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.CreateGuardianRequest> __Marshaller_OBDALIO_CreateGuardianRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.CreateGuardianRequest.Parser.ParseFrom);

    /// <summary>
    /// Static field initializers run in the order they appear, so every marshaller above is already
    /// set when this descriptor is built; moving a Method field above a marshaller it names would
    /// hand the constructor a null. The descriptor joins the service name and method name into the
    /// path /OBDALIO.AnchorService/CreateAnchor, and Unary means exactly one request and one
    /// response per call.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.CreateAnchorRequest, global::OBDALIO.Core.Empty> __Method_CreateAnchor = new grpc::Method<global::OBDALIO.GRPC.DGS.CreateAnchorRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateAnchor",
        __Marshaller_OBDALIO_CreateAnchorRequest,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// An Empty response carries no data, so a caller learns whether DeleteAnchor worked only from
    /// the call's status: OK returns normally, and any other status reaches the client as an
    /// RpcException.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.AnchorRequest, global::OBDALIO.Core.Empty> __Method_DeleteAnchor = new grpc::Method<global::OBDALIO.Core.AnchorRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteAnchor",
        __Marshaller_OBDALIO_AnchorRequest,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Among the methods that take an AnchorRequest, this is the only one whose response carries
    /// data; the answer is the single message BoolMessage.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.AnchorRequest, global::OBDALIO.Core.BoolMessage> __Method_GetAnchorVisibility = new grpc::Method<global::OBDALIO.Core.AnchorRequest, global::OBDALIO.Core.BoolMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAnchorVisibility",
        __Marshaller_OBDALIO_AnchorRequest,
        __Marshaller_OBDALIO_BoolMessage);

    /// <summary>
    /// The path segment is SetAnchorVisibility; the request type's name never goes on the wire,
    /// only this method name does.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.SetAnchorVisiliblityRequest, global::OBDALIO.Core.Empty> __Method_SetAnchorVisibility = new grpc::Method<global::OBDALIO.GRPC.DGS.SetAnchorVisiliblityRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetAnchorVisibility",
        __Marshaller_OBDALIO_SetAnchorVisiliblityRequest,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// TapToPlaceAnchor has the same request and response types as DeleteAnchor, so only the name
    /// string tells the two apart; swapping their names would route each call to the other handler
    /// without any compile error.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.AnchorRequest, global::OBDALIO.Core.Empty> __Method_TapToPlaceAnchor = new grpc::Method<global::OBDALIO.Core.AnchorRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "TapToPlaceAnchor",
        __Marshaller_OBDALIO_AnchorRequest,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// ServerStreaming: one AnchorRequest goes in and any number of AnchorBytes, possibly none,
    /// come back. This shape pairs with IServerStreamWriter on the server and
    /// AsyncServerStreamingCall on the client, and BindService registers a
    /// ServerStreamingServerMethod for it.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.AnchorRequest, global::OBDALIO.Core.AnchorBytes> __Method_DownloadAnchor = new grpc::Method<global::OBDALIO.Core.AnchorRequest, global::OBDALIO.Core.AnchorBytes>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadAnchor",
        __Marshaller_OBDALIO_AnchorRequest,
        __Marshaller_OBDALIO_AnchorBytes);

    /// <summary>
    /// ClientStreaming: the caller sends any number of AnchorBytes and receives one Empty after it
    /// finishes writing. No request object exists when the call starts, which is why the client
    /// UploadAnchor overloads take no message.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.AnchorBytes, global::OBDALIO.Core.Empty> __Method_UploadAnchor = new grpc::Method<global::OBDALIO.Core.AnchorBytes, global::OBDALIO.Core.Empty>(
        grpc::MethodType.ClientStreaming,
        __ServiceName,
        "UploadAnchor",
        __Marshaller_OBDALIO_AnchorBytes,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// GetAnchorIds answers in one AnchorIdsReply rather than a stream, so the whole reply must fit
    /// within the receiving side's maximum message size.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.DGS.AnchorIdsReply> __Method_GetAnchorIds = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.DGS.AnchorIdsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAnchorIds",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_AnchorIdsReply);

    /// <summary>
    /// SetAllAnchorVisibility takes the same BoolMessage type that GetAnchorVisibility returns, so
    /// one message type carries the flag in both directions.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.BoolMessage, global::OBDALIO.Core.Empty> __Method_SetAllAnchorVisibility = new grpc::Method<global::OBDALIO.Core.BoolMessage, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetAllAnchorVisibility",
        __Marshaller_OBDALIO_BoolMessage,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Clear both takes and returns Empty; on the wire it differs from ClearGuardians,
    /// ShowAllGuardians and HideAllGuardians only by its method name.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty> __Method_Clear = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Clear",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Of the four methods taking GuardianRequest, only GetGuardian returns data; the other three
    /// return Empty.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.GuardianRequest, global::OBDALIO.GRPC.DGS.GetGuardianResponse> __Method_GetGuardian = new grpc::Method<global::OBDALIO.GRPC.DGS.GuardianRequest, global::OBDALIO.GRPC.DGS.GetGuardianResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetGuardian",
        __Marshaller_OBDALIO_GuardianRequest,
        __Marshaller_OBDALIO_GetGuardianResponse);

    /// <summary>
    /// GetGuardianIds mirrors GetAnchorIds: an Empty request and a single reply message rather than
    /// a stream.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.DGS.GetGuardianIdsResponse> __Method_GetGuardianIds = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.DGS.GetGuardianIdsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetGuardianIds",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_GetGuardianIdsResponse);

    /// <summary>
    /// CreateGuardian is the only guardian method with its own request type; the others take
    /// GuardianRequest or Empty.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.CreateGuardianRequest, global::OBDALIO.Core.Empty> __Method_CreateGuardian = new grpc::Method<global::OBDALIO.GRPC.DGS.CreateGuardianRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateGuardian",
        __Marshaller_OBDALIO_CreateGuardianRequest,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// DestroyGuardian, ShowGuardian and HideGuardian share the shape GuardianRequest to Empty, so
    /// the method name alone selects the handler.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.GuardianRequest, global::OBDALIO.Core.Empty> __Method_DestroyGuardian = new grpc::Method<global::OBDALIO.GRPC.DGS.GuardianRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DestroyGuardian",
        __Marshaller_OBDALIO_GuardianRequest,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// ClearGuardians shares Clear's Empty-to-Empty shape and is a separate route with its own
    /// handler.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty> __Method_ClearGuardians = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ClearGuardians",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// ShowGuardian and HideGuardian each take one GuardianRequest; their all-guardian counterparts
    /// further down take Empty instead.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.GuardianRequest, global::OBDALIO.Core.Empty> __Method_ShowGuardian = new grpc::Method<global::OBDALIO.GRPC.DGS.GuardianRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ShowGuardian",
        __Marshaller_OBDALIO_GuardianRequest,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Same types as ShowGuardian; only the name string "HideGuardian" routes the call to the other
    /// handler.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.GuardianRequest, global::OBDALIO.Core.Empty> __Method_HideGuardian = new grpc::Method<global::OBDALIO.GRPC.DGS.GuardianRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "HideGuardian",
        __Marshaller_OBDALIO_GuardianRequest,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// ShowAllGuardians sends no argument at all; Empty only fills the slot that gRPC requires for
    /// a message on each side.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty> __Method_ShowAllGuardians = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ShowAllGuardians",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// HideAllGuardians is the last descriptor. Every descriptor above has a matching virtual in
    /// AnchorServiceBase, a group of client wrappers and an entry in each BindService overload, so
    /// adding a method means adding it to all of these places.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty> __Method_HideAllGuardians = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "HideAllGuardians",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_Empty);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Services[5] picks the sixth service declared in the descriptor file by its position, not
      // by its name. If services are added, removed or reordered in that file, this index points
      // at a different service, while every method below still routes to "OBDALIO.AnchorService".
      get { return global::OBDALIO.GRPC.DGS.DgsReflection.Descriptor.Services[5]; }
    }

    /// <summary>Base class for server-side implementations of AnchorService</summary>
    [grpc::BindServiceMethod(typeof(AnchorService), "BindService")]
    public abstract partial class AnchorServiceBase
    {
      /// <summary>
      /// Every handler in this base throws RpcException carrying StatusCode.Unimplemented and an
      /// empty detail until a subclass overrides it, so a server registering a partial
      /// implementation still starts and answers the missing methods with that status. An override
      /// receives the parsed CreateAnchorRequest and a ServerCallContext holding the caller's
      /// headers, deadline and cancellation token.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> CreateAnchor(global::OBDALIO.GRPC.DGS.CreateAnchorRequest request, grpc::ServerCallContext context)
      {
        // The exception is thrown before any Task exists; the gRPC server catches exceptions
        // raised by a handler and sends an RpcException's status to the caller, so the client sees
        // Unimplemented.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override returns a Task of Empty; completing the task with a new Empty sends OK, while
      /// throwing an RpcException sends its status instead.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> DeleteAnchor(global::OBDALIO.Core.AnchorRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override must complete with a BoolMessage, which goes back to the caller through the
      /// BoolMessage marshaller.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.BoolMessage> GetAnchorVisibility(global::OBDALIO.Core.AnchorRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Receives the SetAnchorVisiliblityRequest exactly as parsed from the wire; nothing in this
      /// layer checks its fields, so any checking belongs in the override.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetAnchorVisibility(global::OBDALIO.GRPC.DGS.SetAnchorVisiliblityRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Same parameter and return types as DeleteAnchor; only the binding in BindService decides
      /// which of the two a call reaches.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> TapToPlaceAnchor(global::OBDALIO.Core.AnchorRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// A server-streaming handler returns a plain Task and sends data through
      /// responseStream.WriteAsync, awaiting each write before the next because gRPC allows only
      /// one pending write. The stream ends and the status goes out when the returned task
      /// completes, so no write may happen after that.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task DownloadAnchor(global::OBDALIO.Core.AnchorRequest request, grpc::IServerStreamWriter<global::OBDALIO.Core.AnchorBytes> responseStream, grpc::ServerCallContext context)
      {
        // Until overridden, the caller's response stream ends at once with Unimplemented and no
        // AnchorBytes are delivered.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// A client-streaming handler gets no request object; it reads requestStream with MoveNext
      /// and Current until MoveNext returns false, which happens once the client completes its
      /// side. The Empty it returns is sent only after that.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> UploadAnchor(grpc::IAsyncStreamReader<global::OBDALIO.Core.AnchorBytes> requestStream, grpc::ServerCallContext context)
      {
        // Without an override the call fails with Unimplemented even if the client has already
        // begun writing messages.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// GetAnchorIds receives an Empty request, so an override takes all its input from the
      /// ServerCallContext or from state held on the server.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.GRPC.DGS.AnchorIdsReply> GetAnchorIds(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// SetAllAnchorVisibility receives a single BoolMessage, while SetAnchorVisibility takes its
      /// own request type.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetAllAnchorVisibility(global::OBDALIO.Core.BoolMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Clear takes and returns Empty; whatever effect it has lives entirely in the override.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> Clear(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// GetGuardian is the only handler here with a GetGuardianResponse result.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.GRPC.DGS.GetGuardianResponse> GetGuardian(global::OBDALIO.GRPC.DGS.GuardianRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// GetGuardianIds, like GetAnchorIds, takes Empty and answers with one message.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.GRPC.DGS.GetGuardianIdsResponse> GetGuardianIds(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// CreateGuardian alone receives a CreateGuardianRequest.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> CreateGuardian(global::OBDALIO.GRPC.DGS.CreateGuardianRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// DestroyGuardian, ShowGuardian and HideGuardian all take GuardianRequest and return Empty,
      /// so each override has to sit under the matching name to be reached by the right call.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> DestroyGuardian(global::OBDALIO.GRPC.DGS.GuardianRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// ClearGuardians has the same signature as Clear but is bound to a separate route.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> ClearGuardians(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Each virtual is independent: overriding only ShowGuardian leaves HideGuardian answering
      /// Unimplemented.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> ShowGuardian(global::OBDALIO.GRPC.DGS.GuardianRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Receives the same GuardianRequest type that ShowGuardian does.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> HideGuardian(global::OBDALIO.GRPC.DGS.GuardianRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// ShowAllGuardians receives Empty, so an override has no per-call argument beyond the
      /// context.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> ShowAllGuardians(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// HideAllGuardians is the last handler, and both BindService overloads bind it last.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> HideAllGuardians(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for AnchorService</summary>
    public partial class AnchorServiceClient : grpc::ClientBase<AnchorServiceClient>
    {
      /// <summary>Creates a new client for AnchorService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public AnchorServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for AnchorService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public AnchorServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected AnchorServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected AnchorServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Each client method comes in four forms: blocking or async, each taking either loose
      /// headers, deadline and token or a CallOptions. This form packs the loose values into
      /// CallOptions and defers to the next overload; null headers mean none are sent and a null
      /// deadline means no deadline.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty CreateAnchor(global::OBDALIO.GRPC.DGS.CreateAnchorRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateAnchor(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty CreateAnchor(global::OBDALIO.GRPC.DGS.CreateAnchorRequest request, grpc::CallOptions options)
      {
        // BlockingUnaryCall blocks the calling thread until the response arrives or the call
        // fails, and a non-OK status surfaces as RpcException. The null argument is the host, left
        // unset so the channel's own target is used.
        return CallInvoker.BlockingUnaryCall(__Method_CreateAnchor, null, options, request);
      }
      /// <summary>
      /// The async form returns at once with an AsyncUnaryCall; awaiting it, or its ResponseAsync,
      /// yields the Empty, and any failure appears there as an RpcException.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> CreateAnchorAsync(global::OBDALIO.GRPC.DGS.CreateAnchorRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateAnchorAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The returned call object should be disposed when no longer needed; disposing a call that
      /// has not finished requests its cancellation.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> CreateAnchorAsync(global::OBDALIO.GRPC.DGS.CreateAnchorRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_CreateAnchor, null, options, request);
      }
      public virtual global::OBDALIO.Core.Empty DeleteAnchor(global::OBDALIO.Core.AnchorRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeleteAnchor(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty DeleteAnchor(global::OBDALIO.Core.AnchorRequest request, grpc::CallOptions options)
      {
        // The descriptor passed here fixes both the path and the marshallers; passing another
        // Method with the same types would compile and reach a different route.
        return CallInvoker.BlockingUnaryCall(__Method_DeleteAnchor, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> DeleteAnchorAsync(global::OBDALIO.Core.AnchorRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeleteAnchorAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// CallInvoker comes from the constructor: a client built on a channel uses an invoker
      /// created from that channel, while the CallInvoker constructor lets interceptors or test
      /// doubles sit in between.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> DeleteAnchorAsync(global::OBDALIO.Core.AnchorRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_DeleteAnchor, null, options, request);
      }
      public virtual global::OBDALIO.Core.BoolMessage GetAnchorVisibility(global::OBDALIO.Core.AnchorRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAnchorVisibility(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.BoolMessage GetAnchorVisibility(global::OBDALIO.Core.AnchorRequest request, grpc::CallOptions options)
      {
        // Returns the BoolMessage itself rather than a bare bool.
        return CallInvoker.BlockingUnaryCall(__Method_GetAnchorVisibility, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> GetAnchorVisibilityAsync(global::OBDALIO.Core.AnchorRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAnchorVisibilityAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// On the async form, ResponseHeadersAsync can complete before the BoolMessage arrives, while
      /// GetStatus and GetTrailers can be read only after the call has finished.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> GetAnchorVisibilityAsync(global::OBDALIO.Core.AnchorRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetAnchorVisibility, null, options, request);
      }
      public virtual global::OBDALIO.Core.Empty SetAnchorVisibility(global::OBDALIO.GRPC.DGS.SetAnchorVisiliblityRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetAnchorVisibility(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty SetAnchorVisibility(global::OBDALIO.GRPC.DGS.SetAnchorVisiliblityRequest request, grpc::CallOptions options)
      {
        // A cancelled token or a passed deadline ends the call with Cancelled or DeadlineExceeded,
        // thrown here as RpcException; whether the server applied the change by then is not
        // reported.
        return CallInvoker.BlockingUnaryCall(__Method_SetAnchorVisibility, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetAnchorVisibilityAsync(global::OBDALIO.GRPC.DGS.SetAnchorVisiliblityRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetAnchorVisibilityAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetAnchorVisibilityAsync(global::OBDALIO.GRPC.DGS.SetAnchorVisiliblityRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetAnchorVisibility, null, options, request);
      }
      public virtual global::OBDALIO.Core.Empty TapToPlaceAnchor(global::OBDALIO.Core.AnchorRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return TapToPlaceAnchor(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty TapToPlaceAnchor(global::OBDALIO.Core.AnchorRequest request, grpc::CallOptions options)
      {
        // Same request and response types as DeleteAnchor; only __Method_TapToPlaceAnchor sends
        // this call to the other handler.
        return CallInvoker.BlockingUnaryCall(__Method_TapToPlaceAnchor, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> TapToPlaceAnchorAsync(global::OBDALIO.Core.AnchorRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return TapToPlaceAnchorAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> TapToPlaceAnchorAsync(global::OBDALIO.Core.AnchorRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_TapToPlaceAnchor, null, options, request);
      }
      /// <summary>
      /// DownloadAnchor has no blocking form because the responses arrive as a stream; both
      /// overloads return an AsyncServerStreamingCall.
      /// </summary>
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.Core.AnchorBytes> DownloadAnchor(global::OBDALIO.Core.AnchorRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DownloadAnchor(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.Core.AnchorBytes> DownloadAnchor(global::OBDALIO.Core.AnchorRequest request, grpc::CallOptions options)
      {
        // The call starts at once. The caller reads ResponseStream with MoveNext and Current until
        // MoveNext returns false; a failure surfaces as an RpcException from MoveNext, and the
        // status and trailers are final only after the stream ends. Disposing the call before the
        // end cancels it.
        return CallInvoker.AsyncServerStreamingCall(__Method_DownloadAnchor, null, options, request);
      }
      /// <summary>
      /// UploadAnchor takes no request, because the AnchorBytes messages are written after the call
      /// starts.
      /// </summary>
      public virtual grpc::AsyncClientStreamingCall<global::OBDALIO.Core.AnchorBytes, global::OBDALIO.Core.Empty> UploadAnchor(grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UploadAnchor(new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncClientStreamingCall<global::OBDALIO.Core.AnchorBytes, global::OBDALIO.Core.Empty> UploadAnchor(grpc::CallOptions options)
      {
        // The caller writes each AnchorBytes with RequestStream.WriteAsync, awaiting each write
        // before the next, then calls RequestStream.CompleteAsync and awaits ResponseAsync.
        // Skipping CompleteAsync leaves the server's MoveNext waiting for more, so the response
        // need not come until a deadline or cancellation ends the call.
        return CallInvoker.AsyncClientStreamingCall(__Method_UploadAnchor, null, options);
      }
      public virtual global::OBDALIO.GRPC.DGS.AnchorIdsReply GetAnchorIds(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAnchorIds(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.GRPC.DGS.AnchorIdsReply GetAnchorIds(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // A request object is still required even though it is an Empty; a new Empty serves.
        return CallInvoker.BlockingUnaryCall(__Method_GetAnchorIds, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.AnchorIdsReply> GetAnchorIdsAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAnchorIdsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.AnchorIdsReply> GetAnchorIdsAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // AnchorIdsReply arrives whole in one message, so the task completes only after the full
        // reply has been received and parsed.
        return CallInvoker.AsyncUnaryCall(__Method_GetAnchorIds, null, options, request);
      }
      public virtual global::OBDALIO.Core.Empty SetAllAnchorVisibility(global::OBDALIO.Core.BoolMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetAllAnchorVisibility(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty SetAllAnchorVisibility(global::OBDALIO.Core.BoolMessage request, grpc::CallOptions options)
      {
        // The BoolMessage is sent as given; the client does not compare it with any current state.
        return CallInvoker.BlockingUnaryCall(__Method_SetAllAnchorVisibility, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetAllAnchorVisibilityAsync(global::OBDALIO.Core.BoolMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetAllAnchorVisibilityAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetAllAnchorVisibilityAsync(global::OBDALIO.Core.BoolMessage request, grpc::CallOptions options)
      {
        // Like the other unary async forms, this returns before the server has acted; only
        // awaiting the result confirms an OK status.
        return CallInvoker.AsyncUnaryCall(__Method_SetAllAnchorVisibility, null, options, request);
      }
      public virtual global::OBDALIO.Core.Empty Clear(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Clear(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty Clear(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Blocks until the server answers; the Empty result only confirms that the status was OK.
        return CallInvoker.BlockingUnaryCall(__Method_Clear, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> ClearAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ClearAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> ClearAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_Clear, null, options, request);
      }
      public virtual global::OBDALIO.GRPC.DGS.GetGuardianResponse GetGuardian(global::OBDALIO.GRPC.DGS.GuardianRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetGuardian(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.GRPC.DGS.GetGuardianResponse GetGuardian(global::OBDALIO.GRPC.DGS.GuardianRequest request, grpc::CallOptions options)
      {
        // Passes through whatever the server sends: a GetGuardianResponse to parse or a non-OK
        // status to throw; the client does not inspect the message.
        return CallInvoker.BlockingUnaryCall(__Method_GetGuardian, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.GetGuardianResponse> GetGuardianAsync(global::OBDALIO.GRPC.DGS.GuardianRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetGuardianAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.GetGuardianResponse> GetGuardianAsync(global::OBDALIO.GRPC.DGS.GuardianRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetGuardian, null, options, request);
      }
      public virtual global::OBDALIO.GRPC.DGS.GetGuardianIdsResponse GetGuardianIds(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetGuardianIds(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.GRPC.DGS.GetGuardianIdsResponse GetGuardianIds(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // GetGuardianIds uses the same Empty-in, single-reply shape as GetAnchorIds.
        return CallInvoker.BlockingUnaryCall(__Method_GetGuardianIds, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.GetGuardianIdsResponse> GetGuardianIdsAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetGuardianIdsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.GetGuardianIdsResponse> GetGuardianIdsAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetGuardianIds, null, options, request);
      }
      public virtual global::OBDALIO.Core.Empty CreateGuardian(global::OBDALIO.GRPC.DGS.CreateGuardianRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateGuardian(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty CreateGuardian(global::OBDALIO.GRPC.DGS.CreateGuardianRequest request, grpc::CallOptions options)
      {
        // CreateGuardian is the only client method taking a CreateGuardianRequest.
        return CallInvoker.BlockingUnaryCall(__Method_CreateGuardian, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> CreateGuardianAsync(global::OBDALIO.GRPC.DGS.CreateGuardianRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateGuardianAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> CreateGuardianAsync(global::OBDALIO.GRPC.DGS.CreateGuardianRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_CreateGuardian, null, options, request);
      }
      public virtual global::OBDALIO.Core.Empty DestroyGuardian(global::OBDALIO.GRPC.DGS.GuardianRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DestroyGuardian(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty DestroyGuardian(global::OBDALIO.GRPC.DGS.GuardianRequest request, grpc::CallOptions options)
      {
        // DestroyGuardian, ShowGuardian and HideGuardian take the same GuardianRequest type; the
        // Method descriptor passed in each is the only thing that selects the route.
        return CallInvoker.BlockingUnaryCall(__Method_DestroyGuardian, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> DestroyGuardianAsync(global::OBDALIO.GRPC.DGS.GuardianRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DestroyGuardianAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> DestroyGuardianAsync(global::OBDALIO.GRPC.DGS.GuardianRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_DestroyGuardian, null, options, request);
      }
      public virtual global::OBDALIO.Core.Empty ClearGuardians(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ClearGuardians(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty ClearGuardians(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // ClearGuardians shares Clear's types, so calling one in place of the other compiles and
        // reaches the other route.
        return CallInvoker.BlockingUnaryCall(__Method_ClearGuardians, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> ClearGuardiansAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ClearGuardiansAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> ClearGuardiansAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ClearGuardians, null, options, request);
      }
      public virtual global::OBDALIO.Core.Empty ShowGuardian(global::OBDALIO.GRPC.DGS.GuardianRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ShowGuardian(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty ShowGuardian(global::OBDALIO.GRPC.DGS.GuardianRequest request, grpc::CallOptions options)
      {
        // ShowGuardian sends one GuardianRequest; HideGuardian below sends the same type to a
        // different path.
        return CallInvoker.BlockingUnaryCall(__Method_ShowGuardian, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> ShowGuardianAsync(global::OBDALIO.GRPC.DGS.GuardianRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ShowGuardianAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> ShowGuardianAsync(global::OBDALIO.GRPC.DGS.GuardianRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ShowGuardian, null, options, request);
      }
      public virtual global::OBDALIO.Core.Empty HideGuardian(global::OBDALIO.GRPC.DGS.GuardianRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return HideGuardian(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty HideGuardian(global::OBDALIO.GRPC.DGS.GuardianRequest request, grpc::CallOptions options)
      {
        // Same shape as ShowGuardian, bound to __Method_HideGuardian.
        return CallInvoker.BlockingUnaryCall(__Method_HideGuardian, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> HideGuardianAsync(global::OBDALIO.GRPC.DGS.GuardianRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return HideGuardianAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> HideGuardianAsync(global::OBDALIO.GRPC.DGS.GuardianRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_HideGuardian, null, options, request);
      }
      public virtual global::OBDALIO.Core.Empty ShowAllGuardians(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ShowAllGuardians(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty ShowAllGuardians(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // ShowAllGuardians and HideAllGuardians take Empty, so the CallOptions carry the only
        // per-call inputs besides the method itself.
        return CallInvoker.BlockingUnaryCall(__Method_ShowAllGuardians, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> ShowAllGuardiansAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ShowAllGuardiansAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> ShowAllGuardiansAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ShowAllGuardians, null, options, request);
      }
      public virtual global::OBDALIO.Core.Empty HideAllGuardians(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return HideAllGuardians(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty HideAllGuardians(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Blocks like the other unary forms; the Empty result only signals an OK status.
        return CallInvoker.BlockingUnaryCall(__Method_HideAllGuardians, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> HideAllGuardiansAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return HideAllGuardiansAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> HideAllGuardiansAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Last of the client wrappers; each one hands a descriptor from the top of the class to
        // CallInvoker, which does the real work.
        return CallInvoker.AsyncUnaryCall(__Method_HideAllGuardians, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override AnchorServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this to build a copy with a changed configuration, for example from
        // WithHost, so the copy is again an AnchorServiceClient with all the methods above.
        return new AnchorServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(AnchorServiceBase serviceImpl)
    {
      // Each AddMethod pairs a descriptor with a handler, and the overload used is chosen by the
      // delegate shape the handler converts to, so binding a streaming descriptor to a handler of
      // the wrong shape fails to compile. All handlers are bound to this one serviceImpl, so every
      // call shares that instance and its state must allow concurrent calls.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_CreateAnchor, serviceImpl.CreateAnchor)
          .AddMethod(__Method_DeleteAnchor, serviceImpl.DeleteAnchor)
          .AddMethod(__Method_GetAnchorVisibility, serviceImpl.GetAnchorVisibility)
          .AddMethod(__Method_SetAnchorVisibility, serviceImpl.SetAnchorVisibility)
          .AddMethod(__Method_TapToPlaceAnchor, serviceImpl.TapToPlaceAnchor)
          .AddMethod(__Method_DownloadAnchor, serviceImpl.DownloadAnchor)
          .AddMethod(__Method_UploadAnchor, serviceImpl.UploadAnchor)
          .AddMethod(__Method_GetAnchorIds, serviceImpl.GetAnchorIds)
          .AddMethod(__Method_SetAllAnchorVisibility, serviceImpl.SetAllAnchorVisibility)
          .AddMethod(__Method_Clear, serviceImpl.Clear)
          .AddMethod(__Method_GetGuardian, serviceImpl.GetGuardian)
          .AddMethod(__Method_GetGuardianIds, serviceImpl.GetGuardianIds)
          .AddMethod(__Method_CreateGuardian, serviceImpl.CreateGuardian)
          .AddMethod(__Method_DestroyGuardian, serviceImpl.DestroyGuardian)
          .AddMethod(__Method_ClearGuardians, serviceImpl.ClearGuardians)
          .AddMethod(__Method_ShowGuardian, serviceImpl.ShowGuardian)
          .AddMethod(__Method_HideGuardian, serviceImpl.HideGuardian)
          .AddMethod(__Method_ShowAllGuardians, serviceImpl.ShowAllGuardians)
          .AddMethod(__Method_HideAllGuardians, serviceImpl.HideAllGuardians).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the  service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, AnchorServiceBase serviceImpl)
    {
      // This overload lets the binder do the registering: each line hands it a descriptor and a
      // handler delegate. When serviceImpl is null every handler is null and the binder receives
      // only the descriptors, which serves a binder that creates service instances itself; with a
      // non-null serviceImpl each delegate is bound to that one object.
      serviceBinder.AddMethod(__Method_CreateAnchor, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.CreateAnchorRequest, global::OBDALIO.Core.Empty>(serviceImpl.CreateAnchor));
      serviceBinder.AddMethod(__Method_DeleteAnchor, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.AnchorRequest, global::OBDALIO.Core.Empty>(serviceImpl.DeleteAnchor));
      serviceBinder.AddMethod(__Method_GetAnchorVisibility, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.AnchorRequest, global::OBDALIO.Core.BoolMessage>(serviceImpl.GetAnchorVisibility));
      serviceBinder.AddMethod(__Method_SetAnchorVisibility, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.SetAnchorVisiliblityRequest, global::OBDALIO.Core.Empty>(serviceImpl.SetAnchorVisibility));
      serviceBinder.AddMethod(__Method_TapToPlaceAnchor, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.AnchorRequest, global::OBDALIO.Core.Empty>(serviceImpl.TapToPlaceAnchor));
      // DownloadAnchor is wrapped as ServerStreamingServerMethod and UploadAnchor on the next line
      // as ClientStreamingServerMethod, matching their MethodType; every other entry uses
      // UnaryServerMethod.
      serviceBinder.AddMethod(__Method_DownloadAnchor, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::OBDALIO.Core.AnchorRequest, global::OBDALIO.Core.AnchorBytes>(serviceImpl.DownloadAnchor));
      serviceBinder.AddMethod(__Method_UploadAnchor, serviceImpl == null ? null : new grpc::ClientStreamingServerMethod<global::OBDALIO.Core.AnchorBytes, global::OBDALIO.Core.Empty>(serviceImpl.UploadAnchor));
      serviceBinder.AddMethod(__Method_GetAnchorIds, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.DGS.AnchorIdsReply>(serviceImpl.GetAnchorIds));
      serviceBinder.AddMethod(__Method_SetAllAnchorVisibility, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.BoolMessage, global::OBDALIO.Core.Empty>(serviceImpl.SetAllAnchorVisibility));
      serviceBinder.AddMethod(__Method_Clear, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty>(serviceImpl.Clear));
      serviceBinder.AddMethod(__Method_GetGuardian, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.GuardianRequest, global::OBDALIO.GRPC.DGS.GetGuardianResponse>(serviceImpl.GetGuardian));
      serviceBinder.AddMethod(__Method_GetGuardianIds, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.DGS.GetGuardianIdsResponse>(serviceImpl.GetGuardianIds));
      serviceBinder.AddMethod(__Method_CreateGuardian, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.CreateGuardianRequest, global::OBDALIO.Core.Empty>(serviceImpl.CreateGuardian));
      serviceBinder.AddMethod(__Method_DestroyGuardian, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.GuardianRequest, global::OBDALIO.Core.Empty>(serviceImpl.DestroyGuardian));
      serviceBinder.AddMethod(__Method_ClearGuardians, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty>(serviceImpl.ClearGuardians));
      serviceBinder.AddMethod(__Method_ShowGuardian, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.GuardianRequest, global::OBDALIO.Core.Empty>(serviceImpl.ShowGuardian));
      serviceBinder.AddMethod(__Method_HideGuardian, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.GuardianRequest, global::OBDALIO.Core.Empty>(serviceImpl.HideGuardian));
      serviceBinder.AddMethod(__Method_ShowAllGuardians, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty>(serviceImpl.ShowAllGuardians));
      // Both BindService overloads list the same 19 methods in the same order; a method added to
      // one and not the other would be registered through only one of them.
      serviceBinder.AddMethod(__Method_HideAllGuardians, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty>(serviceImpl.HideAllGuardians));
    }

  }
}
#endregion
