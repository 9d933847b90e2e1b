/*
 * Exposes a camera service over gRPC: each override turns an incoming message into a property
 * read, a property write or a call on the wrapped ICameraService or its Recorder, then wraps the
 * result in a reply message. Most reads go through the Get helper and most writes through Set.
 * Many writes and recorder queries are marshalled onto the Unity thread with UnityThread.Invoke
 * and awaited. Live camera frames are shared across clients: a count kept under a lock on
 * CameraService starts the camera for the first stream and stops it when the last stream ends.
 * Recorder calls first check that a recorder exists, and return an empty reply or end the stream
 * when it does not.
 */
#pragma warning disable 1591

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using OBDALIO.Core;
using OBDALIO.GRPC.DGS;
using Google.Protobuf;
using Grpc.Core;
using static OBDALIO.Unity.SDK.GrpcHelper;

namespace OBDALIO.Unity.SDK
{
	public sealed class CameraServiceAdapter : CameraService.CameraServiceBase, IAdapter
	{
	/// <summary>
	/// Only the constructor sets this property. The same instance is also the lock object that
	/// guards _streamCount.
	/// </summary>
	public ICameraService CameraService { get; private set; }
	public bool LogRequests { get; set; }

	/// <summary>
	/// Counts the StartStreaming calls now running, and is only changed inside lock(CameraService).
	/// Example: client A connects (0 to 1, which starts the camera), then B connects (1 to 2, no
	/// action). A leaves (2 to 1), then B leaves (1 to 0, which stops the camera).
	/// </summary>
	private long _streamCount = 0;

	public CameraServiceAdapter(ICameraService cameraService) => CameraService = cameraService;

	public override Task<BoolMessage> GetIsStreaming(Empty request, ServerCallContext context) => this.Get(request, () => new BoolMessage() { Value = CameraService.IsStreaming });
	public override Task<BoolMessage> GetHologramsEnabled(Empty request, ServerCallContext context) => this.Get(request, () => new BoolMessage() { Value = CameraService.HologramsEnabled });
	/// <summary>
	/// UnityThread.Invoke runs while the argument is evaluated, before Set is entered, so Set
	/// receives the task for the pending write rather than a delegate.
	/// </summary>
	public override async Task<Empty> SetHologramsEnabled(BoolMessage request, ServerCallContext context)
	=> await this.Set(request, UnityThread.Invoke(() => CameraService.HologramsEnabled = request.Value));
	public override async Task StartStreaming(CameraFeedRequest r, IServerStreamWriter<CameraFeedResponse> responseStream, ServerCallContext context)
	{
		try
		{
			this.Log(r);
			// This stays an already completed task unless this call is the one that takes the
			// count from 0 to 1.
			var waitForStream = Task.CompletedTask;

			lock (CameraService)
			{
				_streamCount++;
				// The start is requested inside the lock but awaited after it, because C# does not
				// allow await inside a lock block.
				if (_streamCount == 1)
					waitForStream = UnityThread.Invoke(() => CameraService.StartStreaming(r.MaxWidth, r.MaxHeight, r.FrameRate, r.JpgQuality, r.HologramsEnabled));
			}
			await waitForStream;

			// The actual response stream. Run synchronously to keep reference to stream in this method.
			var stream = CameraService.GetFeed();

			try
			{
				// The comparison is false for a null feed as well as for a completed one, so a
				// null feed skips the loop and logs a normal close.
				while (stream?.IsCompleted == false)
				{
					// Take is run through Task.Run, so its wait happens on a thread-pool thread
					// rather than inside this async method.
					var frame = await Task.Run(stream.Take);
					await responseStream.WriteAsync(frame.ToResponse());
				}

				UnityThread.Log.Info("Camera stream closed.");
			}
			catch
			{
				// Any failure while taking or writing a frame, such as a write to a client that
				// has gone, ends only this client's loop, without rethrowing.
				UnityThread.Log.Warning("Camera stream closed on client side.");
			}
		}
		catch (Exception ex)
		{
			UnityThread.Log.Error(ex.Message);
		}
		finally
		{
			// Runs whether the stream ended normally or through an exception. StopStreaming is
			// requested but not awaited, since the lock cannot contain an await.
			lock (CameraService)
			{
				_streamCount--;
				if (_streamCount == 0)
					UnityThread.Invoke(() => CameraService.StopStreaming());
			}
		}
	}
	#region Preview Settings - PreviewWidth.....................................

