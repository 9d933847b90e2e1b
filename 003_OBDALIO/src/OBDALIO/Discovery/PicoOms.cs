/*
 * Starts a discovery server and a registration server together and stops both at once. Stop needs
 * Start to have run first, since it uses both servers Start creates.
 */
using System.Threading.Tasks;

namespace OBDALIO.Discovery
{
    public class PicoOms
    {
        private DiscoveryServer _discoveryServer;
        private RegistrationServer _registrationService;

        public RegistrationServer RegistrationServer
        {
            get { return _registrationService; }
        }

        public async Task Start(int discoveryPort = -1)
        {
            _discoveryServer = new DiscoveryServer();
            _registrationService = ComponentRegistrationFactory.CreateServer();

            var discoveryConfig = ConfigLoader.Instance.Discovery;
            // The override writes into the shared ConfigLoader.Instance config, so every later
            // reader of DiscoveryPort sees it too.
            if (discoveryPort > 0)
                discoveryConfig.DiscoveryPort = discoveryPort;
            var discoveryTask = _discoveryServer.Start(discoveryConfig);
            // Returns only after the discovery server's probe and socket binding finish, and it
            // rethrows if another responder was found.
            await discoveryTask;
        }

        public Task Stop()
        {
            var t1 = _discoveryServer.Stop();
            var t2 = _registrationService.Stop();
            return Task.WhenAll(t1, t2);
        }
    }
}
