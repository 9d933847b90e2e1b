/*
 * Extends the desktop adapter so camera settings also reach an Android video recorder: each setter
 * stores the value in the base class and pushes the same value to the recorder. Update runs the
 * base frame loop first, then stops a running recording or a ready recorder once the server is
 * disconnected or absent.
 */
using OBDALIO.Unity.SDK.CameraAdapters.Android;
using UnityEngine;
using VideoRecorder = OBDALIO.Unity.SDK.CameraAdapters.Android.VideoRecorder;

namespace OBDALIO.Unity.SDK.CameraAdapters
{
    public class AndroidCameraAdapter : DesktopCameraAdapter
    {
        private readonly VideoRecorder _recorder = new VideoRecorder();
    
        public AndroidCameraAdapter() : base()
        {
            Characteristics = new CameraCharacteristics(_recorder);
        }
        
        public override IVideoRecorder Recorder => _recorder;

        public override bool AutoFocus
        {
            // AutoFocus is read back from the recorder, while exposure lock and bias are read from
            // the base class.
            get => _recorder.AutoFocus;
            set => _recorder.AutoFocus = base.AutoFocus = value;
        }

        public override bool ExposureLock
        {
            get => base.ExposureLock;
            set => _recorder.AutoExposureLock = base.ExposureLock = value;
        }

        public override float ExposureBias
        {
            get => base.ExposureBias;
            set
            {
                base.ExposureBias = value;
                // The recorder takes whole steps, so a bias of 1.4 is sent as 1 and 1.5 as 2;
                // Mathf.RoundToInt sends halves to the even neighbour, so 2.5 also gives 2.
                _recorder.AutoExposureCompensation = Mathf.RoundToInt(value);
            }
        }

        public override void Update()
        {
            base.Update();
            
            // Stop recording if Unity lost connection to the client
            if (ServiceManager.Server?.IsConnected != true)
            {
                // Both states are stopped, so a recorder that is only ready is also shut down when
                // the connection drops.
                if (Recorder.IsRecording || Recorder.IsRecordingReady)
                {
                    Recorder.StopRecording();
                }
            }
        }
    }
}