	public override Task<Int32Message> GetPreviewWidth(Empty request, ServerCallContext context) => this.Get(request, () => new Int32Message() { Value = CameraService.PreviewWidth });
	public override async Task<Empty> SetPreviewWidth(Int32Message request, ServerCallContext context)
	=> await this.Set(request, UnityThread.Invoke(() => CameraService.PreviewWidth = request.Value));

	#endregion

	#region Preview Settings - PreviewHeight...................................

	public override Task<Int32Message> GetPreviewHeight(Empty request, ServerCallContext context) => this.Get(request, () => new Int32Message() { Value = CameraService.PreviewHeight });
	public override async Task<Empty> SetPreviewHeight(Int32Message request, ServerCallContext context)
	=> await this.Set(request, UnityThread.Invoke(() => CameraService.PreviewHeight = request.Value));

	#endregion

	#region Preview Settings - ExposureLock.....................................

	public override Task<BoolMessage> GetExposureLock(Empty request, ServerCallContext context) => this.Get(request, () => new BoolMessage() { Value = CameraService.ExposureLock });
	public override async Task<Empty> SetExposureLock(BoolMessage request, ServerCallContext context)
	=> await this.Set(request, UnityThread.Invoke(() => CameraService.ExposureLock = request.Value));

	#endregion

	#region Preview Settings - ExposureBiasMin..................................

	public override Task<Float32Message> GetExposureBiasMin(Empty request, ServerCallContext context) => this.Get(request, () => new Float32Message() { Value = CameraService.ExposureBiasMin });

	#endregion

	#region Preview Settings - ExposureBiasMax..................................

	public override Task<Float32Message> GetExposureBiasMax(Empty request, ServerCallContext context) => this.Get(request, () => new Float32Message() { Value = CameraService.ExposureBiasMax });

	#endregion

	#region Preview Settings - ExposureBias.....................................

	public override Task<Float32Message> GetExposureBias(Empty request, ServerCallContext context) => this.Get(request, () => new Float32Message() { Value = CameraService.ExposureBias });
	public override async Task<Empty> SetExposureBias(Float32Message request, ServerCallContext context)
	=> await this.Set(request, UnityThread.Invoke(() => CameraService.ExposureBias = request.Value));

	#endregion

	#region Preview Settings - AutoFocus........................................

	public override Task<BoolMessage> GetAutoFocus(Empty request, ServerCallContext context) => this.Get(request, () => new BoolMessage() { Value = CameraService.AutoFocus });
	public override async Task<Empty> SetAutoFocus(BoolMessage request, ServerCallContext context)
	=> await this.Set(request, UnityThread.Invoke(() => CameraService.AutoFocus = request.Value));

	#endregion

	#region Recorder Related Methods

	/// <summary>
	/// Shared guard for the recorder methods. It logs an error and returns false when there is no
	/// recorder, and otherwise logs the request and returns true. CallerMemberName fills caller
	/// with the name of the calling RPC method.
	/// </summary>
	bool ValidateRecorder(IMessage request, [CallerMemberName] string caller = null)
	{
		if (CameraService.Recorder == null)
		{
			this.LogError(request, "Video recorder is null.", caller);
			return false;
		}
		this.Log(request, caller);
		return true;
	}

	public override async Task<BoolMessage> GetIsRecordingReady(Empty request, ServerCallContext context)
	=> new BoolMessage { Value = await UnityThread.Invoke(() => CameraService.Recorder?.IsRecordingReady ?? false) };

	public override async Task<BoolMessage> GetIsRecording(Empty request, ServerCallContext context)
	=> new BoolMessage { Value = await UnityThread.Invoke(() => CameraService.Recorder?.IsRecording ?? false) };

	public override Task<GetVideoRecordingSettingResponse> GetVideoRecordingSetting(Empty request, ServerCallContext context)
	{
		// The reply is wrapped in an already completed task and filled in through Result, which
		// does not block because the task is finished.
		var response = Task.FromResult(new GetVideoRecordingSettingResponse());
		if (!ValidateRecorder(request)) return response;

		var settings = CameraService.Recorder.Settings.Select(s => s.ToGRPC()).ToArray();
		response.Result.Settings.Add(settings);

		return response;
	}

