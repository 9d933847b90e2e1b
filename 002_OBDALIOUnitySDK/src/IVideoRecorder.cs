/*
 * Declares video recording: exposure, sensor, focus, audio and encoding settings, starting and
 * stopping recordings, and streaming or downloading recorded files as byte arrays.
 */
using Grpc.Core;
using OBDALIO.GRPC;
using System.Collections.Concurrent;
using System.CodeDom;
using OBDALIO.Utilities;

namespace OBDALIO.Unity.SDK
{
    public interface IVideoRecorder
    {
        bool IsCameraOpen { get; }
        bool IsRecording { get; }
        bool IsRecordingReady { get; }
        int AutoExposureCompensation { set; get; }
        bool AutoExposureLock { get; set; }
        bool AutoExposureEnabled { get; set; }
        long SensorExposureTime { set; get; }
        int SensorSensitivity { get; set; }
        VideoRecordingSetting CurrentSetting { get; }
        VideoRecordingSetting[] Settings { get; }
        bool EnableAudioRecording { get; set; }
        int AudioSamplingRate { get; set; }
        int AudioEncodingBitRate { get; set; }

        int VideoEncodingBitRate { get; set; }
        int VideoOutputFormat { get; set; }
        float FocalLength { set; get; }
        float FocalDistance { set; get; }
        /// <summary>
        /// StartRecording returns a string. Besides a flag to use the best setting, it takes an
        /// explicit camera id, width, height, fps and maximum duration.
        /// </summary>
        string StartRecording(string fileName, bool useBestSetting, string cameraId, int width, int height, int fps, float maxDuration);
        void StartMediaRecoder(double delay);
        void StopRecording();
        /// <summary>
        /// packetSize is passed with the file name. The returned collection yields byte arrays
        /// until adding is completed.
        /// </summary>
        BlockingCollection<byte[]> DownloadFile(string fileName, int packetSize);
        BlockingCollection<byte[]> GetRecorderStream();

        void DeleteAllVideos();
        string[] GetAllVideoFiles();

    }
}
