/*
 * Tracks connectivity through Xamarin.Essentials and exposes hooks around HTTP traffic. Every
 * connectivity change is reduced to Internet or None, stored in NetworkAccess, then announced.
 * SendHttpRequest and ReceiveHttpResponse let a subscriber replace a request or response, and pass
 * it through untouched when none is attached.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Essentials;
namespace Network.Services.NetworkService
{
    public class MobileNetworkService : INetworkService
    {
        public MobileNetworkService()
        {
            Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;
            // Sets the initial state right after subscribing. The events raised here reach no
            // outside subscriber, since none can exist before construction ends.
            UpdateNetworkAccess(Connectivity.NetworkAccess);
        }

        public NetworkAccess NetworkAccess { get; set; }
        public event Func<HttpRequestMessage, Task<HttpRequestMessage>> OnSendHttpRequest;
        public event Func<HttpResponseMessage, Task<HttpResponseMessage>> OnReceiveHttpResponse;
        public event Action OnNetworkAvailable;
        public event Action OnNetworkLost;
        public event Action<NetworkAccess> OnNetworkStatusChanged;

        void Connectivity_ConnectivityChanged(object sender, Xamarin.Essentials.ConnectivityChangedEventArgs e)
        {
            UpdateNetworkAccess(e.NetworkAccess);
        }

        void UpdateNetworkAccess(Xamarin.Essentials.NetworkAccess networkAccess)
        {
            switch (networkAccess)
            {
                // Only full Internet counts as available. Constrained, local-only, none and any
                // unknown value all map to None and raise OnNetworkLost after the status event.
                case Xamarin.Essentials.NetworkAccess.None:
                case Xamarin.Essentials.NetworkAccess.ConstrainedInternet:
                case Xamarin.Essentials.NetworkAccess.Local:
                default:
                    NetworkAccess = NetworkAccess.None;
                    OnNetworkStatusChanged?.Invoke(NetworkAccess.None);
                    OnNetworkLost?.Invoke();
                    break;
                case Xamarin.Essentials.NetworkAccess.Internet:
                    NetworkAccess = NetworkAccess.Internet;
                    OnNetworkStatusChanged?.Invoke(NetworkAccess.Internet);
                    OnNetworkAvailable?.Invoke();
                    break;

            }
        }

        public async Task<HttpRequestMessage> SendHttpRequest(HttpRequestMessage request)
        {
            if (OnSendHttpRequest==null) return request;
            // With several subscribers all of them run, but only the last one's returned task is
            // awaited and used.
            return await OnSendHttpRequest?.Invoke(request);
        }

        public async Task<HttpResponseMessage> ReceiveHttpResponse(HttpResponseMessage response)
        {
            if (OnReceiveHttpResponse == null) return response;
            return await OnReceiveHttpResponse?.Invoke(response);
        }

    }
}
