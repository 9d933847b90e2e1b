/*
 * Owns a SimpleHTTPServer for one file path: Start creates it, and destruction or application quit
 * stops it and drops the reference. StopServer asks the application to quit rather than stopping
 * the server directly.
 */
using OBDALIO.Unity.SDK.WebServers;
using UnityEngine;

namespace OBDALIO.Unity.SDK.WebServers
{
    public class SimpleHTTPServerComponent : MonoBehaviour
    {
        public string FilePath = @"C:\Users\user\Pictures\mov_bbb.mp4";

        private SimpleHTTPServer _server;

        private void Start()
        {
            StartServer();
        }

        private void OnDestroy()
        {
            _server?.Stop();
            _server = null;
        }

        public void StartServer()
        {
            _server = new SimpleHTTPServer(FilePath);
        }

        public void StopServer()
        {
            Application.Quit();
        }

        private void OnApplicationQuit()
        {
            _server.Stop();
            _server = null;
        }
    }
}
