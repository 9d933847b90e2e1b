/*
 * Holds one camera frame's id, its camera-to-world and projection float arrays and its JPEG bytes,
 * and packs them into a CameraFeedResponse.
 */
using OBDALIO.GRPC.DGS;

namespace OBDALIO.Unity.SDK
{
    /// <summary>
    /// A single frame from the device's camera.
    /// </summary>
    public sealed class CameraFrame
    {
        public int Id;
        public float[] CameraToWorld;
        public float[] Projection;
        public byte[] JpgBytes;

        public CameraFrame()
        {
        }

        /// <summary>
        /// The arrays are stored by reference rather than copied, so later changes made by the
        /// caller show up in the frame.
        /// </summary>
        public CameraFrame(int id, float[] cameraToWorld, float[] projection, byte[] jpg)
        {
            Id = id;
            CameraToWorld = cameraToWorld;
            Projection = projection;
            JpgBytes = jpg;
        }

        /// <summary>
        /// Both float arrays go through ConvertToByteString, while the JPEG bytes use ToByteString.
        /// </summary>
        internal CameraFeedResponse ToResponse() => new CameraFeedResponse()
        {
            Id = Id,
            CameraToWorld = CameraToWorld.ConvertToByteString(),
            Projection = Projection.ConvertToByteString(),
            Jpg = JpgBytes.ToByteString()
        };
    }
}
