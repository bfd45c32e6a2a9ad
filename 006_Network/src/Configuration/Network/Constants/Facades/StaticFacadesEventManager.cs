/*
 * Keeps URLFacades.URL_FACADE_SERVER_ROOT current: the constructor subscribes to configuration
 * updates, and each update picks the root again, the AM7 parameter when SOCLE.MigrationAM7 is on
 * and the standard one otherwise, so every URLFacades property built on it follows.
 */
using Utilities.Services;
using Utilities.Services.ConfigurationService;

namespace Configuration.Network.Constants.Facades
{
    public class StaticFacadesEventManager
    {
        IConfigurationService _configuration;

        public StaticFacadesEventManager()
        {
            _configuration = UtilitiesServicesLocator.ConfigurationService;
            _configuration.OnConfigurationUpdated += ConfigurationService_OnConfigurationUpdated;
        }

        void ConfigurationService_OnConfigurationUpdated()
        {
            URLFacades.URL_FACADE_SERVER_ROOT = _configuration.GetFeature("SOCLE.MigrationAM7") ?
                _configuration.GetParameter("SOCLE.Facades.RootUrl.AM7") : _configuration.GetParameter("SOCLE.Facades.RootUrl");
        }
    }
}
