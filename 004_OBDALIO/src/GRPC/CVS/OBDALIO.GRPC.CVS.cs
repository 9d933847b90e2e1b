/*
 * Binds the camera feed RPC contract to Grpc.Core. Each call is described once by a static Method
 * object that pairs its wire name and call type with protobuf marshallers, and client and server
 * both use that same object. On the client, every wrapper folds headers, deadline and cancellation
 * into CallOptions and hands the Method to the CallInvoker, which serializes the request and
 * parses the reply. On the server, BindService maps every Method to a handler on a
 * CameraFeedServiceBase subclass, and any handler left un-overridden answers Unimplemented. Static
 * fields initialize in textual order, so the service name and marshallers must stay above the
 * Method fields that read them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using grpc = global::Grpc.Core;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Grpc

namespace OBDALIO.GRPC.CVS {
  /// <summary>
  ///Camera Feed Service is used to manage cameras and their feeds
  /// </summary>
  public static partial class CameraFeedService
  {
    /// <summary>
    /// The full service name is sent on the wire. With a method name it forms the call path, for
    /// example "/OBDALIO.CameraFeedService/GetAvailableCameras". Clients and servers must agree on
    /// it exactly. It follows the contract's package, not the C# namespace OBDALIO.GRPC.CVS, so
    /// renaming the namespace must leave this string alone.
    /// </summary>
    static readonly string __ServiceName = "OBDALIO.CameraFeedService";

    /// <summary>
    /// Every marshaller pairs MessageExtensions.ToByteArray for writing with the message type's
    /// static Parser.ParseFrom for reading, so the bytes on the wire are plain protobuf encoding.
    /// Empty comes from OBDALIO.Core rather than this namespace, and this one marshaller serves
    /// every call here that sends or returns no data. A change to that shared message therefore
    /// affects all of those calls at once.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.Empty> __Marshaller_OBDALIO_Empty = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.Empty.Parser.ParseFrom);
    /// <summary>
    /// Serves only GetAvailableCameras, on the reply side.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.CVS.GetAvailableCamerasResponse> __Marshaller_OBDALIO_GetAvailableCamerasResponse = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.CVS.GetAvailableCamerasResponse.Parser.ParseFrom);
    /// <summary>
    /// Shared by GetCameraFeed and SetCameraFeedSettings as their request type. A field added to
    /// CvsCameraFeedRequest is therefore visible to both calls, and each server handler must decide
    /// which fields it honours.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.CVS.CvsCameraFeedRequest> __Marshaller_OBDALIO_CvsCameraFeedRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.CVS.CvsCameraFeedRequest.Parser.ParseFrom);
    /// <summary>
    /// Used for the streamed replies of GetCameraFeed. ParseFrom runs once per message as the
    /// client reads the stream, not once per call.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.CVS.CvsCameraFeedResponse> __Marshaller_OBDALIO_CvsCameraFeedResponse = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.CVS.CvsCameraFeedResponse.Parser.ParseFrom);
    /// <summary>
    /// Used only as the request of GetRecordingReady, whose reply carries no data.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.CVS.CvsCameraGetRecordingReadyRequest> __Marshaller_OBDALIO_CvsCameraGetRecordingReadyRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.CVS.CvsCameraGetRecordingReadyRequest.Parser.ParseFrom);
    /// <summary>
    /// The most widely shared request type. StartRecording, StopRecording and every VideoControl
    /// call except Seek read it, so its fields are the common way this service names a camera.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest> __Marshaller_OBDALIO_CvsCameraIdRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.CVS.CvsCameraIdRequest.Parser.ParseFrom);
    /// <summary>
    /// Used only by GetFieldValue. Setting a value uses the separate SetCvsCameraField type, so
    /// reads and writes can carry different fields.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.CVS.GetCvsCameraField> __Marshaller_OBDALIO_GetCvsCameraField = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.CVS.GetCvsCameraField.Parser.ParseFrom);
    /// <summary>
    /// Float64Message also comes from OBDALIO.Core. Its double is the reply of GetFieldValue,
    /// SetFieldValue and both VideoControl time queries.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.Float64Message> __Marshaller_OBDALIO_Float64Message = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.Float64Message.Parser.ParseFrom);
    /// <summary>
    /// Shared by SetFieldValue and VideoControlSeek, so a change to SetCvsCameraField changes the
    /// request shape of both calls.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.CVS.SetCvsCameraField> __Marshaller_OBDALIO_SetCvsCameraField = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.CVS.SetCvsCameraField.Parser.ParseFrom);
    /// <summary>
    /// BoolMessage is the reply of the play-state queries and of every VideoControl action call.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.BoolMessage> __Marshaller_OBDALIO_BoolMessage = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.BoolMessage.Parser.ParseFrom);
    /// <summary>
    /// Request type of StartAutoTune only. CancelAutoTune sends Empty instead.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.CVS.StartAutoTuneRequest> __Marshaller_OBDALIO_StartAutoTuneRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.CVS.StartAutoTuneRequest.Parser.ParseFrom);
    /// <summary>
    /// Reply type shared by StartAutoTune and CancelAutoTune, so both report back in the same
    /// shape.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.CVS.AutoTuneResponse> __Marshaller_OBDALIO_AutoTuneResponse = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.CVS.AutoTuneResponse.Parser.ParseFrom);
    /// <summary>
    /// Reply of GetAutoTuneMode only.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.CVS.AutoTuneModeResponse> __Marshaller_OBDALIO_AutoTuneModeResponse = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.CVS.AutoTuneModeResponse.Parser.ParseFrom);
    /// <summary>
    /// Element type of the SubscribeAutoTuneStatus stream, parsed once per message received.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.CVS.AutoTuneStatus> __Marshaller_OBDALIO_AutoTuneStatus = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.CVS.AutoTuneStatus.Parser.ParseFrom);

    /// <summary>
    /// Method objects are immutable descriptors. The client wrappers and both BindService overloads
    /// read the same instance, so the name, call type and marshallers always agree on both ends.
    /// Because these are static readonly fields that reference the marshallers above, moving one
    /// above a marshaller it uses would make it capture null during type initialization. Unary
    /// means exactly one request and one reply per call.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.GetAvailableCamerasResponse> __Method_GetAvailableCameras = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.GetAvailableCamerasResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAvailableCameras",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_GetAvailableCamerasResponse);

    /// <summary>
    /// ServerStreaming means one request and then any number of replies. The client therefore gets
    /// an AsyncServerStreamingCall, and the server handler writes through an IServerStreamWriter
    /// instead of returning a value. Changing the call type here also requires changing the
    /// delegate type used in the binder overload of BindService.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.CvsCameraFeedRequest, global::OBDALIO.GRPC.CVS.CvsCameraFeedResponse> __Method_GetCameraFeed = new grpc::Method<global::OBDALIO.GRPC.CVS.CvsCameraFeedRequest, global::OBDALIO.GRPC.CVS.CvsCameraFeedResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "GetCameraFeed",
        __Marshaller_OBDALIO_CvsCameraFeedRequest,
        __Marshaller_OBDALIO_CvsCameraFeedResponse);

    /// <summary>
    /// Uses the same request type as GetCameraFeed but is unary and replies with Empty. The caller
    /// learns of success only from the call's status, and failure arrives as an RpcException.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.CvsCameraFeedRequest, global::OBDALIO.Core.Empty> __Method_SetCameraFeedSettings = new grpc::Method<global::OBDALIO.GRPC.CVS.CvsCameraFeedRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetCameraFeedSettings",
        __Marshaller_OBDALIO_CvsCameraFeedRequest,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// The Empty reply means a completed call is the whole answer. Any "not ready" outcome can only
    /// reach the client as a non-OK status.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.CvsCameraGetRecordingReadyRequest, global::OBDALIO.Core.Empty> __Method_GetRecordingReady = new grpc::Method<global::OBDALIO.GRPC.CVS.CvsCameraGetRecordingReadyRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRecordingReady",
        __Marshaller_OBDALIO_CvsCameraGetRecordingReadyRequest,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// StartRecording and StopRecording have identical request and reply types and differ only by
    /// the name string. Swapping the two strings would swap their behaviour without any type error.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest, global::OBDALIO.Core.Empty> __Method_StartRecording = new grpc::Method<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StartRecording",
        __Marshaller_OBDALIO_CvsCameraIdRequest,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Distinguished from StartRecording on the wire solely by "StopRecording" in the call path.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest, global::OBDALIO.Core.Empty> __Method_StopRecording = new grpc::Method<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StopRecording",
        __Marshaller_OBDALIO_CvsCameraIdRequest,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// The value comes back as a single double. Any field that is not numeric has to be encoded by
    /// the server into that double.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.GetCvsCameraField, global::OBDALIO.Core.Float64Message> __Method_GetFieldValue = new grpc::Method<global::OBDALIO.GRPC.CVS.GetCvsCameraField, global::OBDALIO.Core.Float64Message>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetFieldValue",
        __Marshaller_OBDALIO_GetCvsCameraField,
        __Marshaller_OBDALIO_Float64Message);

    /// <summary>
    /// Returns Float64Message rather than Empty, so a set call hands a value back to the caller.
    /// What that value holds is decided by the server implementation.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.SetCvsCameraField, global::OBDALIO.Core.Float64Message> __Method_SetFieldValue = new grpc::Method<global::OBDALIO.GRPC.CVS.SetCvsCameraField, global::OBDALIO.Core.Float64Message>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetFieldValue",
        __Marshaller_OBDALIO_SetCvsCameraField,
        __Marshaller_OBDALIO_Float64Message);

    /// <summary>
    /// Neither side carries data, so this call acts purely as a trigger, and its outcome is visible
    /// only through the status.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty> __Method_SaveCameraJson = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SaveCameraJson",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Both time queries answer with a bare double. This code fixes no unit for it, so client and
    /// server must agree on one separately.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest, global::OBDALIO.Core.Float64Message> __Method_VideoControlGetCurrentTime = new grpc::Method<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest, global::OBDALIO.Core.Float64Message>(
        grpc::MethodType.Unary,
        __ServiceName,
        "VideoControlGetCurrentTime",
        __Marshaller_OBDALIO_CvsCameraIdRequest,
        __Marshaller_OBDALIO_Float64Message);

    /// <summary>
    /// Shares its request and reply types with VideoControlGetCurrentTime, so only the call name
    /// tells the server which value to return.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest, global::OBDALIO.Core.Float64Message> __Method_VideoControlGetDuration = new grpc::Method<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest, global::OBDALIO.Core.Float64Message>(
        grpc::MethodType.Unary,
        __ServiceName,
        "VideoControlGetDuration",
        __Marshaller_OBDALIO_CvsCameraIdRequest,
        __Marshaller_OBDALIO_Float64Message);

    /// <summary>
    /// IsPlaying and IsPaused are separate calls. Reading both takes two round trips, and the state
    /// can change between them.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest, global::OBDALIO.Core.BoolMessage> __Method_VideoControlGetIsPlaying = new grpc::Method<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest, global::OBDALIO.Core.BoolMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "VideoControlGetIsPlaying",
        __Marshaller_OBDALIO_CvsCameraIdRequest,
        __Marshaller_OBDALIO_BoolMessage);

    /// <summary>
    /// Same type pair as VideoControlGetIsPlaying, so the two are told apart only by name.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest, global::OBDALIO.Core.BoolMessage> __Method_VideoControlGetIsPaused = new grpc::Method<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest, global::OBDALIO.Core.BoolMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "VideoControlGetIsPaused",
        __Marshaller_OBDALIO_CvsCameraIdRequest,
        __Marshaller_OBDALIO_BoolMessage);

    /// <summary>
    /// Reuses SetCvsCameraField, the request of SetFieldValue, but replies with a BoolMessage
    /// instead of a double.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.SetCvsCameraField, global::OBDALIO.Core.BoolMessage> __Method_VideoControlSeek = new grpc::Method<global::OBDALIO.GRPC.CVS.SetCvsCameraField, global::OBDALIO.Core.BoolMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "VideoControlSeek",
        __Marshaller_OBDALIO_SetCvsCameraField,
        __Marshaller_OBDALIO_BoolMessage);

    /// <summary>
    /// Play, Pause, NextFrame and PrevFrame all map CvsCameraIdRequest to BoolMessage. The server
    /// picks the action only from the method name in the call path.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest, global::OBDALIO.Core.BoolMessage> __Method_VideoControlPlay = new grpc::Method<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest, global::OBDALIO.Core.BoolMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "VideoControlPlay",
        __Marshaller_OBDALIO_CvsCameraIdRequest,
        __Marshaller_OBDALIO_BoolMessage);

    /// <summary>
    /// Same shape as VideoControlPlay. A wrong name string here would silently route to a different
    /// handler.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest, global::OBDALIO.Core.BoolMessage> __Method_VideoControlPause = new grpc::Method<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest, global::OBDALIO.Core.BoolMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "VideoControlPause",
        __Marshaller_OBDALIO_CvsCameraIdRequest,
        __Marshaller_OBDALIO_BoolMessage);

    /// <summary>
    /// Frame stepping is one unary call per step, so stepping several frames takes several round
    /// trips.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest, global::OBDALIO.Core.BoolMessage> __Method_VideoControlNextFrame = new grpc::Method<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest, global::OBDALIO.Core.BoolMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "VideoControlNextFrame",
        __Marshaller_OBDALIO_CvsCameraIdRequest,
        __Marshaller_OBDALIO_BoolMessage);

    /// <summary>
    /// Mirrors VideoControlNextFrame with the same type pair.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest, global::OBDALIO.Core.BoolMessage> __Method_VideoControlPrevFrame = new grpc::Method<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest, global::OBDALIO.Core.BoolMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "VideoControlPrevFrame",
        __Marshaller_OBDALIO_CvsCameraIdRequest,
        __Marshaller_OBDALIO_BoolMessage);

    /// <summary>
    /// Unary, so the caller gets one AutoTuneResponse when the handler returns. The AutoTuneStatus
    /// type is returned by SubscribeAutoTuneStatus alone.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.CVS.StartAutoTuneRequest, global::OBDALIO.GRPC.CVS.AutoTuneResponse> __Method_StartAutoTune = new grpc::Method<global::OBDALIO.GRPC.CVS.StartAutoTuneRequest, global::OBDALIO.GRPC.CVS.AutoTuneResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StartAutoTune",
        __Marshaller_OBDALIO_StartAutoTuneRequest,
        __Marshaller_OBDALIO_AutoTuneResponse);

    /// <summary>
    /// Takes Empty, so the request carries no data to choose a target. It shares the
    /// AutoTuneResponse reply type with StartAutoTune.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.AutoTuneResponse> __Method_CancelAutoTune = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.AutoTuneResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CancelAutoTune",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_AutoTuneResponse);

    /// <summary>
    /// A parameterless query whose whole answer is an AutoTuneModeResponse.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.AutoTuneModeResponse> __Method_GetAutoTuneMode = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.AutoTuneModeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAutoTuneMode",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_AutoTuneModeResponse);

    /// <summary>
    /// A second server-streaming call, opened with an Empty request. The stream lasts until the
    /// server handler's task completes, or until the client cancels or the deadline passes.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.AutoTuneStatus> __Method_SubscribeAutoTuneStatus = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.AutoTuneStatus>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "SubscribeAutoTuneStatus",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_AutoTuneStatus);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Looks the service up by position in the Services list of the file descriptor exposed by
      // CvsReflection. The index counts services in declaration order within that file, so
      // reordering or inserting services in the contract without updating it would return another
      // service's descriptor.
      get { return global::OBDALIO.GRPC.CVS.CvsReflection.Descriptor.Services[3]; }
    }

    /// <summary>Base class for server-side implementations of CameraFeedService</summary>
    [grpc::BindServiceMethod(typeof(CameraFeedService), "BindService")]
    public abstract partial class CameraFeedServiceBase
    {
      /// <summary>
      /// Every handler returns a Task so overrides can be async. The base version throws
      /// RpcException with StatusCode.Unimplemented, which the server sends back to the client as
      /// that status. BindService registers all handlers whether or not they are overridden, so a
      /// subclass must override each call it actually serves.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.GRPC.CVS.GetAvailableCamerasResponse> GetAvailableCameras(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        // Thrown directly instead of returned as a faulted Task. The server turns an RpcException
        // into the status it carries either way.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// A streaming handler returns a plain Task. Replies go out through
      /// responseStream.WriteAsync, and the stream closes when the Task completes. Each write
      /// should be awaited before the next one starts, because a stream writer accepts only one
      /// pending write at a time.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task GetCameraFeed(global::OBDALIO.GRPC.CVS.CvsCameraFeedRequest request, grpc::IServerStreamWriter<global::OBDALIO.GRPC.CVS.CvsCameraFeedResponse> responseStream, grpc::ServerCallContext context)
      {
        // If this throws before anything is written, the client receives no messages, only this
        // status, and its next MoveNext on the response stream throws RpcException.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override signals success by returning an Empty. To report failure it throws
      /// RpcException with a chosen status, because the reply has no field for an error.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetCameraFeedSettings(global::OBDALIO.GRPC.CVS.CvsCameraFeedRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// As with SetCameraFeedSettings, the Empty reply leaves the status as the only result
      /// channel, so an override expresses every negative outcome by throwing.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> GetRecordingReady(global::OBDALIO.GRPC.CVS.CvsCameraGetRecordingReadyRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The request type is CvsCameraIdRequest, the same as StopRecording. An override reads the
      /// camera from it rather than from call metadata.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> StartRecording(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Shares its signature with StartRecording, so the two overrides can reuse the same lookup
      /// of the request's camera.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> StopRecording(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The returned Float64Message is the entire answer. A lookup of an unknown field can only be
      /// reported by throwing an RpcException.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Float64Message> GetFieldValue(global::OBDALIO.GRPC.CVS.GetCvsCameraField request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Returns a Float64Message, so an override must produce a value even when the set succeeds.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Float64Message> SetFieldValue(global::OBDALIO.GRPC.CVS.SetCvsCameraField request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Both request and reply are Empty. An override must therefore obtain everything it needs
      /// from server-side state.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SaveCameraJson(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// context.CancellationToken fires when the client cancels or the deadline passes. Handlers
      /// that wait on hardware or I/O should observe it so abandoned calls stop early.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Float64Message> VideoControlGetCurrentTime(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Same signature as VideoControlGetCurrentTime, so client and server must agree on the unit
      /// of both doubles.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Float64Message> VideoControlGetDuration(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Returns a BoolMessage. An override answers from current state and needs to write nothing
      /// else.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.BoolMessage> VideoControlGetIsPlaying(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Answered independently of VideoControlGetIsPlaying, so nothing here requires the two flags
      /// to be mutually exclusive.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.BoolMessage> VideoControlGetIsPaused(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Takes a SetCvsCameraField, the same type as SetFieldValue, and answers with a BoolMessage
      /// instead of a double.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.BoolMessage> VideoControlSeek(global::OBDALIO.GRPC.CVS.SetCvsCameraField request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The action handlers all return a BoolMessage, so an override can report an outcome in the
      /// reply instead of throwing.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.BoolMessage> VideoControlPlay(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Same signature as VideoControlPlay.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.BoolMessage> VideoControlPause(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Called once per step, so an override should keep each call short.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.BoolMessage> VideoControlNextFrame(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Mirrors VideoControlNextFrame.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.BoolMessage> VideoControlPrevFrame(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Unary, so the client waits until this Task completes. A long-running override should
      /// return its AutoTuneResponse promptly and let any ongoing work continue past the call.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.GRPC.CVS.AutoTuneResponse> StartAutoTune(global::OBDALIO.GRPC.CVS.StartAutoTuneRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Receives Empty, so an override acts on whatever server-side state it keeps rather than on
      /// request fields.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.GRPC.CVS.AutoTuneResponse> CancelAutoTune(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// A plain query with no input. The override builds the AutoTuneModeResponse from server
      /// state.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.GRPC.CVS.AutoTuneModeResponse> GetAutoTuneMode(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Each subscriber gets its own handler invocation and responseStream. Sending the same
      /// update to several clients means writing to each stream separately, and the handler must
      /// keep running for as long as it wants to keep sending.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task SubscribeAutoTuneStatus(global::OBDALIO.Core.Empty request, grpc::IServerStreamWriter<global::OBDALIO.GRPC.CVS.AutoTuneStatus> responseStream, grpc::ServerCallContext context)
      {
        // A client that subscribes against this base version gets an immediate Unimplemented
        // status and no messages.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for CameraFeedService</summary>
    public partial class CameraFeedServiceClient : grpc::ClientBase<CameraFeedServiceClient>
    {
      /// <summary>Creates a new client for CameraFeedService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public CameraFeedServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for CameraFeedService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public CameraFeedServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected CameraFeedServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected CameraFeedServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Convenience overload that gathers headers, deadline and token into CallOptions and
      /// forwards them. The CallOptions overload is therefore the only one that touches the
      /// CallInvoker, and overriding it in a test double covers both. The deadline is an absolute
      /// DateTime, not a duration, and null means no deadline.
      /// </summary>
      public virtual global::OBDALIO.GRPC.CVS.GetAvailableCamerasResponse GetAvailableCameras(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // default(CancellationToken) from an omitted argument means the call can only end by
        // completing, failing or reaching its deadline.
        return GetAvailableCameras(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.GRPC.CVS.GetAvailableCamerasResponse GetAvailableCameras(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // BlockingUnaryCall holds the calling thread until the reply arrives or the call fails,
        // and a non-OK status is thrown as RpcException. The null host argument leaves target
        // selection to the channel.
        return CallInvoker.BlockingUnaryCall(__Method_GetAvailableCameras, null, options, request);
      }
      /// <summary>
      /// The Async forms return at once. Awaiting the returned AsyncUnaryCall yields the reply or
      /// throws RpcException, and disposing it before completion cancels the call.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.CVS.GetAvailableCamerasResponse> GetAvailableCamerasAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAvailableCamerasAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Besides the reply, the AsyncUnaryCall also exposes response headers, the final status and
      /// trailers, which the blocking overload does not return.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.CVS.GetAvailableCamerasResponse> GetAvailableCamerasAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // AsyncUnaryCall sends the request and hands back a handle to the pending reply without
        // waiting.
        return CallInvoker.AsyncUnaryCall(__Method_GetAvailableCameras, null, options, request);
      }
      /// <summary>
      /// Streaming calls have no blocking form. The caller loops on ResponseStream.MoveNext and
      /// reads Current until MoveNext returns false. Disposing the returned call cancels the
      /// stream, which is how a client stops an open feed.
      /// </summary>
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.GRPC.CVS.CvsCameraFeedResponse> GetCameraFeed(global::OBDALIO.GRPC.CVS.CvsCameraFeedRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetCameraFeed(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The same CallOptions rules apply here, but for a stream the deadline bounds the entire
      /// stream, not each message.
      /// </summary>
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.GRPC.CVS.CvsCameraFeedResponse> GetCameraFeed(global::OBDALIO.GRPC.CVS.CvsCameraFeedRequest request, grpc::CallOptions options)
      {
        // The request is sent once. After that, messages arrive only as the caller reads them from
        // ResponseStream.
        return CallInvoker.AsyncServerStreamingCall(__Method_GetCameraFeed, null, options, request);
      }
      /// <summary>
      /// The Empty result holds nothing useful. A normal return means the server reported OK, and
      /// anything else has already been thrown.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty SetCameraFeedSettings(global::OBDALIO.GRPC.CVS.CvsCameraFeedRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetCameraFeedSettings(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty SetCameraFeedSettings(global::OBDALIO.GRPC.CVS.CvsCameraFeedRequest request, grpc::CallOptions options)
      {
        // Blocking: the feed settings are applied, or refused with an RpcException, before this
        // returns.
        return CallInvoker.BlockingUnaryCall(__Method_SetCameraFeedSettings, null, options, request);
      }
      /// <summary>
      /// Awaiting the async form is the non-blocking way to learn whether the settings were
      /// accepted.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetCameraFeedSettingsAsync(global::OBDALIO.GRPC.CVS.CvsCameraFeedRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetCameraFeedSettingsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetCameraFeedSettingsAsync(global::OBDALIO.GRPC.CVS.CvsCameraFeedRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetCameraFeedSettings, null, options, request);
      }
      /// <summary>
      /// Returns only after the server answers, so a normal return is itself the readiness answer.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty GetRecordingReady(global::OBDALIO.GRPC.CVS.CvsCameraGetRecordingReadyRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetRecordingReady(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty GetRecordingReady(global::OBDALIO.GRPC.CVS.CvsCameraGetRecordingReadyRequest request, grpc::CallOptions options)
      {
        // A caller that needs a time limit should pass a deadline, because a blocking call
        // otherwise waits as long as the server takes.
        return CallInvoker.BlockingUnaryCall(__Method_GetRecordingReady, null, options, request);
      }
      /// <summary>
      /// The async form lets a caller wait for readiness without blocking a thread.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> GetRecordingReadyAsync(global::OBDALIO.GRPC.CVS.CvsCameraGetRecordingReadyRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetRecordingReadyAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> GetRecordingReadyAsync(global::OBDALIO.GRPC.CVS.CvsCameraGetRecordingReadyRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetRecordingReady, null, options, request);
      }
      /// <summary>
      /// Start and stop wrappers build identical calls apart from the Method they pass.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty StartRecording(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StartRecording(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty StartRecording(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::CallOptions options)
      {
        // Blocks until the server acknowledges or rejects the start.
        return CallInvoker.BlockingUnaryCall(__Method_StartRecording, null, options, request);
      }
      /// <summary>
      /// Calls made through the same client can run concurrently, so a start and a stop issued
      /// without awaiting may reach the server in either order.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> StartRecordingAsync(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StartRecordingAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> StartRecordingAsync(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_StartRecording, null, options, request);
      }
      /// <summary>
      /// Same call path as StartRecording except for the __Method_StopRecording descriptor.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty StopRecording(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StopRecording(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty StopRecording(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::CallOptions options)
      {
        // A failure to stop arrives as RpcException, since the reply is Empty.
        return CallInvoker.BlockingUnaryCall(__Method_StopRecording, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> StopRecordingAsync(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StopRecordingAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> StopRecordingAsync(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_StopRecording, null, options, request);
      }
      /// <summary>
      /// The double is read from the reply's Float64Message. This wrapper returns the message
      /// itself, not the raw number.
      /// </summary>
      public virtual global::OBDALIO.Core.Float64Message GetFieldValue(global::OBDALIO.GRPC.CVS.GetCvsCameraField request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetFieldValue(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Float64Message GetFieldValue(global::OBDALIO.GRPC.CVS.GetCvsCameraField request, grpc::CallOptions options)
      {
        // One field per round trip, so reading several fields means several calls.
        return CallInvoker.BlockingUnaryCall(__Method_GetFieldValue, null, options, request);
      }
      /// <summary>
      /// Several GetFieldValueAsync calls can be started before any is awaited, so reads of many
      /// fields can run concurrently.
      /// </summary>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Float64Message> GetFieldValueAsync(global::OBDALIO.GRPC.CVS.GetCvsCameraField request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetFieldValueAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Float64Message> GetFieldValueAsync(global::OBDALIO.GRPC.CVS.GetCvsCameraField request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetFieldValue, null, options, request);
      }
      /// <summary>
      /// The caller gets back a Float64Message, whose value is decided by the server
      /// implementation.
      /// </summary>
      public virtual global::OBDALIO.Core.Float64Message SetFieldValue(global::OBDALIO.GRPC.CVS.SetCvsCameraField request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetFieldValue(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Float64Message SetFieldValue(global::OBDALIO.GRPC.CVS.SetCvsCameraField request, grpc::CallOptions options)
      {
        // Blocks until the server has handled the write.
        return CallInvoker.BlockingUnaryCall(__Method_SetFieldValue, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Float64Message> SetFieldValueAsync(global::OBDALIO.GRPC.CVS.SetCvsCameraField request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetFieldValueAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Float64Message> SetFieldValueAsync(global::OBDALIO.GRPC.CVS.SetCvsCameraField request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetFieldValue, null, options, request);
      }
      /// <summary>
      /// Both sides send Empty. Passing a fresh Empty is enough to trigger the save.
      /// </summary>
      public virtual global::OBDALIO.Core.Empty SaveCameraJson(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaveCameraJson(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Empty SaveCameraJson(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // A failed save arrives only as RpcException, because the reply carries no data.
        return CallInvoker.BlockingUnaryCall(__Method_SaveCameraJson, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SaveCameraJsonAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaveCameraJsonAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SaveCameraJsonAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SaveCameraJson, null, options, request);
      }
      /// <summary>
      /// Returns the reply message. The current time is the double inside it.
      /// </summary>
      public virtual global::OBDALIO.Core.Float64Message VideoControlGetCurrentTime(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return VideoControlGetCurrentTime(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Float64Message VideoControlGetCurrentTime(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::CallOptions options)
      {
        // Each poll of the current time is a full round trip, so the value is already slightly
        // stale when read.
        return CallInvoker.BlockingUnaryCall(__Method_VideoControlGetCurrentTime, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Float64Message> VideoControlGetCurrentTimeAsync(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return VideoControlGetCurrentTimeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Float64Message> VideoControlGetCurrentTimeAsync(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_VideoControlGetCurrentTime, null, options, request);
      }
      /// <summary>
      /// Same pattern as the current-time query, through __Method_VideoControlGetDuration.
      /// </summary>
      public virtual global::OBDALIO.Core.Float64Message VideoControlGetDuration(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return VideoControlGetDuration(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.Float64Message VideoControlGetDuration(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_VideoControlGetDuration, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Float64Message> VideoControlGetDurationAsync(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return VideoControlGetDurationAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Float64Message> VideoControlGetDurationAsync(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_VideoControlGetDuration, null, options, request);
      }
      /// <summary>
      /// Answers in a BoolMessage and reads nothing else from the server.
      /// </summary>
      public virtual global::OBDALIO.Core.BoolMessage VideoControlGetIsPlaying(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return VideoControlGetIsPlaying(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.BoolMessage VideoControlGetIsPlaying(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_VideoControlGetIsPlaying, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> VideoControlGetIsPlayingAsync(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return VideoControlGetIsPlayingAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> VideoControlGetIsPlayingAsync(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_VideoControlGetIsPlaying, null, options, request);
      }
      /// <summary>
      /// Queried separately from IsPlaying, so the two answers may come from different moments.
      /// </summary>
      public virtual global::OBDALIO.Core.BoolMessage VideoControlGetIsPaused(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return VideoControlGetIsPaused(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.BoolMessage VideoControlGetIsPaused(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_VideoControlGetIsPaused, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> VideoControlGetIsPausedAsync(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return VideoControlGetIsPausedAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> VideoControlGetIsPausedAsync(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_VideoControlGetIsPaused, null, options, request);
      }
      /// <summary>
      /// Takes SetCvsCameraField, the same request type that SetFieldValue sends.
      /// </summary>
      public virtual global::OBDALIO.Core.BoolMessage VideoControlSeek(global::OBDALIO.GRPC.CVS.SetCvsCameraField request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return VideoControlSeek(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.BoolMessage VideoControlSeek(global::OBDALIO.GRPC.CVS.SetCvsCameraField request, grpc::CallOptions options)
      {
        // Blocks until the server answers the seek with its BoolMessage.
        return CallInvoker.BlockingUnaryCall(__Method_VideoControlSeek, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> VideoControlSeekAsync(global::OBDALIO.GRPC.CVS.SetCvsCameraField request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return VideoControlSeekAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> VideoControlSeekAsync(global::OBDALIO.GRPC.CVS.SetCvsCameraField request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_VideoControlSeek, null, options, request);
      }
      /// <summary>
      /// Play, Pause, NextFrame and PrevFrame wrappers differ only in the Method they pass to the
      /// CallInvoker.
      /// </summary>
      public virtual global::OBDALIO.Core.BoolMessage VideoControlPlay(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return VideoControlPlay(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.BoolMessage VideoControlPlay(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::CallOptions options)
      {
        // Any timing or sequencing between video actions is up to the caller, since each wrapper
        // sends one independent call.
        return CallInvoker.BlockingUnaryCall(__Method_VideoControlPlay, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> VideoControlPlayAsync(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return VideoControlPlayAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> VideoControlPlayAsync(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_VideoControlPlay, null, options, request);
      }
      /// <summary>
      /// Same pattern as VideoControlPlay.
      /// </summary>
      public virtual global::OBDALIO.Core.BoolMessage VideoControlPause(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return VideoControlPause(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.BoolMessage VideoControlPause(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_VideoControlPause, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> VideoControlPauseAsync(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return VideoControlPauseAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> VideoControlPauseAsync(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_VideoControlPause, null, options, request);
      }
      /// <summary>
      /// Stepping several frames means calling this once per frame. The async form lets those calls
      /// be awaited in turn without blocking.
      /// </summary>
      public virtual global::OBDALIO.Core.BoolMessage VideoControlNextFrame(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return VideoControlNextFrame(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.BoolMessage VideoControlNextFrame(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_VideoControlNextFrame, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> VideoControlNextFrameAsync(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return VideoControlNextFrameAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> VideoControlNextFrameAsync(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_VideoControlNextFrame, null, options, request);
      }
      /// <summary>
      /// Mirrors VideoControlNextFrame.
      /// </summary>
      public virtual global::OBDALIO.Core.BoolMessage VideoControlPrevFrame(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return VideoControlPrevFrame(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.Core.BoolMessage VideoControlPrevFrame(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_VideoControlPrevFrame, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> VideoControlPrevFrameAsync(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return VideoControlPrevFrameAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> VideoControlPrevFrameAsync(global::OBDALIO.GRPC.CVS.CvsCameraIdRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_VideoControlPrevFrame, null, options, request);
      }
      /// <summary>
      /// Returns once the server has answered the start request. Status updates are read through
      /// SubscribeAutoTuneStatus, a separate call.
      /// </summary>
      public virtual global::OBDALIO.GRPC.CVS.AutoTuneResponse StartAutoTune(global::OBDALIO.GRPC.CVS.StartAutoTuneRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StartAutoTune(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.GRPC.CVS.AutoTuneResponse StartAutoTune(global::OBDALIO.GRPC.CVS.StartAutoTuneRequest request, grpc::CallOptions options)
      {
        // Blocking form. A deadline on this call limits only the start request.
        return CallInvoker.BlockingUnaryCall(__Method_StartAutoTune, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.CVS.AutoTuneResponse> StartAutoTuneAsync(global::OBDALIO.GRPC.CVS.StartAutoTuneRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StartAutoTuneAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.CVS.AutoTuneResponse> StartAutoTuneAsync(global::OBDALIO.GRPC.CVS.StartAutoTuneRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_StartAutoTune, null, options, request);
      }
      /// <summary>
      /// Sends Empty and receives an AutoTuneResponse, the same reply type as StartAutoTune.
      /// </summary>
      public virtual global::OBDALIO.GRPC.CVS.AutoTuneResponse CancelAutoTune(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CancelAutoTune(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.GRPC.CVS.AutoTuneResponse CancelAutoTune(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_CancelAutoTune, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.CVS.AutoTuneResponse> CancelAutoTuneAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CancelAutoTuneAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.CVS.AutoTuneResponse> CancelAutoTuneAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_CancelAutoTune, null, options, request);
      }
      /// <summary>
      /// A parameterless query. The caller passes an Empty and reads the AutoTuneModeResponse.
      /// </summary>
      public virtual global::OBDALIO.GRPC.CVS.AutoTuneModeResponse GetAutoTuneMode(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAutoTuneMode(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::OBDALIO.GRPC.CVS.AutoTuneModeResponse GetAutoTuneMode(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetAutoTuneMode, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.CVS.AutoTuneModeResponse> GetAutoTuneModeAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAutoTuneModeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.CVS.AutoTuneModeResponse> GetAutoTuneModeAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetAutoTuneMode, null, options, request);
      }
      /// <summary>
      /// Opens a status stream with no request data. As with GetCameraFeed, the caller drains
      /// ResponseStream and disposes the call to unsubscribe.
      /// </summary>
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.GRPC.CVS.AutoTuneStatus> SubscribeAutoTuneStatus(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SubscribeAutoTuneStatus(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.GRPC.CVS.AutoTuneStatus> SubscribeAutoTuneStatus(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // A deadline here ends the subscription when it passes. Long-lived subscriptions usually
        // leave it null and rely on disposal or the cancellation token.
        return CallInvoker.AsyncServerStreamingCall(__Method_SubscribeAutoTuneStatus, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override CameraFeedServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this when it derives a reconfigured copy of the client, for example one
        // with interceptors. A subclass that does not override it gets plain
        // CameraFeedServiceClient copies back.
        return new CameraFeedServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(CameraFeedServiceBase serviceImpl)
    {
      // Builds a fixed definition with each Method bound to the matching instance method of
      // serviceImpl, including handlers that are not overridden, which answer Unimplemented.
      // Taking method groups requires a non-null serviceImpl here, unlike the binder overload
      // below, which accepts null.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_GetAvailableCameras, serviceImpl.GetAvailableCameras)
          .AddMethod(__Method_GetCameraFeed, serviceImpl.GetCameraFeed)
          .AddMethod(__Method_SetCameraFeedSettings, serviceImpl.SetCameraFeedSettings)
          .AddMethod(__Method_GetRecordingReady, serviceImpl.GetRecordingReady)
          .AddMethod(__Method_StartRecording, serviceImpl.StartRecording)
          .AddMethod(__Method_StopRecording, serviceImpl.StopRecording)
          .AddMethod(__Method_GetFieldValue, serviceImpl.GetFieldValue)
          .AddMethod(__Method_SetFieldValue, serviceImpl.SetFieldValue)
          .AddMethod(__Method_SaveCameraJson, serviceImpl.SaveCameraJson)
          .AddMethod(__Method_VideoControlGetCurrentTime, serviceImpl.VideoControlGetCurrentTime)
          .AddMethod(__Method_VideoControlGetDuration, serviceImpl.VideoControlGetDuration)
          .AddMethod(__Method_VideoControlGetIsPlaying, serviceImpl.VideoControlGetIsPlaying)
          .AddMethod(__Method_VideoControlGetIsPaused, serviceImpl.VideoControlGetIsPaused)
          .AddMethod(__Method_VideoControlSeek, serviceImpl.VideoControlSeek)
          .AddMethod(__Method_VideoControlPlay, serviceImpl.VideoControlPlay)
          .AddMethod(__Method_VideoControlPause, serviceImpl.VideoControlPause)
          .AddMethod(__Method_VideoControlNextFrame, serviceImpl.VideoControlNextFrame)
          .AddMethod(__Method_VideoControlPrevFrame, serviceImpl.VideoControlPrevFrame)
          .AddMethod(__Method_StartAutoTune, serviceImpl.StartAutoTune)
          .AddMethod(__Method_CancelAutoTune, serviceImpl.CancelAutoTune)
          .AddMethod(__Method_GetAutoTuneMode, serviceImpl.GetAutoTuneMode)
          .AddMethod(__Method_SubscribeAutoTuneStatus, serviceImpl.SubscribeAutoTuneStatus).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, CameraFeedServiceBase serviceImpl)
    {
      // With a null serviceImpl every Method is registered with a null handler, so a host can
      // enumerate the service's calls without an implementation. Otherwise each handler is wrapped
      // in a delegate type chosen to match the Method's call type.
      serviceBinder.AddMethod(__Method_GetAvailableCameras, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.GetAvailableCamerasResponse>(serviceImpl.GetAvailableCameras));
      // Streaming calls need a ServerStreamingServerMethod delegate, not UnaryServerMethod.
      // Changing the MethodType of __Method_GetCameraFeed requires changing this delegate type
      // too.
      serviceBinder.AddMethod(__Method_GetCameraFeed, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::OBDALIO.GRPC.CVS.CvsCameraFeedRequest, global::OBDALIO.GRPC.CVS.CvsCameraFeedResponse>(serviceImpl.GetCameraFeed));
      // The delegate's generic arguments must match the Method's request and response types
      // exactly, here CvsCameraFeedRequest to Empty.
      serviceBinder.AddMethod(__Method_SetCameraFeedSettings, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.CvsCameraFeedRequest, global::OBDALIO.Core.Empty>(serviceImpl.SetCameraFeedSettings));
      serviceBinder.AddMethod(__Method_GetRecordingReady, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.CvsCameraGetRecordingReadyRequest, global::OBDALIO.Core.Empty>(serviceImpl.GetRecordingReady));
      serviceBinder.AddMethod(__Method_StartRecording, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest, global::OBDALIO.Core.Empty>(serviceImpl.StartRecording));
      serviceBinder.AddMethod(__Method_StopRecording, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest, global::OBDALIO.Core.Empty>(serviceImpl.StopRecording));
      serviceBinder.AddMethod(__Method_GetFieldValue, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.GetCvsCameraField, global::OBDALIO.Core.Float64Message>(serviceImpl.GetFieldValue));
      serviceBinder.AddMethod(__Method_SetFieldValue, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.SetCvsCameraField, global::OBDALIO.Core.Float64Message>(serviceImpl.SetFieldValue));
      // Empty to Empty, matching __Method_SaveCameraJson.
      serviceBinder.AddMethod(__Method_SaveCameraJson, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty>(serviceImpl.SaveCameraJson));
      serviceBinder.AddMethod(__Method_VideoControlGetCurrentTime, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest, global::OBDALIO.Core.Float64Message>(serviceImpl.VideoControlGetCurrentTime));
      serviceBinder.AddMethod(__Method_VideoControlGetDuration, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest, global::OBDALIO.Core.Float64Message>(serviceImpl.VideoControlGetDuration));
      serviceBinder.AddMethod(__Method_VideoControlGetIsPlaying, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest, global::OBDALIO.Core.BoolMessage>(serviceImpl.VideoControlGetIsPlaying));
      serviceBinder.AddMethod(__Method_VideoControlGetIsPaused, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest, global::OBDALIO.Core.BoolMessage>(serviceImpl.VideoControlGetIsPaused));
      // Typed with SetCvsCameraField and BoolMessage to match __Method_VideoControlSeek, not the
      // Float64Message reply of SetFieldValue.
      serviceBinder.AddMethod(__Method_VideoControlSeek, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.SetCvsCameraField, global::OBDALIO.Core.BoolMessage>(serviceImpl.VideoControlSeek));
      serviceBinder.AddMethod(__Method_VideoControlPlay, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest, global::OBDALIO.Core.BoolMessage>(serviceImpl.VideoControlPlay));
      serviceBinder.AddMethod(__Method_VideoControlPause, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest, global::OBDALIO.Core.BoolMessage>(serviceImpl.VideoControlPause));
      serviceBinder.AddMethod(__Method_VideoControlNextFrame, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest, global::OBDALIO.Core.BoolMessage>(serviceImpl.VideoControlNextFrame));
      serviceBinder.AddMethod(__Method_VideoControlPrevFrame, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.CvsCameraIdRequest, global::OBDALIO.Core.BoolMessage>(serviceImpl.VideoControlPrevFrame));
      // Both auto-tune unary calls reply with AutoTuneResponse, so their delegates differ only in
      // request type.
      serviceBinder.AddMethod(__Method_StartAutoTune, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.CVS.StartAutoTuneRequest, global::OBDALIO.GRPC.CVS.AutoTuneResponse>(serviceImpl.StartAutoTune));
      serviceBinder.AddMethod(__Method_CancelAutoTune, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.AutoTuneResponse>(serviceImpl.CancelAutoTune));
      serviceBinder.AddMethod(__Method_GetAutoTuneMode, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.AutoTuneModeResponse>(serviceImpl.GetAutoTuneMode));
      // The second streaming registration, so it also uses ServerStreamingServerMethod. A Method
      // added to the service needs a line here as well as one in the builder overload, or one of
      // the two hosting paths will not serve it.
      serviceBinder.AddMethod(__Method_SubscribeAutoTuneStatus, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.CVS.AutoTuneStatus>(serviceImpl.SubscribeAutoTuneStatus));
    }

  }
}
#endregion
#endregion
