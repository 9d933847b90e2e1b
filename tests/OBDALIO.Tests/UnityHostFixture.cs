extern alias unity;
using System;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;
using OBDALIO.Unity.SDK;
using unity::OBDALIO.Unity.SDK;
using unity::OBDALIO.UnityHost;
using UnityEngine;

namespace OBDALIO.Tests
{
    /// <summary>
    /// The scene that examples/UnityHost builds, with RunOMS on, its frame loop on a thread of its
    /// own, and a channel to the device services as a remote caller opens it.
    /// </summary>
    public sealed class UnityHostFixture : IDisposable
    {
        readonly CancellationTokenSource _stop = new CancellationTokenSource();
        readonly Thread _loop;
        readonly System.IO.TextWriter _stdout = Console.Out;
        public readonly ServiceManager Manager;
        public readonly Channel Channel;
        public bool Started;

        public UnityHostFixture()
        {
            // The frame loop is the main thread from here on; a dispatcher beside it would run
            // the main thread's work on a second thread, at once with the frame.
            Dispatcher.Stop();
            Manager = Scene.Build(runOms: true);
            Manager.UseRandomServicePort = false;
            Manager.ServicePort = NetworkUtils.GetFreeTcpPort();
            Manager.OnStarted += (_, _) => Started = true;
            _loop = new Thread(() => EngineLoop.Run(_stop.Token, 100f));
            _loop.Start();
            OmsTests.WaitFor(() => ServiceManager.IsConnected, 20000).Wait();
            Channel = new Channel(ServiceManager.Server.LocalAddress.ToString(), Manager.ServicePort, ChannelCredentials.Insecure);
        }

        /// <summary>Runs f on the frame loop's thread, as the services' own work runs.</summary>
        public static Task<T> OnMain<T>(Func<T> f) => UnityThread.Invoke(f);

        public void Dispose()
        {
            Channel.ShutdownAsync().Wait();
            _stop.Cancel();
            _loop.Join();
            // ServiceManager routes Console into the engine's log and owns the main thread; with
            // the engine gone, the console goes back and 002's own dispatcher takes over, as a
            // ServiceContainer outside the engine has it.
            Console.SetOut(_stdout);
            Dispatcher.Start();
        }

        /// <summary>
        /// 002's dispatcher as ServiceContainer starts it outside the engine (UnityThreadImpl),
        /// here from the start and after each scene, but one that stops when the next scene's frame
        /// loop takes the main thread (002's own runs for good, and would run beside that loop).
        /// </summary>
        internal sealed class Dispatcher : UnityThread
        {
            static Dispatcher s_current;
            readonly CancellationTokenSource _stop = new CancellationTokenSource();
            readonly Thread _thread;

            Dispatcher()
            {
                Log = new ConsoleLog();
                _thread = new Thread(() =>
                {
                    while (!_stop.IsCancellationRequested)
                    {
                        FixedUpdate();
                        LateUpdate();
                        Update();
                        _stop.Token.WaitHandle.WaitOne(16);
                    }
                }) { IsBackground = true };
                _thread.Start();
            }

            [System.Runtime.CompilerServices.ModuleInitializer]
            internal static void Start() => s_current = new Dispatcher();

            internal static void Stop()
            {
                s_current?._stop.Cancel();
                s_current?._thread.Join();
                s_current = null;
            }

            sealed class ConsoleLog : ILog
            {
                public void Info(string s) => Console.WriteLine(s);
                public void Warning(string s) => Console.WriteLine(s);
                public void Error(string s) => Console.Error.WriteLine(s);
            }
        }
    }
}
