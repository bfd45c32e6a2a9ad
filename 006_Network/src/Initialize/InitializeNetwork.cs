using Network.Common;
using Flurl.Http;
using Flurl.Http.Configuration;
using Polly;
using System.Net.Http;

namespace Network.Initialize
{
    public static class InitializeNetwork
    {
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
            });           
        }


    }
}
