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
        public static void Main()
        {
            using var stop = new CancellationTokenSource();
            Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.Cancel(); };
            // A background job of a non-interactive shell ignores SIGINT, so SIGTERM stops it too.
            using var term = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; stop.Cancel(); });
            Scene.Build(runOms: true);
            EngineLoop.Run(stop.Token, 60f);
        }
    }
}
