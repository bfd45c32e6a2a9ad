using Network.Common;
using Network.Dialogs.AuthWebViewDialog;
using Network.Services;
using Network.Services.ConnectionService;
using Network.Services.HTTPHeadersService;
using Network.Services.NetworkService;
using Network.Services.PerformanceMonitorService;
using Network.Services.SSLPinningService;
using Flurl.Http;
using Flurl.Http.Configuration;
using Polly;
using Prism.Ioc;
using System.Net.Http;

namespace Network.Initialize
{
    public static class InitializeNetwork
    {
        /// <summary>
        /// Enregistre les services réseau (singletons) et le dialogue d'authentification
        /// </summary>
        public static void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterSingleton<ISSLPinningService, SSLPinningService>();
            containerRegistry.RegisterSingleton<IConnectionService, ConnectionService>();
            containerRegistry.RegisterSingleton<IPerformanceMonitorService, AlviRelPerformanceMonitorService>();
            containerRegistry.RegisterSingleton<IHTTPHeadersService, FlurlHTTPHeadersService>();
            containerRegistry.RegisterSingleton<INetworkService, MobileNetworkService>();
            containerRegistry.RegisterDialog<AuthWebViewDialog, AuthWebViewModel>("AuthWebView");
        }

        /// <summary>
        /// Démarre la couche réseau, une fois la configuration chargée : monitoring, SSL pinning, Polly puis headers
        /// </summary>
        public static void Initialize(IContainerProvider container)
        {
            NetworkServiceLocator.Container = container;
            NetworkServiceLocator.PerformanceMonitorService.Initialize();
            NetworkServiceLocator.SSLPinningService.Initialize();
            InitializePolly();
            NetworkServiceLocator.HTTPHeadersService.Initialize();
        }

        /// <summary>
        /// Initialize Polly mechanism for resilient HTTP connexion
        /// /!\ If need to pass Parameter through current AsyncRetry, need to setup it before app.Run() in start up
        /// </summary>
        private static void InitializePolly()
        {
            //Configuration de la retry policy en global
            var policy = Policy.Handle<HttpRequestException>()
                                .OrResult<HttpResponseMessage>(r => !r.IsSuccessStatusCode)
                                .RetryAsync(5);

            FlurlHttp.Configure(settings =>
            {
                settings.HttpClientFactory = new PollyFactory(policy);
                // Les clients créés avant (appel de configuration au démarrage) sont sans policy : on repart de clients neufs
                settings.FlurlClientFactory = new PerBaseUrlFlurlClientFactory();
            });           
        }


    }
}
