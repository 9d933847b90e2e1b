/*
 * Declares camera control: preview size, exposure and focus settings, a recorder and
 * characteristics, and a frame feed that the streaming calls start and stop.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Grpc.Core;
using System.Collections.Concurrent;
using OBDALIO.Core;
using OBDALIO.Utilities;
using OBDALIO.GRPC;
using OBDALIO.GRPC.CVS;

namespace OBDALIO.Unity.SDK
{
    public interface ICameraService
    {
        bool IsStreaming { get; }
        bool HologramsEnabled { set; get; }
        int PreviewWidth { set; get; }
        int PreviewHeight { set; get; }
        bool ExposureLock { get; set; }
        float ExposureBiasMin { get; }
        float ExposureBiasMax { get; }
        float ExposureBias { get; set; }
        bool AutoFocus { set; get; }
        IVideoRecorder Recorder { get; }
        ICameraCharacteristics Characteristics { get; }
        /// <summary>
        /// Frames arrive through a BlockingCollection. Consuming enumeration blocks until a frame
        /// is added and ends once adding is completed.
        /// </summary>
        BlockingCollection<CameraFrame> GetFeed();
        void StartStreaming(int width, int height, int fps, int jpgQuality, bool hologramsEnabled);
        void StopStreaming();
    }
}
