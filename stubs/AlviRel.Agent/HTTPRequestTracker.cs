// Stand-in for the AlviRel agent's HTTP tracking API (HTTPRequestTracker, IHttpRequestTracker,
// ServerCorrelationHeaders): a tracker is begun on the Android binding (001) and told the outcome when done.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Binding = AlviRel.Agent.Droid.Binding;

namespace AlviRel.Agent
{
    public interface IHttpRequestTracker
    {
        Exception Exception { get; set; }
        int ResponseCode { get; set; }
        string StatusLine { get; set; }
        IEnumerable<KeyValuePair<string, IEnumerable<string>>> ResponseHeaderFields { get; set; }
        void ReportDone();
    }

    public class HTTPRequestTracker : IHttpRequestTracker
    {
        readonly Binding.IHttpRequestTracker tracker;

        HTTPRequestTracker(Uri url)
        {
            tracker = Binding.Instrumentation.BeginHttpRequest(new Java.Net.URL(url.AbsoluteUri));
        }

        public Exception Exception { get; set; }
        public int ResponseCode { get; set; }
        public string StatusLine { get; set; }
        public IEnumerable<KeyValuePair<string, IEnumerable<string>>> ResponseHeaderFields { get; set; }

        public static IHttpRequestTracker Create(Uri url) => new HTTPRequestTracker(url);

        public void ReportDone()
        {
            tracker.WithResponseCode(ResponseCode);
            tracker.WithStatusLine(StatusLine);
            if (ResponseHeaderFields != null)
            {
                var headers = ResponseHeaderFields.ToDictionary(h => h.Key, h => (IList<string>)h.Value.ToList());
                tracker.WithResponseHeaderFields(Java.Lang.Object.GetObject<Java.Util.IMap>(
                    JavaDictionary<string, IList<string>>.ToLocalJniHandle(headers), JniHandleOwnership.TransferLocalRef));
            }
            if (Exception != null)
                tracker.WithThrowable(Java.Lang.Throwable.FromException(Exception));
            tracker.ReportDone();
        }
    }

    public static class ServerCorrelationHeaders
    {
        // The correlation headers to add to a request, as the agent generates them.
        public static IDictionary<string, IList<string>> Generate => Binding.ServerCorrelationHeaders.Generate();
    }
}
