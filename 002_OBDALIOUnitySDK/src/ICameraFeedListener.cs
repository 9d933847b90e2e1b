/*
 * Declares a callback that receives camera feed events with their sender.
 */
using System.Net.Security;

namespace OBDALIO.Unity.SDK
{
    public interface ICameraFeedListener
	{
		void OnCameraFeedReceived(object sender, CameraFeedEventArgs e);
	}
}
