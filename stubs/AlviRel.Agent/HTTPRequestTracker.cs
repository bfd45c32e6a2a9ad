// Stand-in for the AlviRel agent's HTTP tracking API (HTTPRequestTracker, IHttpRequestTracker,
// ServerCorrelationHeaders): a tracker keeps what it is told and is kept by Instrumentation when done.
using System;
using System.Collections.Generic;

namespace AlviRel.Agent
{
    public interface IHttpRequestTracker
    {
        Uri Url { get; }
        Exception Exception { get; set; }
        int ResponseCode { get; set; }
        string StatusLine { get; set; }
        IEnumerable<KeyValuePair<string, IEnumerable<string>>> ResponseHeaderFields { get; set; }
        void ReportDone();
    }

    public class HTTPRequestTracker : IHttpRequestTracker
    {
        HTTPRequestTracker(Uri url)
        {
            Url = url;
        }

        public Uri Url { get; }
        public Exception Exception { get; set; }
        public int ResponseCode { get; set; }
        public string StatusLine { get; set; }
        public IEnumerable<KeyValuePair<string, IEnumerable<string>>> ResponseHeaderFields { get; set; }

        public static IHttpRequestTracker Create(Uri url) => new HTTPRequestTracker(url);

        public void ReportDone() => Instrumentation.Report(this);
    }

    public static class ServerCorrelationHeaders
    {
        // The correlation headers to add to a request: none, the stand-in correlates with no server agent.
        public static Dictionary<string, List<string>> Generate => new Dictionary<string, List<string>>();
    }
}
