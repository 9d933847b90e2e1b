/*
 * Starts the registration gRPC server on the configured port on all interfaces without TLS. It
 * also starts a timer that asks the service to raise its alive-check event every ten seconds, and
 * bundles all three into a RegistrationServer.
 */
namespace OBDALIO.Discovery
{
    using OBDALIO.GRPC.OMS;

    using Grpc.Core;

    using System.Net;
    using System.Threading;

    public static class ComponentRegistrationFactory
    {
        private const int KeepAliveIntervalInMs = 10 * 1000;
        public static RegistrationServer CreateServer()
        {

            ComponentRegistrationService registrationService = new();
            var server = new Server
            {
                Services = { RegistrationService.BindService(registrationService) },
                Ports = { new ServerPort(IPAddress.Any.ToString(), ConfigLoader.Instance.Discovery.RegistrationPort, ServerCredentials.Insecure) }
            };
            server.Start();

            // The first tick comes one interval after start, not immediately;
            // RegistrationServer.Stop disposes this timer.
            var keepAliveTimer = new Timer((state)=>
            {
                registrationService.CheckIsAlive();
            }
            , null, KeepAliveIntervalInMs, KeepAliveIntervalInMs);

            return new(server, registrationService, keepAliveTimer);
        }

        /// <summary>
        /// Returns only the service, so the caller gets no handle for stopping the server or timer.
        /// </summary>
        public static ComponentRegistrationService CreateInstance() => ComponentRegistrationFactory.CreateServer().Service;
    }
}
