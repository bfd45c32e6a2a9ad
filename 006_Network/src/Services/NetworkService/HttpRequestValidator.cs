/*
 * Pairs an HTTP request with a flag asking that its call be cancelled; both are settable, and each
 * constructor fills only what it takes.
 */
using System.Net.Http;
namespace Network.Services.NetworkService
{
    public class HttpRequestValidator
    {
        public HttpRequestValidator()
        {
        }

        public HttpRequestValidator(HttpRequestMessage httpRequestMessage, bool cancel)
        {
            HttpRequestMessage = httpRequestMessage;
            CancelHttpRequestMessageCall = cancel;
        }

        /// <summary>
        /// Leaves HttpRequestMessage null.
        /// </summary>
        public HttpRequestValidator(bool cancel)
        {
            CancelHttpRequestMessageCall = cancel;
        }

        public HttpRequestMessage HttpRequestMessage { get; set; }

        public bool CancelHttpRequestMessageCall { get; set; }
    }
}
