// Stand-in for the AlviRel agent's portable API (Instrumentation, ErrorSeverityLevel, AgentConfiguration,
// IAgentConfiguration): each call is handed on to the project's own Android binding (001), as on Android.
using System;
using Binding = AlviRel.Agent.Droid.Binding;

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
        public static void InitWithConfiguration(IAgentConfiguration configuration)
        {
            if (configuration == null)
                throw new ArgumentNullException(nameof(configuration));
            Binding.Instrumentation.Start(Binding.AgentConfiguration.InvokeBuilder()
                .WithAppKey(configuration.AppKey)
                .WithCollectorURL(configuration.CollectorURL)
                .WithApplicationName(configuration.ApplicationName)
                .WithContext(Android.App.Application.Context)
                .Build());
        }

        public static void SetUserData(string key, string value) => Binding.Instrumentation.SetUserData(key, value);

        // The agent drops a user data key set to null.
        public static void RemoveUserData(string key) => Binding.Instrumentation.SetUserData(key, null);

        public static void ReportError(Exception exception, ErrorSeverityLevel severity)
        {
            Binding.Instrumentation.ReportError(exception == null ? null : Java.Lang.Throwable.FromException(exception), (int)severity);
        }
    }
}
