/*
 * Exposes camera control and streaming by forwarding nearly every member to a device-specific
 * CameraAdapter that CameraAdapterFactory supplies in Start. Until Start has run the adapter is
 * null. Before then IsStreaming reports false, Characteristics returns null and Update does
 * nothing, while the other forwarding members would throw NullReferenceException. Start first
 * reconciles the MainCamera field with Camera.main, then creates and starts the adapter, and
 * Unity's per-frame Update keeps driving it from then on.
 */
using UnityEngine;
using System.Collections.Concurrent;
using OBDALIO.Unity.SDK.CameraAdapters;

namespace OBDALIO.Unity.SDK
{
    /// <summary>
    /// A camera service which operates on a camera game object singleton in Unity.
    /// Uses device-specific concrete camera serivce implementations.
    /// </summary>
    public sealed class CameraService : Singleton<CameraService>, ICameraService
    {

        /// <summary>
        /// Assigned only in Start. It is the shared target of the forwarding properties and methods
        /// below.
        /// </summary>
        CameraAdapter _cameraAdapter;

        public Camera MainCamera;
        public Texture2D NoFeedDefault;
        public byte[] NoFeedDefaultJpg;

        public bool IsStreaming => _cameraAdapter?.IsStreaming ?? false;
        public bool HologramsEnabled { get => _cameraAdapter.HologramsEnabled; set => _cameraAdapter.HologramsEnabled = value; }

        public Texture Frame => _cameraAdapter.Frame;

        public IVideoRecorder Recorder => _cameraAdapter.Recorder;

        public int PreviewWidth { get => _cameraAdapter.PreviewWidth; set => _cameraAdapter.PreviewWidth = value; }

        public int PreviewHeight { get => _cameraAdapter.PreviewHeight; set => _cameraAdapter.PreviewHeight = value; }

        public bool ExposureLock { get => _cameraAdapter.ExposureLock; set => _cameraAdapter.ExposureLock = value; }

        public float ExposureBiasMin => _cameraAdapter.ExposureBiasMin;

        public float ExposureBiasMax => _cameraAdapter.ExposureBiasMax;

        public float ExposureBias { get => _cameraAdapter.ExposureBias; set => _cameraAdapter.ExposureBias = value; }

        public bool AutoFocus { get => _cameraAdapter.AutoFocus; set => _cameraAdapter.AutoFocus = value; }

        public ICameraCharacteristics Characteristics => _cameraAdapter?.Characteristics;

        public void StartStreaming(int width, int height, int fps, int jpgQuality, bool hologramsEnabled)
        {
            _cameraAdapter.StartStreaming(width, height, fps, jpgQuality, hologramsEnabled);
        }

        public void SuspendStreaming()
        {
            _cameraAdapter.SuspendStreaming();
        }

        public void ResumeStreaming()
        {
            _cameraAdapter.ResumeStreaming();
        }

        public BlockingCollection<CameraFrame> GetFeed()
        {
            return _cameraAdapter.GetFeed();
        }

        [ContextMenu("Stop Streaming")]
        public void StopStreaming()
        {
            _cameraAdapter.StopStreaming();
        }


        [ContextMenu("Start Streaming")]
        public void StartTestStreaming()
        {
            // Inspector test hook that requests a fixed 1280x720 at 30 fps, JPEG quality 100, with
            // holograms off. The adapter receives the size as maxWidth and maxHeight.
            _cameraAdapter.StartStreaming(maxWidth: 1280, maxHeight: 720, fps: 30, jpgQuality: 100, hologramsEnabled: false);
        }

        void Start()
        {
            ValidateMainCamera();

            // The adapter is created and started at once, so the first Update already reaches a
            // started adapter.
            _cameraAdapter = CameraAdapterFactory.GetAdapter();
            _cameraAdapter.Start();
        }

        void Update()
        {
            _cameraAdapter?.Update();
        }

        void ValidateMainCamera()
        {

            // Camera.main takes precedence: if a main camera exists and the field points elsewhere
            // or is null, the field is overwritten. The null warning below is therefore reached
            // only when the scene has no main camera and the field is empty.
            if (MainCamera != Camera.main && Camera.main)
            {
                Debug.LogWarning("CameraService: MainCamera field is not set to the scene's main camera");
                MainCamera = Camera.main;
            }
            else if (MainCamera == null)
            {
                Debug.LogWarning("CameraService: MainCamera field is currently null");

            }
        }
    }
}
