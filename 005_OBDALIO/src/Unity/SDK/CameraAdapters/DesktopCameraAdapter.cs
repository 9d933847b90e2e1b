/*
 * Produces the stream of encoded frames from a webcam found through a NatSuite device query; when
 * no camera can run, it sizes the stream from the screen instead. StartStreaming opens the device
 * and starts its preview task before the base class creates the queue. Update, throttled to
 * FrameRate, waits for the preview texture, derives the stream size, and adds one JPG frame per
 * tick with the main camera's pose and projection. When holograms are on, a ScreenCapture
 * component on the main camera supplies the rendered image instead of the preview, and with
 * neither a default no-feed texture is sent. Suspend, resume, stop and the hologram setter all
 * route through UpdateScreenCapture to add or remove that component.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using NatSuite.Devices;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Experimental.Rendering;

namespace OBDALIO.Unity.SDK.CameraAdapters
{
    // ReSharper disable once InconsistentNaming
    public class DesktopCameraAdapter : CameraAdapter
    {
        /// <summary>
        /// True between SuspendStreaming and ResumeStreaming; while set, UpdateScreenCapture
        /// removes the capture component.
        /// </summary>
        private bool _isStreamSuspended;
        /// <summary>
        /// Time.time of the last sent frame; Update uses it to send at most one frame per
        /// 1/FrameRate seconds.
        /// </summary>
        private float _lastFrameTime;
        private Camera _mainCamera;
        private ScreenCapture _mainCameraScreenCapture;
        private WebServers.SimpleHTTPServer _simpleHTTPServer;
        private MediaDeviceQuery mediaDeviceQuery = null;
        private ICameraDevice _device;
        private Task<Texture2D> _previewTask;
        /// <summary>
        /// False when the device could not start; Update then sizes frames from the screen instead
        /// of waiting on a preview.
        /// </summary>
        private bool _streamCameraFeedSupported = true;
        private Texture2D _previewTexture = null;
        /// <summary>
        /// Size of the encoded JPGs, set in Update from the preview or screen and fitted within
        /// MaxWidth and MaxHeight.
        /// </summary>
        private int _actualStreamWidth;
        private int _actualStreamHeight;
        private Texture2D _jpgTexture;
        private Texture2D _jpgSnapshotTexture;
        private Texture2D _screenTexture;

        public override Texture Frame => _previewTexture;

        public override bool HologramsEnabled
        {
            get => base.HologramsEnabled;
            set
            {
                base.HologramsEnabled = value;
                
                // Setting the flag adds or removes the capture right away, rather than waiting for
                // the next stream event.
                UpdateScreenCapture();
            }
        }

        private void SetCameraSettings()
        {
            // Only a CameraDevice exposes these controls; another device type or a missing query
            // leaves the camera untouched.
            var cameraDevice = mediaDeviceQuery?.currentDevice as CameraDevice;
            if (cameraDevice != null)
            {
                // Each property is written only when it differs, so the per-frame call from Update
                // does not reapply unchanged settings.
                if (cameraDevice.exposureBias != ExposureBias)
                {
                    cameraDevice.exposureBias = ExposureBias;
                }
                
                if (cameraDevice.exposureLock != ExposureLock)
                {
                    cameraDevice.exposureLock = ExposureLock;
                }

                // Focus lock is the inverse of AutoFocus: AutoFocus true means focusLock false.
                if (cameraDevice.focusLock != !AutoFocus)
                {
                    cameraDevice.focusLock = !AutoFocus;
                }
            }
        }

        private void UpdateScreenCapture()
        {
            // A capture is created when streaming, not suspended, holograms are on and none exists
            // yet; in every other case an existing capture is destroyed.
            if (IsStreaming && !_isStreamSuspended && HologramsEnabled && !_mainCameraScreenCapture)
            {
                FindMainCamera();
                _mainCameraScreenCapture = _mainCamera.EnsureComponent<ScreenCapture>();
                _mainCameraScreenCapture.enabled = true;

                // Uses the current stream size, which keeps its earlier value, zero on first use,
                // until Update derives it from the preview or screen.
                _mainCameraScreenCapture.Width = _actualStreamWidth;
                _mainCameraScreenCapture.Height = _actualStreamHeight;
                _mainCameraScreenCapture.CaptureOnUpdate = true;
            }
            else
            {
                if (_mainCameraScreenCapture)
                {
                    UnityEngine.Object.Destroy(_mainCameraScreenCapture);
                    _mainCameraScreenCapture = null;
                }
            }
        }

        public override void StartStreaming(int maxWidth, int maxHeight, int fps, int jpgQuality,
                                            bool hologramsEnabled)
        {
            if (IsStreaming)
            {
                LogError("Camera is already streaming.", "StartStreaming");
                return;
            }

            // The query must exist before SetCameraSettings, which reads its current device.
            _streamCameraFeedSupported = TryStartCameraStreamingSupport(fps);
            SetCameraSettings();

            base.StartStreaming(maxWidth, maxHeight, fps, jpgQuality, hologramsEnabled);

            _isStreamSuspended = false;
            // Runs after base.StartStreaming because the capture is only created once IsStreaming
            // is true.
            UpdateScreenCapture();
        }

        private bool TryStartCameraStreamingSupport(int fps)
        {
            Log("Trying to start camera streaming support");
            
            // The query is kept even when the platform check below returns false, so
            // SetCameraSettings still reads its current device.
            mediaDeviceQuery = new MediaDeviceQuery(
                MediaDeviceQuery.Criteria.GenericCameraDevice
            );
            if (Singleton<ServiceManager>.Instance.Platform == OBDALIO.Core.PlatformType.HtcVive)
            {
                Log("HtcVive platform disables camera streaming capabilities");
                return false;
            }

            var currentDevice = mediaDeviceQuery.currentDevice as ICameraDevice;
            if (currentDevice != null)
            {
                _device = currentDevice;
                // Requests 1280x720 unless the properties were changed; Update overwrites them
                // with the size the device actually delivers.
                _device.previewResolution = (PreviewWidth, PreviewHeight);
                _device.frameRate = fps;
                // The preview texture arrives asynchronously; Update polls this task each tick
                // instead of awaiting it.
                _previewTask = _device.StartRunning();
                
                // Only a CameraDevice reports an exposure range; otherwise min and max keep their
                // earlier values, zero at first.
                if ((mediaDeviceQuery.currentDevice as CameraDevice) != null)
                {
                    (ExposureBiasMin, ExposureBiasMax) = (mediaDeviceQuery.currentDevice as CameraDevice).exposureRange;
                }

                Log("Camera streaming device running");
                return true;
            }

            LogError("Media Device Query return null device.", "TryStartCameraStreamingSupport");
            return false;
        }

        public override void ResumeStreaming()
        {
            if (!IsStreaming)
            {
                LogError("Camera is not streaming!", "ResumeStreaming");
                return;
            }

            _isStreamSuspended = false;
            // Restarting gives a new preview task; the old preview texture is still sent until
            // Update takes the new result.
            _previewTask = _device?.StartRunning();
            UpdateScreenCapture();
            Log("Camera stream resummed.");
        }

        public override void SuspendStreaming()
        {
            if (!IsStreaming)
            {
                LogError("Camera is not streaming!", "SuspendStreaming");
                return;
            }

            _device?.StopRunning();
            _isStreamSuspended = true;
            UpdateScreenCapture();
            Log("Camera stream suspended.");
        }

        public override void StopStreaming()
        {
            // The base call only logs when not streaming, but the device and server teardown below
            // still runs.
            base.StopStreaming();

            _isStreamSuspended = false;

            _device?.StopRunning();
            _previewTask = null;
            _device = null;
            mediaDeviceQuery = null;

            // Destroyed so that the next stream without a camera recreates it at the then current
            // screen size.
            UnityEngine.Object.Destroy(_screenTexture);
            _screenTexture = null;

            // Runs after IsStreaming is false, so any capture component is destroyed.
            UpdateScreenCapture();

            _simpleHTTPServer?.Stop();
            _simpleHTTPServer = null;
        }

        private void FindMainCamera()
        {
            // Prefers the camera service's camera, then an enabled camera on an object tagged
            // MainCamera, then Camera.main; the result can still be null.
            _mainCamera = Singleton<CameraService>.Instance.MainCamera;
            if (!_mainCamera)
            {
                var camera = GameObject.FindGameObjectsWithTag("MainCamera")
                                       .FirstOrDefault(c => c.GetComponent<Camera>() && c.GetComponent<Camera>().enabled);
                if (camera)
                {
                    _mainCamera = camera.GetComponent<Camera>();
                }

                if (!_mainCamera)
                {
                    _mainCamera = Camera.main;
                }
            }
        }

        public override void Start()
        {
            base.Start();
            FindMainCamera();
        }

        /// <summary>
        /// Scales both sides by one factor so neither exceeds MaxWidth or MaxHeight, keeping the
        /// aspect ratio; sizes already inside are unchanged. For a 1920x1080 preview with limits
        /// 1280x1280 the ratios are 1280/1920 and 1, the smaller wins, giving 1280x720.
        /// </summary>
        private (int, int) GetActualStreamResolution(int width, int height)
        {
            // This adjust the size while preserving aspect ratio
            var min = Mathf.Clamp(width, 2, MaxWidth);
            var max = Mathf.Clamp(height, 2, MaxHeight);

            var widthRatio  = (float) min / width;
            var heightRatio = (float) max / height;
            var ratio       = Mathf.Min(widthRatio, heightRatio);

            var actualWidth  = Mathf.RoundToInt(width * ratio);
            var actualHeight = Mathf.RoundToInt(height * ratio);

            return (actualWidth, actualHeight);
        }

        public override void Update()
        {
            base.Update();
            
            // At 30 fps a tick less than 1/30 s (about 0.033 s) after the last frame returns
            // early; a FrameRate of zero gives an infinite interval, so no frames are sent.
            if (!IsStreaming || (Time.time - _lastFrameTime) < (1f / FrameRate))
            {
                return;
            }

            if (_streamCameraFeedSupported)
            {
                // Until the first preview texture exists, nothing is sent while the device is
                // still starting.
                if (!_previewTexture)
                {
                    if (_previewTask?.IsCompleted != true)
                    {
                        return;
                    }
                }

                // The result is taken once and the task cleared, so sizes are derived only when a
                // new preview arrives, at start or after ResumeStreaming.
                if (_previewTask?.IsCompleted ?? false)
                {
                    _previewTexture = _previewTask.Result;
                    (PreviewWidth, PreviewHeight)  = (_previewTexture.width, _previewTexture.height);
                        
                    (_actualStreamWidth, _actualStreamHeight) = GetActualStreamResolution(_previewTexture.width, _previewTexture.height);

                    _previewTask                    = null;
                    
                    Debug.Log($"Started camera preview with resolution {_previewTexture.width}x{_previewTexture.height}@{_device.frameRate}");
                }

                // Reapplied each sent frame so exposure and focus changes made through the
                // properties reach the device.
                SetCameraSettings();
            }
            else
            {
                // Without a camera the stream size comes from the screen, fixed at the size it had
                // when this texture was first created.
                if (!_screenTexture)
                {
                    (_actualStreamWidth, _actualStreamHeight) = GetActualStreamResolution(Screen.width, Screen.height);
                    _screenTexture                            = new Texture2D(Screen.width, Screen.height);
                }
            }

            // Set before choosing a source, so the throttle counts from this tick even when
            // nothing is sent.
            _lastFrameTime = Time.time;
            
            var sourceTexture = _previewTexture;
            // Priority: hologram capture, then camera preview, then the service's no-feed default;
            // with none of these the tick adds nothing.
            if (HologramsEnabled &&
                _mainCameraScreenCapture &&
                _mainCameraScreenCapture.Texture)
            {
                sourceTexture = _mainCameraScreenCapture.Texture;
            }

            if (!sourceTexture)
            {
                sourceTexture = Singleton<CameraService>.Instance.NoFeedDefault;
            }

            if (sourceTexture)
            {
                // The main camera must already be found by Start or UpdateScreenCapture, since
                // pose and projection come from it. The long id is cast to int, so past
                // int.MaxValue frames ids wrap to negative.
                var frame = new CameraFrame
                {
                    Id             = (int)GetFrameId(),
                    CameraToWorld  = _mainCamera.transform.localToWorldMatrix.ToArray(),
                    Projection     = _mainCamera.projectionMatrix.ToArray(),
                    JpgBytes       = sourceTexture.EncodeToJPG(ref _jpgTexture, _actualStreamWidth, _actualStreamHeight, JpgQuality)
                };

                // Add throws on a queue already completed by StopStreaming; Update only gets here
                // while IsStreaming is true.
                _frames.Add(frame);
            }
        }
    }
}
