/*
 * Declares byte feeds keyed by camera id, IP and port. StartRendering also takes width, height,
 * frame rate and jpgQuality, and returns the feed.
 */
using Google.Protobuf.Collections;
using Grpc.Core;
using OBDALIO.Core;
using System.Collections.Concurrent;
using OBDALIO.GRPC;
using OBDALIO.Utilities;

namespace OBDALIO.Unity.SDK
{
    public interface IRenderService
    {
        BlockingCollection<byte[]> GetFeed(string camId, string ip, int port);
        BlockingCollection<byte[]> StartRendering(string camId, string ip, int port, int width, int height, int frameRate, int jpgQuality);
        void StopRendering(string camId, string ip, int port);
    }
}
