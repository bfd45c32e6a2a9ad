using System.Net.Http;
using Flurl.Http.Configuration;
using Network.Services;
using Network.Services.ConnectionService;
using Network.Services.PerformanceMonitorService;
using Polly;

namespace Network.Common
{
    /// <summary>
    /// This class permit the configuration of Flurl and Polly,
    /// to configure the policy(ies) when make an Api call via Flurl.
    /// Also HttpClientFactory is in charge of creating correct client
    /// for Flurl, it's a good way to put there our Policies and
    /// create the client with it on the fly.
    /// </summary>
    public class PollyFactory : DefaultHttpClientFactory
    {
        private IAsyncPolicy<HttpResponseMessage> _policy;

        private IHttpClientFactory HttpClientFactory =
            NetworkServiceLocator.PerformanceMonitorService.PerformanceHttpClient();

        public PollyFactory(IAsyncPolicy<HttpResponseMessage> policy)
        {
            this._policy = policy;
        }

        public override HttpMessageHandler CreateMessageHandler()
        {
            var handler = new PollyHandler(_policy)
            {
                InnerHandler = HttpClientFactory.CreateMessageHandler() // Performance Monitor Version
            };
            return handler;
        }
    }
}
