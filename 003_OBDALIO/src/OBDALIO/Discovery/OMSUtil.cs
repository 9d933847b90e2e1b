/*
 * Discovers the registration server and wraps its endpoint in a RegistrationClient. Because
 * Discover retries without limit by default, this returns only after a reply or a cancellation.
 */
using OMS.Core;
using System.Threading;
using System.Threading.Tasks;

namespace OBDALIO.Discovery
{
    public static class OMSUtil
    {
        public static async Task<(bool, RegistrationClient)> TryGetRegistrationService(
            int discoveryPort,
            CancellationToken? ct = default
        )
        {
            var discoveryClient = new DiscoveryClient();
            var response = await discoveryClient.Discover(discoveryPort, ct);
            if (!response.Success) return (false, null);
            var registrationClient = new RegistrationClient(response.RemoteEndPoint);
            return (true, registrationClient);

        }
    }
}
