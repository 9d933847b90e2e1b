#nullable enable
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace OBDALIO.Tests
{
    /// <summary>
    /// The vision server stand-in (stubs/CvsServer) as a process of its own, as a user starts it:
    /// `dotnet CvsServer.dll FRAMES_FILE`. It finds the OMS by discovery, so it runs inside
    /// sandbox-net beside the test's OMS. Dispose kills it.
    /// </summary>
    public sealed class CvsServerProcess : IDisposable
    {
        readonly Process _process;
        readonly ConcurrentQueue<string> _output = new ConcurrentQueue<string>();

        /// <summary>The folder that holds OBDALIO.sln, above the test assembly.</summary>
        public static string RepoRoot
        {
            get
            {
                var dir = new DirectoryInfo(AppContext.BaseDirectory);
                while (dir != null && !File.Exists(Path.Combine(dir.FullName, "OBDALIO.sln"))) dir = dir.Parent;
                return dir?.FullName ?? throw new DirectoryNotFoundException("No OBDALIO.sln above " + AppContext.BaseDirectory);
            }
        }

        /// <summary>The sample that ships beside the program.</summary>
        public static string SampleFrames => Path.Combine(RepoRoot, "stubs", "CvsServer", "frames.jsonl");

        /// <summary>The program as built in the test assembly's configuration (bin/CONFIG/net10.0).</summary>
        static string Program
        {
            get
            {
                var configuration = new DirectoryInfo(Path.TrimEndingDirectorySeparator(AppContext.BaseDirectory)).Parent?.Name ?? "Debug";
                return Path.Combine(RepoRoot, "stubs", "CvsServer", "bin", configuration, "net10.0", "CvsServer.dll");
            }
        }

        /// <summary>Everything the server has written so far, a line each.</summary>
        public string Output => string.Join("\n", _output);

        /// <summary>The server wrote that the OMS took its components.</summary>
        public bool IsRegistered => _output.Any(l => l.StartsWith("Registered with the OMS"));

        public CvsServerProcess(string? framesFile = null)
        {
            var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
            start.ArgumentList.Add(Program);
            start.ArgumentList.Add(framesFile ?? SampleFrames);
            _process = Process.Start(start) ?? throw new InvalidOperationException("CvsServer did not start");
            _process.OutputDataReceived += (_, e) => { if (e.Data != null) _output.Enqueue(e.Data); };
            _process.ErrorDataReceived += (_, e) => { if (e.Data != null) _output.Enqueue(e.Data); };
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();
        }

        /// <summary>Waits until the OMS has the server's components; fails with its output.</summary>
        public async Task WaitUntilRegistered(int timeoutMs = 20000)
        {
            for (var waited = 0; !IsRegistered; waited += 50)
            {
                if (_process.HasExited || waited >= timeoutMs)
                    throw new TimeoutException("CvsServer did not register:\n" + Output);
                await Task.Delay(50);
            }
        }

        public void Dispose()
        {
            if (!_process.HasExited) _process.Kill(entireProcessTree: true);
            _process.WaitForExit();
            _process.Dispose();
        }
    }
}