	public override Task<StartRecordingResponse> StartRecording(StartRecordingRequest r, ServerCallContext context)
	{
		var response = Task.FromResult(new StartRecordingResponse());
		if (!ValidateRecorder(r)) return response;

		// The file name returned by the recorder is copied into the reply.
		response.Result.FileName = CameraService.Recorder.StartRecording(r.FileName, r.UseBestSetting, r.CameraId, r.Width, r.Height, r.FrameRate, r.MaxDuration);

		return response;
	}

	public override async Task StartRecorderStreaming(Empty request, IServerStreamWriter<BytesMessage> responseStream, ServerCallContext context)
	{
		if (!ValidateRecorder(request)) return;

		var readStream = CameraService.Recorder.GetRecorderStream();

		try
		{
			while (!readStream.IsCompleted)
			{
				var bytes = await Task.Run(readStream.Take);
				// ByteString.CopyFrom copies each chunk, so the recorder's array is not held by
				// the outgoing message.
				await responseStream.WriteAsync(new BytesMessage { Bytes = ByteString.CopyFrom(bytes) });
			}
		}
		catch (InvalidOperationException)
		{
			// This happens when the client cancels the send (done with a cancellation token when the client sends a request to the service)
			this.LogError(request, "This happens when the client cancels the send (done with a cancellation token when the client sends a request to the service)");
		}
	}

	public override Task<Empty> StartMediaRecoder(StartMediaRecoderRequest request, ServerCallContext context)
	{
		var response = Task.FromResult(new Empty());
		if (!ValidateRecorder(request)) return response;
		var startTime = request.StartTime;
		// The method returns at once. The recorder start runs on the thread pool, and only a
		// failure is reported afterwards.
		Task.Run(() =>
			{
				// Calculate the delay based on the time spent since the 'StartTime'
				var delay = startTime - PyTime.Time;
				// Example: a StartTime of 105.0 and a PyTime.Time of 103.5 give a delay of 1.5 in
				// the same units. A StartTime already in the past gives a negative delay, which is
				// passed on unchanged.
				CameraService.Recorder.StartMediaRecoder(delay);
			})
			.ContinueWith(t =>
				{
					if (t.IsFaulted)
						UnityThread.Log.Error("Faild in starting the media recorder. Error " + t.Exception.Message);
				});

		return response;
	}

	public override Task<Empty> StopRecording(Empty request, ServerCallContext context)
	{
		var response = Task.FromResult(new Empty());
		if (!ValidateRecorder(request)) return response;
		// This is called directly on the request's thread, not through UnityThread.Invoke.
		CameraService.Recorder.StopRecording();
		return response;
	}

	public override async Task DownloadVideo(DownloadVideoRequest request, IServerStreamWriter<BytesMessage> responseStream, ServerCallContext context)
	{
		if (!ValidateRecorder(request)) return;
		// PacketSize is handed to the recorder, which produces the chunks that the loop below
		// forwards.
		var readStream = CameraService.Recorder.DownloadFile(request.FileName, request.PacketSize);

		try
		{
			while (!readStream.IsCompleted)
			{
				var bytes = await Task.Run(readStream.Take);
				await responseStream.WriteAsync(new BytesMessage { Bytes = ByteString.CopyFrom(bytes) });
			}
		}
		catch (InvalidOperationException)
		{
			// This happens when the client cancels the send (done with a cancellation token when the client sends a request to the service)
			this.LogError(request, "This happens when the client cancels the send (done with a cancellation token when the client sends a request to the service)");
		}
	}

	public override async Task<Empty> DeleteVideo(StringMessage request, ServerCallContext context)
	{
		var response = new Empty();
		if (!ValidateRecorder(request)) return response;

		var files = await UnityThread.Invoke(() => CameraService.Recorder.GetAllVideoFiles());
		// A file is deleted only if it is on the recorder's own list and exists on disk. Every
		// other case logs an error and still returns an empty reply.
		if (!IsListedVideoFile(files, request.Value)) UnityThread.Log.Error($"File is not a recorded video: {request.Value}");
		else if (System.IO.File.Exists(request.Value)) System.IO.File.Delete(request.Value);
		else UnityThread.Log.Error($"File does not exist: {request.Value}");

		return response;
	}

