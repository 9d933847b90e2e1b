/*
 * Drives an on-screen overlay each frame from the camera service and the server connection. Start
 * checks the service and each assigned UI reference, and disables the component if any is missing.
 * Update shows a connection-attempt counter while disconnected, shows the live camera texture on a
 * background image while streaming, and shows recorder status whenever a recorder is ready.
 */
using UnityEngine;
using UnityEngine.UI;

namespace OBDALIO.Unity.SDK.UI
{
    public class UIManager : MonoBehaviour
    {
        public Camera BackgroundCamera;
        public RawImage Background;
        public Text VideoRecordingText;
        public Text ConnectionAttemptsText;

        private bool Validate(bool condition, string error)
        {
            if (!condition)
            {
                Debug.LogError($"{GetType().Name} cannot start. {error}");
            }
            return condition;
        }

        public void Start()
        {
            // The non-short-circuit &= runs every check even after one fails, so all missing
            // references are logged while the component stays disabled.
            enabled &= Validate(Singleton<CameraService>.Instance,
                                $"Could not find {nameof(CameraService)} in the scene.");
            enabled &= Validate(BackgroundCamera,               $"{nameof(BackgroundCamera)} field is set to null.");
            enabled &= Validate(Background,                     $"{nameof(Background)} field is set to null.");
            enabled &= Validate(VideoRecordingText,             $"{nameof(VideoRecordingText)} field is set to null.");
            enabled &= Validate(ConnectionAttemptsText, $"{nameof(ConnectionAttemptsText)} field is set to null.");
        }
        
        /// <summary>
        /// Toggles the object only when its state differs, and returns the flag so callers update
        /// contents only while it is visible.
        /// </summary>
        private bool SetVisibleIfTrue(Component component, bool flag)
        {
            if (flag != component.gameObject.activeSelf)
            {
                component.gameObject.SetActive(flag);
            }

            return flag;
        }

        private void UpdateConnectionUI()
        {
            if (SetVisibleIfTrue(ConnectionAttemptsText, ServiceManager.Server?.IsConnected != true))
            {
                // A null server counts as disconnected and shows 0 attempts.
                ConnectionAttemptsText.text = $"Attempting to connect: {ServiceManager.Server?.ConnectionAttempts ?? 0}";
            }
        }

        private void UpdateCameraUI()
        {
            // The background is shown only while streaming and a frame texture exists.
            if (SetVisibleIfTrue(Background,
                                 Singleton<CameraService>.Instance.IsStreaming &&
                                 Singleton<CameraService>.Instance.Frame))
            {
                Background.texture = Singleton<CameraService>.Instance.Frame;
                Background.canvas.worldCamera = BackgroundCamera;
            }

            // A null recorder counts as not ready and hides the text.
            if (SetVisibleIfTrue(VideoRecordingText,
                                 Singleton<CameraService>.Instance.Recorder?.IsRecordingReady ?? false))
            {
                VideoRecordingText.text = Singleton<CameraService>.Instance.Recorder.IsRecording
                                              ? $"Recording: {Singleton<CameraService>.Instance.Recorder.CurrentSetting}" 
                                              : "Video Recorder is Ready!";
            }
        }

        public void Update()
        {
            UpdateConnectionUI();
            UpdateCameraUI();
        }
    }
}
