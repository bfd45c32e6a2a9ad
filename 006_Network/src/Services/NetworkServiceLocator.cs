/*
 * Static access point for the network services, resolved from a Prism container;
 * TrustedCertificatesClientFactory uses it to reach the pinning service from inside certificate
 * validation.
 */
using Prism.Ioc;
using Network.Services.PerformanceMonitorService;
using Network.Services.SSLPinningService;
using Network.Services.ConnectionService;
using Network.Services.HTTPHeadersService;
using Network.Services.NetworkService;

namespace Network.Services
{
    public static class NetworkServiceLocator
    {
        /// <summary>
        /// Container des services de l'application
        /// </summary>
        public static IContainerProvider Container { get; set; }

        /// <summary>
        /// Each property resolves on every read, so Container must be set first; whether reads
        /// share an instance depends on how the container registered the service.
        /// </summary>
        public static ISSLPinningService SSLPinningService => Container.Resolve<ISSLPinningService>();
        public static IConnectionService ConnectionService => Container.Resolve<IConnectionService>();
        public static IPerformanceMonitorService PerformanceMonitorService => Container.Resolve<IPerformanceMonitorService>();
        public static IHTTPHeadersService HTTPHeadersService => Container.Resolve<IHTTPHeadersService>();
        public static INetworkService NetworkService => Container.Resolve<INetworkService>();

    }
}
