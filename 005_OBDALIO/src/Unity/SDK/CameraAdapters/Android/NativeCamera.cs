/*
 * Enumerates the device's cameras through a Java plugin class and wraps that class's static
 * methods for camera control and recording. The constructor runs Initialize, which loads the Unity
 * activity and the plugin class. It then asks the plugin for camera IDs and, for each ID, for the
 * lens facing, the resolutions as a flat list of width and height pairs, the frame rates for each
 * size and a high-speed flag for each combination, and builds CameraDevice and CameraSetting
 * objects from them. After that, most members attach the calling thread to the JVM and forward to
 * a Java static method of the same name, with Get or Set prefixed for properties. Recording state
 * is shared across calls: StartRecorderStreaming creates the callback, StartMediaRecorder passes
 * it to Java and StopRecording drops it, while StartRecording keeps the returned file name.
 */
using System;
using System.Linq;
using UnityEngine;

namespace OBDALIO.Unity.SDK.CameraAdapters.Android
{
    /// <summary>
    /// One camera as reported by the plugin. Every field is readonly and is set once in the
    /// constructor.
    /// </summary>
    public class CameraDevice
    {
        public readonly string Id;
        public readonly LensFacing LensFacing;
        public readonly CameraSetting[] Settings;
        /// <summary>
        /// Stays null when Settings is empty. Entries with a negative frame rate are never chosen,
        /// and neither is an entry with frame rate 0 and no pixels, because it never beats the
        /// starting values of 0.
        /// </summary>
        public readonly CameraSetting BestSlowMotionSetting;

        public CameraDevice(string id, LensFacing lensFacing, CameraSetting[] settings)
        {
            Id = id;
            this.LensFacing = lensFacing;
            Settings = settings;

            // Keeps the setting with the highest frame rate, and among equal frame rates the one
            // with the most pixels, whatever the list order. For example, 1920x1080@30,
            // 1280x720@120 and 3840x2160@30 pick the 720p entry.
            var maxFps = 0;
            var maxPixels = 0;
            for (var i = 0; i < Settings.Length; ++i)
            {
                if ((settings[i].FPS < maxFps) || ((settings[i].FPS == maxFps) && (settings[i].PixelCount <= maxPixels))) continue;
                maxPixels = settings[i].PixelCount;
                maxFps = settings[i].FPS;
                BestSlowMotionSetting = settings[i];
            }
        }

        /// <summary>
        /// Returns the first entry in Settings order that matches width, height and fps exactly, or
        /// null if none matches. No nearest match is attempted, so 1920x1080@29 does not find
        /// 1920x1080@30.
        /// </summary>
        public CameraSetting FindSettings(int width, int height, int fps)
        {
            return Settings.FirstOrDefault(s => (s.Width == width) && (s.Height == height) && (s.FPS == fps));
        }
    }

    /// <summary>
    /// Immutable description of one size and frame-rate combination.
    /// </summary>
    public sealed class CameraSetting
    {
        public readonly int Width;
        public readonly int Height;
        public readonly int FPS;
        public readonly bool IsHighSpeed;

        /// <summary>
        /// Computed once in the constructor with int multiplication, for example 1920 * 1080 =
        /// 2073600. It is used to break ties in the choice of BestSlowMotionSetting.
        /// </summary>
        public readonly int PixelCount;

        public CameraSetting(int width, int height, int fps, bool isHighSpeed)
        {
            Width = width;
            Height = height;
            FPS = fps;
            IsHighSpeed = isHighSpeed;
            PixelCount = width * height;
        }

        public override string ToString()
        {
            // Formats 1280x720 at 120 fps with the high-speed flag as "1280x720@120*", and as
            // "1920x1080@30" without the flag. StartRecording logs settings in this form.
            return Width + "x" + Height + "@" + FPS + (IsHighSpeed ? "*" : "");
        }
    }

    public class NativeCamera
    {
        /// <summary>
        /// 14400 seconds, which is four hours. It is both the default duration and the upper bound
        /// in StartRecording, and it becomes 14,400,000 ms, which fits in an int.
        /// </summary>
        public const float DefaultMaxDurationSecs = 14400;

