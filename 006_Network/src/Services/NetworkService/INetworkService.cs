/*
 * Declares a two-value connectivity state and a service contract that tracks it and raises events
 * on loss, availability and any change of status. It also lets handlers transform outgoing
 * requests and incoming responses.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Network.Services.NetworkService
{
    public enum NetworkAccess
    {
        Internet,
        None
    }

    public interface INetworkService
    {
        NetworkAccess NetworkAccess { get; set; }

        event Action OnNetworkLost;
        event Action OnNetworkAvailable;
        event Action<NetworkAccess> OnNetworkStatusChanged;
        
        /// <summary>
        /// Handlers asynchronously return a request, possibly a replaced one, so subscribers can
        /// rewrite it before it is sent.
        /// </summary>
        event Func<HttpRequestMessage, Task<HttpRequestMessage>> OnSendHttpRequest;
        event Func<HttpResponseMessage, Task<HttpResponseMessage>> OnReceiveHttpResponse;

        Task<HttpRequestMessage> SendHttpRequest(HttpRequestMessage request);

        Task<HttpResponseMessage> ReceiveHttpResponse(HttpResponseMessage pollyResult);
    }
}
