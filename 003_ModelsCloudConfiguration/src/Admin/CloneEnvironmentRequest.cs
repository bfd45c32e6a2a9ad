/*
 * Pairs a source application with the parameters that steer copying it into another environment.
 */
using Models.CloudConfiguration.Database;

namespace Models.CloudConfiguration.Admin
{
    public class CloneEnvironmentRequest
    {
        public Application SourceApplication { get; set; }
        public CloneParameters CloneParameters { get; set; }
    }
}
