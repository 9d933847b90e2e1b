using System;
using System.Runtime.InteropServices;
using System.Threading;
using UnityEngine;

namespace OBDALIO.UnityHost
{
    /// <summary>
    /// Does the engine's part for the SDK: builds the scene and runs the frame loop until Ctrl+C or SIGTERM.
    /// </summary>
    public static class Program
    {
        /// <summary>With a name, the scene's PlaybackManager plays that Resources text asset from the start.</summary>
        public static void Main(string[] args)
        {
            using var stop = new CancellationTokenSource();
            Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.Cancel(); };
            // A background job of a non-interactive shell ignores SIGINT, so SIGTERM stops it too.
            using var term = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; stop.Cancel(); });
            Scene.Build(runOms: true);
            if (args.Length > 0)
            {
                OBDALIO.Unity.SDK.Playback.PlaybackManager.Instance.FileName = args[0];
                OBDALIO.Unity.SDK.Playback.PlaybackManager.Instance.AutoStart = true;
            }
            EngineLoop.Run(stop.Token, 60f);
        }
    }
}
