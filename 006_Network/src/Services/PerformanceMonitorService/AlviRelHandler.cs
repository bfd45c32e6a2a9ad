/*
 * Message handler that reports each outgoing HTTP request to the AlviRel agent. It adds the
 * agent's server correlation headers and sends through the inner handler. On completion it records
 * the status code, reason phrase and response headers, or the exception, and then reports the
 * tracker done.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using AlviRel.Agent;

namespace Network.Services.PerformanceMonitorService
{
    class AlviRelHandler : DelegatingHandler
    {
        public AlviRelHandler() : base()
        {
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var tracker = HTTPRequestTracker.Create(request.RequestUri);
            Task<HttpResponseMessage> task = null;
            try
            {
                // Add any required Server Correlation (Agent-to-Agent headers)
                foreach (var serverCorrelationHeaders in ServerCorrelationHeaders.Generate)
                {
                    foreach (var v in serverCorrelationHeaders.Value)
                    {
                        request.Headers.Add(serverCorrelationHeaders.Key, v);
                    }
                }
                task = base.SendAsync(request, cancellationToken);
                // The tracker travels as continuation state. The caller gets the original send
                // task, so it does not wait for the report.
                task.ContinueWith(OnRequestCompletion, tracker);
            }
            catch (Exception ex)
            {
                // Failures thrown synchronously, such as a header rejected by Add, are reported
                // and then rethrown unchanged.
                tracker.Exception = ex;
                tracker.ReportDone();
                throw;
            }
            return task;
        }


        private async void OnRequestCompletion(Task<HttpResponseMessage> httpResponseMessage, object trackerObject)
        {
            var tracker = trackerObject as IHttpRequestTracker;
            try
            {
                // Awaiting the finished task rethrows a fault or cancellation, which lands in the
                // catch and is recorded as the tracker's exception.
                var result = await httpResponseMessage;
                tracker.ResponseCode = (int)result.StatusCode;
                tracker.StatusLine = result.ReasonPhrase;
                tracker.ResponseHeaderFields = result.Headers;
                tracker.ReportDone();
            }
            catch (Exception ex)
            {
                tracker.Exception = ex;
                tracker.ReportDone();
            }
        }
    }
}
