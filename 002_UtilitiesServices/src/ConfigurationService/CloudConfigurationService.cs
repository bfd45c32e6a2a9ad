/*
 * Keeps the app's parameters, feature flags and wordings in memory, filled first from JSON files
 * in the storage service and then from an HTTP endpoint. Each fetch posts the stored client
 * version, merges the reply by name into the local copy, merges that into the live set the getters
 * read, writes the local copy back to storage and raises OnConfigurationUpdated. The constructor
 * runs load, fetch and merge in that order and blocks until the fetch returns or fails. A failed
 * fetch or merge is logged and leaves the earlier values in place.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.Generic;

using Xamarin.Forms;
using Flurl.Http;
using Serilog;

namespace Utilities.Services.ConfigurationService
{
    public class CloudConfigurationService : IConfigurationService
    {

        /// <summary>
        /// The local files must be loaded before the fetch, because the fetch merges the server
        /// reply into LocalConfigurations and then into Configurations.
        /// </summary>
        public CloudConfigurationService()
        {
            LocalConfigurations = new Models.CloudConfiguration.ConfigurationResult();
            Configurations = new Configuration.Application.CloudConfigurationParameters();
            LoadLocalConfigurations();
            UpdateConfigurationFromCloudConfigurations(Models.CloudConfiguration.UpdateType.All);
            Configurations = MergeConfigurations(LocalConfigurations, Configurations);
        }

        Configuration.Application.CloudConfigurationParameters Configurations { get; set; }
        Models.CloudConfiguration.ConfigurationResult LocalConfigurations { get; set; }
        ILogger Logger => UtilitiesServicesLocator.LogService.Logger;

        StorageService.IStorageService _storageService => UtilitiesServicesLocator.StorageService;//Cette ligne est pour simplifier le code, évitant d'ajouter "UtilitiesServicesLocator." à chaque fois .
        /// <summary>
        /// GetObject returns 0 when the file is missing, so 0 falls back to 136; a stored 42 is
        /// sent as 42.
        /// </summary>
        int clientVersion => (_storageService.GetObject<int>("CLOUD_CONFIGURATION_CLIENT_VERSION") == 0) ? 136 : _storageService.GetObject<int>("CLOUD_CONFIGURATION_CLIENT_VERSION");

        #region Public
        /// <summary>
        /// These are static and are read during construction, so they must be set before the first
        /// instance is created.
        /// </summary>
        public static string ConfigurationUrl { get; set; } = "https://cloudconfiguration-api.example/api/Configuration/GetConfigurations";
        public static string ApiKey { get; set; } = "YOUR_API_KEY";

        /// <summary>
        /// Raised by SaveConfigurations after each successful fetch.
        /// </summary>
        public event Action OnConfigurationUpdated;

        /// <summary>
        /// The first entry with an exactly matching name wins; an unknown name gives an empty
        /// string, and in GetFeature it gives false.
        /// </summary>
        public string GetParameter(string parameterName)
            => Configurations.Configurations.Where(param => param.Name == parameterName).FirstOrDefault()?.Value ?? string.Empty;

        public string GetWording(string wordingName)
            => Configurations.Wordings.Where(word => word.Name == wordingName).FirstOrDefault()?.Value ?? string.Empty;

        public bool GetFeature(string featureName)
            => Configurations.Features.Where(feature => feature.Name == featureName).FirstOrDefault()?.IsEnabled ?? false;

        /// <summary>
        /// Only keys that already exist in the live set are overwritten; unknown keys are ignored.
        /// </summary>
        public void SwitchEnvironment(Dictionary<string, string> parameters)
        {
            foreach (var paramKey in parameters.Keys)
            {
                var existingConfig = Configurations.Configurations.Where(config => config.Name == paramKey).FirstOrDefault();
                if (existingConfig != null)
                    existingConfig.Value = parameters[paramKey];
            }

            // Saving 1 as the client version makes the next request send version 1 rather than the
            // stored server version.
            _storageService.SaveObject("CLOUD_CONFIGURATION_CLIENT_VERSION", 1);
                        
            Guid guid;
            // The dictionary must hold "ApplicationId" or the indexer throws KeyNotFoundException;
            // a value that is not a Guid skips the fetch and keeps only the local overrides.
            if (Guid.TryParse(parameters["ApplicationId"], out guid))
            {
                UpdateConfigurationFromCloudConfigurations(Models.CloudConfiguration.UpdateType.All, guid);
                Configurations = MergeConfigurations(LocalConfigurations, Configurations);
            }
        }

        public async Task Refresh()
        {
            // The fetch blocks on its HTTP call, so it is run on a thread-pool thread here.
            await Task.Run(() => UpdateConfigurationFromCloudConfigurations(Models.CloudConfiguration.UpdateType.All));
            Configurations = MergeConfigurations(LocalConfigurations, Configurations);
        }
        #endregion
        #region Private

        /// <summary>
        /// Wraps the destination's lists in a ConfigurationResult so the name-based merge can be
        /// reused, then copies the lists and version back. On error it logs and returns the
        /// destination as it stands.
        /// </summary>
        private Configuration.Application.CloudConfigurationParameters MergeConfigurations(Models.CloudConfiguration.ConfigurationResult source, Configuration.Application.CloudConfigurationParameters destination)
        {
            try
            {
                var dest = new Models.CloudConfiguration.ConfigurationResult();
                dest.Configurations = destination.Configurations;
                dest.Features = destination.Features;
                dest.Wordings = destination.Wordings;
                dest = MergeConfigurations(source, dest);
                destination.Configurations = dest.Configurations;
                destination.Wordings = dest.Wordings;
                destination.Features = dest.Features;
                destination.ServerConfigurationVersion = dest.ServerConfigurationVersion;
            }
            catch (System.Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Fusion des paramètres Cloud Configuration");
            }
            return destination;
        }

        /// <summary>
        /// Upserts by name. For example, a destination holding A=1 and a source holding A=2 and B=3
        /// end with A=2 and B=3, where B is the source's own object. A ServerConfigurationVersion
        /// of 0 counts as no version and is not copied. An exception midway is logged, and any
        /// entries already changed stay changed.
        /// </summary>
        private Models.CloudConfiguration.ConfigurationResult MergeConfigurations(Models.CloudConfiguration.ConfigurationResult source, Models.CloudConfiguration.ConfigurationResult destination)
        {
            try
            {
                if (source.Configurations.Any())
                {
                    source.Configurations.ForEach(conf =>
                    {
                        var destConfig = destination.Configurations.Where(config => config.Name == conf.Name).FirstOrDefault();
                        if (destConfig != null)
                            destConfig.Value = conf.Value;
                        else
                            destination.Configurations.Add(conf);
                    });
                }

                if (source.Features.Any())
                {
                    source.Features.ForEach(conf =>
                    {
                        var destFeature = destination.Features.Where(config => config.Name == conf.Name).FirstOrDefault();
                        if (destFeature != null)
                            destFeature.IsEnabled = conf.IsEnabled;
                        else
                            destination.Features.Add(conf);
                    });
                }

                if (source.Wordings.Any())
                {
                    source.Wordings.ForEach(conf =>
                    {
                        var destWording = destination.Wordings.Where(config => config.Name == conf.Name).FirstOrDefault();
                        if (destWording != null)
                            destWording.Value = conf.Value;
                        else
                            destination.Wordings.Add(conf);
                    });
                }

                if (source.ServerConfigurationVersion != 0)
                    destination.ServerConfigurationVersion = source.ServerConfigurationVersion;
            }
            catch (System.Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Fusion d'un paramètre Cloud Configuration");
            }
            return destination;
        }




        /// <summary>
        /// With no Guid given, the default (empty) Guid is sent as ApplicationId.
        /// </summary>
        private void UpdateConfigurationFromCloudConfigurations(Models.CloudConfiguration.UpdateType updateType, Guid applicationId = new Guid())
        {
            var configRequest = new Models.CloudConfiguration.ConfigurationRequest()
            {
                ApplicationId = (applicationId == default(Guid)) ? Guid.Empty : applicationId,
                ClientAppVersion = clientVersion,
                ClientAppPublicKey = string.Empty,
                UpdateType = updateType
            };

            try
            {
                // Blocks on .Result; a network, HTTP or JSON failure lands in the catch, is
                // logged, and leaves both sets unchanged.
                var results = ConfigurationUrl.WithHeader("X-Api-Key", ApiKey).PostJsonAsync(configRequest).ReceiveJson<Models.CloudConfiguration.ConfigurationResult>().Result;
                // The order matters: the reply goes into the local copy first, the local copy goes
                // into the live set, and then the local copy is written back.
                LocalConfigurations = MergeConfigurations(results, LocalConfigurations);
                Configurations = MergeConfigurations(LocalConfigurations, Configurations);
                SaveConfigurations();

                Logger.Information($"Chargement des paramètres CloudConfiguration (v.{results.ServerConfigurationVersion}) Nombre de Paramètres : {results.Configurations.Count} , Nombre de Features : {results.Features.Count}, Nombre de Wordings : {results.Wordings.Count} ");
            }
            catch (System.Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Récupération depuis Cloud Configuration");
            }
        }

        private void LoadLocalConfigurations()
        {
            // A missing file gives null, which keeps the empty lists the constructor created.
            LocalConfigurations.Configurations = _storageService.GetObject<List<Models.CloudConfiguration.Database.Configuration>>("CONFIGURATIONS") ?? LocalConfigurations.Configurations;
            LocalConfigurations.Features = _storageService.GetObject<List<Models.CloudConfiguration.Database.Feature>>("FEATURES") ?? LocalConfigurations.Features;
            LocalConfigurations.Wordings = _storageService.GetObject<List<Models.CloudConfiguration.Database.Wording>>("WORDINGS") ?? LocalConfigurations.Wordings;
        }

        async Task SaveConfigurations()
        {
            // The server version is saved as the client version sent by the next request; while it
            // is 0, clientVersion falls back to 136.
            _storageService.SaveObject("CLOUD_CONFIGURATION_CLIENT_VERSION", LocalConfigurations.ServerConfigurationVersion);
            _storageService.SaveObject("CONFIGURATIONS", LocalConfigurations.Configurations);
            _storageService.SaveObject("FEATURES", LocalConfigurations.Features);
            _storageService.SaveObject("WORDINGS", LocalConfigurations.Wordings);
            OnConfigurationUpdated?.Invoke();
        }
        #endregion

    }
}
