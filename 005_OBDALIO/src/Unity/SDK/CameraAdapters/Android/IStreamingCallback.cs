/*
 * Raises an event with a byte array each time bytes arrive.
 */
using System;

namespace OBDALIO.Unity.SDK.CameraAdapters.Android
{
    public interface IStreamingCallback
    {
        event EventHandler<byte[]> OnBytesReceived;
    }
}
