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
            Activator.CreateInstance(typeof(UnityThread).GetNestedType("UnityThreadImpl", System.Reflection.BindingFlags.NonPublic), nonPublic: true);
        }
    }
}
