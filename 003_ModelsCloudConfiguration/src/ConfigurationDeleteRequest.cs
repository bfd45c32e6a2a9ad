/*
 * Carries an application id, an update type and a configuration name as one request.
 */
using System;

namespace Models.CloudConfiguration
{
    public class ConfigurationDeleteRequest
    {
        public Guid ApplicationId { get; set; }
        public UpdateType UpdateType { get; set; }
        public String ConfigurationName { get; set; }
    }
}
