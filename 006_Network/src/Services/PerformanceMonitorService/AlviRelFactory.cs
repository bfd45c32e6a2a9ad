/*
 * Flurl client factory that builds certificate-pinning handlers and, when enabled, wraps them in
 * an AlviRelHandler so requests are also tracked.
 */
using Flurl.Http.Configuration;
using System.Net.Http;
using Network.Services.SSLPinningService;
namespace Network.Services.PerformanceMonitorService
{
    class AlviRelFactory : DefaultHttpClientFactory
    {
        public bool IsEnabled { get; set; }
        /// <summary>
        /// Supplies the innermost handler in both branches, so pinning applies whether or not
        /// tracking is on.
        /// </summary>
        IHttpClientFactory HttpClientFactory = new TrustedCertificatesClientFactory();
        public AlviRelFactory(bool isEnabled)
        {
            IsEnabled = isEnabled;
        }

        public override HttpMessageHandler CreateMessageHandler()
        {
            if (IsEnabled)
            {
                AlviRelHandler alviRelHandler = new AlviRelHandler();
                alviRelHandler.InnerHandler = HttpClientFactory.CreateMessageHandler();
                return alviRelHandler;
            }
            else {
                return HttpClientFactory.CreateMessageHandler();
            }            
        }
    }

}
