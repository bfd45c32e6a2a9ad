/*
 * Starts the AlviRel agent from configuration and hands out Flurl client factories whose tracking
 * flag reflects the outcome. Initialize must run before PerformanceHttpClient for tracking to be
 * on. Until then, on an emulator, or after an initialization error, factories are built with
 * tracking off.
 */
using System;
using AlviRel.Agent;
using Flurl.Http.Configuration;
using Utilities.Services;
using Xamarin.Essentials;
namespace Network.Services.PerformanceMonitorService
{
    class AlviRelPerformanceMonitorService : IPerformanceMonitorService
    {
        public bool IsEnabled { get; set; }
        private bool _isInitialized = false;

        public void Initialize()
        {
            // Returning here leaves _isInitialized false, so factories disable tracking.
            if (DeviceInfo.DeviceType == DeviceType.Virtual) return;
            
            string collectorURL = UtilitiesServicesLocator.ConfigurationService.GetParameter("SOCLE.AlviRel.CollectorURL");
            string eumAppKey = UtilitiesServicesLocator.ConfigurationService.GetParameter("SOCLE.AlviRel.EumAppKey");
            try
            {
                // Requires both an absolute, well-formed collector URL and a non-empty app key;
                // otherwise the agent is not started and IsEnabled stays false.
                if (Uri.IsWellFormedUriString(collectorURL, UriKind.Absolute) && !string.IsNullOrEmpty(eumAppKey))
                {
                    IAgentConfiguration config = AgentConfiguration.Create(eumAppKey);
                    config.CollectorURL = collectorURL;
                    config.ApplicationName = UtilitiesServicesLocator.ConfigurationService.GetParameter("SOCLE.AlviRel.ApplicationName");
                    Instrumentation.InitWithConfiguration(config);
                    IsEnabled = true;
                }
                else
                {
                    IsEnabled = false;
                }
                // Skipped when any step above throws, so the factory then ignores IsEnabled.
                _isInitialized = true;
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur lors de l'initialisation de AlviRel sur l'URL : " + collectorURL);
            }
        }
        public IHttpClientFactory PerformanceHttpClient()
        {
            if (_isInitialized) return new AlviRelFactory(IsEnabled); else return new AlviRelFactory(false);
        }
    }

}
