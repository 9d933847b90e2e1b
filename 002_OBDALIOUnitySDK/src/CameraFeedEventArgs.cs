/*
 * Carries one received feed frame: the camera id and the frame's image bytes as delivered by the
 * stream.
 */
using System;

namespace OBDALIO.Unity.SDK
{
    public sealed class CameraFeedEventArgs : EventArgs
    {
        public readonly string CameraId;
        public readonly byte[] Jpg;

        public CameraFeedEventArgs(string cameraId, byte[] jpg)
        {
            CameraId = cameraId;
            Jpg = jpg;
        }
    }
}
