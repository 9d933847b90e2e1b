#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace OBDALIO.GRPC.DGS {
  /// <summary>
  /// Unlike TrackingService, this class and its base and client classes are not partial, so they
  /// cannot gain members from another file. Added behavior goes through deriving from
  /// CameraServiceBase or CameraServiceClient.
  /// </summary>
  public static class CameraService
  {
    /// <summary>
    /// Every call is routed by "/OBDALIO.CameraService/&lt;method name&gt;". This string must
    /// match the server's registration exactly. Static readonly fields initialize in textual order,
    /// so this field and the marshallers below must stay above the Method fields that read them.
    /// Otherwise those constructors receive null and the type fails to initialize.
    /// </summary>
    static readonly string __ServiceName = "OBDALIO.CameraService";

    /// <summary>
    /// Serializes with Google.Protobuf's MessageExtensions.ToByteArray, which allocates a new byte
    /// array for every message, and parses with the type's generated parser. CameraFeedRequest is
    /// used only as the request of StartStreaming.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.CameraFeedRequest> __Marshaller_OBDALIO_CameraFeedRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.CameraFeedRequest.Parser.ParseFrom);
    /// <summary>
    /// CameraFeedResponse is used only as the element type of the StartStreaming reply stream.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.CameraFeedResponse> __Marshaller_OBDALIO_CameraFeedResponse = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.CameraFeedResponse.Parser.ParseFrom);
    /// <summary>
    /// Empty is the request of every getter and of StartRecorderStreaming,
    /// GetVideoRecordingSetting, StopRecording, DeleteAllVideos and GetAllVideoFiles. It is the
    /// reply of every setter and of StartMediaRecoder, StopRecording, DeleteVideo, DeleteAllVideos
    /// and SetRecorderField.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.Empty> __Marshaller_OBDALIO_Empty = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.Empty.Parser.ParseFrom);
    /// <summary>
    /// BytesMessage is the element type of the StartRecorderStreaming and DownloadVideo streams and
    /// the unary reply of GetCameraCharacteristics and GetRecorderField. These bindings do not
    /// define how its bytes are to be interpreted.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.BytesMessage> __Marshaller_OBDALIO_BytesMessage = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.BytesMessage.Parser.ParseFrom);
    /// <summary>
    /// BoolMessage carries GetIsStreaming, GetIsRecording and GetIsRecordingReady, and both halves
    /// of the HologramsEnabled, ExposureLock, AutoFocus and AutoExposureEnabled pairs.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.BoolMessage> __Marshaller_OBDALIO_BoolMessage = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.BoolMessage.Parser.ParseFrom);
    /// <summary>
    /// Int32Message carries the PreviewWidth, PreviewHeight and SensorSensitivity pairs.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.Int32Message> __Marshaller_OBDALIO_Int32Message = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.Int32Message.Parser.ParseFrom);
    /// <summary>
    /// Float32Message carries GetExposureBiasMin, GetExposureBiasMax, GetExposureBias and
    /// SetExposureBias.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.Float32Message> __Marshaller_OBDALIO_Float32Message = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.Float32Message.Parser.ParseFrom);
    /// <summary>
    /// Int64Message is used only by the SensorExposureTime pair, the only 64-bit value in either
    /// service.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.Int64Message> __Marshaller_OBDALIO_Int64Message = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.Int64Message.Parser.ParseFrom);
    /// <summary>
    /// Used only as the reply of GetVideoRecordingSetting.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.GetVideoRecordingSettingResponse> __Marshaller_OBDALIO_GetVideoRecordingSettingResponse = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.GetVideoRecordingSettingResponse.Parser.ParseFrom);
    /// <summary>
    /// StartRecordingRequest and StartRecordingResponse are used only by StartRecording.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.StartRecordingRequest> __Marshaller_OBDALIO_StartRecordingRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.StartRecordingRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.StartRecordingResponse> __Marshaller_OBDALIO_StartRecordingResponse = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.StartRecordingResponse.Parser.ParseFrom);
    /// <summary>
    /// Used only as the request of StartMediaRecoder, a type distinct from StartRecordingRequest.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.StartMediaRecoderRequest> __Marshaller_OBDALIO_StartMediaRecoderRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.StartMediaRecoderRequest.Parser.ParseFrom);
    /// <summary>
    /// Used only as the request of DownloadVideo.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.DownloadVideoRequest> __Marshaller_OBDALIO_DownloadVideoRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.DownloadVideoRequest.Parser.ParseFrom);
    /// <summary>
    /// StringMessage is used only as the request of DeleteVideo.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.Core.StringMessage> __Marshaller_OBDALIO_StringMessage = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.Core.StringMessage.Parser.ParseFrom);
    /// <summary>
    /// Used only as the reply of GetAllVideoFiles.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.GetAllVideoFilesResponse> __Marshaller_OBDALIO_GetAllVideoFilesResponse = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.GetAllVideoFilesResponse.Parser.ParseFrom);
    /// <summary>
    /// Used only as the request of GetCameraCharacteristics.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.GetCameraCharacteristicsRequest> __Marshaller_OBDALIO_GetCameraCharacteristicsRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.GetCameraCharacteristicsRequest.Parser.ParseFrom);
    /// <summary>
    /// GetRecorderFieldRequest and SetRecorderFieldRequest are the request types of the
    /// GetRecorderField/SetRecorderField pair.
    /// </summary>
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.GetRecorderFieldRequest> __Marshaller_OBDALIO_GetRecorderFieldRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.GetRecorderFieldRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::OBDALIO.GRPC.DGS.SetRecorderFieldRequest> __Marshaller_OBDALIO_SetRecorderFieldRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::OBDALIO.GRPC.DGS.SetRecorderFieldRequest.Parser.ParseFrom);

    /// <summary>
    /// Server streaming: one CameraFeedRequest sets up the call, then CameraFeedResponse messages
    /// follow until the server completes it or the client cancels. The request cannot be changed
    /// once the stream is open, so different request settings need a new call.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.CameraFeedRequest, global::OBDALIO.GRPC.DGS.CameraFeedResponse> __Method_StartStreaming = new grpc::Method<global::OBDALIO.GRPC.DGS.CameraFeedRequest, global::OBDALIO.GRPC.DGS.CameraFeedResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "StartStreaming",
        __Marshaller_OBDALIO_CameraFeedRequest,
        __Marshaller_OBDALIO_CameraFeedResponse);

    /// <summary>
    /// A separate stream from StartStreaming. It takes no parameters and yields raw BytesMessage
    /// elements rather than CameraFeedResponse.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BytesMessage> __Method_StartRecorderStreaming = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BytesMessage>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "StartRecorderStreaming",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_BytesMessage);

    /// <summary>
    /// The Empty request carries no call identity, so this flag cannot refer to one particular
    /// stream opened by this client.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage> __Method_GetIsStreaming = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetIsStreaming",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_BoolMessage);

    /// <summary>
    /// Getter half of the HologramsEnabled toggle. It takes no argument.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage> __Method_GetHologramsEnabled = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetHologramsEnabled",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_BoolMessage);

    /// <summary>
    /// The setter's reply is Empty. The state in effect can only be confirmed with
    /// GetHologramsEnabled afterwards.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.BoolMessage, global::OBDALIO.Core.Empty> __Method_SetHologramsEnabled = new grpc::Method<global::OBDALIO.Core.BoolMessage, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetHologramsEnabled",
        __Marshaller_OBDALIO_BoolMessage,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Preview width and height are separate unary calls in both directions. No call reads or
    /// writes both at once.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Int32Message> __Method_GetPreviewWidth = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Int32Message>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPreviewWidth",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_Int32Message);

    /// <summary>
    /// Because the size is set one dimension per call, the server sees each change on its own.
    /// Going from 1280x720 to 640x480 with width first passes through 640x720 before
    /// SetPreviewHeight arrives.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Int32Message, global::OBDALIO.Core.Empty> __Method_SetPreviewWidth = new grpc::Method<global::OBDALIO.Core.Int32Message, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetPreviewWidth",
        __Marshaller_OBDALIO_Int32Message,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Reading height after width is a second round trip. A set from elsewhere between the two
    /// reads yields a pair that never existed together.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Int32Message> __Method_GetPreviewHeight = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Int32Message>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPreviewHeight",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_Int32Message);

    /// <summary>
    /// No range check happens in these bindings, so zero or a negative height reaches the server
    /// unchanged.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Int32Message, global::OBDALIO.Core.Empty> __Method_SetPreviewHeight = new grpc::Method<global::OBDALIO.Core.Int32Message, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetPreviewHeight",
        __Marshaller_OBDALIO_Int32Message,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Getter half of the ExposureLock toggle, returning a BoolMessage.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage> __Method_GetExposureLock = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetExposureLock",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_BoolMessage);

    /// <summary>
    /// The value is forwarded as given, and the Empty reply does not echo it.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.BoolMessage, global::OBDALIO.Core.Empty> __Method_SetExposureLock = new grpc::Method<global::OBDALIO.Core.BoolMessage, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetExposureLock",
        __Marshaller_OBDALIO_BoolMessage,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Min, Max and the current bias are three separate calls. Nothing here ties them to one
    /// consistent reading.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Float32Message> __Method_GetExposureBiasMin = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Float32Message>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetExposureBiasMin",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_Float32Message);

    /// <summary>
    /// Upper bound counterpart of GetExposureBiasMin. It is unary and takes no argument.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Float32Message> __Method_GetExposureBiasMax = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Float32Message>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetExposureBiasMax",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_Float32Message);

    /// <summary>
    /// Returns the current bias as a Float32Message.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Float32Message> __Method_GetExposureBias = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Float32Message>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetExposureBias",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_Float32Message);

    /// <summary>
    /// SetExposureBias is not clamped to the range reported by GetExposureBiasMin and
    /// GetExposureBiasMax. Any value the message holds is forwarded unchanged.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Float32Message, global::OBDALIO.Core.Empty> __Method_SetExposureBias = new grpc::Method<global::OBDALIO.Core.Float32Message, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetExposureBias",
        __Marshaller_OBDALIO_Float32Message,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Getter half of the AutoFocus toggle.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage> __Method_GetAutoFocus = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAutoFocus",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_BoolMessage);

    /// <summary>
    /// Forwards the bool without checking the current state. Sending the same value twice makes two
    /// identical calls.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.BoolMessage, global::OBDALIO.Core.Empty> __Method_SetAutoFocus = new grpc::Method<global::OBDALIO.Core.BoolMessage, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetAutoFocus",
        __Marshaller_OBDALIO_BoolMessage,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// GetIsRecording and GetIsRecordingReady are separate flags read by separate calls, so reading
    /// both takes two round trips with no ordering guarantee between them.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage> __Method_GetIsRecording = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetIsRecording",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_BoolMessage);

    /// <summary>
    /// Unary, returning a BoolMessage, with an Empty request like every other getter here.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage> __Method_GetIsRecordingReady = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetIsRecordingReady",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_BoolMessage);

    /// <summary>
    /// Getter half of the AutoExposureEnabled toggle, separate from ExposureLock above.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage> __Method_GetAutoExposureEnabled = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAutoExposureEnabled",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_BoolMessage);

    /// <summary>
    /// The Empty reply carries no confirmation of the new state.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.BoolMessage, global::OBDALIO.Core.Empty> __Method_SetAutoExposureEnabled = new grpc::Method<global::OBDALIO.Core.BoolMessage, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetAutoExposureEnabled",
        __Marshaller_OBDALIO_BoolMessage,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// The exposure time travels as an Int64Message. These bindings do not state its unit.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Int64Message> __Method_GetSensorExposureTime = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Int64Message>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetSensorExposureTime",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_Int64Message);

    /// <summary>
    /// The int64 is forwarded without a range check, so zero or a negative value reaches the server
    /// unchanged.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Int64Message, global::OBDALIO.Core.Empty> __Method_SetSensorExposureTime = new grpc::Method<global::OBDALIO.Core.Int64Message, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetSensorExposureTime",
        __Marshaller_OBDALIO_Int64Message,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Sensitivity travels as an Int32Message. These bindings do not state its unit.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Int32Message> __Method_GetSensorSensitivity = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Int32Message>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetSensorSensitivity",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_Int32Message);

    /// <summary>
    /// Forwarded without a range check, like every other setter in this service.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Int32Message, global::OBDALIO.Core.Empty> __Method_SetSensorSensitivity = new grpc::Method<global::OBDALIO.Core.Int32Message, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetSensorSensitivity",
        __Marshaller_OBDALIO_Int32Message,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// All recording settings come back in one GetVideoRecordingSettingResponse rather than one
    /// call per value.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.DGS.GetVideoRecordingSettingResponse> __Method_GetVideoRecordingSetting = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.DGS.GetVideoRecordingSettingResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetVideoRecordingSetting",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_GetVideoRecordingSettingResponse);

    /// <summary>
    /// The only call in this service with both a dedicated request type and a dedicated response
    /// type. It is unary, so the reply arrives once the server's handler finishes.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.StartRecordingRequest, global::OBDALIO.GRPC.DGS.StartRecordingResponse> __Method_StartRecording = new grpc::Method<global::OBDALIO.GRPC.DGS.StartRecordingRequest, global::OBDALIO.GRPC.DGS.StartRecordingResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StartRecording",
        __Marshaller_OBDALIO_StartRecordingRequest,
        __Marshaller_OBDALIO_StartRecordingResponse);

    /// <summary>
    /// Has a different request type from StartRecording and only an Empty reply. The string
    /// "StartMediaRecoder" is part of the wire path and must be spelled the same on both ends.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.StartMediaRecoderRequest, global::OBDALIO.Core.Empty> __Method_StartMediaRecoder = new grpc::Method<global::OBDALIO.GRPC.DGS.StartMediaRecoderRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StartMediaRecoder",
        __Marshaller_OBDALIO_StartMediaRecoderRequest,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Empty both ways. Returning without error is the only result the caller receives.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty> __Method_StopRecording = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StopRecording",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Server streaming: BytesMessage elements arrive in the order the server wrote them, and
    /// completion without error is the only end-of-data signal. An error mid-stream surfaces from
    /// MoveNext as RpcException after earlier elements were already delivered.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.DownloadVideoRequest, global::OBDALIO.Core.BytesMessage> __Method_DownloadVideo = new grpc::Method<global::OBDALIO.GRPC.DGS.DownloadVideoRequest, global::OBDALIO.Core.BytesMessage>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadVideo",
        __Marshaller_OBDALIO_DownloadVideoRequest,
        __Marshaller_OBDALIO_BytesMessage);

    /// <summary>
    /// The file to delete is named by a StringMessage. The Empty reply carries no indication of
    /// whether anything was removed.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.StringMessage, global::OBDALIO.Core.Empty> __Method_DeleteVideo = new grpc::Method<global::OBDALIO.Core.StringMessage, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteVideo",
        __Marshaller_OBDALIO_StringMessage,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Takes no argument and returns Empty, so one call covers every video with no per-file result.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty> __Method_DeleteAllVideos = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteAllVideos",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_Empty);

    /// <summary>
    /// Unary: the whole file list arrives in one message, unlike the chunked DownloadVideo stream.
    /// That one message is therefore subject to the channel's maximum receive message size.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.DGS.GetAllVideoFilesResponse> __Method_GetAllVideoFiles = new grpc::Method<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.DGS.GetAllVideoFilesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAllVideoFiles",
        __Marshaller_OBDALIO_Empty,
        __Marshaller_OBDALIO_GetAllVideoFilesResponse);

    /// <summary>
    /// A unary call returning raw bytes in a single BytesMessage, so it is also bounded by the
    /// maximum receive message size. These bindings leave decoding the bytes to the caller.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.GetCameraCharacteristicsRequest, global::OBDALIO.Core.BytesMessage> __Method_GetCameraCharacteristics = new grpc::Method<global::OBDALIO.GRPC.DGS.GetCameraCharacteristicsRequest, global::OBDALIO.Core.BytesMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetCameraCharacteristics",
        __Marshaller_OBDALIO_GetCameraCharacteristicsRequest,
        __Marshaller_OBDALIO_BytesMessage);

    /// <summary>
    /// The request type selects what to read, and the reply is untyped bytes. The caller must know
    /// how to decode the field it asked for.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.GetRecorderFieldRequest, global::OBDALIO.Core.BytesMessage> __Method_GetRecorderField = new grpc::Method<global::OBDALIO.GRPC.DGS.GetRecorderFieldRequest, global::OBDALIO.Core.BytesMessage>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRecorderField",
        __Marshaller_OBDALIO_GetRecorderFieldRequest,
        __Marshaller_OBDALIO_BytesMessage);

    /// <summary>
    /// SetRecorderFieldRequest carries the write. The Empty reply does not report the stored value.
    /// </summary>
    static readonly grpc::Method<global::OBDALIO.GRPC.DGS.SetRecorderFieldRequest, global::OBDALIO.Core.Empty> __Method_SetRecorderField = new grpc::Method<global::OBDALIO.GRPC.DGS.SetRecorderFieldRequest, global::OBDALIO.Core.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetRecorderField",
        __Marshaller_OBDALIO_SetRecorderFieldRequest,
        __Marshaller_OBDALIO_Empty);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Services[1] selects this service by position in the DgsReflection descriptor. Any
      // reordering of services in that descriptor shifts it, and this Descriptor property would
      // then describe the wrong service.
      get { return global::OBDALIO.GRPC.DGS.DgsReflection.Descriptor.Services[1]; }
    }

    /// <summary>Base class for server-side implementations of CameraService</summary>
    [grpc::BindServiceMethod(typeof(CameraService), "BindService")]
    public abstract class CameraServiceBase
    {
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="responseStream">Used for sending responses back to the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>A task indicating completion of the handler.</returns>
      public virtual global::System.Threading.Tasks.Task StartStreaming(global::OBDALIO.GRPC.DGS.CameraFeedRequest request, grpc::IServerStreamWriter<global::OBDALIO.GRPC.DGS.CameraFeedResponse> responseStream, grpc::ServerCallContext context)
      {
        // Every handler in CameraServiceBase defaults to throwing RpcException with
        // StatusCode.Unimplemented and an empty detail, which the client receives as the call's
        // status. For this streaming handler no CameraFeedResponse is written before the error.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task StartRecorderStreaming(global::OBDALIO.Core.Empty request, grpc::IServerStreamWriter<global::OBDALIO.Core.BytesMessage> responseStream, grpc::ServerCallContext context)
      {
        // An override writes frames through responseStream.WriteAsync, one pending write at a
        // time, and ends the stream by completing the returned Task.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Unary stubs return a Task of the reply. Throwing RpcException from an override sets the
      /// status the client sees.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.BoolMessage> GetIsStreaming(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.BoolMessage> GetHologramsEnabled(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetHologramsEnabled(global::OBDALIO.Core.BoolMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Int32Message> GetPreviewWidth(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The request's Int32Message reaches an override unchecked. Width and height are handled by
      /// separate overrides, which see one dimension each.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetPreviewWidth(global::OBDALIO.Core.Int32Message request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Int32Message> GetPreviewHeight(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetPreviewHeight(global::OBDALIO.Core.Int32Message request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.BoolMessage> GetExposureLock(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetExposureLock(global::OBDALIO.Core.BoolMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Float32Message> GetExposureBiasMin(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Float32Message> GetExposureBiasMax(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Float32Message> GetExposureBias(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override receives the bias exactly as sent. These bindings apply no Min/Max bound
      /// before it.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetExposureBias(global::OBDALIO.Core.Float32Message request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.BoolMessage> GetAutoFocus(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetAutoFocus(global::OBDALIO.Core.BoolMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.BoolMessage> GetIsRecording(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.BoolMessage> GetIsRecordingReady(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.BoolMessage> GetAutoExposureEnabled(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetAutoExposureEnabled(global::OBDALIO.Core.BoolMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Int64Message> GetSensorExposureTime(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetSensorExposureTime(global::OBDALIO.Core.Int64Message request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Int32Message> GetSensorSensitivity(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetSensorSensitivity(global::OBDALIO.Core.Int32Message request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.GRPC.DGS.GetVideoRecordingSettingResponse> GetVideoRecordingSetting(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Until overridden, StartRecording answers Unimplemented, and the client gets RpcException,
      /// not a StartRecordingResponse.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.GRPC.DGS.StartRecordingResponse> StartRecording(global::OBDALIO.GRPC.DGS.StartRecordingRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Overridden independently of StartRecording. Overriding only one leaves the other answering
      /// Unimplemented.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> StartMediaRecoder(global::OBDALIO.GRPC.DGS.StartMediaRecoderRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> StopRecording(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override streams the file through responseStream. Returning normally ends the stream
      /// successfully, and throwing ends it with an error after whatever was already written.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task DownloadVideo(global::OBDALIO.GRPC.DGS.DownloadVideoRequest request, grpc::IServerStreamWriter<global::OBDALIO.Core.BytesMessage> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Only the StringMessage is passed in. Any check on the name it carries belongs to the
      /// override.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> DeleteVideo(global::OBDALIO.Core.StringMessage request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The default throws Unimplemented, so a client treating DeleteAllVideos as done must check
      /// for RpcException.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> DeleteAllVideos(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.GRPC.DGS.GetAllVideoFilesResponse> GetAllVideoFiles(global::OBDALIO.Core.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The override returns a single BytesMessage, so the whole result must fit in one reply.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.BytesMessage> GetCameraCharacteristics(global::OBDALIO.GRPC.DGS.GetCameraCharacteristicsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.BytesMessage> GetRecorderField(global::OBDALIO.GRPC.DGS.GetRecorderFieldRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The setter half of the recorder-field pair is overridden separately from GetRecorderField.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::OBDALIO.Core.Empty> SetRecorderField(global::OBDALIO.GRPC.DGS.SetRecorderFieldRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for CameraService</summary>
    public class CameraServiceClient : grpc::ClientBase<CameraServiceClient>
    {
      /// <summary>Creates a new client for CameraService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public CameraServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for CameraService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public CameraServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected CameraServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected CameraServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.GRPC.DGS.CameraFeedResponse> StartStreaming(global::OBDALIO.GRPC.DGS.CameraFeedRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Only packs headers, deadline and cancellationToken into CallOptions and forwards. A null
        // deadline means none, so a camera stream nobody cancels stays open until the server ends
        // it.
        return StartStreaming(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.GRPC.DGS.CameraFeedResponse> StartStreaming(global::OBDALIO.GRPC.DGS.CameraFeedRequest request, grpc::CallOptions options)
      {
        // The null argument is the host, and null uses the channel's target. The caller owns the
        // returned call. Read ResponseStream until MoveNext returns false, then dispose it.
        // Disposing before the end cancels the stream on the server.
        return CallInvoker.AsyncServerStreamingCall(__Method_StartStreaming, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.Core.BytesMessage> StartRecorderStreaming(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Opens an independent stream, so running it alongside StartStreaming gives two separate
        // calls, each with its own lifetime.
        return StartRecorderStreaming(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.Core.BytesMessage> StartRecorderStreaming(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Same ownership rule as StartStreaming: the caller reads and disposes the returned
        // AsyncServerStreamingCall.
        return CallInvoker.AsyncServerStreamingCall(__Method_StartRecorderStreaming, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.BoolMessage GetIsStreaming(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking overload: the calling thread waits for the reply or an error. With a null
        // deadline that wait has no upper bound.
        return GetIsStreaming(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.BoolMessage GetIsStreaming(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // BlockingUnaryCall reports a failed call by throwing RpcException here. The Async variant
        // reports it when ResponseAsync is awaited.
        return CallInvoker.BlockingUnaryCall(__Method_GetIsStreaming, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> GetIsStreamingAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The returned AsyncUnaryCall is awaited through ResponseAsync. Disposing it before
        // completion cancels the call.
        return GetIsStreamingAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> GetIsStreamingAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Uses the same Method as the blocking overload, so both client paths reach one server
        // handler.
        return CallInvoker.AsyncUnaryCall(__Method_GetIsStreaming, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.BoolMessage GetHologramsEnabled(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetHologramsEnabled(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.BoolMessage GetHologramsEnabled(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Returns the flag as the server saw it when handling this call. It is not updated
        // afterwards.
        return CallInvoker.BlockingUnaryCall(__Method_GetHologramsEnabled, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> GetHologramsEnabledAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetHologramsEnabledAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> GetHologramsEnabledAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetHologramsEnabled, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty SetHologramsEnabled(global::OBDALIO.Core.BoolMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetHologramsEnabled(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty SetHologramsEnabled(global::OBDALIO.Core.BoolMessage request, grpc::CallOptions options)
      {
        // Blocks until the server's Empty reply arrives, which only shows that the handler
        // finished.
        return CallInvoker.BlockingUnaryCall(__Method_SetHologramsEnabled, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetHologramsEnabledAsync(global::OBDALIO.Core.BoolMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetHologramsEnabledAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetHologramsEnabledAsync(global::OBDALIO.Core.BoolMessage request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetHologramsEnabled, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Int32Message GetPreviewWidth(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPreviewWidth(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Int32Message GetPreviewWidth(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // One of two calls needed for the full preview size. Issuing both Async variants together
        // saves waiting on the first before sending the second.
        return CallInvoker.BlockingUnaryCall(__Method_GetPreviewWidth, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Int32Message> GetPreviewWidthAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPreviewWidthAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Int32Message> GetPreviewWidthAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetPreviewWidth, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty SetPreviewWidth(global::OBDALIO.Core.Int32Message request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetPreviewWidth(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty SetPreviewWidth(global::OBDALIO.Core.Int32Message request, grpc::CallOptions options)
      {
        // Blocking. The preview keeps its old height until SetPreviewHeight is called separately.
        return CallInvoker.BlockingUnaryCall(__Method_SetPreviewWidth, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetPreviewWidthAsync(global::OBDALIO.Core.Int32Message request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetPreviewWidthAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetPreviewWidthAsync(global::OBDALIO.Core.Int32Message request, grpc::CallOptions options)
      {
        // The Task completes when the server replies. Awaiting it is the only way to learn whether
        // the width was accepted.
        return CallInvoker.AsyncUnaryCall(__Method_SetPreviewWidth, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Int32Message GetPreviewHeight(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPreviewHeight(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Int32Message GetPreviewHeight(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Paired with GetPreviewWidth. Reading both takes two round trips.
        return CallInvoker.BlockingUnaryCall(__Method_GetPreviewHeight, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Int32Message> GetPreviewHeightAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPreviewHeightAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Int32Message> GetPreviewHeightAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetPreviewHeight, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty SetPreviewHeight(global::OBDALIO.Core.Int32Message request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetPreviewHeight(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty SetPreviewHeight(global::OBDALIO.Core.Int32Message request, grpc::CallOptions options)
      {
        // Blocking setter for the second dimension. Calling it after SetPreviewWidth completes the
        // size change.
        return CallInvoker.BlockingUnaryCall(__Method_SetPreviewHeight, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetPreviewHeightAsync(global::OBDALIO.Core.Int32Message request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetPreviewHeightAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetPreviewHeightAsync(global::OBDALIO.Core.Int32Message request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetPreviewHeight, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.BoolMessage GetExposureLock(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetExposureLock(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.BoolMessage GetExposureLock(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Returns the lock flag only, not the exposure values it affects.
        return CallInvoker.BlockingUnaryCall(__Method_GetExposureLock, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> GetExposureLockAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetExposureLockAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> GetExposureLockAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetExposureLock, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty SetExposureLock(global::OBDALIO.Core.BoolMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetExposureLock(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty SetExposureLock(global::OBDALIO.Core.BoolMessage request, grpc::CallOptions options)
      {
        // The Empty reply does not report the lock state that results.
        return CallInvoker.BlockingUnaryCall(__Method_SetExposureLock, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetExposureLockAsync(global::OBDALIO.Core.BoolMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetExposureLockAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetExposureLockAsync(global::OBDALIO.Core.BoolMessage request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetExposureLock, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Float32Message GetExposureBiasMin(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetExposureBiasMin(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Float32Message GetExposureBiasMin(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // A blocking read of the lower bound. Combined with GetExposureBiasMax and
        // GetExposureBias, that makes three round trips with no shared snapshot.
        return CallInvoker.BlockingUnaryCall(__Method_GetExposureBiasMin, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Float32Message> GetExposureBiasMinAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetExposureBiasMinAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Float32Message> GetExposureBiasMinAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetExposureBiasMin, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Float32Message GetExposureBiasMax(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetExposureBiasMax(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Float32Message GetExposureBiasMax(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Upper bound read. Nothing here checks that it is at least the value from
        // GetExposureBiasMin.
        return CallInvoker.BlockingUnaryCall(__Method_GetExposureBiasMax, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Float32Message> GetExposureBiasMaxAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetExposureBiasMaxAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Float32Message> GetExposureBiasMaxAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetExposureBiasMax, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Float32Message GetExposureBias(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetExposureBias(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Float32Message GetExposureBias(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Returns the bias in effect when the server handled the call.
        return CallInvoker.BlockingUnaryCall(__Method_GetExposureBias, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Float32Message> GetExposureBiasAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetExposureBiasAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Float32Message> GetExposureBiasAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetExposureBias, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty SetExposureBias(global::OBDALIO.Core.Float32Message request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetExposureBias(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty SetExposureBias(global::OBDALIO.Core.Float32Message request, grpc::CallOptions options)
      {
        // The value is sent as given, with no clamping to the bounds read above.
        return CallInvoker.BlockingUnaryCall(__Method_SetExposureBias, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetExposureBiasAsync(global::OBDALIO.Core.Float32Message request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetExposureBiasAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetExposureBiasAsync(global::OBDALIO.Core.Float32Message request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetExposureBias, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.BoolMessage GetAutoFocus(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAutoFocus(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.BoolMessage GetAutoFocus(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Returns the AutoFocus flag as a BoolMessage.
        return CallInvoker.BlockingUnaryCall(__Method_GetAutoFocus, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> GetAutoFocusAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAutoFocusAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> GetAutoFocusAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetAutoFocus, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty SetAutoFocus(global::OBDALIO.Core.BoolMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetAutoFocus(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty SetAutoFocus(global::OBDALIO.Core.BoolMessage request, grpc::CallOptions options)
      {
        // Blocking setter. The Empty reply does not say whether focus mode changed.
        return CallInvoker.BlockingUnaryCall(__Method_SetAutoFocus, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetAutoFocusAsync(global::OBDALIO.Core.BoolMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetAutoFocusAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetAutoFocusAsync(global::OBDALIO.Core.BoolMessage request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetAutoFocus, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.BoolMessage GetIsRecording(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetIsRecording(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.BoolMessage GetIsRecording(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // A snapshot read. Polling it costs one full round trip per check.
        return CallInvoker.BlockingUnaryCall(__Method_GetIsRecording, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> GetIsRecordingAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetIsRecordingAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> GetIsRecordingAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetIsRecording, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.BoolMessage GetIsRecordingReady(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetIsRecordingReady(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.BoolMessage GetIsRecordingReady(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Separate from GetIsRecording. Reading both flags needs two calls with no ordering
        // between their results.
        return CallInvoker.BlockingUnaryCall(__Method_GetIsRecordingReady, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> GetIsRecordingReadyAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetIsRecordingReadyAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> GetIsRecordingReadyAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetIsRecordingReady, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.BoolMessage GetAutoExposureEnabled(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAutoExposureEnabled(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.BoolMessage GetAutoExposureEnabled(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Reads AutoExposureEnabled, a separate flag from ExposureLock.
        return CallInvoker.BlockingUnaryCall(__Method_GetAutoExposureEnabled, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> GetAutoExposureEnabledAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAutoExposureEnabledAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BoolMessage> GetAutoExposureEnabledAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetAutoExposureEnabled, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty SetAutoExposureEnabled(global::OBDALIO.Core.BoolMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetAutoExposureEnabled(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty SetAutoExposureEnabled(global::OBDALIO.Core.BoolMessage request, grpc::CallOptions options)
      {
        // Blocks until handled. The resulting state is not echoed in the reply.
        return CallInvoker.BlockingUnaryCall(__Method_SetAutoExposureEnabled, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetAutoExposureEnabledAsync(global::OBDALIO.Core.BoolMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetAutoExposureEnabledAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetAutoExposureEnabledAsync(global::OBDALIO.Core.BoolMessage request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetAutoExposureEnabled, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Int64Message GetSensorExposureTime(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetSensorExposureTime(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Int64Message GetSensorExposureTime(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Returns the 64-bit exposure time as an Int64Message.
        return CallInvoker.BlockingUnaryCall(__Method_GetSensorExposureTime, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Int64Message> GetSensorExposureTimeAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetSensorExposureTimeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Int64Message> GetSensorExposureTimeAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetSensorExposureTime, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty SetSensorExposureTime(global::OBDALIO.Core.Int64Message request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetSensorExposureTime(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty SetSensorExposureTime(global::OBDALIO.Core.Int64Message request, grpc::CallOptions options)
      {
        // The int64 goes out unchanged. These bindings perform no range check.
        return CallInvoker.BlockingUnaryCall(__Method_SetSensorExposureTime, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetSensorExposureTimeAsync(global::OBDALIO.Core.Int64Message request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetSensorExposureTimeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetSensorExposureTimeAsync(global::OBDALIO.Core.Int64Message request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetSensorExposureTime, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Int32Message GetSensorSensitivity(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetSensorSensitivity(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Int32Message GetSensorSensitivity(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Returns sensitivity as an Int32Message.
        return CallInvoker.BlockingUnaryCall(__Method_GetSensorSensitivity, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Int32Message> GetSensorSensitivityAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetSensorSensitivityAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Int32Message> GetSensorSensitivityAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetSensorSensitivity, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty SetSensorSensitivity(global::OBDALIO.Core.Int32Message request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetSensorSensitivity(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty SetSensorSensitivity(global::OBDALIO.Core.Int32Message request, grpc::CallOptions options)
      {
        // Forwarded unchanged, and the Empty reply confirms only completion.
        return CallInvoker.BlockingUnaryCall(__Method_SetSensorSensitivity, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetSensorSensitivityAsync(global::OBDALIO.Core.Int32Message request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetSensorSensitivityAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetSensorSensitivityAsync(global::OBDALIO.Core.Int32Message request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetSensorSensitivity, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.GRPC.DGS.GetVideoRecordingSettingResponse GetVideoRecordingSetting(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetVideoRecordingSetting(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.GRPC.DGS.GetVideoRecordingSettingResponse GetVideoRecordingSetting(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // One blocking call returns every recording setting together in a single message.
        return CallInvoker.BlockingUnaryCall(__Method_GetVideoRecordingSetting, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.GetVideoRecordingSettingResponse> GetVideoRecordingSettingAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetVideoRecordingSettingAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.GetVideoRecordingSettingResponse> GetVideoRecordingSettingAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetVideoRecordingSetting, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.GRPC.DGS.StartRecordingResponse StartRecording(global::OBDALIO.GRPC.DGS.StartRecordingRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StartRecording(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.GRPC.DGS.StartRecordingResponse StartRecording(global::OBDALIO.GRPC.DGS.StartRecordingRequest request, grpc::CallOptions options)
      {
        // Blocks until StartRecordingResponse arrives. A failure to start is thrown as
        // RpcException from this call.
        return CallInvoker.BlockingUnaryCall(__Method_StartRecording, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.StartRecordingResponse> StartRecordingAsync(global::OBDALIO.GRPC.DGS.StartRecordingRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StartRecordingAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.StartRecordingResponse> StartRecordingAsync(global::OBDALIO.GRPC.DGS.StartRecordingRequest request, grpc::CallOptions options)
      {
        // Disposing the returned call before the reply cancels it on the client side. The server
        // may already have started recording by then.
        return CallInvoker.AsyncUnaryCall(__Method_StartRecording, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty StartMediaRecoder(global::OBDALIO.GRPC.DGS.StartMediaRecoderRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StartMediaRecoder(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty StartMediaRecoder(global::OBDALIO.GRPC.DGS.StartMediaRecoderRequest request, grpc::CallOptions options)
      {
        // A blocking call with an Empty reply. Only a thrown RpcException signals failure.
        return CallInvoker.BlockingUnaryCall(__Method_StartMediaRecoder, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> StartMediaRecoderAsync(global::OBDALIO.GRPC.DGS.StartMediaRecoderRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StartMediaRecoderAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> StartMediaRecoderAsync(global::OBDALIO.GRPC.DGS.StartMediaRecoderRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_StartMediaRecoder, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty StopRecording(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StopRecording(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty StopRecording(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // A blocking call with no parameters. Returning normally is its only success signal.
        return CallInvoker.BlockingUnaryCall(__Method_StopRecording, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> StopRecordingAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StopRecordingAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> StopRecordingAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // Cancelling or disposing this call before it completes leaves the recording state unknown
        // to the caller. Check it with GetIsRecording.
        return CallInvoker.AsyncUnaryCall(__Method_StopRecording, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.Core.BytesMessage> DownloadVideo(global::OBDALIO.GRPC.DGS.DownloadVideoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DownloadVideo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncServerStreamingCall<global::OBDALIO.Core.BytesMessage> DownloadVideo(global::OBDALIO.GRPC.DGS.DownloadVideoRequest request, grpc::CallOptions options)
      {
        // The caller owns the returned stream. A deadline covers the whole download, not each
        // element, so a large file needs a deadline long enough for every chunk.
        return CallInvoker.AsyncServerStreamingCall(__Method_DownloadVideo, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty DeleteVideo(global::OBDALIO.Core.StringMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeleteVideo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty DeleteVideo(global::OBDALIO.Core.StringMessage request, grpc::CallOptions options)
      {
        // Blocking delete by name. The Empty reply does not say whether the name matched a file.
        return CallInvoker.BlockingUnaryCall(__Method_DeleteVideo, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> DeleteVideoAsync(global::OBDALIO.Core.StringMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeleteVideoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> DeleteVideoAsync(global::OBDALIO.Core.StringMessage request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_DeleteVideo, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty DeleteAllVideos(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeleteAllVideos(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty DeleteAllVideos(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // One blocking call with no argument. No per-file result comes back.
        return CallInvoker.BlockingUnaryCall(__Method_DeleteAllVideos, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> DeleteAllVideosAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeleteAllVideosAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> DeleteAllVideosAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_DeleteAllVideos, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.GRPC.DGS.GetAllVideoFilesResponse GetAllVideoFiles(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAllVideoFiles(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.GRPC.DGS.GetAllVideoFilesResponse GetAllVideoFiles(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        // The entire list returns in one message, so the wait covers the whole listing.
        return CallInvoker.BlockingUnaryCall(__Method_GetAllVideoFiles, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.GetAllVideoFilesResponse> GetAllVideoFilesAsync(global::OBDALIO.Core.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAllVideoFilesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.GRPC.DGS.GetAllVideoFilesResponse> GetAllVideoFilesAsync(global::OBDALIO.Core.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetAllVideoFiles, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.BytesMessage GetCameraCharacteristics(global::OBDALIO.GRPC.DGS.GetCameraCharacteristicsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetCameraCharacteristics(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.BytesMessage GetCameraCharacteristics(global::OBDALIO.GRPC.DGS.GetCameraCharacteristicsRequest request, grpc::CallOptions options)
      {
        // Returns the raw characteristics bytes in one reply. Decoding is left to the caller.
        return CallInvoker.BlockingUnaryCall(__Method_GetCameraCharacteristics, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BytesMessage> GetCameraCharacteristicsAsync(global::OBDALIO.GRPC.DGS.GetCameraCharacteristicsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetCameraCharacteristicsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BytesMessage> GetCameraCharacteristicsAsync(global::OBDALIO.GRPC.DGS.GetCameraCharacteristicsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetCameraCharacteristics, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.BytesMessage GetRecorderField(global::OBDALIO.GRPC.DGS.GetRecorderFieldRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetRecorderField(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.BytesMessage GetRecorderField(global::OBDALIO.GRPC.DGS.GetRecorderFieldRequest request, grpc::CallOptions options)
      {
        // The reply bytes must be decoded according to the field named in the request.
        return CallInvoker.BlockingUnaryCall(__Method_GetRecorderField, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BytesMessage> GetRecorderFieldAsync(global::OBDALIO.GRPC.DGS.GetRecorderFieldRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetRecorderFieldAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.BytesMessage> GetRecorderFieldAsync(global::OBDALIO.GRPC.DGS.GetRecorderFieldRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetRecorderField, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty SetRecorderField(global::OBDALIO.GRPC.DGS.SetRecorderFieldRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetRecorderField(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::OBDALIO.Core.Empty SetRecorderField(global::OBDALIO.GRPC.DGS.SetRecorderFieldRequest request, grpc::CallOptions options)
      {
        // Blocking write of a recorder field. The Empty reply does not echo the value.
        return CallInvoker.BlockingUnaryCall(__Method_SetRecorderField, null, options, request);
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetRecorderFieldAsync(global::OBDALIO.GRPC.DGS.SetRecorderFieldRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetRecorderFieldAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///camera_service.proto
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::OBDALIO.Core.Empty> SetRecorderFieldAsync(global::OBDALIO.GRPC.DGS.SetRecorderFieldRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetRecorderField, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override CameraServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase<T> calls this to make a copy with a changed configuration. A subclass of
        // CameraServiceClient must override it again, or copies made through it are plain
        // CameraServiceClient instances.
        return new CameraServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(CameraServiceBase serviceImpl)
    {
      // Each of the thirty-six Methods is added once. A duplicated AddMethod line makes the
      // builder throw when this runs. serviceImpl must not be null here, because forming a
      // delegate from a method of a null instance throws. This list and the ServiceBinderBase
      // overload below must stay in step, or a method is served by one hosting path and answered
      // Unimplemented by the other.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_StartStreaming, serviceImpl.StartStreaming)
          .AddMethod(__Method_StartRecorderStreaming, serviceImpl.StartRecorderStreaming)
          .AddMethod(__Method_GetIsStreaming, serviceImpl.GetIsStreaming)
          .AddMethod(__Method_GetHologramsEnabled, serviceImpl.GetHologramsEnabled)
          .AddMethod(__Method_SetHologramsEnabled, serviceImpl.SetHologramsEnabled)
          .AddMethod(__Method_GetPreviewWidth, serviceImpl.GetPreviewWidth)
          .AddMethod(__Method_SetPreviewWidth, serviceImpl.SetPreviewWidth)
          .AddMethod(__Method_GetPreviewHeight, serviceImpl.GetPreviewHeight)
          .AddMethod(__Method_SetPreviewHeight, serviceImpl.SetPreviewHeight)
          .AddMethod(__Method_GetExposureLock, serviceImpl.GetExposureLock)
          .AddMethod(__Method_SetExposureLock, serviceImpl.SetExposureLock)
          .AddMethod(__Method_GetExposureBiasMin, serviceImpl.GetExposureBiasMin)
          .AddMethod(__Method_GetExposureBiasMax, serviceImpl.GetExposureBiasMax)
          .AddMethod(__Method_GetExposureBias, serviceImpl.GetExposureBias)
          .AddMethod(__Method_SetExposureBias, serviceImpl.SetExposureBias)
          .AddMethod(__Method_GetAutoFocus, serviceImpl.GetAutoFocus)
          .AddMethod(__Method_SetAutoFocus, serviceImpl.SetAutoFocus)
          .AddMethod(__Method_GetIsRecording, serviceImpl.GetIsRecording)
          .AddMethod(__Method_GetIsRecordingReady, serviceImpl.GetIsRecordingReady)
          .AddMethod(__Method_GetAutoExposureEnabled, serviceImpl.GetAutoExposureEnabled)
          .AddMethod(__Method_SetAutoExposureEnabled, serviceImpl.SetAutoExposureEnabled)
          .AddMethod(__Method_GetSensorExposureTime, serviceImpl.GetSensorExposureTime)
          .AddMethod(__Method_SetSensorExposureTime, serviceImpl.SetSensorExposureTime)
          .AddMethod(__Method_GetSensorSensitivity, serviceImpl.GetSensorSensitivity)
          .AddMethod(__Method_SetSensorSensitivity, serviceImpl.SetSensorSensitivity)
          .AddMethod(__Method_GetVideoRecordingSetting, serviceImpl.GetVideoRecordingSetting)
          .AddMethod(__Method_StartRecording, serviceImpl.StartRecording)
          .AddMethod(__Method_StartMediaRecoder, serviceImpl.StartMediaRecoder)
          .AddMethod(__Method_StopRecording, serviceImpl.StopRecording)
          .AddMethod(__Method_DownloadVideo, serviceImpl.DownloadVideo)
          .AddMethod(__Method_DeleteVideo, serviceImpl.DeleteVideo)
          .AddMethod(__Method_DeleteAllVideos, serviceImpl.DeleteAllVideos)
          .AddMethod(__Method_GetAllVideoFiles, serviceImpl.GetAllVideoFiles)
          .AddMethod(__Method_GetCameraCharacteristics, serviceImpl.GetCameraCharacteristics)
          .AddMethod(__Method_GetRecorderField, serviceImpl.GetRecorderField)
          .AddMethod(__Method_SetRecorderField, serviceImpl.SetRecorderField).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, CameraServiceBase serviceImpl)
    {
      // This overload tolerates a null serviceImpl and then registers all thirty-six Methods with
      // null handlers, so a binder can collect descriptors without an implementation. The
      // BindServiceMethod attribute on CameraServiceBase names "BindService" as a string, so
      // renaming either overload breaks lookups that follow it. The delegate type must match the
      // MethodType. StartStreaming, StartRecorderStreaming and DownloadVideo are
      // ServerStreamingServerMethod, and the other thirty-three are UnaryServerMethod.
      serviceBinder.AddMethod(__Method_StartStreaming, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::OBDALIO.GRPC.DGS.CameraFeedRequest, global::OBDALIO.GRPC.DGS.CameraFeedResponse>(serviceImpl.StartStreaming));
      // StartRecorderStreaming is server streaming, so it takes ServerStreamingServerMethod like
      // StartStreaming on the line above.
      serviceBinder.AddMethod(__Method_StartRecorderStreaming, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BytesMessage>(serviceImpl.StartRecorderStreaming));
      serviceBinder.AddMethod(__Method_GetIsStreaming, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage>(serviceImpl.GetIsStreaming));
      serviceBinder.AddMethod(__Method_GetHologramsEnabled, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage>(serviceImpl.GetHologramsEnabled));
      serviceBinder.AddMethod(__Method_SetHologramsEnabled, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.BoolMessage, global::OBDALIO.Core.Empty>(serviceImpl.SetHologramsEnabled));
      serviceBinder.AddMethod(__Method_GetPreviewWidth, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Int32Message>(serviceImpl.GetPreviewWidth));
      serviceBinder.AddMethod(__Method_SetPreviewWidth, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Int32Message, global::OBDALIO.Core.Empty>(serviceImpl.SetPreviewWidth));
      serviceBinder.AddMethod(__Method_GetPreviewHeight, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Int32Message>(serviceImpl.GetPreviewHeight));
      serviceBinder.AddMethod(__Method_SetPreviewHeight, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Int32Message, global::OBDALIO.Core.Empty>(serviceImpl.SetPreviewHeight));
      serviceBinder.AddMethod(__Method_GetExposureLock, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage>(serviceImpl.GetExposureLock));
      serviceBinder.AddMethod(__Method_SetExposureLock, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.BoolMessage, global::OBDALIO.Core.Empty>(serviceImpl.SetExposureLock));
      serviceBinder.AddMethod(__Method_GetExposureBiasMin, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Float32Message>(serviceImpl.GetExposureBiasMin));
      serviceBinder.AddMethod(__Method_GetExposureBiasMax, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Float32Message>(serviceImpl.GetExposureBiasMax));
      serviceBinder.AddMethod(__Method_GetExposureBias, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Float32Message>(serviceImpl.GetExposureBias));
      serviceBinder.AddMethod(__Method_SetExposureBias, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Float32Message, global::OBDALIO.Core.Empty>(serviceImpl.SetExposureBias));
      serviceBinder.AddMethod(__Method_GetAutoFocus, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage>(serviceImpl.GetAutoFocus));
      serviceBinder.AddMethod(__Method_SetAutoFocus, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.BoolMessage, global::OBDALIO.Core.Empty>(serviceImpl.SetAutoFocus));
      serviceBinder.AddMethod(__Method_GetIsRecording, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage>(serviceImpl.GetIsRecording));
      serviceBinder.AddMethod(__Method_GetIsRecordingReady, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage>(serviceImpl.GetIsRecordingReady));
      serviceBinder.AddMethod(__Method_GetAutoExposureEnabled, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.BoolMessage>(serviceImpl.GetAutoExposureEnabled));
      serviceBinder.AddMethod(__Method_SetAutoExposureEnabled, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.BoolMessage, global::OBDALIO.Core.Empty>(serviceImpl.SetAutoExposureEnabled));
      serviceBinder.AddMethod(__Method_GetSensorExposureTime, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Int64Message>(serviceImpl.GetSensorExposureTime));
      serviceBinder.AddMethod(__Method_SetSensorExposureTime, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Int64Message, global::OBDALIO.Core.Empty>(serviceImpl.SetSensorExposureTime));
      serviceBinder.AddMethod(__Method_GetSensorSensitivity, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Int32Message>(serviceImpl.GetSensorSensitivity));
      serviceBinder.AddMethod(__Method_SetSensorSensitivity, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Int32Message, global::OBDALIO.Core.Empty>(serviceImpl.SetSensorSensitivity));
      serviceBinder.AddMethod(__Method_GetVideoRecordingSetting, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.DGS.GetVideoRecordingSettingResponse>(serviceImpl.GetVideoRecordingSetting));
      serviceBinder.AddMethod(__Method_StartRecording, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.StartRecordingRequest, global::OBDALIO.GRPC.DGS.StartRecordingResponse>(serviceImpl.StartRecording));
      serviceBinder.AddMethod(__Method_StartMediaRecoder, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.StartMediaRecoderRequest, global::OBDALIO.Core.Empty>(serviceImpl.StartMediaRecoder));
      serviceBinder.AddMethod(__Method_StopRecording, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty>(serviceImpl.StopRecording));
      // DownloadVideo is the third and last server-streaming registration. Every line after it is
      // unary.
      serviceBinder.AddMethod(__Method_DownloadVideo, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::OBDALIO.GRPC.DGS.DownloadVideoRequest, global::OBDALIO.Core.BytesMessage>(serviceImpl.DownloadVideo));
      serviceBinder.AddMethod(__Method_DeleteVideo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.StringMessage, global::OBDALIO.Core.Empty>(serviceImpl.DeleteVideo));
      serviceBinder.AddMethod(__Method_DeleteAllVideos, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.Core.Empty>(serviceImpl.DeleteAllVideos));
      serviceBinder.AddMethod(__Method_GetAllVideoFiles, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.Core.Empty, global::OBDALIO.GRPC.DGS.GetAllVideoFilesResponse>(serviceImpl.GetAllVideoFiles));
      serviceBinder.AddMethod(__Method_GetCameraCharacteristics, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.GetCameraCharacteristicsRequest, global::OBDALIO.Core.BytesMessage>(serviceImpl.GetCameraCharacteristics));
      serviceBinder.AddMethod(__Method_GetRecorderField, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.GetRecorderFieldRequest, global::OBDALIO.Core.BytesMessage>(serviceImpl.GetRecorderField));
      // The last of thirty-six registrations. The count must match the AddMethod calls in the
      // builder overload above.
      serviceBinder.AddMethod(__Method_SetRecorderField, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::OBDALIO.GRPC.DGS.SetRecorderFieldRequest, global::OBDALIO.Core.Empty>(serviceImpl.SetRecorderField));
    }

  }
}
#endregion
