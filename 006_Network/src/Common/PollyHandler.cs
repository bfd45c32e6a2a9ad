using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Network.Services;
using Polly;

namespace Network.Common
{
    /// <summary>
    /// Exécute la policy Polly autour du handler interne et fait passer chaque requête et chaque
    /// réponse par le NetworkService
    /// </summary>
    public class PollyHandler : DelegatingHandler
    {
        private IAsyncPolicy<HttpResponseMessage> _policy;

        public PollyHandler(IAsyncPolicy<HttpResponseMessage> policy)
        {
            this._policy = policy;
        }

        // ConfigureAwait(false) : la configuration attend ses appels de façon synchrone depuis le fil de l'interface
        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            request = await NetworkServiceLocator.NetworkService.SendHttpRequest(request).ConfigureAwait(false);
            var response = await _policy.ExecuteAsync(token => base.SendAsync(request, token), cancellationToken).ConfigureAwait(false);
            return await NetworkServiceLocator.NetworkService.ReceiveHttpResponse(response).ConfigureAwait(false);
        }
    }
}
