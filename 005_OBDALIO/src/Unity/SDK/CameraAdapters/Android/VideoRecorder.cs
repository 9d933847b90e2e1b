using OBDALIO.GRPC.CVS;
using OBDALIO.Unity.SDK;
using OBDALIO.Unity.SDK.CameraAdapters;
using Google.Protobuf.WellKnownTypes;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using UnityEngine;

namespace OBDALIO.Unity.SDK.CameraAdapters.Android
{
    internal class VideoRecorder : IVideoRecorder
    {
        private readonly NativeCamera _natCam = new NativeCamera();

        public bool IsRecording => nativeCamera?.IsRecording ?? false;
        public bool IsRecordingReady => nativeCamera?.IsRecordingReady ?? false;
        public VideoRecordingSetting CurrentSetting { get; private set; }
        public VideoRecordingSetting[] Settings { get; private set; }
        public NativeCamera nativeCamera => _natCam;

        // Camera control fields
        public bool AutoFocus { get => nativeCamera.AutoFocus; set => nativeCamera.AutoFocus = value; }
        public int AutoExposureCompensation { get => nativeCamera.AutoExposureCompensation; set => nativeCamera.AutoExposureCompensation = value; }
        public bool AutoExposureLock { get => nativeCamera.AutoExposureLock; set => nativeCamera.AutoExposureLock = value; }
        public bool AutoExposureEnabled { get => nativeCamera.AutoExposureEnabled; set => nativeCamera.AutoExposureEnabled = value; }

        public long SensorExposureTime { get => nativeCamera.SensorExposureTime; set => nativeCamera.SensorExposureTime = value; }
        public int SensorSensitivity { get => nativeCamera.SensorSensitivity; set => nativeCamera.SensorSensitivity = value; }
        public bool IsCameraOpen => nativeCamera.IsCameraOpen;

        //> audio and video
        public bool EnableAudioRecording { get => nativeCamera.EnableAudioRecording; set => nativeCamera.EnableAudioRecording = value; }
        public int AudioSamplingRate { get => nativeCamera.AudioSamplingRate; set => nativeCamera.AudioSamplingRate = value; }
        public int AudioEncodingBitRate { get => nativeCamera.AudioEncodingBitRate; set => nativeCamera.AudioEncodingBitRate = value; }
        public int VideoEncodingBitRate { get => nativeCamera.VideoEncodingBitRate; set => nativeCamera.VideoEncodingBitRate = value; }
        public int VideoOutputFormat { get => nativeCamera.VideoOutputFormat; set => nativeCamera.VideoOutputFormat = value; }

        public float FocalLength { get => nativeCamera.FocalLength; set => nativeCamera.FocalLength = value; }
        public float FocalDistance { get => nativeCamera.FocalDistance; set => nativeCamera.FocalDistance = value; }

        public VideoRecorder()
        {
            Settings = _natCam.Cameras.SelectMany(d => d.Settings.Select(s => new VideoRecordingSetting(d.Id, s.Width, s.Height, s.FPS, d.LensFacing, s.IsHighSpeed))).ToArray();
        }

        protected void Log(string s) => UnityThread.Log.Info($"{GetType().Name}: " + s);
        protected void LogError(string s, [System.Runtime.CompilerServices.CallerMemberName] string caller = "") => UnityThread.Log.Error($"{GetType().Name}: Failed in {caller}. Error: " + s);

        private void ReadFileLoop(string fileName, int packetSize, BlockingCollection<byte[]> stream)
        {
            FileStream fileStream = null;
            var timer = System.Diagnostics.Stopwatch.StartNew();
            const int mb = 1048576;
            packetSize = Math.Min(Math.Max(packetSize, 1024), mb * 200);// packets between 1k and 200MB

            int maxQueued = 10;// Buffer: File size = n x Packet size, therefor always send full packets until the last, caples 1K to 200MB
            byte[] buffer = new byte[packetSize];
            double totalSent = 0;
            try
            {
                fileStream = File.OpenRead(fileName);
                int br;

                while ((br = fileStream.Read(buffer, 0, packetSize)) > 0)
                {
                    while (stream.Count > maxQueued)
                        System.Threading.Thread.Sleep(10);// sync back with reader

                    stream.Add(buffer.GetRange(0, br));
                    var mbSent = (double)br / mb;
                    totalSent += mbSent;
                    Log($"FileName: {fileName} exported {mbSent:N3}MB at {timer.Elapsed.TotalSeconds}.");
                }
                Log($"FileName: {fileName} succesfully sent {totalSent:N3}MB in {timer.Elapsed.TotalSeconds} seconds.");
            }
            catch (Exception ex)
            {
                LogError($"Failed sending file: {fileName} ({totalSent:N2}MB) in {timer.Elapsed.TotalSeconds:N2} seconds. Exception: {ex.Message}");
            }
            finally
            {
                stream?.CompleteAdding();
                fileStream?.Close();
            }
        }

