/*
 * Declares the callback signature for camera-feed events that carry CameraFeedEventArgs.
 */
namespace OBDALIO.Unity.SDK {
    public delegate void CameraFeedEventHandler(object sender, CameraFeedEventArgs e);
}