	/// <summary>
	/// Both sides are resolved with Path.GetFullPath and compared ordinally. Relative forms that
	/// resolve to the same path match, but a difference in letter case does not. A null list, an
	/// empty path, empty entries and any path that GetFullPath rejects all yield false.
	/// </summary>
	private static bool IsListedVideoFile(IEnumerable<string> files, string path)
	{
		if (files == null || string.IsNullOrEmpty(path)) return false;
		try
		{
			var fullPath = System.IO.Path.GetFullPath(path);
			return files.Any(f => !string.IsNullOrEmpty(f) && string.Equals(System.IO.Path.GetFullPath(f), fullPath, StringComparison.Ordinal));
		}
		catch (Exception)
		{
			return false;
		}
	}

	public override async Task<Empty> DeleteAllVideos(Empty request, ServerCallContext context)
	{
		var response = new Empty();
		if (!ValidateRecorder(request)) return response;
		await UnityThread.Invoke(() => CameraService.Recorder.DeleteAllVideos());
		return response;
	}

	public override async Task<GetAllVideoFilesResponse> GetAllVideoFiles(Empty request, ServerCallContext context)
	{
		var response = new GetAllVideoFilesResponse();
		if (!ValidateRecorder(request)) return response;
		var files = await UnityThread.Invoke(() => CameraService.Recorder.GetAllVideoFiles());
		response.FileNames.Add(files);
		return response;
	}

	#endregion

	#region Recorder Settings - AutoExposureEnabled............................

	public override Task<BoolMessage> GetAutoExposureEnabled(Empty request, ServerCallContext context) => this.Get(request, () => new BoolMessage { Value = CameraService.Recorder?.AutoExposureEnabled ?? false });
	/// <summary>
	/// Unlike the preview setters, these recorder setters hand Set a delegate instead of a task
	/// from UnityThread.Invoke.
	/// </summary>
	public override Task<Empty> SetAutoExposureEnabled(BoolMessage request, ServerCallContext context) => this.Set(request, () => CameraService.Recorder.AutoExposureEnabled = request.Value);

	#endregion

	#region Recorder Settings - SensorExposureTime.............................

	public override Task<Int64Message> GetSensorExposureTime(Empty request, ServerCallContext context) => this.Get(request, () => new Int64Message { Value = CameraService.Recorder.SensorExposureTime });
	public override Task<Empty> SetSensorExposureTime(Int64Message request, ServerCallContext context) => this.Set(request, () => CameraService.Recorder.SensorExposureTime = request.Value);

	#endregion

	#region Recorder Settings - SensorSensitivity..............................

	public override Task<Int32Message> GetSensorSensitivity(Empty request, ServerCallContext context) => this.Get(request, () => new Int32Message { Value = CameraService.Recorder.SensorSensitivity });
	public override Task<Empty> SetSensorSensitivity(Int32Message request, ServerCallContext context) => this.Set(request, () => CameraService.Recorder.SensorSensitivity = request.Value);

	#endregion

	public override Task<BytesMessage> GetCameraCharacteristics(GetCameraCharacteristicsRequest request, ServerCallContext context)
	{
		this.Log(request);
		var response = Task.FromResult(new BytesMessage());
		// The member named FieldName is looked up on the characteristics object. Its value is
		// serialized with ConvertToByteString, and a null value gives an empty byte string.
		var value = GetFieldValue(CameraService?.Characteristics, request.FieldName);
		response.Result.Bytes = value?.ConvertToByteString() ?? ByteString.Empty;
		return response;
	}
	public override Task<BytesMessage> GetRecorderField(GetRecorderFieldRequest request, ServerCallContext context)
	{
		this.Log(request);
		var response = Task.FromResult(new BytesMessage());
		var value = GetFieldValue(CameraService?.Recorder, request.FieldName);
		response.Result.Bytes = value?.ConvertToByteString() ?? ByteString.Empty;
		return response;
	}
	public override Task<Empty> SetRecorderField(SetRecorderFieldRequest request, ServerCallContext context)
	{
		this.Log(request);
		// The client sends the new value as raw bytes, and SetFieldValue receives them as a byte
		// array together with the field name.
		SetFieldValue(CameraService?.Recorder, request.FieldName, request.Value.ToByteArray());
		return Task.FromResult(new Empty());
	}
	}
}

#pragma warning restore 1591
