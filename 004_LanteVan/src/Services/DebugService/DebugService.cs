using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Network.Services.NetworkService;

namespace LanteVan.Services.DebugService
{
    /// <summary>
    /// Garde chaque requête envoyée et chaque réponse reçue par le service réseau, pour le mode debug (la plus récente en tête)
    /// </summary>
    public class DebugService : IDebugService
    {
        private readonly object _lock = new object();

        public List<NetworkCall> NetworkCallsList { get; set; } = new List<NetworkCall>();

        public DebugService(INetworkService networkService)
        {
            networkService.OnSendHttpRequest += OnSendHttpRequest;
            networkService.OnReceiveHttpResponse += OnReceiveHttpResponse;
        }

        // ConfigureAwait(false) : la configuration attend ses appels de façon synchrone depuis le fil de l'interface
        private async Task<HttpRequestMessage> OnSendHttpRequest(HttpRequestMessage request)
        {
            Add(new NetworkCall
            {
                URL = request.RequestUri?.ToString(),
                Content = request.Content == null ? null : await request.Content.ReadAsStringAsync().ConfigureAwait(false),
                Type = "Request " + request.Method,
                Headers = request.Headers.ToString() + request.Content?.Headers
            });
            return request;
        }

        private async Task<HttpResponseMessage> OnReceiveHttpResponse(HttpResponseMessage response)
        {
            Add(new NetworkCall
            {
                URL = response.RequestMessage?.RequestUri?.ToString(),
                Content = response.Content == null ? null : await response.Content.ReadAsStringAsync().ConfigureAwait(false),
                Type = "Response " + (int)response.StatusCode,
                Headers = response.Headers.ToString() + response.Content?.Headers
            });
            return response;
        }

        // La liste est remplacée, pas modifiée : une vue qui la parcourt n'est pas dérangée par un nouvel appel
        private void Add(NetworkCall call)
        {
            lock (_lock)
            {
                var calls = new List<NetworkCall> { call };
                calls.AddRange(NetworkCallsList);
                NetworkCallsList = calls;
            }
        }
    }
}
