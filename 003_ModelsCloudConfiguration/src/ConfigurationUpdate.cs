/*
 * Carries lists of configurations, features and wordings for one application, tagged with an
 * update type. The constructor creates all three lists empty, so a freshly constructed instance
 * exposes no null lists.
 */
using System;
using System.Collections.Generic;
using Models.CloudConfiguration.Database;

namespace Models.CloudConfiguration
{
    public class ConfigurationUpdate
    {
        public ConfigurationUpdate()
        {
            Configurations = new List<Database.Configuration>();
            Features = new List<Feature>();
            Wordings = new List<Wording>();
        }

        public Guid ApplicationId { get; set; }

        public UpdateType UpdateType { get; set; }

        public List<Database.Configuration> Configurations { get; set; }
        public List<Feature> Features { get; set; }
        public List<Wording> Wordings { get; set; }
    }
}