        /// <summary>
        /// An empty array rather than null, both before Initialize fills it and when the plugin
        /// returns no IDs, so callers can iterate it without checking for null.
        /// </summary>
        public CameraDevice[] Cameras { get; private set; } = new CameraDevice[0];

        private AndroidJavaClass _plugin;
        private AndroidJavaObject _unityActivity;

        private string _lastFileName;
        private AndroidPluginStreamingCallback _streamingCallback;

        public IStreamingCallback StreamingCallback => null;

        public string LastFileName => _lastFileName;

        public int GetThreadId()
        {
            // Calls _plugin without attaching the thread first. In the constructor this works
            // because Initialize has already attached the calling thread.
            return _plugin.CallStatic<int>("GetThreadId");
        }

        public int GetGuiThreadId()
        {
            return _plugin.CallStatic<int>("GetGuiThreadId");
        }

        /// <summary>
        /// Each helper attaches the current thread before the call, so the wrapped properties can
        /// be used from threads other than the one that created this object.
        /// </summary>
        private void CallStatic(string methodName, params object[] args)
        {
            AttachCurrentThread();
            _plugin.CallStatic(methodName, args);
        }

        private ReturnType CallStatic<ReturnType, T>(string methodName, T[] args)
        {
            AttachCurrentThread();
            return _plugin.CallStatic<ReturnType, T>(methodName, args);
        }

        private ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            AttachCurrentThread();
            return _plugin.CallStatic<ReturnType>(methodName, args);
        }

