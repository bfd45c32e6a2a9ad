/*
 * Reads the embedded JSON resource into the new instance on construction, filling the lists of
 * configurations, features and wordings and the server configuration version.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace Utilities.Configuration.Application
{
    /// <summary>
    /// Paramètres, features et wordings embarqués dans l'application (CloudConfigurationParameters.json),
    /// sur lesquels la configuration Cloud vient se superposer.
    /// </summary>
    public class CloudConfigurationParameters
    {
        public CloudConfigurationParameters()
        {
            // Property initializers run before this body, so the lists exist when PopulateObject
            // fills them; properties missing from the JSON keep their empty list or zero.
            using (var stream = typeof(CloudConfigurationParameters).Assembly.GetManifestResourceStream("Utilities.Configuration.CloudConfigurationParameters.json"))
            using (var reader = new StreamReader(stream))
                JsonConvert.PopulateObject(reader.ReadToEnd(), this);
        }

        public List<Models.CloudConfiguration.Database.Configuration> Configurations { get; set; } = new List<Models.CloudConfiguration.Database.Configuration>();
        public List<Models.CloudConfiguration.Database.Feature> Features { get; set; } = new List<Models.CloudConfiguration.Database.Feature>();
        public List<Models.CloudConfiguration.Database.Wording> Wordings { get; set; } = new List<Models.CloudConfiguration.Database.Wording>();
        public int ServerConfigurationVersion { get; set; }
    }
}
