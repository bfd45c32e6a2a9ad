/*
 * Returns configurations, features and wordings along with one server version number per category,
 * the update type and a shared key string. The constructor starts all three lists empty rather
 * than null, so callers can add items straight away.
 */
using System.Collections.Generic;
using Models.CloudConfiguration.Database;

namespace Models.CloudConfiguration
{
    public class ConfigurationResult
    {
        public ConfigurationResult()
        {
            Configurations = new List<Database.Configuration>();
            Features = new List<Feature>();
            Wordings = new List<Wording>();
        }

        public UpdateType UpdateType { get; set; }

        public List<Database.Configuration> Configurations { get; set; }
        public List<Feature> Features { get; set; }
        public List<Wording> Wordings { get; set; }

        public int ServerConfigurationVersion { get; set; }
        public int ServerFeatureVersion { get; set; }
        public int ServerWordingVersion { get; set; }

        public string SharedKey { get; set; }
    }
}
