/*
 * Flurl client factory whose handlers accept a server certificate only when the platform reports
 * no policy errors and the pinning service approves its public key for the request's host.
 */
using System.Net.Http;
using System.Net.Security;
using Flurl.Http.Configuration;
namespace Network.Services.SSLPinningService
{
    public class TrustedCertificatesClientFactory : DefaultHttpClientFactory
    {
        public TrustedCertificatesClientFactory()
        {
        }

        public override HttpMessageHandler CreateMessageHandler()
        {
            HttpClientHandler handler = new HttpClientHandler
            {
                ServerCertificateCustomValidationCallback = (request, certificate, certificateChain, sslPoliciyErrors) => {
                    // GetPublicKeyString yields a hex string, so configured keys must use that
                    // same form.
                    return sslPoliciyErrors == SslPolicyErrors.None
                        && NetworkServiceLocator.SSLPinningService.IsCertificateValid("https://"+request.RequestUri.Host, certificate?.GetPublicKeyString());
                }
            };
            return handler;
        }
    }

}
