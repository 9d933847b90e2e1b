extern alias unity;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using unity::OBDALIO.Unity.SDK.WebServers;
using UnityEngine;
using Xunit;

namespace OBDALIO.Tests
{
    /// <summary>
    /// SimpleHTTPServerComponent under the engine stand-in, whose frame loop is one per process, so
    /// it runs one at a time with the UnityHost scene. Runs inside sandbox-net.
    /// </summary>
    [Collection("OMS")]
    public class WebServerTests
    {
        [Fact]
        public async Task SimpleHTTPServerComponent_serves_its_file_until_the_application_quits()
        {
            var path = Path.GetTempFileName();
            var bytes = Enumerable.Range(0, 100000).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(path, bytes);
            new GameObject("Web").AddComponent<SimpleHTTPServerComponent>().FilePath = path;
            EngineLoop.RunFrame();
            using (var http = new HttpClient())
                Assert.Equal(bytes, await http.GetByteArrayAsync("http://127.0.0.1:8080/video.mp4"));

            // Quitting stops the server (OnApplicationQuit), which frees its port (8080).
            EngineLoop.Quit();
            var port = new TcpListener(IPAddress.Any, 8080);
            port.Start();
            port.Stop();
            File.Delete(path);
        }
    }
}
