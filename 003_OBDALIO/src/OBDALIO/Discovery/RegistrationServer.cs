/*
 * Holds the running gRPC server, its registration service and the keep-alive timer so they stop
 * together. Stop disposes the timer first, kills the server, then cancels the service's streams.
 * It returns the server's shutdown task.
 */
namespace OBDALIO.Discovery
{
    using OBDALIO.GRPC.OMS;

    using Grpc.Core;

    using System.Threading.Tasks;

    public class RegistrationServer
    {
        private readonly Server _server;
        public readonly ComponentRegistrationService Service;
        private readonly System.Threading.Timer _keepAliveTimer;

        public RegistrationServer(Server server, ComponentRegistrationService service, System.Threading.Timer keepAliveTimer)
        {
            _server = server;
            this.Service = service;
            _keepAliveTimer = keepAliveTimer;
        }

        public Task Stop()
        {
            _keepAliveTimer.Dispose();
            _server.KillAsync();
            this.Service.Dispose();
            return _server.ShutdownTask;
        }
    }
}