        public BlockingCollection<byte[]> DownloadFile(string fileName, int packetSize)
        {
            var filestream = new BlockingCollection<byte[]>();
            System.Threading.Tasks.Task.Run(() => { ReadFileLoop(fileName, packetSize, filestream); });
            return filestream;
        }

        public string StartRecording(string fileName, bool useBestSetting, string cameraId, int width, int height, int fps, float maxDuration)
        {
            Log("Start camera recording request received");
            var device = useBestSetting || string.IsNullOrEmpty(cameraId) || nativeCamera.GetCameraById(cameraId) == null ?
                nativeCamera.Cameras.FirstOrDefault() : nativeCamera.GetCameraById(cameraId);
            if (device == null)
            {
                LogError($"Failed in StartCameraRecording. Could not find specified camera device.");
                return string.Empty;
            }
            var setting = useBestSetting ? device.BestSlowMotionSetting : device.FindSettings(width, height, fps);
            if (setting == null)
            {
                CurrentSetting = null;
                LogError("Failed in StartCameraRecording. Could not find specified settings.");
                return string.Empty;// kill the operation
            }
            CurrentSetting = new VideoRecordingSetting(device.Id, setting.Width, setting.Height, setting.FPS, device.LensFacing, setting.IsHighSpeed);
            // This inteferes witht he high-speed session
            if (Singleton<CameraService>.Instance && Singleton<CameraService>.Instance.IsStreaming)// camera service streaming is managed independently
                UnityThread.Invoke(Singleton<CameraService>.Instance.SuspendStreaming);
            var fn = nativeCamera.StartRecording(fileName, device, setting, maxDuration);
            Log($"Starting high speed camera recordings. File: {fn} Settings: {setting}");
            return fn;
        }

        BlockingCollection<byte[]> _recorderStream;
        bool _recorderStreamReading;
        public BlockingCollection<byte[]> GetRecorderStream()
        {
            _recorderStream = new BlockingCollection<byte[]>();
            return _recorderStream;
        }

        public void StartMediaRecoder(double delaySeconds)
        {
            Log("StartMediaRecoder received");
            nativeCamera.StartMediaRecorder(delaySeconds);
            Log("StartMediaRecoder completed");

            if (_recorderStream != null)
            {
                int bufferSize = (int)Math.Ceiling(((float)nativeCamera.VideoEncodingBitRate / CurrentSetting.FrameRate) / 8f);
                bufferSize = Math.Max(1024, bufferSize);//packet size, rporxy limitation if too small

                var stream = _recorderStream;
                _recorderStreamReading = true;
                System.Threading.Tasks.Task.Run(() =>
                {
                    try
                    {
                        using (var ms2 = File.OpenRead(nativeCamera.LastFileName))
                        {
                            var buffer = new byte[bufferSize];
                            while (true)
                            {
                                bool stopping = _recorderStream != stream;
                                var read = ms2.Read(buffer, 0, bufferSize);
                                if (read > 0)
                                {
                                    stream.Add(buffer.GetRange(0, read));
                                }
                                else if (stopping)
                                {
                                    break;
                                }
                                else
                                {                                
                                    System.Threading.Thread.Sleep(5);//sync with recorder write
                                }
                            }
                        }
                    }
                    finally
                    {
                        stream.CompleteAdding();
                    }
                });
            }
        }

        public void StopRecording()
        {
            if (IsRecording || IsRecordingReady)
            {
                Log("Stop camera recording request received");
                nativeCamera.StopRecording();
                Log("Camera recording stopped.");

                if (!_recorderStreamReading)
                    _recorderStream?.CompleteAdding();
                _recorderStreamReading = false;
                _recorderStream = null;

                // Resume stopped pipeline
#if UNITY_EDITOR || UNITY_ANDROID
                if (Singleton<CameraService>.Instance && Singleton<CameraService>.Instance.IsStreaming)
                    UnityThread.Invoke(Singleton<CameraService>.Instance.ResumeStreaming);
#endif
            }
            else
                LogError("Cannot stop recording. Camera is not recording.");
        }

        public void DeleteAllVideos() => GetAllVideoFiles().ForEach(File.Delete);

        public string[] GetAllVideoFiles()
        {
            var dirPath = Path.Combine(Application.persistentDataPath, "DCIM");
            var fileType = "*.mp4";
            string[] mediaFiles = Directory.GetFiles(dirPath, fileType);
            UnityThread.Log.Info($"Found {mediaFiles.Length} files in {dirPath}");
            return mediaFiles;
        }
    }
}                
