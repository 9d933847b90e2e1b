/*
 * Declares a gRPC service named OBDALIO.UnityService with twenty-nine calls, plus a server base
 * class and a client for it. Twenty-two static marshallers turn Protobuf messages into bytes and
 * back, and twenty-nine static Method descriptors pair each call name with a request marshaller
 * and a response marshaller. The client wrappers place calls through those descriptors. Both
 * BindService overloads route incoming calls through the same descriptor objects to a
 * UnityServiceBase subclass. StreamTransform is the only call with a streamed reply; the other
 * twenty-eight send one message and get one back.
 */
#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace OBDALIO.GRPC.DGS {
  public static partial class UnityService
  {
    /// <summary>
    /// This string is the first half of every call path ("/OBDALIO.UnityService/GetPyTime"), and
    /// both the script side and the engine side must use it exactly. It does not follow the C#
    /// namespace, so renaming the namespace leaves the wire path unchanged, while editing this
    /// string makes every call fail with Unimplemented.
    /// </summary>
    static readonly string __ServiceName = "OBDALIO.UnityService";

    /// <summary>
    /// Converts Empty messages: ToByteArray writes them out and Parser.ParseFrom reads them back,
    /// and bytes that fail to parse make the call fail instead of yielding a message. Empty is the
    /// request of GetPyTime, GetPyTimeOffset, GetMainCamera and ClearInstances. It is also the
    /// reply of thirteen calls, among them SetPyTimeOffset, Destroy, ClearInstances, SetParent and
    /// SetMaterialColor.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.Empty> __Marshaller_OBDALIO_Empty = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.Empty.Parser.ParseFrom);
    /// <summary>
    /// Float64Message is the reply of GetPyTime and GetPyTimeOffset and the request of
    /// SetPyTimeOffset, so a change to that message's layout affects all three calls at once. Every
    /// marshaller here writes through ToByteArray, which rejects a null message. A server override
    /// must therefore return a real instance, and a client must not pass null as a request.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.Float64Message> __Marshaller_OBDALIO_Float64Message = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.Float64Message.Parser.ParseFrom);
    /// <summary>
    /// Used only as the request of Instantiate; no other call in this service sends or receives an
    /// InstantiateRequest.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.InstantiateRequest> __Marshaller_OBDALIO_InstantiateRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.InstantiateRequest.Parser.ParseFrom);
    /// <summary>
    /// ObjectIdMessage is shared by ten calls. Seven reply with it: Instantiate, FindGameObject,
    /// FindAnchorGameObject, GetMainCamera, CreatePrimitive, NewGameObject and GetComponent. Three
    /// take it as their request: Destroy, GetName and GetActive. A value returned by one of the
    /// first group is the same type the second group accepts, so both sides must agree on what its
    /// fields hold.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.ObjectIdMessage> __Marshaller_OBDALIO_ObjectIdMessage = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.ObjectIdMessage.Parser.ParseFrom);
    /// <summary>
    /// NameRequest travels in both directions. FindGameObject and NewGameObject take it as their
    /// request, while GetName returns it as its reply, so one message type carries a name either
    /// way.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.NameRequest> __Marshaller_OBDALIO_NameRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.NameRequest.Parser.ParseFrom);
    /// <summary>
    /// AnchorRequest comes from the OBDALIO.Core namespace rather than OBDALIO.GRPC.DGS, like
    /// Empty, Float64Message and Color. It is used only as the request of FindAnchorGameObject.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.AnchorRequest> __Marshaller_OBDALIO_AnchorRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.AnchorRequest.Parser.ParseFrom);
    /// <summary>
    /// Request of CreatePrimitive only; that call's reply goes through the ObjectIdMessage
    /// marshaller instead.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.CreatePrimitiveRequest> __Marshaller_OBDALIO_CreatePrimitiveRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.CreatePrimitiveRequest.Parser.ParseFrom);
    /// <summary>
    /// Request of SetParent only; that call answers with Empty.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.SetParentRequest> __Marshaller_OBDALIO_SetParentRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.SetParentRequest.Parser.ParseFrom);
    /// <summary>
    /// Request of SetName only. Reading a name back with GetName returns a NameRequest, not this
    /// type, so writing and reading a name use different messages.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.SetNameRequest> __Marshaller_OBDALIO_SetNameRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.SetNameRequest.Parser.ParseFrom);
    /// <summary>
    /// ActiveMessage is the reply of GetActive and both the request and the reply of SetActive.
    /// SetActive therefore hands back a message of the very type it was given, not Empty.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.ActiveMessage> __Marshaller_OBDALIO_ActiveMessage = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.ActiveMessage.Parser.ParseFrom);
    /// <summary>
    /// GetTransformRequest is the request of both GetTransform and StreamTransform. One request
    /// shape asks either for a single transform or for a stream of them; the method descriptor
    /// decides which, not the message.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.GetTransformRequest> __Marshaller_OBDALIO_GetTransformRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.GetTransformRequest.Parser.ParseFrom);
    /// <summary>
    /// TransformMessage serves three roles: the single reply of GetTransform, each item written to
    /// the StreamTransform stream, and the request of SetCameraProject.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.TransformMessage> __Marshaller_OBDALIO_TransformMessage = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.TransformMessage.Parser.ParseFrom);
    /// <summary>
    /// Request of SetTransform only. Writing a transform uses this type, while reading one returns
    /// a TransformMessage.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.SetTransformRequest> __Marshaller_OBDALIO_SetTransformRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.SetTransformRequest.Parser.ParseFrom);
    /// <summary>
    /// Request of GetComponent only, which replies with an ObjectIdMessage.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.ComponentRequest> __Marshaller_OBDALIO_ComponentRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.ComponentRequest.Parser.ParseFrom);
    /// <summary>
    /// ComponentFieldMessage is both the request and the reply of GetComponentField, and the
    /// request of SetComponentField. One type thus carries the field asked for, the value sent back
    /// and the value to write.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.ComponentFieldMessage> __Marshaller_OBDALIO_ComponentFieldMessage = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.ComponentFieldMessage.Parser.ParseFrom);
    /// <summary>
    /// Request of SetRendererEnabled only; like the other setters, that call is answered with
    /// Empty.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.SetRendererEnabledRequest> __Marshaller_OBDALIO_SetRendererEnabledRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.SetRendererEnabledRequest.Parser.ParseFrom);
    /// <summary>
    /// Request of SetMaterialTexture only.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.SetMaterialTextureRequest> __Marshaller_OBDALIO_SetMaterialTextureRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.SetMaterialTextureRequest.Parser.ParseFrom);
    /// <summary>
    /// Request of SetMaterialInt32 only. The four material setters each have their own request type
    /// and share only the Empty reply.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.SetMaterialInt32Request> __Marshaller_OBDALIO_SetMaterialInt32Request = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.SetMaterialInt32Request.Parser.ParseFrom);
    /// <summary>
    /// Request of SetMaterialFloat only.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.SetMaterialFloatRequest> __Marshaller_OBDALIO_SetMaterialFloatRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.SetMaterialFloatRequest.Parser.ParseFrom);
    /// <summary>
    /// Request of SetMaterialColor only. The colour read back by GetMaterialColor arrives as a Core
    /// Color instead, so sending and receiving a colour use different types.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.SetMaterialColorRequest> __Marshaller_OBDALIO_SetMaterialColorRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.SetMaterialColorRequest.Parser.ParseFrom);
    /// <summary>
    /// Request of GetMaterialColor only.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.GetMaterialColorRequest> __Marshaller_OBDALIO_GetMaterialColorRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.GetMaterialColorRequest.Parser.ParseFrom);
    /// <summary>
    /// Core Color is used only as the reply of GetMaterialColor. Like every marshaller, it is
    /// declared before all Method fields, which matters for the static initialization order noted
    /// below.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.Color> __Marshaller_OBDALIO_Color = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.Color.Parser.ParseFrom);

    /// <summary>
    /// Static field initializers run top to bottom, so each Method field must stay below
    /// __ServiceName and the marshallers it reads; moved above them, it would read null. This
    /// descriptor is unary, takes Empty and replies with Float64Message. The client's GetPyTime
    /// wrappers and both BindService overloads use this one object, so its types can only change
    /// together with those signatures.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Float64Message> __Method_GetPyTime = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Float64Message>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPyTime",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_Float64Message);

    /// <summary>
    /// Same request and reply types as GetPyTime, but a different method name, so the two calls
    /// reach different handlers. The full path here is /OBDALIO.UnityService/GetPyTimeOffset.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Float64Message> __Method_GetPyTimeOffset = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Float64Message>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPyTimeOffset",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_Float64Message);

    /// <summary>
    /// Reverses the types of GetPyTimeOffset: a Float64Message goes in and Empty comes back. A
    /// caller learns whether the call worked only from its status, not from the reply.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Float64Message, global::OBDALIO.Core.Empty> __Method_SetPyTimeOffset = new grpc::Method<global::OBDALIO.Core.Float64Message, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetPyTimeOffset",
        __Marshaller_OBDALIO_Float64Message,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Unary call at /OBDALIO.UnityService/Instantiate. It returns an ObjectIdMessage, the same
    /// type that Destroy, GetName and GetActive take as their request.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.InstantiateRequest, global::OBDALIO.GRPC.DGS.ObjectIdMessage> __Method_Instantiate = new grpc::Method<global::OBDALIO.GRPC.DGS.InstantiateRequest, global::OBDALIO.GRPC.DGS.ObjectIdMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Instantiate",
        __Marshaller_OBDALIO_InstantiateRequest,
        __Marshaller_OBDALIO_ObjectIdMessage);

    /// <summary>
    /// Looks up by NameRequest and answers with ObjectIdMessage. It shares both types with
    /// NewGameObject, so the two differ on the wire only by method name.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.NameRequest, global::OBDALIO.GRPC.DGS.ObjectIdMessage> __Method_FindGameObject = new grpc::Method<global::OBDALIO.GRPC.DGS.NameRequest, global::OBDALIO.GRPC.DGS.ObjectIdMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FindGameObject",
        __Marshaller_OBDALIO_NameRequest,
        __Marshaller_OBDALIO_ObjectIdMessage);

    /// <summary>
    /// Takes the Core AnchorRequest rather than a NameRequest and, like the other lookups, replies
    /// with ObjectIdMessage.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.AnchorRequest, global::OBDALIO.GRPC.DGS.ObjectIdMessage> __Method_FindAnchorGameObject = new grpc::Method<global::OBDALIO.Core.AnchorRequest, global::OBDALIO.GRPC.DGS.ObjectIdMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FindAnchorGameObject",
        __Marshaller_OBDALIO_AnchorRequest,
        __Marshaller_OBDALIO_ObjectIdMessage);

    /// <summary>
    /// Takes Empty, so the request carries no input and the server alone decides which object to
    /// answer with. The reply is an ObjectIdMessage, like the other lookups.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.DGS.ObjectIdMessage> __Method_GetMainCamera = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.DGS.ObjectIdMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetMainCamera",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_ObjectIdMessage);

    /// <summary>
    /// Takes an ObjectIdMessage and replies with Empty. The reply holds no data, so success or
    /// failure shows only in the call status.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.ObjectIdMessage, global::OBDALIO.Core.Empty> __Method_Destroy = new grpc::Method<global::OBDALIO.GRPC.DGS.ObjectIdMessage, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Destroy",
        __Marshaller_OBDALIO_ObjectIdMessage,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// CreatePrimitiveRequest in, ObjectIdMessage out, at /OBDALIO.UnityService/CreatePrimitive.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.CreatePrimitiveRequest, global::OBDALIO.GRPC.DGS.ObjectIdMessage> __Method_CreatePrimitive = new grpc::Method<global::OBDALIO.GRPC.DGS.CreatePrimitiveRequest, global::OBDALIO.GRPC.DGS.ObjectIdMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreatePrimitive",
        __Marshaller_OBDALIO_CreatePrimitiveRequest,
        __Marshaller_OBDALIO_ObjectIdMessage);

    /// <summary>
    /// Same types as FindGameObject (NameRequest in, ObjectIdMessage out), so only the method name
    /// string separates the two calls. Swapping the two strings would swap their handlers without
    /// any type error.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.NameRequest, global::OBDALIO.GRPC.DGS.ObjectIdMessage> __Method_NewGameObject = new grpc::Method<global::OBDALIO.GRPC.DGS.NameRequest, global::OBDALIO.GRPC.DGS.ObjectIdMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "NewGameObject",
        __Marshaller_OBDALIO_NameRequest,
        __Marshaller_OBDALIO_ObjectIdMessage);

    /// <summary>
    /// The only call with Empty on both sides. It sends no input and gets no data back, so the
    /// server decides what to act on and the caller sees only the status.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty> __Method_ClearInstances = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ClearInstances",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// SetParentRequest in, Empty out.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.SetParentRequest, global::OBDALIO.Core.Empty> __Method_SetParent = new grpc::Method<global::OBDALIO.GRPC.DGS.SetParentRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetParent",
        __Marshaller_OBDALIO_SetParentRequest,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Takes an ObjectIdMessage and replies with a NameRequest. This reuses the request type of
    /// FindGameObject and NewGameObject as a reply, so here a NameRequest flows from server to
    /// client.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.ObjectIdMessage, global::OBDALIO.GRPC.DGS.NameRequest> __Method_GetName = new grpc::Method<global::OBDALIO.GRPC.DGS.ObjectIdMessage, global::OBDALIO.GRPC.DGS.NameRequest>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetName",
        __Marshaller_OBDALIO_ObjectIdMessage,
        __Marshaller_OBDALIO_NameRequest);

    /// <summary>
    /// SetNameRequest in, Empty out. GetName and SetName use different message types for the name.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.SetNameRequest, global::OBDALIO.Core.Empty> __Method_SetName = new grpc::Method<global::OBDALIO.GRPC.DGS.SetNameRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetName",
        __Marshaller_OBDALIO_SetNameRequest,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// ObjectIdMessage in, ActiveMessage out.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.ObjectIdMessage, global::OBDALIO.GRPC.DGS.ActiveMessage> __Method_GetActive = new grpc::Method<global::OBDALIO.GRPC.DGS.ObjectIdMessage, global::OBDALIO.GRPC.DGS.ActiveMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetActive",
        __Marshaller_OBDALIO_ObjectIdMessage,
        __Marshaller_OBDALIO_ActiveMessage);

    /// <summary>
    /// ActiveMessage on both sides, so the single marshaller above serves both directions of this
    /// call. The client receives an ActiveMessage back rather than Empty.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.ActiveMessage, global::OBDALIO.GRPC.DGS.ActiveMessage> __Method_SetActive = new grpc::Method<global::OBDALIO.GRPC.DGS.ActiveMessage, global::OBDALIO.GRPC.DGS.ActiveMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetActive",
        __Marshaller_OBDALIO_ActiveMessage,
        __Marshaller_OBDALIO_ActiveMessage);

    /// <summary>
    /// Unary read: one GetTransformRequest in, one TransformMessage out. StreamTransform below uses
    /// the same two types with a different MethodType.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.GetTransformRequest, global::OBDALIO.GRPC.DGS.TransformMessage> __Method_GetTransform = new grpc::Method<global::OBDALIO.GRPC.DGS.GetTransformRequest, global::OBDALIO.GRPC.DGS.TransformMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTransform",
        __Marshaller_OBDALIO_GetTransformRequest,
        __Marshaller_OBDALIO_TransformMessage);

    /// <summary>
    /// SetTransformRequest in, Empty out.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.SetTransformRequest, global::OBDALIO.Core.Empty> __Method_SetTransform = new grpc::Method<global::OBDALIO.GRPC.DGS.SetTransformRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetTransform",
        __Marshaller_OBDALIO_SetTransformRequest,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// The only ServerStreaming descriptor: one GetTransformRequest goes out, and the server may
    /// write any number of TransformMessages before ending the call. Because of this MethodType,
    /// the client wrapper returns an AsyncServerStreamingCall and the binder needs a
    /// ServerStreamingServerMethod delegate. Changing the type to Unary would require changing both
    /// of those.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.GetTransformRequest, global::OBDALIO.GRPC.DGS.TransformMessage> __Method_StreamTransform = new grpc::Method<global::OBDALIO.GRPC.DGS.GetTransformRequest, global::OBDALIO.GRPC.DGS.TransformMessage>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "StreamTransform",
        __Marshaller_OBDALIO_GetTransformRequest,
        __Marshaller_OBDALIO_TransformMessage);

    /// <summary>
    /// ComponentRequest in, ObjectIdMessage out. GetComponent answers with the same id type that
    /// the object lookups return.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.ComponentRequest, global::OBDALIO.GRPC.DGS.ObjectIdMessage> __Method_GetComponent = new grpc::Method<global::OBDALIO.GRPC.DGS.ComponentRequest, global::OBDALIO.GRPC.DGS.ObjectIdMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetComponent",
        __Marshaller_OBDALIO_ComponentRequest,
        __Marshaller_OBDALIO_ObjectIdMessage);

    /// <summary>
    /// ComponentFieldMessage on both sides: the caller sends one and receives another of the same
    /// type.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.ComponentFieldMessage, global::OBDALIO.GRPC.DGS.ComponentFieldMessage> __Method_GetComponentField = new grpc::Method<global::OBDALIO.GRPC.DGS.ComponentFieldMessage, global::OBDALIO.GRPC.DGS.ComponentFieldMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetComponentField",
        __Marshaller_OBDALIO_ComponentFieldMessage,
        __Marshaller_OBDALIO_ComponentFieldMessage);

    /// <summary>
    /// Same request type as GetComponentField, but the reply is Empty.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.ComponentFieldMessage, global::OBDALIO.Core.Empty> __Method_SetComponentField = new grpc::Method<global::OBDALIO.GRPC.DGS.ComponentFieldMessage, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetComponentField",
        __Marshaller_OBDALIO_ComponentFieldMessage,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Takes a TransformMessage, the type GetTransform returns, as its request, and replies with
    /// Empty.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.TransformMessage, global::OBDALIO.Core.Empty> __Method_SetCameraProject = new grpc::Method<global::OBDALIO.GRPC.DGS.TransformMessage, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetCameraProject",
        __Marshaller_OBDALIO_TransformMessage,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// SetRendererEnabledRequest in, Empty out.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.SetRendererEnabledRequest, global::OBDALIO.Core.Empty> __Method_SetRendererEnabled = new grpc::Method<global::OBDALIO.GRPC.DGS.SetRendererEnabledRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetRendererEnabled",
        __Marshaller_OBDALIO_SetRendererEnabledRequest,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// SetMaterialTextureRequest in, Empty out.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.SetMaterialTextureRequest, global::OBDALIO.Core.Empty> __Method_SetMaterialTexture = new grpc::Method<global::OBDALIO.GRPC.DGS.SetMaterialTextureRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetMaterialTexture",
        __Marshaller_OBDALIO_SetMaterialTextureRequest,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// SetMaterialInt32Request in, Empty out.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.SetMaterialInt32Request, global::OBDALIO.Core.Empty> __Method_SetMaterialInt32 = new grpc::Method<global::OBDALIO.GRPC.DGS.SetMaterialInt32Request, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetMaterialInt32",
        __Marshaller_OBDALIO_SetMaterialInt32Request,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// SetMaterialFloatRequest in, Empty out.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.SetMaterialFloatRequest, global::OBDALIO.Core.Empty> __Method_SetMaterialFloat = new grpc::Method<global::OBDALIO.GRPC.DGS.SetMaterialFloatRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetMaterialFloat",
        __Marshaller_OBDALIO_SetMaterialFloatRequest,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// SetMaterialColorRequest in, Empty out.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.SetMaterialColorRequest, global::OBDALIO.Core.Empty> __Method_SetMaterialColor = new grpc::Method<global::OBDALIO.GRPC.DGS.SetMaterialColorRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetMaterialColor",
        __Marshaller_OBDALIO_SetMaterialColorRequest,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// The last descriptor, and the only one that replies with a Core Color.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.GetMaterialColorRequest, global::OBDALIO.Core.Color> __Method_GetMaterialColor = new grpc::Method<global::OBDALIO.GRPC.DGS.GetMaterialColorRequest, global::OBDALIO.Core.Color>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetMaterialColor",
        __Marshaller_OBDALIO_GetMaterialColorRequest,
        __Marshaller_OBDALIO_Color);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Index 4 is the fifth service in the file descriptor held by DgsReflection, counted in
      // declaration order. Adding or reordering services ahead of this one would make this
      // property return another service's descriptor. Calls are routed by the Method fields above,
      // not through this descriptor.
      get { return global::OBDALIO.GRPC.DGS.DgsReflection.Descriptor.Services[4]; }
    }

    /// <summary>Base class for server-side implementations of UnityService</summary>
    [grpc::BindServiceMethod(typeof(UnityService), "BindService")]
    public abstract partial class UnityServiceBase
    {
      /// <summary>
      /// Each virtual method in this class is a default that rejects the call; a server subclass
      /// overrides the ones it supports. An override of GetPyTime gets the decoded Empty request
      /// and a ServerCallContext holding deadline, cancellation and request metadata. It returns a
      /// Task whose Float64Message becomes the reply.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Float64Message> GetPyTime(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        // The exception is thrown directly rather than returned as a faulted Task. The server
        // turns it into status Unimplemented with an empty detail string, and the client sees that
        // as an RpcException. The same line ends every other method in this class.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// If left unoverridden, GetPyTimeOffset is still registered by both BindService overloads,
      /// so calls to it are answered by the throw below.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Float64Message> GetPyTimeOffset(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The reply carries nothing. An override reports a problem by throwing an RpcException with
      /// a chosen status, which the client then receives.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetPyTimeOffset(global::OBDALIO.Core.Float64Message request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// context.CancellationToken is signalled if the client cancels or its deadline passes, so a
      /// long-running override can watch it and stop early.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.GRPC.DGS.ObjectIdMessage> Instantiate(global::OBDALIO.GRPC.DGS.InstantiateRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override resolves the NameRequest and answers with an ObjectIdMessage; NewGameObject
      /// receives the same request type under a different method name.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.GRPC.DGS.ObjectIdMessage> FindGameObject(global::OBDALIO.GRPC.DGS.NameRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override receives the Core AnchorRequest and answers with an ObjectIdMessage, like the
      /// other lookups.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.GRPC.DGS.ObjectIdMessage> FindAnchorGameObject(global::OBDALIO.Core.AnchorRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The Empty request carries nothing, so an override picks its answer from server-side state
      /// alone.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.GRPC.DGS.ObjectIdMessage> GetMainCamera(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override receives an ObjectIdMessage and returns an Empty reply; an error is reported
      /// by throwing an RpcException.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> Destroy(global::OBDALIO.GRPC.DGS.ObjectIdMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override builds its reply from the CreatePrimitiveRequest and returns it as an
      /// ObjectIdMessage.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.GRPC.DGS.ObjectIdMessage> CreatePrimitive(global::OBDALIO.GRPC.DGS.CreatePrimitiveRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Receives a NameRequest, like FindGameObject, but is dispatched separately because its
      /// method name differs.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.GRPC.DGS.ObjectIdMessage> NewGameObject(global::OBDALIO.GRPC.DGS.NameRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Both sides are Empty. An override acts on server state alone and reports problems only
      /// through the call status.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> ClearInstances(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override receives a SetParentRequest and returns Empty.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetParent(global::OBDALIO.GRPC.DGS.SetParentRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The reply type is NameRequest, so an override builds a NameRequest to answer with, even
      /// though the request is an ObjectIdMessage.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.GRPC.DGS.NameRequest> GetName(global::OBDALIO.GRPC.DGS.ObjectIdMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override receives a SetNameRequest and returns Empty.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetName(global::OBDALIO.GRPC.DGS.SetNameRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override maps the ObjectIdMessage to an ActiveMessage reply.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.GRPC.DGS.ActiveMessage> GetActive(global::OBDALIO.GRPC.DGS.ObjectIdMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Must return an ActiveMessage, not Empty; the override decides what the reply's fields
      /// hold.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.GRPC.DGS.ActiveMessage> SetActive(global::OBDALIO.GRPC.DGS.ActiveMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override returns one TransformMessage for the GetTransformRequest. StreamTransform
      /// takes the same request but may send many replies.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.GRPC.DGS.TransformMessage> GetTransform(global::OBDALIO.GRPC.DGS.GetTransformRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override receives a SetTransformRequest and returns Empty.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetTransform(global::OBDALIO.GRPC.DGS.SetTransformRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override writes zero or more TransformMessages through responseStream.WriteAsync, and
      /// the stream ends when the returned Task completes. Writes must not overlap, so each
      /// WriteAsync should be awaited before the next. context.CancellationToken signals when the
      /// client goes away or its deadline passes, which is the cue to stop a long-running loop.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task StreamTransform(global::OBDALIO.GRPC.DGS.GetTransformRequest request, grpc::IServerStreamWriter<global::OBDALIO.GRPC.DGS.TransformMessage> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override answers the ComponentRequest with an ObjectIdMessage.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.GRPC.DGS.ObjectIdMessage> GetComponent(global::OBDALIO.GRPC.DGS.ComponentRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The request and the reply are both ComponentFieldMessage, so an override returns a message
      /// of the type it was given.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.GRPC.DGS.ComponentFieldMessage> GetComponentField(global::OBDALIO.GRPC.DGS.ComponentFieldMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override receives a ComponentFieldMessage and returns Empty.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetComponentField(global::OBDALIO.GRPC.DGS.ComponentFieldMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The request is a TransformMessage, the same type GetTransform returns, and an override
      /// returns Empty.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetCameraProject(global::OBDALIO.GRPC.DGS.TransformMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override receives a SetRendererEnabledRequest and returns Empty.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetRendererEnabled(global::OBDALIO.GRPC.DGS.SetRendererEnabledRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override receives a SetMaterialTextureRequest and returns Empty.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetMaterialTexture(global::OBDALIO.GRPC.DGS.SetMaterialTextureRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override receives a SetMaterialInt32Request and returns Empty.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetMaterialInt32(global::OBDALIO.GRPC.DGS.SetMaterialInt32Request request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override receives a SetMaterialFloatRequest and returns Empty.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetMaterialFloat(global::OBDALIO.GRPC.DGS.SetMaterialFloatRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override receives a SetMaterialColorRequest and returns Empty.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetMaterialColor(global::OBDALIO.GRPC.DGS.SetMaterialColorRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The only method whose reply is a Core Color; an override must return a real Color, since a
      /// null cannot be serialized.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Color> GetMaterialColor(global::OBDALIO.GRPC.DGS.GetMaterialColorRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for UnityService</summary>
    public partial class UnityServiceClient : grpc::ClientBase<UnityServiceClient>
    {
      /// <summary>Creates a new client for UnityService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public UnityServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for UnityService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public UnityServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected UnityServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected UnityServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// A convenience overload that packs headers, deadline and cancellationToken into CallOptions
      /// and defers to the overload below. Null headers adds no metadata, a null deadline sets no
      /// deadline, and the default token never cancels. Every RPC in this client has this same
      /// four-overload pattern.
      /// </summary>
      public virtual global::OBDALIO.Core.Float64Message GetPyTime(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPyTime(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocks the calling thread until the reply arrives or the call fails. A non-OK status, such
      /// as Unimplemented from a server that kept the base GetPyTime, is thrown as RpcException.
      /// The null passed to BlockingUnaryCall is the host, so the channel's own target is used.
      /// </summary>
      public virtual global::OBDALIO.Core.Float64Message GetPyTime(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetPyTime, null, options, request);
      }
      /// <summary>
      /// Non-blocking form with the same optional arguments, folded into CallOptions in the same
      /// way.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Float64Message> GetPyTimeAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPyTimeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Returns at once with an AsyncUnaryCall. Awaiting it, or its ResponseAsync, yields the
      /// Float64Message or throws RpcException. Disposing the call before it completes cancels it.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Float64Message> GetPyTimeAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetPyTime, null, options, request);
      }
      public virtual global::OBDALIO.Core.Float64Message GetPyTimeOffset(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPyTimeOffset(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Each wrapper passes its own __Method field, and that field is what selects the server
      /// handler. GetPyTime and GetPyTimeOffset share request and reply types, so passing the other
      /// field would still compile.
      /// </summary>
      public virtual global::OBDALIO.Core.Float64Message GetPyTimeOffset(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetPyTimeOffset, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Float64Message> GetPyTimeOffsetAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPyTimeOffsetAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Float64Message> GetPyTimeOffsetAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetPyTimeOffset, null, options, request);
      }
      public virtual global::OBDALIO.Core.Empty SetPyTimeOffset(global::OBDALIO.Core.Float64Message request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetPyTimeOffset(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking SetPyTimeOffset. The returned Empty carries no data, so a normal return is the
      /// only sign of success, and a failure arrives as RpcException.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty SetPyTimeOffset(global::OBDALIO.Core.Float64Message request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetPyTimeOffset, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetPyTimeOffsetAsync(global::OBDALIO.Core.Float64Message request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetPyTimeOffsetAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetPyTimeOffsetAsync(global::OBDALIO.Core.Float64Message request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetPyTimeOffset, null, options, request);
      }
      public virtual global::OBDALIO.GRPC.DGS.ObjectIdMessage Instantiate(global::OBDALIO.GRPC.DGS.InstantiateRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Instantiate(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking Instantiate; the returned ObjectIdMessage can be passed straight to Destroy,
      /// GetName or GetActive, since they take that type.
      /// </summary>
      public virtual global::OBDALIO.GRPC.DGS.ObjectIdMessage Instantiate(global::OBDALIO.GRPC.DGS.InstantiateRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_Instantiate, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.ObjectIdMessage> InstantiateAsync(global::OBDALIO.GRPC.DGS.InstantiateRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InstantiateAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async Instantiate; the ObjectIdMessage is available only after the call is awaited.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.ObjectIdMessage> InstantiateAsync(global::OBDALIO.GRPC.DGS.InstantiateRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_Instantiate, null, options, request);
      }
      public virtual global::OBDALIO.GRPC.DGS.ObjectIdMessage FindGameObject(global::OBDALIO.GRPC.DGS.NameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FindGameObject(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking FindGameObject over the same NameRequest type that NewGameObject sends; only the
      /// descriptor differs.
      /// </summary>
      public virtual global::OBDALIO.GRPC.DGS.ObjectIdMessage FindGameObject(global::OBDALIO.GRPC.DGS.NameRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_FindGameObject, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.ObjectIdMessage> FindGameObjectAsync(global::OBDALIO.GRPC.DGS.NameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FindGameObjectAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.ObjectIdMessage> FindGameObjectAsync(global::OBDALIO.GRPC.DGS.NameRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_FindGameObject, null, options, request);
      }
      public virtual global::OBDALIO.GRPC.DGS.ObjectIdMessage FindAnchorGameObject(global::OBDALIO.Core.AnchorRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FindAnchorGameObject(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking FindAnchorGameObject, sending a Core AnchorRequest.
      /// </summary>
      public virtual global::OBDALIO.GRPC.DGS.ObjectIdMessage FindAnchorGameObject(global::OBDALIO.Core.AnchorRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_FindAnchorGameObject, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.ObjectIdMessage> FindAnchorGameObjectAsync(global::OBDALIO.Core.AnchorRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FindAnchorGameObjectAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.ObjectIdMessage> FindAnchorGameObjectAsync(global::OBDALIO.Core.AnchorRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_FindAnchorGameObject, null, options, request);
      }
      public virtual global::OBDALIO.GRPC.DGS.ObjectIdMessage GetMainCamera(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetMainCamera(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking GetMainCamera; the Empty request means a fresh Empty instance is all the caller
      /// needs to supply.
      /// </summary>
      public virtual global::OBDALIO.GRPC.DGS.ObjectIdMessage GetMainCamera(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetMainCamera, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.ObjectIdMessage> GetMainCameraAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetMainCameraAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.ObjectIdMessage> GetMainCameraAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetMainCamera, null, options, request);
      }
      public virtual global::OBDALIO.Core.Empty Destroy(global::OBDALIO.GRPC.DGS.ObjectIdMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Destroy(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking Destroy; success shows only as a normal return with an Empty reply.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty Destroy(global::OBDALIO.GRPC.DGS.ObjectIdMessage request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_Destroy, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> DestroyAsync(global::OBDALIO.GRPC.DGS.ObjectIdMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DestroyAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> DestroyAsync(global::OBDALIO.GRPC.DGS.ObjectIdMessage request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_Destroy, null, options, request);
      }
      public virtual global::OBDALIO.GRPC.DGS.ObjectIdMessage CreatePrimitive(global::OBDALIO.GRPC.DGS.CreatePrimitiveRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreatePrimitive(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking CreatePrimitive, returning the server's ObjectIdMessage.
      /// </summary>
      public virtual global::OBDALIO.GRPC.DGS.ObjectIdMessage CreatePrimitive(global::OBDALIO.GRPC.DGS.CreatePrimitiveRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_CreatePrimitive, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.ObjectIdMessage> CreatePrimitiveAsync(global::OBDALIO.GRPC.DGS.CreatePrimitiveRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreatePrimitiveAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.ObjectIdMessage> CreatePrimitiveAsync(global::OBDALIO.GRPC.DGS.CreatePrimitiveRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_CreatePrimitive, null, options, request);
      }
      public virtual global::OBDALIO.GRPC.DGS.ObjectIdMessage NewGameObject(global::OBDALIO.GRPC.DGS.NameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return NewGameObject(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking NewGameObject; it has the same argument type as FindGameObject, so the method
      /// called is what decides the server's action.
      /// </summary>
      public virtual global::OBDALIO.GRPC.DGS.ObjectIdMessage NewGameObject(global::OBDALIO.GRPC.DGS.NameRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_NewGameObject, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.ObjectIdMessage> NewGameObjectAsync(global::OBDALIO.GRPC.DGS.NameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return NewGameObjectAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.ObjectIdMessage> NewGameObjectAsync(global::OBDALIO.GRPC.DGS.NameRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_NewGameObject, null, options, request);
      }
      public virtual global::OBDALIO.Core.Empty ClearInstances(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ClearInstances(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking ClearInstances; Empty goes in and Empty comes back, so only an RpcException tells
      /// the caller something failed.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty ClearInstances(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ClearInstances, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> ClearInstancesAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ClearInstancesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> ClearInstancesAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ClearInstances, null, options, request);
      }
      public virtual global::OBDALIO.Core.Empty SetParent(global::OBDALIO.GRPC.DGS.SetParentRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetParent(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking SetParent, sending a SetParentRequest.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty SetParent(global::OBDALIO.GRPC.DGS.SetParentRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetParent, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetParentAsync(global::OBDALIO.GRPC.DGS.SetParentRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetParentAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetParentAsync(global::OBDALIO.GRPC.DGS.SetParentRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetParent, null, options, request);
      }
      public virtual global::OBDALIO.GRPC.DGS.NameRequest GetName(global::OBDALIO.GRPC.DGS.ObjectIdMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetName(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking GetName; the reply is a NameRequest, not a SetNameRequest.
      /// </summary>
      public virtual global::OBDALIO.GRPC.DGS.NameRequest GetName(global::OBDALIO.GRPC.DGS.ObjectIdMessage request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetName, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.NameRequest> GetNameAsync(global::OBDALIO.GRPC.DGS.ObjectIdMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetNameAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.NameRequest> GetNameAsync(global::OBDALIO.GRPC.DGS.ObjectIdMessage request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetName, null, options, request);
      }
      public virtual global::OBDALIO.Core.Empty SetName(global::OBDALIO.GRPC.DGS.SetNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetName(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking SetName, sending a SetNameRequest and receiving Empty.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty SetName(global::OBDALIO.GRPC.DGS.SetNameRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetName, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetNameAsync(global::OBDALIO.GRPC.DGS.SetNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetNameAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetNameAsync(global::OBDALIO.GRPC.DGS.SetNameRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetName, null, options, request);
      }
      public virtual global::OBDALIO.GRPC.DGS.ActiveMessage GetActive(global::OBDALIO.GRPC.DGS.ObjectIdMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetActive(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking GetActive, mapping an ObjectIdMessage to an ActiveMessage.
      /// </summary>
      public virtual global::OBDALIO.GRPC.DGS.ActiveMessage GetActive(global::OBDALIO.GRPC.DGS.ObjectIdMessage request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetActive, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.ActiveMessage> GetActiveAsync(global::OBDALIO.GRPC.DGS.ObjectIdMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetActiveAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.ActiveMessage> GetActiveAsync(global::OBDALIO.GRPC.DGS.ObjectIdMessage request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetActive, null, options, request);
      }
      public virtual global::OBDALIO.GRPC.DGS.ActiveMessage SetActive(global::OBDALIO.GRPC.DGS.ActiveMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetActive(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking SetActive; unlike the other setters, it returns an ActiveMessage that the caller
      /// can inspect.
      /// </summary>
      public virtual global::OBDALIO.GRPC.DGS.ActiveMessage SetActive(global::OBDALIO.GRPC.DGS.ActiveMessage request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetActive, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.ActiveMessage> SetActiveAsync(global::OBDALIO.GRPC.DGS.ActiveMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetActiveAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.ActiveMessage> SetActiveAsync(global::OBDALIO.GRPC.DGS.ActiveMessage request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetActive, null, options, request);
      }
      public virtual global::OBDALIO.GRPC.DGS.TransformMessage GetTransform(global::OBDALIO.GRPC.DGS.GetTransformRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetTransform(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking single read of a transform; for repeated updates, StreamTransform below takes the
      /// same request.
      /// </summary>
      public virtual global::OBDALIO.GRPC.DGS.TransformMessage GetTransform(global::OBDALIO.GRPC.DGS.GetTransformRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetTransform, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.TransformMessage> GetTransformAsync(global::OBDALIO.GRPC.DGS.GetTransformRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetTransformAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.TransformMessage> GetTransformAsync(global::OBDALIO.GRPC.DGS.GetTransformRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetTransform, null, options, request);
      }
      public virtual global::OBDALIO.Core.Empty SetTransform(global::OBDALIO.GRPC.DGS.SetTransformRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetTransform(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking SetTransform, sending a SetTransformRequest.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty SetTransform(global::OBDALIO.GRPC.DGS.SetTransformRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetTransform, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetTransformAsync(global::OBDALIO.GRPC.DGS.SetTransformRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetTransformAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetTransformAsync(global::OBDALIO.GRPC.DGS.SetTransformRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetTransform, null, options, request);
      }
      /// <summary>
      /// There is no blocking variant for a streamed reply, so both StreamTransform overloads
      /// return an AsyncServerStreamingCall.
      /// </summary>
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.GRPC.DGS.TransformMessage> StreamTransform(global::OBDALIO.GRPC.DGS.GetTransformRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StreamTransform(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Returns at once. The caller reads with ResponseStream.MoveNext and Current until MoveNext
      /// returns false, which happens when the server's handler completes. A non-OK status is
      /// thrown from MoveNext as RpcException. The deadline covers the whole stream, not each
      /// message, and disposing the call cancels it.
      /// </summary>
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.GRPC.DGS.TransformMessage> StreamTransform(global::OBDALIO.GRPC.DGS.GetTransformRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncServerStreamingCall(__Method_StreamTransform, null, options, request);
      }
      public virtual global::OBDALIO.GRPC.DGS.ObjectIdMessage GetComponent(global::OBDALIO.GRPC.DGS.ComponentRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetComponent(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking GetComponent, sending a ComponentRequest and receiving an ObjectIdMessage.
      /// </summary>
      public virtual global::OBDALIO.GRPC.DGS.ObjectIdMessage GetComponent(global::OBDALIO.GRPC.DGS.ComponentRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetComponent, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.ObjectIdMessage> GetComponentAsync(global::OBDALIO.GRPC.DGS.ComponentRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetComponentAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.ObjectIdMessage> GetComponentAsync(global::OBDALIO.GRPC.DGS.ComponentRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetComponent, null, options, request);
      }
      public virtual global::OBDALIO.GRPC.DGS.ComponentFieldMessage GetComponentField(global::OBDALIO.GRPC.DGS.ComponentFieldMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetComponentField(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking GetComponentField; the caller sends a ComponentFieldMessage and gets another of
      /// the same type back.
      /// </summary>
      public virtual global::OBDALIO.GRPC.DGS.ComponentFieldMessage GetComponentField(global::OBDALIO.GRPC.DGS.ComponentFieldMessage request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetComponentField, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.ComponentFieldMessage> GetComponentFieldAsync(global::OBDALIO.GRPC.DGS.ComponentFieldMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetComponentFieldAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.ComponentFieldMessage> GetComponentFieldAsync(global::OBDALIO.GRPC.DGS.ComponentFieldMessage request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetComponentField, null, options, request);
      }
      public virtual global::OBDALIO.Core.Empty SetComponentField(global::OBDALIO.GRPC.DGS.ComponentFieldMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetComponentField(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking SetComponentField, using the same message type as GetComponentField but receiving
      /// Empty.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty SetComponentField(global::OBDALIO.GRPC.DGS.ComponentFieldMessage request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetComponentField, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetComponentFieldAsync(global::OBDALIO.GRPC.DGS.ComponentFieldMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetComponentFieldAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetComponentFieldAsync(global::OBDALIO.GRPC.DGS.ComponentFieldMessage request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetComponentField, null, options, request);
      }
      public virtual global::OBDALIO.Core.Empty SetCameraProject(global::OBDALIO.GRPC.DGS.TransformMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetCameraProject(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking SetCameraProject; its request is a TransformMessage, the type GetTransform
      /// returns.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty SetCameraProject(global::OBDALIO.GRPC.DGS.TransformMessage request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetCameraProject, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetCameraProjectAsync(global::OBDALIO.GRPC.DGS.TransformMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetCameraProjectAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetCameraProjectAsync(global::OBDALIO.GRPC.DGS.TransformMessage request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetCameraProject, null, options, request);
      }
      public virtual global::OBDALIO.Core.Empty SetRendererEnabled(global::OBDALIO.GRPC.DGS.SetRendererEnabledRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetRendererEnabled(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking SetRendererEnabled, sending a SetRendererEnabledRequest.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty SetRendererEnabled(global::OBDALIO.GRPC.DGS.SetRendererEnabledRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetRendererEnabled, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetRendererEnabledAsync(global::OBDALIO.GRPC.DGS.SetRendererEnabledRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetRendererEnabledAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetRendererEnabledAsync(global::OBDALIO.GRPC.DGS.SetRendererEnabledRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetRendererEnabled, null, options, request);
      }
      public virtual global::OBDALIO.Core.Empty SetMaterialTexture(global::OBDALIO.GRPC.DGS.SetMaterialTextureRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetMaterialTexture(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking SetMaterialTexture, sending a SetMaterialTextureRequest.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty SetMaterialTexture(global::OBDALIO.GRPC.DGS.SetMaterialTextureRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetMaterialTexture, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetMaterialTextureAsync(global::OBDALIO.GRPC.DGS.SetMaterialTextureRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetMaterialTextureAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetMaterialTextureAsync(global::OBDALIO.GRPC.DGS.SetMaterialTextureRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetMaterialTexture, null, options, request);
      }
      public virtual global::OBDALIO.Core.Empty SetMaterialInt32(global::OBDALIO.GRPC.DGS.SetMaterialInt32Request request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetMaterialInt32(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking SetMaterialInt32, sending a SetMaterialInt32Request.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty SetMaterialInt32(global::OBDALIO.GRPC.DGS.SetMaterialInt32Request request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetMaterialInt32, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetMaterialInt32Async(global::OBDALIO.GRPC.DGS.SetMaterialInt32Request request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetMaterialInt32Async(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetMaterialInt32Async(global::OBDALIO.GRPC.DGS.SetMaterialInt32Request request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetMaterialInt32, null, options, request);
      }
      public virtual global::OBDALIO.Core.Empty SetMaterialFloat(global::OBDALIO.GRPC.DGS.SetMaterialFloatRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetMaterialFloat(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking SetMaterialFloat, sending a SetMaterialFloatRequest.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty SetMaterialFloat(global::OBDALIO.GRPC.DGS.SetMaterialFloatRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetMaterialFloat, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetMaterialFloatAsync(global::OBDALIO.GRPC.DGS.SetMaterialFloatRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetMaterialFloatAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetMaterialFloatAsync(global::OBDALIO.GRPC.DGS.SetMaterialFloatRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetMaterialFloat, null, options, request);
      }
      public virtual global::OBDALIO.Core.Empty SetMaterialColor(global::OBDALIO.GRPC.DGS.SetMaterialColorRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetMaterialColor(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking SetMaterialColor; the colour goes out inside a SetMaterialColorRequest.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty SetMaterialColor(global::OBDALIO.GRPC.DGS.SetMaterialColorRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetMaterialColor, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetMaterialColorAsync(global::OBDALIO.GRPC.DGS.SetMaterialColorRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetMaterialColorAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetMaterialColorAsync(global::OBDALIO.GRPC.DGS.SetMaterialColorRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetMaterialColor, null, options, request);
      }
      public virtual global::OBDALIO.Core.Color GetMaterialColor(global::OBDALIO.GRPC.DGS.GetMaterialColorRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetMaterialColor(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking GetMaterialColor; the colour comes back as a Core Color, a different type from
      /// the one SetMaterialColor sends.
      /// </summary>
      public virtual global::OBDALIO.Core.Color GetMaterialColor(global::OBDALIO.GRPC.DGS.GetMaterialColorRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetMaterialColor, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Color> GetMaterialColorAsync(global::OBDALIO.GRPC.DGS.GetMaterialColorRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetMaterialColorAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Color> GetMaterialColorAsync(global::OBDALIO.GRPC.DGS.GetMaterialColorRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetMaterialColor, null, options, request);
      }
      /// <summary>
      /// ClientBase calls this when it needs a copy of the client with a changed configuration, for
      /// example from WithHost. The copy is built from the given configuration, so it goes through
      /// the same underlying call invoker.
      /// </summary>
      protected override UnityServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new UnityServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(UnityServiceBase serviceImpl)
    {
      // Maps each of the twenty-nine descriptors to the matching virtual method on serviceImpl.
      // Because a method group on a virtual method binds to the override, methods that are not
      // overridden are still registered and answer Unimplemented. Unlike the binder overload
      // below, this one has no null branch, so it needs a real implementation.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_GetPyTime, serviceImpl.GetPyTime)
          .AddMethod(__Method_GetPyTimeOffset, serviceImpl.GetPyTimeOffset)
          .AddMethod(__Method_SetPyTimeOffset, serviceImpl.SetPyTimeOffset)
          .AddMethod(__Method_Instantiate, serviceImpl.Instantiate)
          .AddMethod(__Method_FindGameObject, serviceImpl.FindGameObject)
          .AddMethod(__Method_FindAnchorGameObject, serviceImpl.FindAnchorGameObject)
          .AddMethod(__Method_GetMainCamera, serviceImpl.GetMainCamera)
          .AddMethod(__Method_Destroy, serviceImpl.Destroy)
          .AddMethod(__Method_CreatePrimitive, serviceImpl.CreatePrimitive)
          .AddMethod(__Method_NewGameObject, serviceImpl.NewGameObject)
          .AddMethod(__Method_ClearInstances, serviceImpl.ClearInstances)
          .AddMethod(__Method_SetParent, serviceImpl.SetParent)
          .AddMethod(__Method_GetName, serviceImpl.GetName)
          .AddMethod(__Method_SetName, serviceImpl.SetName)
          .AddMethod(__Method_GetActive, serviceImpl.GetActive)
          .AddMethod(__Method_SetActive, serviceImpl.SetActive)
          .AddMethod(__Method_GetTransform, serviceImpl.GetTransform)
          .AddMethod(__Method_SetTransform, serviceImpl.SetTransform)
          .AddMethod(__Method_StreamTransform, serviceImpl.StreamTransform)
          .AddMethod(__Method_GetComponent, serviceImpl.GetComponent)
          .AddMethod(__Method_GetComponentField, serviceImpl.GetComponentField)
          .AddMethod(__Method_SetComponentField, serviceImpl.SetComponentField)
          .AddMethod(__Method_SetCameraProject, serviceImpl.SetCameraProject)
          .AddMethod(__Method_SetRendererEnabled, serviceImpl.SetRendererEnabled)
          .AddMethod(__Method_SetMaterialTexture, serviceImpl.SetMaterialTexture)
          .AddMethod(__Method_SetMaterialInt32, serviceImpl.SetMaterialInt32)
          .AddMethod(__Method_SetMaterialFloat, serviceImpl.SetMaterialFloat)
          .AddMethod(__Method_SetMaterialColor, serviceImpl.SetMaterialColor)
          .AddMethod(__Method_GetMaterialColor, serviceImpl.GetMaterialColor).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, UnityServiceBase serviceImpl)
    {
      // The BindServiceMethod attribute on UnityServiceBase names this method. When serviceImpl is
      // null, each method is still added, but with a null handler, which lets a binder collect the
      // list of methods without an implementation. With an instance, each handler is a delegate to
      // that instance's override.
      serviceBinder.AddMethod(__Method_GetPyTime, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Float64Message>(serviceImpl.GetPyTime));
      serviceBinder.AddMethod(__Method_GetPyTimeOffset, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Float64Message>(serviceImpl.GetPyTimeOffset));
      serviceBinder.AddMethod(__Method_SetPyTimeOffset, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Float64Message, global::OBDALIO.Core.Empty>(serviceImpl.SetPyTimeOffset));
      serviceBinder.AddMethod(__Method_Instantiate, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.InstantiateRequest, global::OBDALIO.GRPC.DGS.ObjectIdMessage>(serviceImpl.Instantiate));
      serviceBinder.AddMethod(__Method_FindGameObject, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.NameRequest, global::OBDALIO.GRPC.DGS.ObjectIdMessage>(serviceImpl.FindGameObject));
      serviceBinder.AddMethod(__Method_FindAnchorGameObject, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.AnchorRequest, global::OBDALIO.GRPC.DGS.ObjectIdMessage>(serviceImpl.FindAnchorGameObject));
      serviceBinder.AddMethod(__Method_GetMainCamera, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.DGS.ObjectIdMessage>(serviceImpl.GetMainCamera));
      serviceBinder.AddMethod(__Method_Destroy, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.ObjectIdMessage, global::OBDALIO.Core.Empty>(serviceImpl.Destroy));
      serviceBinder.AddMethod(__Method_CreatePrimitive, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.CreatePrimitiveRequest, global::OBDALIO.GRPC.DGS.ObjectIdMessage>(serviceImpl.CreatePrimitive));
      serviceBinder.AddMethod(__Method_NewGameObject, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.NameRequest, global::OBDALIO.GRPC.DGS.ObjectIdMessage>(serviceImpl.NewGameObject));
      serviceBinder.AddMethod(__Method_ClearInstances, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty>(serviceImpl.ClearInstances));
      serviceBinder.AddMethod(__Method_SetParent, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.SetParentRequest, global::OBDALIO.Core.Empty>(serviceImpl.SetParent));
      serviceBinder.AddMethod(__Method_GetName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.ObjectIdMessage, global::OBDALIO.GRPC.DGS.NameRequest>(serviceImpl.GetName));
      serviceBinder.AddMethod(__Method_SetName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.SetNameRequest, global::OBDALIO.Core.Empty>(serviceImpl.SetName));
      serviceBinder.AddMethod(__Method_GetActive, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.ObjectIdMessage, global::OBDALIO.GRPC.DGS.ActiveMessage>(serviceImpl.GetActive));
      serviceBinder.AddMethod(__Method_SetActive, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.ActiveMessage, global::OBDALIO.GRPC.DGS.ActiveMessage>(serviceImpl.SetActive));
      serviceBinder.AddMethod(__Method_GetTransform, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.GetTransformRequest, global::OBDALIO.GRPC.DGS.TransformMessage>(serviceImpl.GetTransform));
      serviceBinder.AddMethod(__Method_SetTransform, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.SetTransformRequest, global::OBDALIO.Core.Empty>(serviceImpl.SetTransform));
      // StreamTransform is bound with a ServerStreamingServerMethod delegate, matching the
      // ServerStreaming type of its descriptor. Every other call here uses UnaryServerMethod.
      serviceBinder.AddMethod(__Method_StreamTransform, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::OBDALIO.GRPC.DGS.GetTransformRequest, global::OBDALIO.GRPC.DGS.TransformMessage>(serviceImpl.StreamTransform));
      serviceBinder.AddMethod(__Method_GetComponent, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.ComponentRequest, global::OBDALIO.GRPC.DGS.ObjectIdMessage>(serviceImpl.GetComponent));
      serviceBinder.AddMethod(__Method_GetComponentField, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.ComponentFieldMessage, global::OBDALIO.GRPC.DGS.ComponentFieldMessage>(serviceImpl.GetComponentField));
      serviceBinder.AddMethod(__Method_SetComponentField, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.ComponentFieldMessage, global::OBDALIO.Core.Empty>(serviceImpl.SetComponentField));
      serviceBinder.AddMethod(__Method_SetCameraProject, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.TransformMessage, global::OBDALIO.Core.Empty>(serviceImpl.SetCameraProject));
      serviceBinder.AddMethod(__Method_SetRendererEnabled, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.SetRendererEnabledRequest, global::OBDALIO.Core.Empty>(serviceImpl.SetRendererEnabled));
      serviceBinder.AddMethod(__Method_SetMaterialTexture, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.SetMaterialTextureRequest, global::OBDALIO.Core.Empty>(serviceImpl.SetMaterialTexture));
      serviceBinder.AddMethod(__Method_SetMaterialInt32, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.SetMaterialInt32Request, global::OBDALIO.Core.Empty>(serviceImpl.SetMaterialInt32));
      serviceBinder.AddMethod(__Method_SetMaterialFloat, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.SetMaterialFloatRequest, global::OBDALIO.Core.Empty>(serviceImpl.SetMaterialFloat));
      serviceBinder.AddMethod(__Method_SetMaterialColor, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.SetMaterialColorRequest, global::OBDALIO.Core.Empty>(serviceImpl.SetMaterialColor));
      // The last registration, for GetMaterialColor. A call added to the service needs a
      // descriptor above, a base method, client wrappers, and a line in both BindService
      // overloads.
      serviceBinder.AddMethod(__Method_GetMaterialColor, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.GetMaterialColorRequest, global::OBDALIO.Core.Color>(serviceImpl.GetMaterialColor));
    }

  }
}
#endregion