        /// <summary>
        /// Caches the activity read from UnityPlayer.currentActivity on the first call, and later
        /// calls return the cached object.
        /// </summary>
        private AndroidJavaObject GetUnityActivity()
        {
            return _unityActivity ?? (_unityActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity"));
        }

        /// <summary>
        /// Builds the Java method name by prefixing "Get" and always passes the string "0". For
        /// example, "LensFacing" becomes GetLensFacing("0"). T has to correspond to the Java return
        /// type for the conversion to work.
        /// </summary>
        public T GetCharacteristic<T>(string fieldName)
        {
            return CallStatic<T>("Get" + fieldName, "0");
        }

        #region Repeating Request Setters/Getters
        /// <summary>
        /// Each property in this region reads or writes through a Java GetX or SetX static and
        /// keeps no managed copy, so a getter reports what the plugin holds right now.
        /// </summary>
        public int AutoExposureCompensation
        {
            get { return CallStatic<int>("GetAutoExposureCompensation"); }
            set { CallStatic("SetAutoExposureCompensation", value); }
        }

        public bool AutoFocus
        {
            get { return CallStatic<bool>("GetAutoFocus"); }
            set { CallStatic("SetAutoFocus", value); }
        }

        public bool AutoExposureLock
        {
            get { return CallStatic<bool>("GetAutoExposureLock"); }
            set { CallStatic("SetAutoExposureLock", value); }
        }

        public bool AutoExposureEnabled
        {
            get { return CallStatic<bool>("GetAutoExposureEnabled"); }
            set { CallStatic("SetAutoExposureEnabled", value); }
        }

        /// <summary>
        /// only used when AutoExposureEnabled==false
        /// </summary>
        public long SensorExposureTime
        {
            get { return CallStatic<long>("GetSensorExposureTime"); }
            set { CallStatic("SetSensorExposureTime", value); }
        }

        /// <summary>
        /// only used when AutoExposureEnabled==false
        /// </summary>
        public int SensorSensitivity
        {
            get { return CallStatic<int>("GetSensorSensitivity"); }
            set { CallStatic("SetSensorSensitivity", value); }
        }

        public bool IsCameraOpen
        {
            get { return CallStatic<bool>("GetIsCameraOpen"); }
            set { CallStatic("SetIsCameraOpen", value); }
        }

        public bool EnableAudioRecording
        {
            get { return CallStatic<bool>("GetEnableAudioRecording"); }
            set { CallStatic("SetEnableAudioRecording", value); }
        }

        public int AudioSamplingRate
        {
            get { return CallStatic<int>("GetAudioSamplingRate"); }
            set { CallStatic("SetAudioSamplingRate", value); }
        }

        public int AudioEncodingBitRate
        {
            get { return CallStatic<int>("GetAudioEncodingBitRate"); }
            set { CallStatic("SetAudioEncodingBitRate", value); }
        }

        public int VideoEncodingBitRate
        {
            get { return CallStatic<int>("GetVideoEncodingBitRate"); }
            set { CallStatic("SetVideoEncodingBitRate", value); }
        }

        public int VideoOutputFormat
        {
            get { return CallStatic<int>("GetVideoOutputFormat"); }
            set { CallStatic("SetVideoOutputFormat", value); }
        }

        public float FocalLength
        {
            get { return CallStatic<float>("GetFocalLength"); }
            set { CallStatic("SetFocalLength", value); }
        }

        public float FocalDistance
        {
            get { return CallStatic<float>("GetFocalDistance"); }
            set { CallStatic("SetFocalDistance", value); }
        }
        #endregion

        /// <summary>
        /// Initialize has to run first, because GetThreadId and GetGuiThreadId use the _plugin
        /// field that Initialize assigns.
        /// </summary>
        public NativeCamera()
        {
            Initialize();

            UnityThread.Log.Info($"Unity thread id: {GetThreadId()}, GUI Thread Id: {GetGuiThreadId()}");
        }

        private void AttachCurrentThread()
        {
            AndroidJNI.AttachCurrentThread();
        }

        /// <summary>
        /// Cameras is reset before any call that can fail, so an early return leaves an empty
        /// array.
        /// </summary>
        private void Initialize()
        {
            AttachCurrentThread();

            Cameras = new CameraDevice[0];

            UnityThread.Log.Info("Initializing Android NativeCamera");

            _unityActivity = GetUnityActivity();
            _plugin = new AndroidJavaClass("com.example.nativecameraunityplugin.NativeCamera");
            // Hands the activity to the plugin and receives the camera IDs as a string array.
            var cameraIds = _plugin.CallStatic<string[]>("Initialize", _unityActivity);

            UnityThread.Log.Info("Android NativeCamera initialized.");
            // On null, Cameras stays empty, but _plugin is already set, so the other wrapped calls
            // still reach the plugin.
            if (cameraIds == null)
            {
                Debug.LogError("Could not initialize cameras. Android.Java return a null reference");
                return;
            }

            #region Iterate Camera Devices
            Cameras = new CameraDevice[cameraIds.Length];
            for (var i = 0; i < cameraIds.Length; ++i)
            {
                var id = cameraIds[i];
                UnityThread.Log.Info("Create Camera instance for id: " + id);

                UnityThread.Log.Info("Getting lens facing for id: " + id);
                var lensFacing = (LensFacing)_plugin.CallStatic<int>("GetLensFacing", id);

                UnityThread.Log.Info("Getting resolutions for id: " + id);
                // A flat array of pairs: [1920,1080,1280,720] yields 1920x1080 and 1280x720.
                // Integer division ignores an odd trailing element.
                var resolution = _plugin.CallStatic<int[]>("GetResolutions", id);
                var settings = new System.Collections.Generic.List<CameraSetting>();
                for (var r = 0; r < (resolution.Length / 2); ++r)
                {
                    var width = resolution[r * 2];
                    var height = resolution[(r * 2) + 1];

                    UnityThread.Log.Info($"Getting FPS for {width}x{height}@{id}");
                    var fps = _plugin.CallStatic<int[]>("GetFps", id, width, height);

                    // AddRange enumerates the Select at once, so each lambda sees this iteration's
                    // width and height. It makes one IsHighSpeed JNI call per frame rate, so two
                    // sizes with three rates each cost six calls.
                    settings.AddRange(fps.Select(f => new CameraSetting(width, height, f, _plugin.CallStatic<bool>("IsHighSpeed", id, width, height, f))));
                }

                // Cameras keeps the order of the IDs the plugin returned.
                Cameras[i] = new CameraDevice(id, lensFacing, settings.ToArray());
            }
            #endregion
        }

        /// <summary>
        /// Returns null when no camera has that ID.
        /// </summary>
        public CameraDevice GetCameraById(string cameraId)
        {
            return Cameras.FirstOrDefault(c => c.Id == cameraId);
        }

        public void ShowText(string text)
        {
            AttachCurrentThread();
            _plugin.CallStatic("ShowText", text);
        }

        #region Video Recording
        public bool IsRecording
        {
            get
            {
                AttachCurrentThread();
                return _plugin.CallStatic<bool>("IsRecording");
            }
        }

        public bool IsRecordingReady
        {
            get
            {
                AttachCurrentThread();
                return _plugin.CallStatic<bool>("IsRecordingReady");
            }
        }

        /// <summary>
        /// Clearing the callback means a later StartMediaRecorder passes null unless
        /// StartRecorderStreaming runs again first.
        /// </summary>
        public void StopRecording()
        {
            AttachCurrentThread();
            _plugin.CallStatic("StopRecording");
            _streamingCallback = null;
        }

        /// <summary>
        /// Only creates the callback on the managed side. Nothing reaches Java until
        /// StartMediaRecorder passes it, so this must be called before StartMediaRecorder to take
        /// effect.
        /// </summary>
        public void StartRecorderStreaming()
        {
            AttachCurrentThread();
            _streamingCallback = new AndroidPluginStreamingCallback();
        }
        /// <summary>
        /// If the plugin reports that it is not ready, this logs GetErrors and returns without
        /// starting. Exceptions are logged and not rethrown, so the caller only sees failure
        /// through the logs or IsRecording.
        /// </summary>
        public void StartMediaRecorder(double delaySeconds)
        {
            try
            {
                AttachCurrentThread();
                if (!_plugin.CallStatic<bool>("IsRecordingReady"))
                {
                    var errors = _plugin.CallStatic<string>("GetErrors");
                    UnityThread.Log.Error($"Failed in {nameof(StartMediaRecorder)}({delaySeconds}). Error: {errors}");
                    return;
                }
                _plugin.CallStatic("StartMediaRecorder", delaySeconds, _streamingCallback);
            }
            catch (Exception e)
            {
                UnityThread.Log.Error("Failed in executing task. Error: " + e.Message + " Trace: " + e.StackTrace);
            }
        }

        /// <summary>
        /// A null camera throws a NullReferenceException when camera.Id is read.
        /// </summary>
        public float[] GetLensIntrinsicCalibration(CameraDevice camera)
        {
            AttachCurrentThread();
            return _plugin.CallStatic<float[]>("GetLensIntrinsicCalibration", camera.Id);
        }

        /// <summary>
        /// Invalid arguments return an empty string and leave LastFileName unchanged. The duration
        /// is clamped to 1 through 14400 seconds before conversion: 0.5 becomes 1000 ms, 2.5
        /// becomes 2500 ms and 20000 becomes 14,400,000 ms. Whatever Java returns becomes
        /// LastFileName.
        /// </summary>
        public string StartRecording(string filename, CameraDevice camera, CameraSetting settings, float maxDurationSecs = DefaultMaxDurationSecs)
        {
            if (string.IsNullOrEmpty(filename) || (camera == null) || (settings == null))
            {
                UnityThread.Log.Error("Could not start recording arguments are invalid.");
                return string.Empty;
            }

            AttachCurrentThread();
            maxDurationSecs = Mathf.Clamp(maxDurationSecs, 1, DefaultMaxDurationSecs);
            var maxDurationMsecs = Mathf.RoundToInt(1000 * maxDurationSecs);

            UnityThread.Log.Info($"Recording camera: {camera.Id} settings: {settings} Duration: {maxDurationSecs}");
            var result = _plugin.CallStatic<string>("StartRecording", camera.Id, filename, settings.Width, settings.Height, settings.FPS, maxDurationMsecs);
            UnityThread.Log.Info($"Recorded file is: {result}");
            _lastFileName = result;
            return result;
        }

        /// <summary>
        /// Transfers the whole file as a single managed byte array in one JNI call.
        /// </summary>
        public byte[] ReadFile(string fileName)
        {
            AttachCurrentThread();
            return _plugin.CallStatic<byte[]>("ReadFile", fileName);
        }

        public byte[] ReadRecordingFile()
        {
            AttachCurrentThread();
            return _plugin.CallStatic<byte[]>("ReadRecordingFile");
        }
        #endregion
    }
}
