using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace OBDALIO.Unity.SDK.WebServers
{
    /// <summary>
    /// Serves one file over HTTP on port 8080 of every interface: each request, whatever its path,
    /// gets the file's bytes, or 404 while the file is missing. Stop closes the port.
    /// </summary>
    public class SimpleHTTPServer
    {
        private const int Port = 8080;
        private readonly string _filePath;
        private readonly HttpListener _listener = new HttpListener();

        public SimpleHTTPServer(string filePath)
        {
            _filePath = filePath;
            _listener.Prefixes.Add($"http://+:{Port}/");
            _listener.Start();
            Task.Run(Listen);
        }

        public void Stop()
        {
            _listener.Close();
        }

        private async Task Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return; // closed by Stop
                }
                _ = Task.Run(() => Serve(context.Response));
            }
        }

        private void Serve(HttpListenerResponse response)
        {
            using (response)
            {
                if (!File.Exists(_filePath))
                {
                    response.StatusCode = 404;
                    return;
                }
                using (var file = File.OpenRead(_filePath))
                {
                    response.ContentLength64 = file.Length;
                    file.CopyTo(response.OutputStream);
                }
            }
        }
    }
}
