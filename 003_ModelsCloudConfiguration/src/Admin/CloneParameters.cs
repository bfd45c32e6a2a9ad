/*
 * Holds a target environment name and three flags, one each for whether configuration, feature and
 * wording values get overridden.
 */
namespace Models.CloudConfiguration.Admin
{
    public class CloneParameters
    {
        public string EnvironmentTargetName { get; set; }
        public bool OverrideConfigurationValues { get; set; }
        public bool OverrideFeatureValues { get; set; }
        public bool OverrideWordingValues { get; set; }
    }
}
