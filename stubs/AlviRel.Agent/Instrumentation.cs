// Stand-in for the AlviRel agent's portable API (Instrumentation, ErrorSeverityLevel, AgentConfiguration,
// IAgentConfiguration): for now it keeps what it is given (configuration, user data, reported errors).
using System;
using System.Collections.Generic;

namespace AlviRel.Agent
{
    public enum ErrorSeverityLevel
    {
        Info,
        Warning,
        Critical
    }

    public interface IAgentConfiguration
    {
        string AppKey { get; }
        string CollectorURL { get; set; }
        string ApplicationName { get; set; }
    }

    public class AgentConfiguration : IAgentConfiguration
    {
        AgentConfiguration(string appKey)
        {
            AppKey = appKey;
        }

        public string AppKey { get; }
        public string CollectorURL { get; set; }
        public string ApplicationName { get; set; }

        public static IAgentConfiguration Create(string appKey)
        {
            if (string.IsNullOrEmpty(appKey))
                throw new ArgumentException("An app key is required", nameof(appKey));
            return new AgentConfiguration(appKey);
        }
    }

    public static class Instrumentation
    {
        static readonly object sync = new object();
        internal static IAgentConfiguration Configuration;
        internal static readonly Dictionary<string, string> UserData = new Dictionary<string, string>();
        internal static readonly List<KeyValuePair<Exception, ErrorSeverityLevel>> Errors = new List<KeyValuePair<Exception, ErrorSeverityLevel>>();
        internal static readonly List<IHttpRequestTracker> Requests = new List<IHttpRequestTracker>();

        public static void InitWithConfiguration(IAgentConfiguration configuration)
        {
            Configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        }

        public static void SetUserData(string key, string value)
        {
            lock (sync) UserData[key] = value;
        }

        public static void RemoveUserData(string key)
        {
            lock (sync) UserData.Remove(key);
        }

        public static void ReportError(Exception exception, ErrorSeverityLevel severity)
        {
            lock (sync) Errors.Add(new KeyValuePair<Exception, ErrorSeverityLevel>(exception, severity));
        }

        internal static void Report(IHttpRequestTracker tracker)
        {
            lock (sync) Requests.Add(tracker);
        }
    }
}
