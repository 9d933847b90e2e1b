/*
 * Base camera service that holds stream settings and a blocking queue of frames for consumers.
 * StartStreaming records the requested size, rate and quality, creates a fresh queue and sets
 * IsStreaming; StopStreaming marks the queue complete so readers can finish draining it.
 * Subclasses fill the queue, tag frames with ids from a counter that is safe to share across
 * threads, and override the virtual camera controls. Here the recorder is null and lens
 * calibration logs an error and returns null.
 */
using System.Collections.Concurrent;
using System.Threading;
using System.Runtime.CompilerServices;
using OBDALIO.GRPC;
using UnityEngine;

namespace OBDALIO.Unity.SDK.CameraAdapters
{
    public class CameraAdapter : ICameraService
    {
        private long _id;
        /// <summary>
        /// Null until the first StartStreaming; each start replaces it, and a stopped queue stays
        /// in place, so GetFeed still returns it after a stop.
        /// </summary>
        protected BlockingCollection<CameraFrame> _frames;

        public virtual bool IsStreaming { get; protected set; }
        public virtual bool HologramsEnabled { get; set; }
        public int MaxWidth { get; private set; }
        public int MaxHeight { get; private set; }
        public int FrameRate { get; private set; }
        public int JpgQuality { get; private set; }
        public int PreviewWidth { get; set; } = 1280;
        public int PreviewHeight { get; set; } = 720;

        public virtual Texture Frame { get; }
        public virtual IVideoRecorder Recorder => null;
        
        public virtual bool ExposureLock { get; set; }
        public float ExposureBiasMin { get; protected set; }
        public float ExposureBiasMax { get; protected set; }
        public virtual float ExposureBias { get; set; }
        public virtual bool AutoFocus { get; set; }
        public virtual ICameraCharacteristics Characteristics { get; protected set; }

        protected void Log(string s)
        {
            UnityThread.Log.Info($"{GetType().Name}: {s}");
        }

        protected void LogError(string s, [CallerMemberName] string caller = "")
        {
            UnityThread.Log.Error($"{GetType().Name}: Failed in {caller}. Error: {s}");
        }

        /// <summary>
        /// Logs the calling member's name and returns the type's default, which is null for
        /// reference types such as float[].
        /// </summary>
        protected T LogNotImplemented<T>([CallerMemberName] string caller = "")
        {
            LogError("Not Implemeneted", caller);
            return default(T);
        }

        /// <summary>
        /// Atomic increment, so ids start at 1 after a reset and stay unique when frames are tagged
        /// from several threads.
        /// </summary>
        protected long GetFrameId() => Interlocked.Increment(ref _id);

        protected void ResetFrameId() => Interlocked.Exchange(ref _id, 0);

        public virtual BlockingCollection<CameraFrame> GetFeed() => _frames;

        /// <summary>
        /// Logs an error and changes nothing if already streaming, so settings cannot change
        /// mid-stream without a stop first.
        /// </summary>
        public virtual void StartStreaming(int maxWidth, int maxHeight, int fps, int jpgQuality, bool hologramsEnabled)
        {
            if (IsStreaming)
            {
                LogError("The camera is already streaming", nameof(StartStreaming));
                return;
            }

            _frames = new BlockingCollection<CameraFrame>();

            MaxWidth = maxWidth;
            MaxHeight = maxHeight;
            FrameRate = fps;
            JpgQuality = jpgQuality;
            HologramsEnabled = hologramsEnabled;

            IsStreaming = true;
        }

        public virtual void StopStreaming()
        {
            if (!IsStreaming)
            {
                LogError("The camera is not streaming", nameof(StopStreaming));
                return;
            }

            // Consumers blocked on the queue finish once it is drained; any later Add on this same
            // queue throws.
            _frames?.CompleteAdding();

            IsStreaming = false;
        }

        public virtual void SuspendStreaming()
        {
        }

        public virtual void ResumeStreaming()
        {
        }

        public virtual float[] GetLensIntrinsicCalibration() => LogNotImplemented<float[]>(nameof(GetLensIntrinsicCalibration));
        
        public virtual void Start() {}
        public virtual void Update() { }
    }
}
