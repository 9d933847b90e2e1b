using OBDALIO.GRPC.CVS;

namespace OBDALIO.Unity.SDK
{
    public static partial class Extensions
    {
        /// <summary>
        /// The camera's intrinsic matrix, sent as 16 floats row by row
        /// </summary>
        public static UnityEngine.Matrix4x4 GetIntrisic(this CvsCameraInfo info) => info.Intrisic.ToByteArray().ConvertToArray<float>().ToMatrix4x4();

        /// <summary>
        /// The camera's extrinsic (world to camera) matrix, sent as 16 floats row by row
        /// </summary>
        public static UnityEngine.Matrix4x4 GetExtrinsic(this CvsCameraInfo info) => info.Extrensic.ToByteArray().ConvertToArray<float>().ToMatrix4x4();
    }
}
